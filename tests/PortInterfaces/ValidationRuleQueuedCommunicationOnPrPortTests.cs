/*
 * Tests the rule that reports PR ports typed by a sender-receiver interface that has queued data
 * elements. Two shared JSON pieces build the interfaces. Interfaces adds a client-server interface
 * and a plain sender-receiver interface. Q adds a sender-receiver interface with two QUEUED
 * elements and one STANDARD element. The first test checks the ports of one component. The second
 * builds a source system and an ECU extract whose flat composition delegates a PR port, and
 * expects the finding at the ECU configuration.
 */
using System.Linq;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.PortInterfaces.Shorthand;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.PortInterfaces
{
    public class ValidationRuleQueuedCommunicationOnPrPortTests
    {
        private const string Rule = "ValidationRuleQueuedCommunicationOnPrPort";

        /// <summary>
        /// Element always writes SwDataDefProps, so every element built here carries an explicit
        /// policy.
        /// </summary>
        private static string Element(string name, string policy) => "{ 'Type': 'IVariableDataPrototype', 'Name': '" + name + "', 'SwDataDefProps': { 'Type': 'ISwDataDefProps', " +
            "'SwDataDefPropsVariants': [ { 'Type': 'ISwDataDefPropsConditional', 'SwImplPolicy': '" + policy + "' } ] } }";

        /// <summary>
        /// The text ends with a comma and a space, so Q and further items can follow directly
        /// inside the enclosing array.
        /// </summary>
        private const string Interfaces = "{ 'Type': 'IClientServerInterface', 'Name': 'Cs' }, { 'Type': 'ISenderReceiverInterface', 'Name': 'Plain', 'DataElements': [ { 'Type': 'IVariableDataPrototype', 'Name': 'p1' } ] }, ";

        private static string Q => "{ 'Type': 'ISenderReceiverInterface', 'Name': 'Q', 'DataElements': [ " + Element("q1", "QUEUED") + ", " + Element("q2", "QUEUED") + ", " + Element("n1", "STANDARD") + " ] }, ";

        [Fact]
        public void ReportsPrPortsOfDataInterfacesWithQueuedElements()
        {
            // Only PrQ is expected. The interface of PrPlain has no queued element, PrCs is typed
            // by a client-server interface, and PQ is a P port rather than a PR port.
            var findings = Model.Run(J("[ " + Interfaces + Q + "{ 'Type': 'IAtomicSwComponentType', 'Name': 'C', 'Ports': [ " +
                "{ 'Type': 'IPRPortPrototype', 'Name': 'PrQ', 'ProvidedRequiredInterfaceTref': 'Q' }, { 'Type': 'IPRPortPrototype', 'Name': 'PrPlain', 'ProvidedRequiredInterfaceTref': 'Plain' }, " +
                "{ 'Type': 'IPRPortPrototype', 'Name': 'PrCs', 'ProvidedRequiredInterfaceTref': 'Cs' }, { 'Type': 'IPPortPrototype', 'Name': 'PQ', 'ProvidedInterfaceTref': 'Q' } ] } ]"), Rule);
            var finding = Assert.Single(findings);
            Assert.Equal((3035, "PrQ"), (finding.Message.MessageCode, N(finding)));
            // There is one child message per queued element, and each names it as an
            // interface/element path. n1 is STANDARD and gets none.
            Assert.Equal(new[] { "Q/q1", "Q/q2" }, finding.Message.ChildMessages.Select(c => c.Parameters[0].Text));
        }

        [Fact]
        public void ReportsAPrPortOfTheEcuFlatViewAtTheEcuConfigurationWithTheOriginalPorts()
        {
            // In the source system, the root composition SrcComp has an untyped PrOut. In the
            // extract, composition Flat types PrOut with Q and delegates it to PrIn of Inner, an
            // Atom whose PrIn uses Plain. Ecu refers to both the extract and the source system.
            var findings = Model.Run(J("[ " + Interfaces + Q +
                "{ 'Type': 'IAtomicSwComponentType', 'Name': 'Atom', 'Ports': [ { 'Type': 'IPRPortPrototype', 'Name': 'PrIn', 'ProvidedRequiredInterfaceTref': 'Plain' } ] }, " +
                "{ 'Type': 'ICompositionSwComponentType', 'Name': 'SrcComp', 'Ports': [ { 'Type': 'IPRPortPrototype', 'Name': 'PrOut' } ], " +
                "  'Components': [ { 'Type': 'ISwComponentPrototype', 'Name': 'Inner', 'TypeTref': 'Atom' } ] }, " +
                "{ 'Type': 'ISystem', 'Name': 'Src', 'RootSoftwareCompositions': [ { 'Type': 'IRootSwCompositionPrototype', 'Name': 'SrcRoot', 'SoftwareCompositionTref': 'SrcComp' } ] }, " +
                "{ 'Type': 'ICompositionSwComponentType', 'Name': 'Flat', 'Ports': [ { 'Type': 'IPRPortPrototype', 'Name': 'PrOut', 'ProvidedRequiredInterfaceTref': 'Q' } ], " +
                "  'Components': [ { 'Type': 'ISwComponentPrototype', 'Name': 'Inner', 'TypeTref': 'Atom' } ], 'Connectors': [ { 'Type': 'IDelegationSwConnector', 'Name': 'Deleg', " +
                "  'OuterPortRef': 'PrOut', 'InnerPortIref': { 'Type': 'IPPortInCompositionInstanceRef', 'ContextComponentRef': 'Inner', 'TargetPPortRef': 'PrIn' } } ] }, " +
                "{ 'Type': 'ISystem', 'Name': 'Extract', 'RootSoftwareCompositions': [ { 'Type': 'IRootSwCompositionPrototype', 'Name': 'FlatRoot', 'SoftwareCompositionTref': 'Flat' } ] }, " +
                "{ 'Type': 'IEcuConfiguration', 'Name': 'Ecu', 'EcuExtractSystemRef': 'Extract', 'SourceSystemRef': 'Src' } ]"), Rule);
            // The finding is attached to the ECU configuration Ecu, not to the flat port.
            var finding = Assert.Single(findings);
            Assert.Equal((3449, "Ecu"), (finding.Message.MessageCode, N(finding)));
            // The parameters name the ECU configuration, the flat composition and its port, and
            // then the source root, ports and prototypes down to Atom/PrIn, in this exact order.
            Assert.Equal(new[] { "Ecu", "Flat", "Flat/PrOut", "SrcRoot", "Src/SrcRoot", "SrcComp/PrOut", "SrcRoot/Inner", "SrcComp/Inner", "Atom/PrIn" }, finding.Message.Parameters.Select(p => p.Text));
            // Two child messages are expected, the same count the first test gets for the two
            // queued elements of Q.
            Assert.Equal(2, finding.Message.ChildMessages.Count);
        }
    }
}
