/*
 * Covers two foundation rules. One reports operation-invoked events that carry mode disablings and
 * offers a single solution that clears them. The other reports each non-integer exponent of a
 * physical dimension and offers no solution.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using Xunit;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests
{
    public class FoundationTests
    {
        [Fact]
        public void NoModeDisablingForOperationInvokedEvents_ReportsDisablingsAndItsSolutionRemovesThem()
        {
            // Verbatim string, so each doubled quote is one JSON quote; Good has no
            // DisabledModeIrefs member at all, so a missing list must not be reported.
            var model = Model.Load(@"[
                { ""Type"": ""IOperationInvokedEvent"", ""Name"": ""Bad"", ""DisabledModeIrefs"": [ { ""Type"": ""IRModeInAtomicSwcInstanceRef"" } ] },
                { ""Type"": ""IOperationInvokedEvent"", ""Name"": ""Good"" } ]");

            var findings = Model.Run(model, nameof(NoModeDisablingForOperationInvokedEvents));

            var finding = Assert.Single(findings);
            Assert.Equal("Bad", Element.NameOf(finding.Info.Element));
            // The message text must carry the rule group prefix, and both the rule and the
            // solution must have non-empty descriptive text.
            Assert.Contains("SoftwareSystems-", finding.Message.ToString());
            Assert.False(string.IsNullOrEmpty(finding.Rule.RuleDescription));
            var solution = Assert.Single(finding.Info.Solutions);
            Assert.False(string.IsNullOrEmpty(solution.Title));
            solution.Action();
            Assert.Empty(model.Named<IOperationInvokedEvent>("Bad").DisabledModeIrefs);
            Assert.Empty(Model.Run(model, nameof(NoModeDisablingForOperationInvokedEvents)));
        }

        [Fact]
        public void PhysicalDimValidation_ReportsEachNonIntegerExponent()
        {
            // Half has two fractional exponents, 0.5 and -1.5, plus an integer one, so two
            // findings point to the same element, one per exponent; Speed and Unset, which has no
            // exponents, give nothing.
            var findings = Model.Run(@"[
                { ""Type"": ""IPhysicalDimension"", ""Name"": ""Half"", ""LengthExp"": 0.5, ""TimeExp"": -1.5, ""MassExp"": 2 },
                { ""Type"": ""IPhysicalDimension"", ""Name"": ""Speed"", ""LengthExp"": 1, ""TimeExp"": -1 },
                { ""Type"": ""IPhysicalDimension"", ""Name"": ""Unset"" } ]", nameof(PhysicalDimValidation));

            Assert.Equal(new[] { "Half", "Half" }, findings.Select(f => Element.NameOf(f.Info.Element)));
            Assert.All(findings, f => Assert.Empty(f.Info.Solutions));
        }
    }
}
