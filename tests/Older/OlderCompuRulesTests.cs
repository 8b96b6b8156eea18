/*
 * Tests ValidationRuleOverlappingScales on computation methods built by Scale and Method. The
 * direction argument names the property, CompuInternalToPhys or CompuPhysToInternal, that holds
 * the scales. Each finding carries a nested child whose severity separates errors from warnings.
 */
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using System.Linq;
using torneTec.SystemDesk.Core;
using Xunit;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests
{
    /// <summary>The older-version rule on the scales of computation methods.</summary>
    public class OlderCompuRulesTests
    {
        private static string Scale(double lower, double upper) =>
            $@"{{ ""Type"": ""ICompuScale"", ""LowerLimit"": {{ ""Type"": ""ILimitValueVariationPoint"", ""Value"": {lower} }}, ""UpperLimit"": {{ ""Type"": ""ILimitValueVariationPoint"", ""Value"": {upper} }} }}";

        private static string Method(string name, string category, string direction, params string[] scales) =>
            $@"{{ ""Type"": ""ICompuMethod"", ""Name"": ""{name}"", ""Category"": ""{category}"", ""{direction}"": {{ ""Type"": ""ICompu"", ""CompuScales"": [ {string.Join(", ", scales)} ] }} }}";

        [Fact]
        public void OverlappingScales_ReportsOverlapsAsErrorsAndSharedLimitsAsWarnings()
        {
            var findings = Model.Run("[" + string.Join(",",
                Method("Overlap", "TEXTTABLE", "CompuInternalToPhys", Scale(0, 10), Scale(5, 20)),
                Method("SameValue", "TEXTTABLE", "CompuPhysToInternal", Scale(1, 1), Scale(1, 1)),
                Method("Inverted", "SCALE_LINEAR", "CompuInternalToPhys", Scale(10, 0)),
                Method("Touching", "SCALE_LINEAR", "CompuInternalToPhys", Scale(0, 10), Scale(10, 20)),
                Method("Disjoint", "TEXTTABLE", "CompuInternalToPhys", Scale(0, 0), Scale(1, 1), Scale(2, 5)),
                Method("Bitfield", "BITFIELD_TEXTTABLE", "CompuInternalToPhys", Scale(0, 3), Scale(0, 1)),
                Method("UnknownCategory", "NO_SUCH", "CompuInternalToPhys", Scale(0, 10), Scale(5, 20))) + "]",
                nameof(ValidationRuleOverlappingScales));

            // Overlap (0 to 10 and 5 to 20), SameValue (two scales of 1 to 1), Inverted (lower 10
            // above upper 0) and Touching (0 to 10 and 10 to 20) are reported. Disjoint, the
            // overlapping BITFIELD_TEXTTABLE scales and the NO_SUCH category give nothing.
            Assert.Equal(new[] { "Overlap", "SameValue", "Inverted", "Touching" }, findings.Select(f => Element.NameOf(f.Info.Element)));
            // Only Touching, whose scales share just the limit 10, gets 3004.
            Assert.Equal(new[] { 3003, 3003, 3003, 3004 }, findings.Codes());
            var check = Assert.Single(findings[0].Message.ChildMessages);
            // The overlap's grandchild is an error, while Touching's, on the next line, is a
            // warning.
            Assert.Equal(Severity.Error, check.ChildMessages.Single().Severity);
            Assert.Equal(Severity.Warning, findings[3].Message.ChildMessages.Single().ChildMessages.Single().Severity);
        }
    }
}
