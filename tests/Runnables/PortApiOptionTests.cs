/*
 * Tests four rules on the port API options of behavior 'Ib' in component 'Swc'. Each test composes
 * options with Option, builds the model through Swc with the Ports and Interfaces roots where
 * ports matter, and runs one rule by name. Tests that apply a solution rerun the rule on the same
 * model object to see its effect.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Runnables.BehaviorModel;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Runnables
{
    /// <summary>Rules on port API options and their port-defined argument values.</summary>
    public class PortApiOptionTests
    {
        /// <summary>
        /// Every call passes at least one property, and ", " is always written before them.
        /// </summary>
        private static string Option(string name, string properties) => "{ 'Type': 'IPortAPIOption', 'Name': '" + name + "', " + properties + " }";

        /// <summary>
        /// 'PS' provides 'CsIf', 'PSr' provides 'SrIf', 'RC' requires 'CsIf', and 'NoIf' is a P
        /// port with no interface reference.
        /// </summary>
        private const string Ports = "{ 'Type': 'IPPortPrototype', 'Name': 'PS', 'ProvidedInterfaceTref': 'CsIf' }, { 'Type': 'IPPortPrototype', 'Name': 'PSr', 'ProvidedInterfaceTref': 'SrIf' }," +
            "{ 'Type': 'IRPortPrototype', 'Name': 'RC', 'RequiredInterfaceTref': 'CsIf' }, { 'Type': 'IPPortPrototype', 'Name': 'NoIf' }";

        [Fact]
        public void TakeAddress_WithMultipleInstantiation_IsReportedAndEitherSolutionMendsIt()
        {
            // Each round builds a fresh model and applies solution i, so both solutions are tried
            // on the same starting state.
            for (int i = 0; i < 2; i++)
            {
                // Multiple instantiation is on. Only 'Take' enables take-address, and 'NoTake'
                // sets it explicitly to false.
                var model = Swc("'SupportsMultipleInstantiation': true, 'PortApiOptions': [" + Option("Take", "'EnableTakeAddress': true") + "," + Option("NoTake", "'EnableTakeAddress': false") + "]");

                var finding = Assert.Single(Model.Run(model, nameof(PortAPIOptionEnableTakeAddressIsRestrictedToSingleInstantiation)));
                Assert.Equal(3058, finding.Message.MessageCode);
                Assert.Equal("Take", finding.Name());
                finding.Info.Solutions[i].Action();
                Assert.Empty(Model.Run(model, nameof(PortAPIOptionEnableTakeAddressIsRestrictedToSingleInstantiation)));
            }
            // Without SupportsMultipleInstantiation, the same enabled option is not reported.
            Assert.Empty(Model.Run(Swc("'PortApiOptions': [" + Option("Take", "'EnableTakeAddress': true") + "]"), nameof(PortAPIOptionEnableTakeAddressIsRestrictedToSingleInstantiation)));
        }

        [Fact]
        public void PortDefinedArgumentValueType_MustResolveToAValueType()
        {
            // 'Record' points at a STRUCTURE type, 'Value' at a VALUE type, 'Reference' at a
            // TYPE_REFERENCE whose conditional props reference 'ValueType', and 'Broken' at a
            // TYPE_REFERENCE with no target. 'Untyped' has no tref.
            var model = Swc("'PortApiOptions': [" + Option("O", "'PortArgValues': [ { 'Type': 'IPortDefinedArgumentValue', 'Name': 'Record', 'ValueTypeTref': 'RecordType' }," +
                    "{ 'Type': 'IPortDefinedArgumentValue', 'Name': 'Value', 'ValueTypeTref': 'ValueType' }, { 'Type': 'IPortDefinedArgumentValue', 'Name': 'Reference', 'ValueTypeTref': 'RefType' }," +
                    "{ 'Type': 'IPortDefinedArgumentValue', 'Name': 'Broken', 'ValueTypeTref': 'BrokenRef' }, { 'Type': 'IPortDefinedArgumentValue', 'Name': 'Untyped' } ]") + "]",
                roots: "{ 'Type': 'IImplementationDataType', 'Name': 'RecordType', 'Category': 'STRUCTURE' }, { 'Type': 'IImplementationDataType', 'Name': 'ValueType', 'Category': 'VALUE' }," +
                    "{ 'Type': 'IImplementationDataType', 'Name': 'RefType', 'Category': 'TYPE_REFERENCE', 'SwDataDefProps': { 'Type': 'ISwDataDefProps', 'SwDataDefPropsVariants': [ { 'Type': 'ISwDataDefPropsConditional', 'ImplementationDataTypeRef': 'ValueType' } ] } }," +
                    "{ 'Type': 'IImplementationDataType', 'Name': 'BrokenRef', 'Category': 'TYPE_REFERENCE' }");

            var findings = Model.Run(model, nameof(PortDefinedArgumentValueTypeHasWrongTypeTref));

            // Only 'Record' and 'Broken' are reported. The reference type is followed to its VALUE
            // target, and a missing tref is not reported by this rule.
            Assert.Equal(new[] { "Record", "Broken" }, findings.Names());
            Assert.All(findings, f => Assert.Equal(1029, f.Message.MessageCode));
        }

        [Fact]
        public void PortDefinedArguments_OnlyForServerPorts_AndTheSolutionDeletesThem()
        {
            // Every option that carries arguments gets this one-element PortArgValues list.
            const string args = "'PortArgValues': [ { 'Type': 'IPortDefinedArgumentValue' } ]";
            var model = Swc("'PortApiOptions': [" + Option("Server", "'PortRef': 'PS', " + args) + "," + Option("Sender", "'PortRef': 'PSr', " + args) + "," +
                Option("Client", "'PortRef': 'RC', " + args) + "," + Option("NoInterface", "'PortRef': 'NoIf', " + args) + "," + Option("NoPort", args) + "," + Option("NoArgs", "'PortRef': 'PSr'") + "]", Ports, Interfaces);

            var findings = Model.Run(model, nameof(PortAPIOptionArgumentsOnlyForServerPorts));

            // Only 'Server' on 'PS' and 'NoArgs' (a port but no arguments) pass. The options on
            // the sender port, the required client port, the port without interface, and no port
            // at all are reported.
            Assert.Equal(new[] { "Sender", "Client", "NoInterface", "NoPort" }, findings.Names());
            Assert.All(findings, f => Assert.Equal(3229, f.Message.MessageCode));
            // The message ends with the port name, or with "No PortRef" when the option has none.
            Assert.EndsWith("| PSr", findings[0].Message.ToString());
            Assert.EndsWith("| No PortRef", findings[3].Message.ToString());
            // The solution for 'Sender' empties its PortArgValues and leaves the other three
            // findings in place.
            findings[0].Info.Solutions[0].Action();
            Assert.Empty(model.Named<IPortAPIOption>("Sender").PortArgValues);
            Assert.Equal(3, Model.Run(model, nameof(PortAPIOptionArgumentsOnlyForServerPorts)).Count);
        }

        [Fact]
        public void ApiOptionsOfASenderReceiverPortNoExplicitAccessUses_HaveNoEffect()
        {
            // 'PSr' is used by a send point and 'PSr2' only by a write access. 'Used' is on 'PSr',
            // 'Unused' and 'Off' are on 'PSr2', and 'Server' is on the client-server port.
            var model = Swc("'Runnables': [" + Runnable("R", "'DataSendPoints': [" + Access("Send", "PSr", "De") + "], 'DataWriteAccesss': [" + Access("Write", "PSr2", "De") + "]") + "]," +
                "'PortApiOptions': [" + Option("Used", "'PortRef': 'PSr', 'IndirectApi': true") + "," + Option("Unused", "'PortRef': 'PSr2', 'EnableTakeAddress': true") + "," +
                Option("Off", "'PortRef': 'PSr2', 'IndirectApi': false") + "," + Option("Server", "'PortRef': 'PS', 'IndirectApi': true") + "]",
                Ports + ", { 'Type': 'IPPortPrototype', 'Name': 'PSr2', 'ProvidedInterfaceTref': 'SrIf' }", Interfaces);

            // Only 'Unused' is reported. 'Off' on the same port enables nothing, and 'Server' is
            // not on a sender-receiver port.
            var finding = Assert.Single(Model.Run(model, nameof(PortAPIOptionsHaveNoEffect)));
            Assert.Equal(3294, finding.Message.MessageCode);
            Assert.Equal("Unused", finding.Name());
            // There is exactly one solution, and applying it leaves no option without effect.
            Assert.Single(finding.Info.Solutions).Action();
            Assert.Empty(Model.Run(model, nameof(PortAPIOptionsHaveNoEffect)));
        }
    }
}
