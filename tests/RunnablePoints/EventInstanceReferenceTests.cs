/*
 * Checks the instance reference consistency rule. A target must belong to the interface of its
 * context port, and that port must belong to the component. Data received events and a synchronous
 * call point are tested against ports typed by interfaces from AccessModel and against extra root
 * elements. Mode instance references are tested against a port's mode group and that group's type.
 * Findings name the instance reference itself, so every reference is given a name that leads back
 * to its case.
 */
using System.Linq;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Runnables.BehaviorModel;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.RunnablePoints.AccessModel;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.RunnablePoints
{
    /// <summary>EventInstanceReferenceConsistency: an instance reference's target belongs to its context port's interface, and the port to the component.</summary>
    public class EventInstanceReferenceTests
    {
        /// <summary>
        /// The instance reference is named after the event plus "Iref", so a finding can be traced
        /// back to the event.
        /// </summary>
        private static string Received(string name, string port, string element) =>
            "{ 'Type': 'IDataReceivedEvent', 'Name': '" + name + "', 'DataIref': { 'Type': 'IRVariableInAtomicSwcInstanceRef', 'Name': '" + name + "Iref', 'ContextRPortRef': '" + port + "', 'TargetDataElementRef': '" + element + "' } }";

        /// <summary>
        /// The roots are an interface no port of 'Swc' uses, whose element is Foreign; a second
        /// component whose port requires SrIf; and an operation that is not part of CsIf.
        /// </summary>
        private const string Roots = "{ 'Type': 'ISenderReceiverInterface', 'Name': 'OtherIf', 'DataElements': [ { 'Type': 'IVariableDataPrototype', 'Name': 'Foreign' } ] }," +
            "{ 'Type': 'IAtomicSwComponentType', 'Name': 'Other', 'Ports': [ { 'Type': 'IRPortPrototype', 'Name': 'OtherPort', 'RequiredInterfaceTref': 'SrIf' } ] }," +
            "{ 'Type': 'IClientServerOperation', 'Name': 'LooseOp' }";

        [Fact]
        public void TargetsOutsideTheContextPortsInterfaceAndPortsOfOtherComponents_AreReported()
        {
            // "Good" is consistent. "WrongElement" targets an element outside SrIf, and
            // "ForeignPort" uses another component's port. "NoInterface" uses RNoIf, which belongs
            // to an unnamed component and has no interface. The call point targets LooseOp through
            // RCs.
            var model = Behavior("'Events': [" + Received("Good", "RSr", "Std") + "," + Received("WrongElement", "RSr", "Foreign") + "," + Received("ForeignPort", "OtherPort", "Std") + "," +
                    Received("NoInterface", "RNoIf", "Std") + "]",
                "'ServerCallPoints': [ { 'Type': 'ISynchronousServerCallPoint', 'OperationIref': { 'Type': 'IROperationInAtomicSwcInstanceRef', 'Name': 'CallIref', 'ContextRPortRef': 'RCs', 'TargetRequiredOperationRef': 'LooseOp' } } ]",
                Roots + ", { 'Type': 'IAtomicSwComponentType', 'Ports': [ { 'Type': 'IRPortPrototype', 'Name': 'RNoIf' } ] }");

            var findings = Model.Run(model, nameof(EventInstanceReferenceConsistency));

            // NoInterfaceIref is reported twice. The call point's reference is reported like
            // WrongElementIref.
            Assert.Equal(new[] { "WrongElementIref", "ForeignPortIref", "NoInterfaceIref", "NoInterfaceIref", "CallIref" }, findings.Names());
            // The code comparisons tie the two target-outside-interface findings together. One of
            // the NoInterface findings shares the foreign-port code, and the other differs from
            // the target code.
            Assert.Equal(findings[0].Message.MessageCode, findings[4].Message.MessageCode);
            Assert.Equal(findings[1].Message.MessageCode, findings[3].Message.MessageCode);
            Assert.NotEqual(findings[0].Message.MessageCode, findings[2].Message.MessageCode);
        }

        [Fact]
        public void ModeInstanceReferences_CheckGroupTypeAndPortInterface()
        {
            // The reference is named from group plus mode, for example "MgStray", so each finding
            // shows which combination failed.
            static string Disabled(string port, string group, string mode) => "{ 'Type': 'IRModeInAtomicSwcInstanceRef', 'Name': '" + group + mode + "', 'ContextPortRef': '" + port + "', 'ContextModeDeclarationGroupPrototypeRef': '" + group + "', 'TargetModeDeclarationRef': '" + mode + "' }";
            // "MgOn" is consistent. "MgStray" targets a mode outside the 'Modes' group, and
            // "UntypedOn" uses a group prototype with no TypeTref. "LooseOn" uses a group
            // prototype that is not the mode group of MsIf, the interface of port RMode.
            var model = Swc("'Events': [ { 'Type': 'IOperationInvokedEvent', 'DisabledModeIrefs': [" + Disabled("RMode", "Mg", "On") + "," + Disabled("RMode", "Mg", "Stray") + "," +
                    Disabled("RUntyped", "Untyped", "On") + "," + Disabled("RMode", "Loose", "On") + "] } ]",
                "{ 'Type': 'IRPortPrototype', 'Name': 'RMode', 'RequiredInterfaceTref': 'MsIf' }, { 'Type': 'IRPortPrototype', 'Name': 'RUntyped', 'RequiredInterfaceTref': 'MsIf2' }",
                "{ 'Type': 'IModeDeclarationGroup', 'Name': 'Modes', 'ModeDeclarations': [ { 'Type': 'IModeDeclaration', 'Name': 'On' } ] }, { 'Type': 'IModeDeclaration', 'Name': 'Stray' }," +
                "{ 'Type': 'IModeSwitchInterface', 'Name': 'MsIf', 'ModeGroup': { 'Type': 'IModeDeclarationGroupPrototype', 'Name': 'Mg', 'TypeTref': 'Modes' } }," +
                "{ 'Type': 'IModeSwitchInterface', 'Name': 'MsIf2', 'ModeGroup': { 'Type': 'IModeDeclarationGroupPrototype', 'Name': 'Untyped' } }," +
                "{ 'Type': 'IModeDeclarationGroupPrototype', 'Name': 'Loose', 'TypeTref': 'Modes' }");

            var findings = Model.Run(model, nameof(EventInstanceReferenceConsistency));

            Assert.Equal(new[] { "MgStray", "UntypedOn", "LooseOn" }, findings.Names());
            // Each of the three failures has its own message code.
            Assert.Equal(3, findings.Codes().Distinct().Count());
        }
    }
}
