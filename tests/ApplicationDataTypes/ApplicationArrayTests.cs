/*
 * Tests for the application-array and array-size rules. Each test builds a small model from JSON
 * text and runs one rule by name through Model.Run. It then checks which elements the rule reports
 * and with which parameters or message codes. Where a finding carries a quick fix, the test runs
 * its action and reruns the rule to see what remains. Load turns single-quoted JSON into real
 * JSON, so the model text can sit in C# strings without escaping. Array builds one array type
 * whose element is named after it plus Item, which is how lookups such as BadItem or RefItem find
 * the element.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataDictionary;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType;
using Xunit;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ApplicationDataTypes
{
    public class ApplicationArrayTests
    {
        /// <summary>A model from JSON written with single quotes.</summary>
        internal static System.Collections.Generic.List<IBaseElement> Load(string json) => Model.Load(json.Replace('\'', '"'));

        /// <summary>An application array (extra JSON properties <paramref name="array"/>) with an element (<paramref name="element"/>).</summary>
        internal static string Array(string name, string array, string element) =>
            "{ 'Type': 'IApplicationArrayDataType', 'Name': '" + name + "', 'Category': 'ARRAY'" + array
            + ", 'Element': { 'Type': 'IApplicationArrayElement', 'Name': '" + name + "Item'" + element + " } }";

        /// <summary>
        /// Bad's element is STRING while its type Speed is VALUE. Good matches, and Untyped has no
        /// type to compare against, so only Bad is expected.
        /// </summary>
        [Fact]
        public void ApplicationArrayDataTypeElementCategory_ReportsCategoryOtherThanTheElementTypesAndCopiesIt()
        {
            var model = Load("[ { 'Type': 'IApplicationPrimitiveDataType', 'Name': 'Speed', 'Category': 'VALUE' }, "
                + Array("Bad", "", ", 'Category': 'STRING', 'TypeTref': 'Speed'") + ", "
                + Array("Good", "", ", 'Category': 'VALUE', 'TypeTref': 'Speed'") + ", "
                + Array("Untyped", "", ", 'Category': 'STRING'") + " ]");

            var finding = Assert.Single(Model.Run(model, nameof(ApplicationArrayDataTypeElementCategory)));
            Assert.Equal("Bad", Element.NameOf(finding.Info.Element));
            // After the first parameter, the message carries the element's category and then the
            // type's category.
            Assert.Equal("STRING | VALUE", string.Join(" | ", finding.Message.Parameters.Skip(1).Select(p => p.Text)));
            // The single quick fix copies the type's category onto the element, so the rerun is
            // expected to report nothing.
            finding.Info.Solutions.Single().Action();
            Assert.Equal("VALUE", model.Named<IApplicationArrayElement>("BadItem").Category.Value);
            Assert.Empty(Model.Run(model, nameof(ApplicationArrayDataTypeElementCategory)));
        }

        [Fact]
        public void ApplicationArrayIntegrityAndOldWorld_ReportVariableSizeArraysWithoutProfileAndSetTheirHandling()
        {
            // Only Ref is variable-size with REFERENCE handling and no profile. Profiled has a
            // profile and Fixed is fixed-size, so neither trips the integrity rule.
            var model = Load("[ " + Array("Ref", "", ", 'ArraySizeSemantics': 'VARIABLE_SIZE', 'ArraySizeHandling': 'REFERENCE'") + ", "
                + Array("None", "", ", 'ArraySizeSemantics': 'VARIABLE_SIZE'") + ", "
                + Array("Profiled", ", 'DynamicArraySizeProfile': 'VSA_LINEAR'", ", 'ArraySizeSemantics': 'VARIABLE_SIZE', 'ArraySizeHandling': 'MAXSIZE'") + ", "
                + Array("Fixed", "", ", 'ArraySizeSemantics': 'FIXED_SIZE', 'ArraySizeHandling': 'MAXSIZE'") + " ]");

            var integrity = Assert.Single(Model.Run(model, nameof(ApplicationArrayIntegrity)));
            Assert.Equal("Ref", Element.NameOf(integrity.Info.Element));
            integrity.Info.Solutions.Single().Action();
            // The fix sets the element's handling to NONE, which the integrity rule then accepts.
            Assert.Equal(ArraySizeHandlingEnum.NONE, model.Named<IApplicationArrayElement>("RefItem").ArraySizeHandling.Value);
            Assert.Empty(Model.Run(model, nameof(ApplicationArrayIntegrity)));

            // Both profile-less variable-size arrays are expected, Ref and None, in model order.
            // This runs after the integrity fix has already changed Ref.
            var oldWorld = Model.Run(model, nameof(OldWorldVariableSizeApplicationArray));
            Assert.Equal(new[] { "Ref", "None" }, oldWorld.Select(f => Element.NameOf(f.Info.Element)));
            // Ref's second parameter shows the handling that the integrity fix set.
            Assert.Equal("NONE", oldWorld[0].Message.Parameters[1].Text);
            oldWorld.ForEach(f => f.Info.Solutions.Single().Action());
            Assert.Empty(Model.Run(model, nameof(OldWorldVariableSizeApplicationArray)));
        }

        [Fact]
        public void VariableSizeApplicationArrayLinearProfile_ReportsSemanticsHandlingAndVariableSizeElementType()
        {
            // Bad has the linear profile, but its element sets neither size semantics nor handling
            // and is typed by Inner, a variable-size array. Good is fully set up, and OtherProfile
            // uses another profile.
            var model = Load("[ " + Array("Inner", "", ", 'ArraySizeSemantics': 'VARIABLE_SIZE'") + ", "
                + Array("Bad", ", 'DynamicArraySizeProfile': 'VSA_LINEAR'", ", 'TypeTref': 'Inner'") + ", "
                + Array("Good", ", 'DynamicArraySizeProfile': 'VSA_LINEAR'", ", 'ArraySizeSemantics': 'ARRAY_SIZE_IS_MAX_SIZE', 'ArraySizeHandling': 'MAXSIZE'") + ", "
                + Array("OtherProfile", ", 'DynamicArraySizeProfile': 'VSA_SQUARE'", "") + " ]");

            var findings = Model.Run(model, nameof(VariableSizeApplicationArrayLinearProfile));
            Assert.All(findings, f => Assert.Equal("Bad", Element.NameOf(f.Info.Element)));
            // All findings are on Bad, and each carries a different one of three message codes.
            Assert.Equal(3, findings.Select(f => f.Message.MessageCode).Distinct().Count());
            // Only findings that offer a fix are applied. Afterwards Bad's semantics and handling
            // are expected to be ARRAY_SIZE_IS_MAX_SIZE and MAXSIZE, and one finding still
            // remains.
            findings.Where(f => f.Info.Solutions.Any()).ToList().ForEach(f => f.Info.Solutions[0].Action());
            var bad = model.Named<IApplicationArrayDataType>("Bad");
            Assert.Equal(ArraySizeSemanticsEnum.ARRAY_SIZE_IS_MAX_SIZE, bad.ArraySizeSemantics);
            Assert.Equal(ArraySizeHandlingEnum.MAXSIZE, bad.ArraySizeHandling);
            Assert.Single(Model.Run(model, nameof(VariableSizeApplicationArrayLinearProfile)));
        }

        [Fact]
        public void VariableSizeApplicationCustomProfile_ReportsUnknownProfileAndItsMissingVariableSizeSetup()
        {
            // NoElement names an unknown profile and has no element at all. Set uses the same
            // profile with its element set up, and Standard uses a standard profile and is
            // expected to pass.
            var model = Load("[ { 'Type': 'IApplicationArrayDataType', 'Name': 'NoElement', 'DynamicArraySizeProfile': 'MINE' }, "
                + Array("Set", ", 'DynamicArraySizeProfile': 'MINE'", ", 'ArraySizeSemantics': 'ARRAY_SIZE_IS_MAX_SIZE', 'ArraySizeHandling': 'MAXSIZE'") + ", "
                + Array("Standard", ", 'DynamicArraySizeProfile': 'VSA_SQUARE'", "") + " ]");

            var findings = Model.Run(model, nameof(VariableSizeApplicationCustomProfile));
            // NoElement is reported three times and Set once, in model order.
            Assert.Equal(new[] { "NoElement", "NoElement", "NoElement", "Set" }, findings.Select(f => Element.NameOf(f.Info.Element)));
            // The second finding's fix gives NoElement an element with ARRAY_SIZE_IS_MAX_SIZE
            // semantics, which removes one finding: four becomes three on the rerun.
            findings[1].Info.Solutions.Single().Action();
            Assert.Equal(ArraySizeSemanticsEnum.ARRAY_SIZE_IS_MAX_SIZE, model.Named<IApplicationArrayDataType>("NoElement").Element.Value.ArraySizeSemantics.Value);
            Assert.Equal(3, Model.Run(model, nameof(VariableSizeApplicationCustomProfile)).Count);
        }

        [Fact]
        public void ValidationRuleArraySizeZero_ReportsMissingOrZeroSizesOfArraysRecordsAndImplementationArrays()
        {
            // Expected to be reported: arrays without MaxNumberOfElements or with 0, a record
            // without elements, and an implementation array whose sub-element has no ArraySize.
            // Four, Record, Idt with its size 2, and the VALUE type Value are expected to pass.
            var findings = Model.Run(Load("[ " + Array("NoMax", "", "") + ", "
                + Array("Zero", "", ", 'MaxNumberOfElements': { 'Type': 'IPositiveIntegerValueVariationPoint', 'Value': 0 }") + ", "
                + Array("Four", "", ", 'MaxNumberOfElements': { 'Type': 'IPositiveIntegerValueVariationPoint', 'Value': 4 }") + ", "
                + "{ 'Type': 'IApplicationRecordDataType', 'Name': 'EmptyRecord' },"
                + "{ 'Type': 'IApplicationRecordDataType', 'Name': 'Record', 'Elements': [ { 'Type': 'IApplicationCompositeElementDataPrototype' } ] },"
                + "{ 'Type': 'IImplementationDataType', 'Name': 'IdtNoSize', 'Category': 'ARRAY', 'SubElements': [ { 'Type': 'IImplementationDataTypeElement', 'Name': 'E' } ] },"
                + "{ 'Type': 'IImplementationDataType', 'Name': 'Idt', 'Category': 'ARRAY', 'SubElements': [ { 'Type': 'IImplementationDataTypeElement', 'Name': 'F',"
                + "  'Category': 'ARRAY', 'ArraySize': { 'Type': 'IPositiveIntegerValueVariationPoint', 'Value': 2 },"
                + "  'SubElements': [ { 'Type': 'IImplementationDataTypeElement', 'Name': 'G', 'Category': 'VALUE' } ] } ] },"
                + "{ 'Type': 'IImplementationDataType', 'Name': 'Value', 'Category': 'VALUE' } ]"), nameof(ValidationRuleArraySizeZero));

            Assert.Equal(new[] { "NoMax", "Zero", "EmptyRecord", "IdtNoSize" }, findings.Select(f => Element.NameOf(f.Info.Element)));
            // Each of the four cases has its own message code.
            Assert.Equal(4, findings.Select(f => f.Message.MessageCode).Distinct().Count());
        }

        [Fact]
        public void ArrayDataConstrConsistency_ReportsConstraintsOnArrayAndElementAndRemovesTheElementOne()
        {
            // A SwDataDefProps fragment that references data constraint C, spliced onto arrays,
            // elements and sub-elements below.
            const string Constr = ", 'SwDataDefProps': { 'Type': 'ISwDataDefProps', 'SwDataDefPropsVariants': [ { 'Type': 'ISwDataDefPropsConditional', 'DataConstrRef': 'C' } ] }";
            // Both has the constraint on the array and on its element, and ArrayOnly only on the
            // array. Idt has it on itself and on the nested Inner, and Plain is not an array.
            var model = Load("[ { 'Type': 'IDataConstr', 'Name': 'C' }, " + Array("Both", Constr, Constr) + ", " + Array("ArrayOnly", Constr, "") + ", "
                + "{ 'Type': 'IImplementationDataType', 'Name': 'Idt', 'Category': 'ARRAY'" + Constr + ","
                + "  'SubElements': [ { 'Type': 'IImplementationDataTypeElement', 'Name': 'Outer', 'Category': 'ARRAY',"
                + "    'SubElements': [ { 'Type': 'IImplementationDataTypeElement', 'Name': 'Inner'" + Constr + " } ] } ] },"
                + "{ 'Type': 'IImplementationDataType', 'Name': 'Plain', 'Category': 'VALUE'" + Constr + " } ]");

            var findings = Model.Run(model, nameof(ArrayDataConstrConsistency));
            Assert.Equal(new[] { "Both", "Idt" }, findings.Select(f => Element.NameOf(f.Info.Element)));
            // For the implementation type, the fourth parameter names the constrained sub-element
            // by its path from the type.
            Assert.Equal("Idt/Outer/Inner", findings[1].Message.Parameters[3].Text);
            // Each fix removes the element-side constraint reference, as checked for Inner, after
            // which the rule is expected to report nothing.
            findings.ForEach(f => f.Info.Solutions.Single().Action());
            Assert.Null(model.Named<IImplementationDataTypeElement>("Inner").GetSwDataDefProps().DataConstrRef.Value);
            Assert.Empty(Model.Run(model, nameof(ArrayDataConstrConsistency)));
        }
    }
}
