/*
 * Runs the ApplicationCompositeElementInPortInterfaceInstanceConsistency rule on instance refs
 * whose root points at a sender-receiver data element, an interface parameter, an operation
 * argument, a free variable or nothing. Only the ref rooted at the argument is expected to be
 * reported.
 */
using System.Linq;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.PortInterfaces.Shorthand;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.PortInterfaces
{
    public class ApplicationCompositeElementInPortInterfaceInstanceConsistencyTests
    {
        [Fact]
        public void ReportsRootDataPrototypesThatAreNotElementsOfAPortInterface()
        {
            // A null root leaves out RootDataPrototypeRef, which is what the Unset ref needs.
            string Iref(string name, string root) => "{ 'Type': 'IApplicationCompositeElementInPortInterfaceInstanceRef', 'Name': '" + name + "'" +
                (root == null ? "" : ", 'RootDataPrototypeRef': '" + root + "'") + " }";
            var findings = Model.Run(J("[ { 'Type': 'ISenderReceiverInterface', 'Name': 'Sr', 'DataElements': [ { 'Type': 'IVariableDataPrototype', 'Name': 'De' } ] }, " +
                "{ 'Type': 'IParameterInterface', 'Name': 'Prm', 'Parameters': [ { 'Type': 'IParameterDataPrototype', 'Name': 'P' } ] }, " +
                "{ 'Type': 'IClientServerOperation', 'Name': 'Op', 'Arguments': [ { 'Type': 'IArgumentDataPrototype', 'Name': 'Arg' } ] }, " +
                "{ 'Type': 'IVariableDataPrototype', 'Name': 'Loose' }, " +
                string.Join(", ", Iref("ToDe", "De"), Iref("ToP", "P"), Iref("ToArg", "Arg"), Iref("ToLoose", "Loose"), Iref("Unset", null)) + " ]"),
                "ApplicationCompositeElementInPortInterfaceInstanceConsistency");
            var finding = Assert.Single(findings);
            Assert.Equal((3468, "ToArg"), (finding.Message.MessageCode, N(finding)));
            var child = Assert.Single(finding.Message.ChildMessages);
            // The child message names the operation, the argument's path under it and the kind of
            // its owner.
            Assert.Equal(new[] { "Op", "Op/Arg", "ClientServerOperation" }, child.Parameters.Select(p => p.Text));
        }
    }
}
