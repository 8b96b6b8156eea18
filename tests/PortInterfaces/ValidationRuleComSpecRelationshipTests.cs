/*
 * Tests the rule that checks whether the com specs of a port fit the interface that types the
 * port. The model holds sender-receiver, client-server, mode-switch and parameter interfaces, and
 * ports of all three directions. It is loaded first so that the solution of the first finding can
 * change it before the rule runs again.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.PortInterfaces.Shorthand;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.PortInterfaces
{
    public class ValidationRuleComSpecRelationshipTests
    {
        private const string Rule = "ValidationRuleComSpecRelationship";

        /// <summary>
        /// With no reference name only the type is written, which gives a com spec that points at
        /// nothing.
        /// </summary>
        private static string Spec(string type, string reference = null, string target = null) =>
            "{ 'Type': '" + type + "'" + (reference == null ? "" : ", '" + reference + "': '" + target + "'") + " }";

        [Fact]
        public void ReportsComSpecsThatDoNotFitThePortInterfaceAndItsSolutionDeletesThem()
        {
            // P is typed by Sr and holds one fitting spec and four that do not fit: a second spec
            // for d1, a spec for x of interface Other, a server spec and a parameter spec. R holds
            // a fitting client spec and one without an operation. No finding is expected for PR,
            // PPrm or the untyped port.
            var model = Model.Load(J("[ { 'Type': 'ISenderReceiverInterface', 'Name': 'Sr', 'DataElements': [ { 'Type': 'IVariableDataPrototype', 'Name': 'd1' } ] }, " +
                "{ 'Type': 'ISenderReceiverInterface', 'Name': 'Other', 'DataElements': [ { 'Type': 'IVariableDataPrototype', 'Name': 'x' } ] }, " +
                "{ 'Type': 'IClientServerInterface', 'Name': 'Cs', 'Operations': [ { 'Type': 'IClientServerOperation', 'Name': 'op' } ] }, " +
                "{ 'Type': 'IModeSwitchInterface', 'Name': 'Ms', 'ModeGroup': { 'Type': 'IModeDeclarationGroupPrototype', 'Name': 'mg' } }, " +
                "{ 'Type': 'IParameterInterface', 'Name': 'Prm' }, { 'Type': 'IAtomicSwComponentType', 'Name': 'C', 'Ports': [ " +
                "{ 'Type': 'IPPortPrototype', 'Name': 'P', 'ProvidedInterfaceTref': 'Sr', 'ProvidedComSpecs': [ " + string.Join(", ", Spec("INonqueuedSenderComSpec", "DataElementRef", "d1"),
                    Spec("IQueuedSenderComSpec", "DataElementRef", "d1"), Spec("INonqueuedSenderComSpec", "DataElementRef", "x"), Spec("IServerComSpec", "OperationRef", "op"),
                    Spec("IParameterProvideComSpec")) + " ] }, " +
                "{ 'Type': 'IRPortPrototype', 'Name': 'R', 'RequiredInterfaceTref': 'Cs', 'RequiredComSpecs': [ " + Spec("IClientComSpec", "OperationRef", "op") + ", " + Spec("IClientComSpec") + " ] }, " +
                "{ 'Type': 'IPRPortPrototype', 'Name': 'PR', 'ProvidedRequiredInterfaceTref': 'Ms', 'ProvidedComSpecs': [ " + Spec("IModeSwitchSenderComSpec", "ModeGroupRef", "mg") +
                    " ], 'RequiredComSpecs': [ " + Spec("IModeSwitchReceiverComSpec", "ModeGroupRef", "mg") + " ] }, " +
                "{ 'Type': 'IPPortPrototype', 'Name': 'PPrm', 'ProvidedInterfaceTref': 'Prm', 'ProvidedComSpecs': [ " + Spec("IParameterProvideComSpec") + " ] }, " +
                "{ 'Type': 'IPPortPrototype', 'Name': 'Untyped', 'ProvidedComSpecs': [ " + Spec("IServerComSpec") + " ] } ] } ]"));
            var findings = Model.Run(model, Rule);
            // Codes and order are compared exactly. P gives four findings, starting with 811,
            // before the single 810 of R.
            Assert.Equal(new[] { (811, "P"), (810, "P"), (809, "P"), (809, "P"), (810, "R") }, findings.Select(f => (f.Message.MessageCode, N(f))));
            // Only the solution of the first finding runs. Afterwards all of P's findings are gone
            // and P keeps a single provided spec, so this one action removes all four com specs of
            // P that do not fit.
            findings[0].Info.Solutions[0].Action();
            Assert.Equal(new[] { "R" }, Model.Run(model, Rule).Select(N));
            Assert.Single(model.Named<IPPortPrototype>("P").ProvidedComSpecs);
        }
    }
}
