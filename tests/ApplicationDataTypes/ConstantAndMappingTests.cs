/*
 * Tests four rules: conflicting entries in data type mapping sets, repeated constants in constant
 * mapping sets, constants whose references loop, and array-category rule-based value
 * specifications without an array size. Each test builds a model from the string helpers, runs one
 * named rule and checks the reported elements and parameters. One test also runs the offered
 * solution and checks the model afterwards.
 */
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.CommonStructure.Constants;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Components;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ApplicationDataTypes.ApplicationArrayTests;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ApplicationDataTypes
{
    public class ConstantAndMappingTests
    {
        /// <summary>
        /// These are the two application types, two implementation types and one mode group that
        /// Map and ModeMap refer to by name; the trailing comma lets set entries follow directly.
        /// </summary>
        private const string Types = "{ 'Type': 'IApplicationPrimitiveDataType', 'Name': 'A' }, { 'Type': 'IApplicationPrimitiveDataType', 'Name': 'B' },"
            + "{ 'Type': 'IImplementationDataType', 'Name': 'I1' }, { 'Type': 'IImplementationDataType', 'Name': 'I2' },"
            + "{ 'Type': 'IModeDeclarationGroup', 'Name': 'M' },";

        private static string Map(string app, string impl) => "{ 'Type': 'IDataTypeMap', 'ApplicationDataTypeRef': '" + app + "', 'ImplementationDataTypeRef': '" + impl + "' }";

        private static string ModeMap(string group, string impl) => "{ 'Type': 'IModeRequestTypeMap', 'ModeGroupRef': '" + group + "', 'ImplementationDataTypeRef': '" + impl + "' }";

        [Fact]
        public void DataTypeMappingSetConsistency_ReportsATypeOrModeGroupMappedToTwoImplementationTypesOnce()
        {
            // In Bad, A maps to I1, I2 and I1 again, and M maps to I1 and I2. Good repeats A to I1
            // with the same target and adds entries without references, and nothing in it is
            // reported. B maps to I1 in Bad and to I2 in Good, yet gets no finding.
            var findings = Model.Run(Load("[ " + Types
                + "{ 'Type': 'IDataTypeMappingSet', 'Name': 'Bad', 'DataTypeMaps': [ " + Map("A", "I1") + ", " + Map("A", "I2") + ", " + Map("A", "I1") + ", " + Map("B", "I1") + " ],"
                + "  'ModeRequestTypeMaps': [ " + ModeMap("M", "I1") + ", " + ModeMap("M", "I2") + " ] },"
                + "{ 'Type': 'IDataTypeMappingSet', 'Name': 'Good', 'DataTypeMaps': [ " + Map("A", "I1") + ", " + Map("A", "I1") + ", { 'Type': 'IDataTypeMap' }, " + Map("B", "I2") + " ],"
                + "  'ModeRequestTypeMaps': [ " + ModeMap("M", "I2") + ", { 'Type': 'IModeRequestTypeMap' } ] } ]"), nameof(DataTypeMappingSetConsistency));

            // A yields a single finding although it has three maps.
            Assert.Equal(new[] { "Bad | A", "Bad | M" }, findings.Select(f => string.Join(" | ", f.Message.Parameters.Select(p => p.Text))));
            Assert.All(findings, f => Assert.Equal("Bad", Element.NameOf(f.Info.Element)));
        }

        /// <summary>
        /// Each name becomes one mapping that references it; order and repeats are kept, so
        /// duplicates can be built.
        /// </summary>
        private static string MappingSet(string name, params string[] constants) => "{ 'Type': 'IConstantSpecificationMappingSet', 'Name': '" + name + "', 'Mappings': [ "
            + string.Join(", ", constants.Select(c => "{ 'Type': 'IConstantSpecificationMapping', 'ApplConstantRef': '" + c + "' }")) + " ] }";

        [Fact]
        public void NonUniqueConstantSpecificationMappingSetEntries_ReportsConstantsMappedTwiceInASetAndDeletesTheCopies()
        {
            var model = Load("[ { 'Type': 'IConstantSpecification', 'Name': 'C1' }, { 'Type': 'IConstantSpecification', 'Name': 'C2' },"
                + MappingSet("Dup", "C1", "C2", "C1", "C1") + ", " + MappingSet("Unique", "C1", "C2") + " ]");

            var finding = Assert.Single(Model.Run(model, nameof(NonUniqueConstantSpecificationMappingSetEntries)));
            Assert.Equal("Dup", Element.NameOf(finding.Info.Element));
            Assert.Equal("C1", Assert.Single(finding.Message.ChildMessages).Parameters[0].Text);
            // The single solution removes the copies: Dup goes from four mappings (C1 three times,
            // C2 once) to two, and a second run finds nothing.
            finding.Info.Solutions.Single().Action();
            Assert.Equal(2, model.Named<IConstantSpecificationMappingSet>("Dup").Mappings.Count);
            Assert.Empty(Model.Run(model, nameof(NonUniqueConstantSpecificationMappingSetEntries)));
        }

        [Fact]
        public void NonUniqueConstantSpecificationMappingSetEntries_ReportsAConstantMappedInTwoSetsOfOneOwner()
        {
            // S1 holds C1 and C2, S2 holds C1, and S3 holds C2. Ib (S1, S2) repeats C1 and Comp
            // (S1, S3) repeats C2, while Nv (S2, S3) shares nothing. Param lists all three sets
            // under ConstantMappingRefs rather than ConstantValueMappingRefs, and it is reported
            // too.
            var findings = Model.Run(Load("[ { 'Type': 'IConstantSpecification', 'Name': 'C1' }, { 'Type': 'IConstantSpecification', 'Name': 'C2' },"
                + MappingSet("S1", "C1", "C2") + ", " + MappingSet("S2", "C1") + ", " + MappingSet("S3", "C2") + ","
                + "{ 'Type': 'IInternalBehavior', 'Name': 'Ib', 'ConstantValueMappingRefs': [ 'S1', 'S2' ] },"
                + "{ 'Type': 'ICompositionSwComponentType', 'Name': 'Comp', 'ConstantValueMappingRefs': [ 'S1', 'S3' ] },"
                + "{ 'Type': 'INvBlockDescriptor', 'Name': 'Nv', 'ConstantValueMappingRefs': [ 'S2', 'S3' ] },"
                + "{ 'Type': 'IParameterSwComponentType', 'Name': 'Param', 'ConstantMappingRefs': [ 'S1', 'S2', 'S3' ] } ]"),
                nameof(NonUniqueConstantSpecificationMappingSetEntries));

            Assert.Equal(new[] { "Ib", "Comp", "Param" }, findings.Select(f => Element.NameOf(f.Info.Element)));
            var param = findings[2].Message;
            Assert.Equal(new[] { "C1", "C2" }, param.ChildMessages.Select(c => c.Parameters[0].Text));
            // Each constant sits in two of Param's sets, matching the two child messages under it.
            Assert.All(param.ChildMessages, c => Assert.Equal(2, c.ChildMessages.Count));
            // Unlike a copy within one set, a constant spread over several sets gets no solution.
            Assert.All(findings, f => Assert.Empty(f.Info.Solutions));
        }

        private static string Constant(string name, string value) => "{ 'Type': 'IConstantSpecification', 'Name': '" + name + "', 'ValueSpec': " + value + " }";

        private static string Ref(string constant) => "{ 'Type': 'IConstantReference', 'Name': 'To" + constant + "', 'ConstantRef': '" + constant + "' }";

        [Fact]
        public void ValidationRuleConstantSpecificationCircularDefined_ReportsConstantsWhoseReferencesLeadBackToThem()
        {
            // Self refers to itself. A reaches B through an array inside a record field, and B
            // refers back to A. UsesB and UsesLeaf only reach other constants, and Empty has no
            // value, so none of these three is reported.
            var findings = Model.Run(Load("[ " + Constant("Self", Ref("Self")) + ", "
                + Constant("A", "{ 'Type': 'IRecordValueSpecification', 'Fields': [ { 'Type': 'INumericalValueSpecification' }, "
                    + "{ 'Type': 'IArrayValueSpecification', 'Elements': [ " + Ref("B") + " ] } ] }") + ", "
                + Constant("B", Ref("A")) + ", " + Constant("UsesB", Ref("B")) + ", " + Constant("Leaf", "{ 'Type': 'INumericalValueSpecification' }") + ", "
                + Constant("UsesLeaf", Ref("Leaf")) + ", { 'Type': 'IConstantSpecification', 'Name': 'Empty' } ]"),
                nameof(ValidationRuleConstantSpecificationCircularDefined));

            // Unnamed value specifications appear in the path as their type name without the
            // leading I, as the A entry shows.
            Assert.Equal(new[] { "Self | Self/ToSelf", "A | A/RecordValueSpecification/ArrayValueSpecification/ToB", "B | B/ToA" },
                findings.Select(f => string.Join(" | ", f.Message.Parameters.Select(p => p.Text))));
        }

        [Fact]
        public void SwValueContDefinitionForApplicationRuleBasedValueSpecificationRequired_ReportsMissingArraySizeForArrayCategories()
        {
            // arraySize is written straight into the SwValueCont object, so an empty string leaves
            // the array size out.
            static string Spec(string name, string category, string arraySize) => "{ 'Type': 'IApplicationRuleBasedValueSpecification', 'Name': '" + name
                + "', 'Category': '" + category + "', 'SwValueCont': { 'Type': 'ISwValueCont'" + arraySize + " } }";
            // Curve uses a lower-case category and is still reported. Map has an array size, Value
            // is not an array category, and NoCont has no SwValueCont at all, so only Curve is
            // found.
            var findings = Model.Run(Load("[ " + Spec("Curve", "curve", "") + ", " + Spec("Map", "MAP", ", 'SwArraysize': { 'Type': 'IValueList' }") + ", "
                + Spec("Value", "VALUE", "") + ", { 'Type': 'IApplicationRuleBasedValueSpecification', 'Name': 'NoCont', 'Category': 'ARRAY' } ]"),
                nameof(SwValueContDefinitionForApplicationRuleBasedValueSpecificationRequired));

            Assert.Equal("Curve", Element.NameOf(Assert.Single(findings).Info.Element));
        }
    }
}
