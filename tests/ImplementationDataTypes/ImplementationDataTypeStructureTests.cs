/*
 * Checks structural rules of implementation data types: sub-element counts per category, optional
 * structure elements, size handling of fixed and nested variable arrays, and circular type
 * references. Tests that run a solution load the model once, apply the fix and rerun the rule on
 * the same model to see the finding gone.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ImplementationDataTypes.Json;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ImplementationDataTypes
{
    public class ImplementationDataTypeStructureTests
    {
        private const string Rule = "ValidationRuleImplementationDataTypeSubElementCountMatchCategory";

        [Fact]
        public void SubElementCountMatchCategory_ReportsEachCategoryWithTheWrongCountAndRepairsAnArray()
        {
            // STRUCTURE and UNION without elements give 3000, an ARRAY with two elements 3151 and
            // a VALUE with one element 3152; Array with one element and Value with none are not
            // reported.
            var model = Model.Load(Model(
                Idt("EmptyStruct", "STRUCTURE"),
                Idt("EmptyUnion", "UNION"),
                Idt("TwoElementArray", "ARRAY", Subs(Element("A", "VALUE"), Element("B", "VALUE"))),
                Idt("ValueWithElement", "VALUE", Subs(Element("A", "VALUE"))),
                Idt("Array", "ARRAY", Subs(Element("A", "VALUE"))),
                Idt("Value", "VALUE")));

            var findings = Model.Run(model, Rule);

            Assert.Equal(new[] { "EmptyStruct", "EmptyUnion", "TwoElementArray", "ValueWithElement" }, findings.Select(f => Name(f.Info.Element)));
            Assert.Equal(new[] { 3000, 3000, 3151, 3152 }, findings.Codes());
            // The VALUE finding's message names its category, and the empty structure's finding
            // offers no solution.
            Assert.Contains("VALUE", findings[3].Message.ToString());
            Assert.Empty(findings[0].Info.Solutions);
            // The array's solution keeps the ARRAY category and its first element A and drops B,
            // so the array drops out of the rerun's findings.
            Assert.Single(findings[2].Info.Solutions).Action();
            var array = model.Named<IImplementationDataType>("TwoElementArray");
            Assert.Equal("ARRAY", array.Category.Value);
            Assert.Equal("A", array.SubElements.Single().ShortName.Value);
            Assert.DoesNotContain(Model.Run(model, Rule), f => f.Info.Element == array);
        }

        [Fact]
        public void CategoryOfOptionalDataTypeElement_ReportsAnOptionalStructure()
        {
            // Only OptionalStruct, a STRUCTURE element marked optional, is reported; a
            // non-optional STRUCTURE element and an optional VALUE element are allowed.
            var findings = Model.Run(Model(Idt("Record", "STRUCTURE", Subs(
                Element("OptionalStruct", "STRUCTURE", """ "IsOptional": true """),
                Element("Struct", "STRUCTURE", """ "IsOptional": false """),
                Element("OptionalValue", "VALUE", """ "IsOptional": true """)))), "CategoryOfOptionalDataTypeElement");

            var finding = Assert.Single(findings);
            Assert.Equal(3589, finding.Message.MessageCode);
            Assert.Equal("OptionalStruct", Name(finding.Info.Element));
        }

        [Fact]
        public void ArrayElementIntegrity_FixedSizeAndNestedVariableSizeNeedTheirSizeHandlingAndTheSolutionSetsIt()
        {
            // One VARIABLE_SIZE element, reused as the sub-elements of three different types.
            string Variable = Subs(Element("E", "VALUE", """ "ArraySizeSemantics": "VARIABLE_SIZE" """));
            var model = Model.Load(Model(
                Idt("Fixed", "ARRAY", Subs(Element("E", "VALUE", """ "ArraySizeSemantics": "FIXED_SIZE" """))),
                Idt("Handled", "ARRAY", Subs(Element("E", "VALUE", """ "ArraySizeSemantics": "FIXED_SIZE", "ArraySizeHandling": "AUTOSAR_FIXED_SIZE" """))),
                Idt("Nested", "STRUCTURE", Subs(Element("Arr", "ARRAY", Variable))),
                Idt("Profiled", "STRUCTURE", """ "DynamicArraySizeProfile": "VSA_LINEAR", """ + Subs(Element("Arr", "ARRAY", Variable))),
                Idt("TopLevelVariable", "ARRAY", Variable)));

            var findings = Model.Run(model, "ArrayElementIntegrity");

            // Findings name the element by its path from the top-level type. Fixed/E has
            // FIXED_SIZE semantics without handling (3606), and Nested/Arr/E is a variable-size
            // array inside a structure that has no profile (3607). Handled, Profiled and the
            // top-level variable array all pass.
            Assert.Equal(new[] { "Fixed/E", "Nested/Arr/E" }, findings.Select(f => f.Message.Parameters[0].Text));
            Assert.Equal(new[] { 3606, 3607 }, findings.Codes());
            Assert.Contains("Nested", findings[1].Message.Parameters[1].Text);
            findings.ForEach(f => Assert.Single(f.Info.Solutions).Action());
            // The solution for the nested variable array sets AUTOSAR_FIXED_SIZE handling on
            // element E itself, which the finding points to.
            Assert.Equal(ArraySizeHandlingEnum.AUTOSAR_FIXED_SIZE, ((IImplementationDataTypeElement)findings[1].Info.Element).ArraySizeHandling.Value);
            Assert.Empty(Model.Run(model, "ArrayElementIntegrity"));
        }

        [Fact]
        public void ValidationRuleImplementationDataTypeCircularDefined_ReportsTypesThatReachThemselvesByTypeReferences()
        {
            // Self refers to itself directly, and Ping and Pong close a loop through a structure
            // element. ToCycle only leads into Self's loop, yet it is reported too. Diamond
            // reaches Leaf twice without any loop and is not reported.
            var findings = Model.Run(Model(
                Idt("Self", "TYPE_REFERENCE", Ref("Self")),
                Idt("Ping", "TYPE_REFERENCE", Ref("Pong")),
                Idt("Pong", "STRUCTURE", Subs(Element("Back", "TYPE_REFERENCE", Ref("Ping")))),
                Idt("Leaf", "VALUE"),
                Idt("Diamond", "STRUCTURE", Subs(Element("A", "TYPE_REFERENCE", Ref("Leaf")), Element("B", "TYPE_REFERENCE", Ref("Leaf")))),
                Idt("ToCycle", "TYPE_REFERENCE", Ref("Self"))), "ValidationRuleImplementationDataTypeCircularDefined");

            Assert.Equal(new[] { "Self", "Ping", "Pong", "ToCycle" }, findings.Select(f => Name(f.Info.Element)));
            Assert.All(findings, f => Assert.Equal(1505, f.Message.MessageCode));
        }
    }
}
