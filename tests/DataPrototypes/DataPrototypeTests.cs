/*
 * Runs single validation rules against models loaded from single-quoted JSON and checks which data
 * prototypes and related elements are reported. Load, Props and Model.Run come from the statically
 * imported SwImplPolicyTests. Each test passes a model plus the rule name and compares the element
 * names of the findings in order. The string helpers build prototypes and invalidation policies so
 * that each case lists only the properties that vary.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.DataPrototypes.SwImplPolicyTests;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.DataPrototypes
{
    public class DataPrototypeTests
    {
        /// <summary>
        /// Keeps finding order, so the assertions check order as well as membership.
        /// </summary>
        private static string[] Names(System.Collections.Generic.List<Validate.Finding> findings) => findings.Select(f => Element.NameOf(f.Info.Element)).ToArray();

        [Fact]
        public void DataPrototypeHasBaseTypeName_ReportsPrototypesNamedLikeABaseType()
        {
            // uint8 differs from the reported UInt8 only in letter case and is expected to pass,
            // as is the ordinary name Speed.
            var findings = Model.Run(Load("[ { 'Type': 'IVariableDataPrototype', 'Name': 'UInt8' }, { 'Type': 'IParameterDataPrototype', 'Name': 'Float64' },"
                + "{ 'Type': 'IVariableDataPrototype', 'Name': 'Speed' }, { 'Type': 'IVariableDataPrototype', 'Name': 'uint8' } ]"), nameof(DataPrototypeHasBaseTypeName));

            Assert.Equal(new[] { "UInt8", "Float64" }, Names(findings));
        }

        [Fact]
        public void PrototypeWithoutType_ReportsDataComponentAndModeGroupPrototypesWithoutTypeButNotTypedRecordAndArrayElements()
        {
            // T, G and C are the types the typed prototypes point at; the record field and array
            // item also reference T and must not be reported.
            var findings = Model.Run(Load("[ { 'Type': 'IApplicationPrimitiveDataType', 'Name': 'T' }, { 'Type': 'IModeDeclarationGroup', 'Name': 'G' },"
                + "{ 'Type': 'ICompositionSwComponentType', 'Name': 'C' },"
                + "{ 'Type': 'IVariableDataPrototype', 'Name': 'NoType' }, { 'Type': 'IVariableDataPrototype', 'Name': 'Typed', 'TypeTref': 'T' },"
                + "{ 'Type': 'ISwComponentPrototype', 'Name': 'NoComponentType' }, { 'Type': 'ISwComponentPrototype', 'Name': 'Component', 'TypeTref': 'C' },"
                + "{ 'Type': 'IModeDeclarationGroupPrototype', 'Name': 'NoGroup' }, { 'Type': 'IModeDeclarationGroupPrototype', 'Name': 'Group', 'TypeTref': 'G' },"
                + "{ 'Type': 'IApplicationRecordDataType', 'Name': 'R', 'Elements': [ { 'Type': 'IApplicationCompositeElementDataPrototype', 'Name': 'Field', 'TypeTref': 'T' } ] },"
                + "{ 'Type': 'IApplicationArrayDataType', 'Name': 'A', 'Element': { 'Type': 'IApplicationArrayElement', 'Name': 'Item', 'TypeTref': 'T' } } ]"),
                nameof(PrototypeWithoutType));

            // One untyped prototype per kind is reported: a variable, a component and a mode group
            // prototype.
            Assert.Equal(new[] { "NoType", "NoComponentType", "NoGroup" }, Names(findings));
        }

        /// <summary>
        /// Ties a data element, by name, to a HandleInvalid value.
        /// </summary>
        private static string Policy(string element, string handling) => "{ 'Type': 'IInvalidationPolicy', 'DataElementRef': '" + element + "', 'HandleInvalid': '" + handling + "' }";

        [Fact]
        public void KeepInvalidationPolicyNeedsInvalidValue_ReportsKeptDataElementsOfPrimitiveTypesWithoutInvalidValue()
        {
            // Inside If, Kept uses Plain without invalid value, KeptRef reaches VALUE type Value
            // through the TYPE_REFERENCE Ref, KeptInvalid's type has one, KeptStruct is a
            // STRUCTURE, Replaced uses REPLACE, NoPolicy has no policy and KeptUntyped no type;
            // Outside sits outside the interface.
            var findings = Model.Run(Load("[ { 'Type': 'IApplicationPrimitiveDataType', 'Name': 'Plain' },"
                + "{ 'Type': 'IApplicationPrimitiveDataType', 'Name': 'WithInvalid'" + Props(", 'InvalidValue': { 'Type': 'INumericalValueSpecification', 'Value': 255 }") + " },"
                + "{ 'Type': 'IImplementationDataType', 'Name': 'Value', 'Category': 'VALUE' }, { 'Type': 'IImplementationDataType', 'Name': 'Struct', 'Category': 'STRUCTURE' },"
                + "{ 'Type': 'IImplementationDataType', 'Name': 'Ref', 'Category': 'TYPE_REFERENCE'" + Props(", 'ImplementationDataTypeRef': 'Value'") + " },"
                + "{ 'Type': 'ISenderReceiverInterface', 'Name': 'If', 'DataElements': ["
                + "  { 'Type': 'IVariableDataPrototype', 'Name': 'Kept', 'TypeTref': 'Plain' }, { 'Type': 'IVariableDataPrototype', 'Name': 'KeptRef', 'TypeTref': 'Ref' },"
                + "  { 'Type': 'IVariableDataPrototype', 'Name': 'KeptInvalid', 'TypeTref': 'WithInvalid' }, { 'Type': 'IVariableDataPrototype', 'Name': 'KeptStruct', 'TypeTref': 'Struct' },"
                + "  { 'Type': 'IVariableDataPrototype', 'Name': 'Replaced', 'TypeTref': 'Plain' }, { 'Type': 'IVariableDataPrototype', 'Name': 'NoPolicy', 'TypeTref': 'Plain' },"
                + "  { 'Type': 'IVariableDataPrototype', 'Name': 'KeptUntyped' } ],"
                + "  'InvalidationPolicys': [ " + string.Join(", ", new[] { "Kept", "KeptRef", "KeptInvalid", "KeptStruct", "KeptUntyped" }.Select(e => Policy(e, "KEEP"))) + ", " + Policy("Replaced", "REPLACE") + " ] },"
                + "{ 'Type': 'IVariableDataPrototype', 'Name': 'Outside', 'TypeTref': 'Plain' } ]"), nameof(KeepInvalidationPolicyNeedsInvalidValue));

            // KeptRef is reported, so the rule follows the type reference to Value; the structure,
            // the untyped element and the type with an invalid value pass.
            Assert.Equal(new[] { "Kept", "KeptRef" }, Names(findings));
            // The second parameter names the type that lacks an invalid value.
            Assert.Equal("Plain", findings[0].Message.Parameters[1].Text);
        }

        /// <summary>
        /// TypeTref, SwImplPolicy and SwCalibrationAccess are each left out when their argument is
        /// null; the latter two go through Props.
        /// </summary>
        private static string Variable(string name, string type, string policy, string access) => "{ 'Type': 'IVariableDataPrototype', 'Name': '" + name + "'"
            + (type == null ? "" : ", 'TypeTref': '" + type + "'") + Props((policy == null ? "" : ", 'SwImplPolicy': '" + policy + "'") + (access == null ? "" : ", 'SwCalibrationAccess': '" + access + "'")) + " }";

        [Fact]
        public void SwImplPolicyToCalibrationAccessConsistency_ReportsAccessesThePolicyForbidsFromPrototypeAndTypeLevels()
        {
            // Base sets READ_WRITE at type level and Ref adds QUEUED on top of Base, so prototypes
            // can inherit the policy, the access or both from their type.
            var findings = Model.Run(Load("[ { 'Type': 'IImplementationDataType', 'Name': 'Base', 'Category': 'VALUE'" + Props(", 'SwCalibrationAccess': 'READ_WRITE'") + " },"
                + "{ 'Type': 'IImplementationDataType', 'Name': 'Ref', 'Category': 'TYPE_REFERENCE'" + Props(", 'ImplementationDataTypeRef': 'Base', 'SwImplPolicy': 'QUEUED'") + " },"
                + Variable("ConstReadWrite", null, "CONST", "READ_WRITE") + ", " + Variable("ConstReadOnly", null, "CONST", "READ_ONLY") + ", "
                + Variable("FixedReadOnly", null, "FIXED", "READ_ONLY") + ", " + Variable("QueuedNoAccess", null, "QUEUED", "NO_ACCESS") + ", "
                + Variable("MeasurementNotSet", null, "MEASUREMENT_POINT", null) + ", " + Variable("MeasurementReadOnly", null, "MEASUREMENT_POINT", "READ_ONLY") + ", "
                + Variable("ConstByType", "Base", "CONST", null) + ", " + Variable("QueuedByRef", "Ref", null, null) + ", "
                + Variable("OverriddenByPrototype", "Ref", "STANDARD", null) + ", " + Variable("Standard", null, "STANDARD", "READ_WRITE") + " ]"),
                nameof(SwImplPolicyToCalibrationAccessConsistency));

            // ConstByType gets READ_WRITE from Base and QueuedByRef gets QUEUED from Ref plus
            // READ_WRITE from Base; OverriddenByPrototype passes because its own STANDARD replaces
            // Ref's QUEUED, and MeasurementNotSet shows that an unset access is reported too.
            Assert.Equal(new[] { "ConstReadWrite", "FixedReadOnly", "MeasurementNotSet", "ConstByType", "QueuedByRef" }, Names(findings));
            // For QueuedByRef the parameters after the first are the inherited policy, the
            // inherited access and then NO_ACCESS.
            Assert.Equal("QUEUED | READ_WRITE | NO_ACCESS", string.Join(" | ", findings[4].Message.Parameters.Skip(1).Select(p => p.Text)));
        }
    }
}
