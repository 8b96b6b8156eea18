/*
 * Checks six rules on interface elements, each with a small JSON model that holds both failing and
 * passing elements, and compares finding codes and element names. Where a rule offers a solution,
 * the model is loaded once so the solution's action can change it and the rule can be run again.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.PortInterfaces.Shorthand;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.PortInterfaces
{
    public class InterfaceElementRulesTests
    {
        [Fact]
        public void TlNoTriggerInterfaces_ReportsEveryTriggerInterface()
        {
            // The sender-receiver interface is included to show that only the trigger interface is
            // reported.
            var finding = Assert.Single(Model.Run(J(@"[ { 'Type': 'ITriggerInterface', 'Name': 'T' }, { 'Type': 'ISenderReceiverInterface', 'Name': 'S' } ]"), "TlNoTriggerInterfaces"));
            Assert.Equal((3457, "T"), (finding.Message.MessageCode, N(finding)));
        }

        [Fact]
        public void SenderReceiverInterfaceWithoutDataElements_ReportsEmptyInterfaceAndItsSolutionAddsAnElement()
        {
            var model = Model.Load(J(@"[ { 'Type': 'ISenderReceiverInterface', 'Name': 'Empty' },
                { 'Type': 'ISenderReceiverInterface', 'Name': 'Full', 'DataElements': [ { 'Type': 'IVariableDataPrototype', 'Name': 'D' } ] } ]"));
            const string rule = "ValidationRuleSenderReceiverInterfaceWithoutDataElements";
            var finding = Assert.Single(Model.Run(model, rule));
            Assert.Equal((1507, "Empty"), (finding.Message.MessageCode, N(finding)));
            // The first solution is expected to add one data element named VariableDataPrototype
            // to Empty, after which the rule finds nothing.
            finding.Info.Solutions[0].Action();
            var added = Assert.Single(model.Named<ISenderReceiverInterface>("Empty").DataElements);
            Assert.Equal("VariableDataPrototype", Element.NameOf(added));
            Assert.Empty(Model.Run(model, rule));
        }

        [Fact]
        public void ClientServerOperationErrorCodeOutOfRange_ReportsMissingNegativeAndTooLargeCodes()
        {
            // Unset, -1 and 64 are reported while 0 and 63 pass, which bounds the accepted codes
            // to 0 through 63.
            var findings = Model.Run(J(@"[ { 'Type': 'IClientServerInterface', 'Name': 'If', 'PossibleErrors': [
                { 'Type': 'IApplicationError', 'Name': 'Unset' }, { 'Type': 'IApplicationError', 'Name': 'Neg', 'ErrorCode': -1 },
                { 'Type': 'IApplicationError', 'Name': 'Big', 'ErrorCode': 64 }, { 'Type': 'IApplicationError', 'Name': 'Low', 'ErrorCode': 0 },
                { 'Type': 'IApplicationError', 'Name': 'High', 'ErrorCode': 63 } ] } ]"), "ClientServerOperationErrorCodeOutOfRange");
            Assert.Equal(new[] { "Unset", "Neg", "Big" }, findings.Select(f => N(f)));
            Assert.All(findings, f => Assert.Equal(3202, f.Message.MessageCode));
            // The second parameter names the interface that owns the error.
            Assert.Equal("If", findings[0].Message.Parameters[1].Text);
        }

        [Fact]
        public void PossibleErrorRefReferenceVerification_ReportsErrorsOfOtherInterfacesOnly()
        {
            // Op references its own interface's error and one belonging to Other. The
            // free-standing Loose operation also references Foreign but is expected to pass, so
            // only operations inside an interface are checked.
            var findings = Model.Run(J(@"[
                { 'Type': 'IClientServerInterface', 'Name': 'If', 'PossibleErrors': [ { 'Type': 'IApplicationError', 'Name': 'Own' } ],
                  'Operations': [ { 'Type': 'IClientServerOperation', 'Name': 'Op', 'PossibleErrorRefs': [ 'Own', 'Foreign' ] } ] },
                { 'Type': 'IClientServerInterface', 'Name': 'Other', 'PossibleErrors': [ { 'Type': 'IApplicationError', 'Name': 'Foreign' } ] },
                { 'Type': 'IClientServerOperation', 'Name': 'Loose', 'PossibleErrorRefs': [ 'Foreign' ] } ]"), "PossibleErrorRefReferenceVerification");
            var finding = Assert.Single(findings);
            Assert.Equal((3203, "Op"), (finding.Message.MessageCode, N(finding)));
            // The foreign error is given as owner and name.
            Assert.Equal("Other/Foreign", finding.Message.Parameters[1].Text);
        }

        [Fact]
        public void OperationArgumentDirectionDefined_ReportsArgumentsWithoutDirection()
        {
            // Only the argument with no Direction is reported; the one set to IN passes.
            var finding = Assert.Single(Model.Run(J(@"[ { 'Type': 'IArgumentDataPrototype', 'Name': 'None' },
                { 'Type': 'IArgumentDataPrototype', 'Name': 'In', 'Direction': 'IN' } ]"), "OperationArgumentDirectionDefined"));
            Assert.Equal((3301, "None"), (finding.Message.MessageCode, N(finding)));
        }

        [Fact]
        public void InvalidationPolicyReference_ReportsMissingAndForeignDataElements()
        {
            // A policy with no DataElementRef gets code 3231 and one pointing at another
            // interface's element gets 3232, while one pointing at its own element passes.
            var findings = Model.Run(J(@"[
                { 'Type': 'ISenderReceiverInterface', 'Name': 'If', 'DataElements': [ { 'Type': 'IVariableDataPrototype', 'Name': 'Own' } ],
                  'InvalidationPolicys': [ { 'Type': 'IInvalidationPolicy', 'Name': 'Unset' }, { 'Type': 'IInvalidationPolicy', 'Name': 'Good', 'DataElementRef': 'Own' },
                    { 'Type': 'IInvalidationPolicy', 'Name': 'Bad', 'DataElementRef': 'Foreign' } ] },
                { 'Type': 'ISenderReceiverInterface', 'Name': 'Other', 'DataElements': [ { 'Type': 'IVariableDataPrototype', 'Name': 'Foreign' } ] } ]"), "InvalidationPolicyReference");
            Assert.Equal(new[] { (3231, "Unset"), (3232, "Bad") }, findings.Select(f => (f.Message.MessageCode, N(f))));
        }
    }
}
