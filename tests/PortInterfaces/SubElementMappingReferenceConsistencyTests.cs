/*
 * Runs the SubElementMappingReferenceConsistency rule on one data prototype mapping M from V1 to
 * V2. Both are typed by a record Rec whose element X holds a nested record with element Y. Ref
 * builds a sub-element reference named "To" plus its target, with an optional root, a context path
 * and a target. Sem pairs lists of such references into a sub-element mapping.
 */
using System.Linq;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.PortInterfaces.Shorthand;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.PortInterfaces
{
    public class SubElementMappingReferenceConsistencyTests
    {
        private static string Ref(string root, string target, params string[] context) => "{ 'Type': 'IApplicationCompositeDataTypeSubElementRef', 'Name': 'To" + target +
            "', 'ApplicationCompositeElementIref': { 'Type': 'IApplicationCompositeElementInPortInterfaceInstanceRef'" + (root == null ? "" : ", 'RootDataPrototypeRef': '" + root + "'") +
            ", 'ContextDataPrototypeRefs': [ " + string.Join(", ", context.Select(c => "'" + c + "'")) + " ], 'TargetDataPrototypeRef': '" + target + "' } }";

        private static string Sem(string first, string second) => "{ 'Type': 'ISubElementMapping', 'FirstElements': [ " + first + " ], 'SecondElements': [ " + second + " ] }";

        [Fact]
        public void ReportsSubElementReferencesOutsideTheMappedDataPrototypesAndMappingsWithoutFirstElements()
        {
            // The first sub-element mapping roots its first side at V1 through X to Y. The second
            // roots it at V2 instead, and the third gives no first elements at all.
            var findings = Model.Run(J("[ { 'Type': 'IApplicationRecordDataType', 'Name': 'Inner', 'Elements': [ { 'Type': 'IApplicationCompositeElementDataPrototype', 'Name': 'Y' } ] }, " +
                "{ 'Type': 'IApplicationRecordDataType', 'Name': 'Rec', 'Elements': [ { 'Type': 'IApplicationCompositeElementDataPrototype', 'Name': 'X', 'TypeTref': 'Inner' }, " +
                "{ 'Type': 'IApplicationCompositeElementDataPrototype', 'Name': 'Z' } ] }, " +
                "{ 'Type': 'IVariableDataPrototype', 'Name': 'V1', 'TypeTref': 'Rec' }, { 'Type': 'IVariableDataPrototype', 'Name': 'V2', 'TypeTref': 'Rec' }, " +
                "{ 'Type': 'IDataPrototypeMapping', 'Name': 'M', 'FirstDataPrototypeRef': 'V1', 'SecondDataPrototypeRef': 'V2', 'SubElementMappings': [ " +
                Sem(Ref("V1", "Y", "X"), Ref(null, "Z")) + ", " + Sem(Ref("V2", "Z"), Ref(null, "Y")) + ", " + Sem("", "{ 'Type': 'ISubElementRef', 'Name': 'Bare' }") + " ] } ]"),
                "SubElementMappingReferenceConsistency");
            Assert.Equal(new[] { 3511, 3512, 3512, 3513 }, findings.Codes());
            Assert.All(findings, f => Assert.Equal("M", N(f)));
            Assert.Equal(new[] { 804, 805, 803 }, findings.Take(3).Select(f => Assert.Single(f.Message.ChildMessages).MessageCode));
            // Reference names repeat, such as ToY on both sides, so only the last path segment is
            // compared. The children of the 3513 finding are not checked.
            Assert.Equal(new[] { "ToZ", "ToY", "Bare" }, findings.Take(3).Select(f => f.Message.Parameters[1].Text.Split('/').Last()));
        }
    }
}
