/*
 * Covers three rules: void-based types on prototypes, the category of application values used as
 * initial values, and redefinition of data constraints and implementation policy on prototypes.
 * Models come from Load with Props, both from SwImplPolicyTests, and findings are checked by
 * element name or by message parameters. The category test also runs each finding's single
 * solution and then reruns the rule to check that the model was corrected.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Components;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.DataPrototypes.SwImplPolicyTests;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.DataPrototypes
{
    public class PrototypeTypeTests
    {
        private static string[] Names(System.Collections.Generic.List<Validate.Finding> findings) => findings.Select(f => Element.NameOf(f.Info.Element)).ToArray();

        [Fact]
        public void VoidNotAllowedOnDataPrototype_ReportsPrototypesAndElementsOfVoidBaseTypeButNotDataReferences()
        {
            // Void uses base type void directly, VoidRef reaches it through a TYPE_REFERENCE and
            // VoidPtr is a DATA_REFERENCE to void; UInt8 and Adt are not void, and Struct holds
            // one void and one byte element.
            var findings = Model.Run(Load("[ { 'Type': 'ISwBaseType', 'Name': 'void', 'BaseTypeEncoding': 'VOID' }, { 'Type': 'ISwBaseType', 'Name': 'uint8', 'BaseTypeEncoding': 'NONE', 'BaseTypeSize': 8 },"
                + "{ 'Type': 'IImplementationDataType', 'Name': 'Void', 'Category': 'VALUE'" + Props(", 'BaseTypeRef': 'void'") + " },"
                + "{ 'Type': 'IImplementationDataType', 'Name': 'VoidRef', 'Category': 'TYPE_REFERENCE'" + Props(", 'ImplementationDataTypeRef': 'Void'") + " },"
                + "{ 'Type': 'IImplementationDataType', 'Name': 'VoidPtr', 'Category': 'DATA_REFERENCE'" + Props(", 'BaseTypeRef': 'void'") + " },"
                + "{ 'Type': 'IImplementationDataType', 'Name': 'UInt8', 'Category': 'VALUE'" + Props(", 'BaseTypeRef': 'uint8'") + " },"
                + "{ 'Type': 'IImplementationDataType', 'Name': 'Struct', 'Category': 'STRUCTURE', 'SubElements': ["
                + "  { 'Type': 'IImplementationDataTypeElement', 'Name': 'VoidElement', 'Category': 'VALUE'" + Props(", 'BaseTypeRef': 'void'") + " },"
                + "  { 'Type': 'IImplementationDataTypeElement', 'Name': 'ByteElement', 'Category': 'VALUE'" + Props(", 'BaseTypeRef': 'uint8'") + " } ] },"
                + "{ 'Type': 'IApplicationPrimitiveDataType', 'Name': 'Adt' },"
                + "{ 'Type': 'IVariableDataPrototype', 'Name': 'OfVoid', 'TypeTref': 'Void' }, { 'Type': 'IParameterDataPrototype', 'Name': 'OfVoidRef', 'TypeTref': 'VoidRef' },"
                + "{ 'Type': 'IVariableDataPrototype', 'Name': 'OfPointer', 'TypeTref': 'VoidPtr' }, { 'Type': 'IVariableDataPrototype', 'Name': 'OfByte', 'TypeTref': 'UInt8' },"
                + "{ 'Type': 'IVariableDataPrototype', 'Name': 'OfAdt', 'TypeTref': 'Adt' }, { 'Type': 'IVariableDataPrototype', 'Name': 'Untyped' } ]"),
                nameof(VoidNotAllowedOnDataPrototype));

            // OfPointer passes, so a data reference to void is allowed, and VoidElement is
            // reported itself rather than Struct.
            Assert.Equal(new[] { "OfVoid", "OfVoidRef", "VoidElement" }, Names(findings));
        }

        /// <summary>
        /// Category is left out when null.
        /// </summary>
        private static string Value(string type, string category) => "{ 'Type': '" + type + "'" + (category == null ? "" : ", 'Category': '" + category + "'") + " }";

        [Fact]
        public void ApplicationValueCategoryConsistency_ReportsNonStringInitValuesOfStringTypedPrototypesAndComSpecsAndSetsTheCategory()
        {
            // Bad and ViaConstant, the latter through Const, give VALUE to the STRING type Text;
            // Good and Numeric match; TextValue is a text specification; RPort has one com spec
            // per type; PPort's RAM block value is VALUE while the ROM one is STRING.
            var model = Load("[ { 'Type': 'IApplicationPrimitiveDataType', 'Name': 'Text', 'Category': 'STRING' }, { 'Type': 'IApplicationPrimitiveDataType', 'Name': 'Num', 'Category': 'VALUE' },"
                + "{ 'Type': 'IConstantSpecification', 'Name': 'Const', 'ValueSpec': " + Value("IApplicationValueSpecification", "VALUE") + " },"
                + "{ 'Type': 'IVariableDataPrototype', 'Name': 'Bad', 'TypeTref': 'Text', 'InitValue': " + Value("IApplicationValueSpecification", "VALUE") + " },"
                + "{ 'Type': 'IParameterDataPrototype', 'Name': 'ViaConstant', 'TypeTref': 'Text', 'InitValue': { 'Type': 'IConstantReference', 'ConstantRef': 'Const' } },"
                + "{ 'Type': 'IVariableDataPrototype', 'Name': 'Good', 'TypeTref': 'Text', 'InitValue': " + Value("IApplicationValueSpecification", "STRING") + " },"
                + "{ 'Type': 'IVariableDataPrototype', 'Name': 'Numeric', 'TypeTref': 'Num', 'InitValue': " + Value("IApplicationValueSpecification", "VALUE") + " },"
                + "{ 'Type': 'IVariableDataPrototype', 'Name': 'TextValue', 'TypeTref': 'Text', 'InitValue': " + Value("ITextValueSpecification", null) + " },"
                + "{ 'Type': 'IRPortPrototype', 'Name': 'RPort', 'RequiredComSpecs': [ { 'Type': 'INonqueuedReceiverComSpec', 'DataElementRef': 'Good', 'InitValue': " + Value("IApplicationValueSpecification", null) + " },"
                + "  { 'Type': 'INvRequireComSpec', 'VariableRef': 'Numeric', 'InitValue': " + Value("IApplicationValueSpecification", null) + " } ] },"
                + "{ 'Type': 'IPPortPrototype', 'Name': 'PPort', 'ProvidedComSpecs': [ { 'Type': 'INvProvideComSpec', 'VariableRef': 'Good', 'RamBlockInitValue': "
                + Value("IApplicationValueSpecification", "VALUE") + ", 'RomBlockInitValue': " + Value("IApplicationValueSpecification", "STRING") + " } ] } ]");

            var findings = Model.Run(model, nameof(ApplicationValueCategoryConsistency));
            // RPort is reported although its value has no category, and ViaConstant is reported
            // through the constant it references.
            Assert.Equal(new[] { "Bad", "ViaConstant", "RPort", "PPort" }, Names(findings));
            Assert.Equal(2, findings.Select(f => f.Message.MessageCode).Distinct().Count());
            // Single makes each finding offer exactly one solution; running them changes the
            // categories in place, including the value inside Const.
            findings.ForEach(f => f.Info.Solutions.Single().Action());
            // The solution for ViaConstant edits the referenced constant, not the prototype.
            Assert.Equal("STRING", ((IApplicationValueSpecification)model.Named<IConstantSpecification>("Const").ValueSpec.Value).Category.Value);
            // A second run on the same model finds nothing, so each solution cleared its own
            // finding.
            Assert.Empty(Model.Run(model, nameof(ApplicationValueCategoryConsistency)));
        }

        /// <summary>
        /// Builds a constraint with one rule at the given level bounding physical values, plus a
        /// level 9 rule with only a lower limit of -1000.
        /// </summary>
        private static string Constr(string name, int level, double lower, double upper) => "{ 'Type': 'IDataConstr', 'Name': '" + name + "', 'DataConstrRules': [ "
            + "{ 'Type': 'IDataConstrRule', 'ConstrLevel': " + level + ", 'PhysConstrs': { 'Type': 'IPhysConstrs', 'LowerLimit': { 'Type': 'ILimitValueVariationPoint', 'Value': " + lower
            + " }, 'UpperLimit': { 'Type': 'ILimitValueVariationPoint', 'Value': " + upper + " } } },"
            + "{ 'Type': 'IDataConstrRule', 'ConstrLevel': 9, 'PhysConstrs': { 'Type': 'IPhysConstrs', 'LowerLimit': { 'Type': 'ILimitValueVariationPoint', 'Value': -1000 } } } ] }";

        [Fact]
        public void ValidationRuleSwDataDefPropsRedefinition_ReportsWiderConstraintsAndTwoRelativePolicies()
        {
            // T carries constraint Type, 0 to 100 at level 0, and QUEUED; Narrowed narrows to 10
            // to 50 and sets STANDARD; Widened uses Wide, -5 to 50 at level 1; Fixed sets FIXED
            // over T; OfPlain sets both on a type with neither.
            var findings = Model.Run(Load("[ " + Constr("Type", 0, 0, 100) + ", " + Constr("Narrow", 0, 10, 50) + ", " + Constr("Wide", 1, -5, 50) + ", "
                + "{ 'Type': 'IApplicationPrimitiveDataType', 'Name': 'T'" + Props(", 'DataConstrRef': 'Type', 'SwImplPolicy': 'QUEUED'") + " },"
                + "{ 'Type': 'IApplicationPrimitiveDataType', 'Name': 'Plain' },"
                + "{ 'Type': 'IVariableDataPrototype', 'Name': 'Narrowed', 'TypeTref': 'T'" + Props(", 'DataConstrRef': 'Narrow', 'SwImplPolicy': 'STANDARD'") + " },"
                + "{ 'Type': 'IVariableDataPrototype', 'Name': 'Widened', 'TypeTref': 'T'" + Props(", 'DataConstrRef': 'Wide'") + " },"
                + "{ 'Type': 'IVariableDataPrototype', 'Name': 'Fixed', 'TypeTref': 'T'" + Props(", 'SwImplPolicy': 'FIXED'") + " },"
                + "{ 'Type': 'IVariableDataPrototype', 'Name': 'OfPlain', 'TypeTref': 'Plain'" + Props(", 'DataConstrRef': 'Wide', 'SwImplPolicy': 'FIXED'") + " } ]"),
                nameof(ValidationRuleSwDataDefPropsRedefinition));

            // Widened is reported with both constraints and the type since -5 lies below 0, and
            // Fixed with T; Narrowed passes despite its own policy, and OfPlain has nothing on its
            // type to compare with.
            Assert.Equal(new[] { "Wide | Widened | Type | T", "Fixed | T" },
                findings.Select(f => string.Join(" | ", f.Message.Parameters.Select(p => p.Text))));
            Assert.Equal("DataConstrRule", Element.InterfaceOf(findings[0].Info.Element).Name.Substring(1));
        }
    }
}
