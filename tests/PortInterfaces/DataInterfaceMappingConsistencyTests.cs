/*
 * Runs the DataInterfaceMappingConsistency rule on variable-and-parameter interface mappings
 * between three sender-receiver interfaces: A with a1 and a2, B with b1, and C with c1. Model puts
 * its first mapping inside the mapping set Set and appends the rest at top level. This lets the
 * tests check how an ECU configuration's set reference changes which mappings are checked.
 */
using System.Linq;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.PortInterfaces.Shorthand;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.PortInterfaces
{
    public class DataInterfaceMappingConsistencyTests
    {
        private const string Rule = "DataInterfaceMappingConsistency";

        /// <summary>
        /// Each pair is written as "first&gt;second" and must contain '&gt;'. An empty side omits
        /// that ref, so "a1&gt;" maps a1 to nothing.
        /// </summary>
        private static string Mapping(string name, params string[] pairs) => "{ 'Type': 'IVariableAndParameterInterfaceMapping', 'Name': '" + name + "', 'DataMappings': [ " +
            string.Join(", ", pairs.Select(p => p.Split('>')).Select(p => "{ 'Type': 'IDataPrototypeMapping'" + (p[0] == "" ? "" : ", 'FirstDataPrototypeRef': '" + p[0] + "'") +
                (p[1] == "" ? "" : ", 'SecondDataPrototypeRef': '" + p[1] + "'") + " }")) + " ] }";

        /// <summary>
        /// A non-empty ecu string is inserted verbatim and must end in ", ". This local Model hides
        /// the shared one, so the tests call the shared one by its full name.
        /// </summary>
        private static string Model(string ecu, params string[] mappings) => J("[ " + ecu + string.Join(", ", new[] { "A:a1:a2", "B:b1", "C:c1" }.Select(i => i.Split(':')).Select(i =>
            "{ 'Type': 'ISenderReceiverInterface', 'Name': '" + i[0] + "', 'DataElements': [ " + string.Join(", ", i.Skip(1).Select(e => "{ 'Type': 'IVariableDataPrototype', 'Name': '" + e + "' }")) + " ] }")) +
            ", { 'Type': 'IPortInterfaceMappingSet', 'Name': 'Set', 'PortInterfaceMappings': [ " + mappings[0] + " ] }" + string.Concat(mappings.Skip(1).Select(m => ", " + m)) + " ]");

        [Fact]
        public void ReportsIncompleteMixedAndDuplicateDataPrototypeMappings()
        {
            // Judging by the expected parameters, the 807 finding is the mix of B and C on the
            // second side. The 806 finding, seen again below for a lone "a1>", is the missing
            // second ref.
            var findings = SoftwareSystems.Tests.Model.Run(Model("", Mapping("Bad", "a1>b1", "a2>c1", "a1>"), Mapping("Good", "a1>b1")), Rule);
            Assert.Equal(new[] { 806, 808, 807 }, findings.Codes());
            Assert.All(findings, f => Assert.Equal("Bad", N(f)));
            Assert.Equal(new[] { "B", "C", "second" }, findings[2].Message.Parameters.Select(p => p.Text));
        }

        [Fact]
        public void InAnEcuConfigurationChecksOnlyMappingsOutsideItsMappingSet()
        {
            string ecu = "{ 'Type': 'IEcuConfiguration', 'Name': 'Ecu', 'PortInterfaceMappingSetRef': 'Set' }, ";
            // Both mappings are incomplete, but only Loose, which lies outside the set the ECU
            // configuration references, is reported.
            var findings = SoftwareSystems.Tests.Model.Run(Model(ecu, Mapping("InSet", "a1>"), Mapping("Loose", "a1>")), Rule);
            Assert.Equal(new[] { (806, "Loose") }, findings.Select(f => (f.Message.MessageCode, N(f))));
            // Without the ECU configuration, the same incomplete Loose mapping outside the set
            // yields nothing.
            Assert.Empty(SoftwareSystems.Tests.Model.Run(Model("", Mapping("InSet", "a1>b1"), Mapping("Loose", "a1>")), Rule));
        }
    }
}
