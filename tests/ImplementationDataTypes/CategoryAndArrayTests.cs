/*
 * Tests rules on data type categories, pointer chains, and array size semantics and handling, for
 * both implementation and application data types. Fixtures come from the shared Json helpers. The
 * array tests load the model first so that, after each finding's single solution runs, the changed
 * elements can be re-read and the rule rerun to confirm it is satisfied.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ImplementationDataTypes.Json;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ImplementationDataTypes
{
    public class CategoryAndArrayTests
    {
        [Fact]
        public void ValidationRuleCategoryNotSupported_ReportsValidButUnsupportedCategoriesOfBothKindsOfType()
        {
            // VECTOR on an implementation type and CUBE_4 on an application type are reported.
            // BOGUS, VALUE, CURVE and the ARRAY category on a primitive application type are not.
            // The first message must name VECTOR followed by the supported VALUE, TYPE_REFERENCE.
            var findings = Model.Run(Model(
                Idt("Vector", "VECTOR"),
                Idt("Bogus", "BOGUS"),
                Idt("Value", "VALUE"),
                """{ "Type": "IApplicationPrimitiveDataType", "Name": "Cube", "Category": "CUBE_4" }""",
                """{ "Type": "IApplicationPrimitiveDataType", "Name": "Curve", "Category": "CURVE" }""",
                """{ "Type": "IApplicationPrimitiveDataType", "Name": "Unknown", "Category": "ARRAY" }"""), "ValidationRuleCategoryNotSupported");

            Assert.Equal(new[] { "Vector", "Cube" }, findings.Select(f => Name(f.Info.Element)));
            Assert.All(findings, f => Assert.Equal(1004, f.Message.MessageCode));
            Assert.Contains("VECTOR | VALUE, TYPE_REFERENCE", findings[0].Message.ToString());
        }

        [Fact]
        public void InvalidDefinitionPointerToPointer_ReportsEachTypedTargetOfAPointerToAPointer()
        {
            // Builds SwDataDefProps with pointer target props whose own content is inner, so
            // nesting two calls gives a pointer to a pointer whose innermost target is typed by a
            // reference to Target.
            string Pointer(string targetCategory, string inner) => WithProps(
                $$""" "SwPointerTargetProps": { "Type": "ISwPointerTargetProps", "TargetCategory": "{{targetCategory}}", {{inner}} } """);
            string typed = WithProps(""" "ImplementationDataTypeRef": "Target" """);
            // Only PointerToPointer, a DATA_REFERENCE whose target category is again
            // DATA_REFERENCE, is reported. PointerToValue has one level, and NotAPointer has the
            // same nesting under a VALUE category. The single child message must name the typed
            // target.
            var findings = Model.Run(Model(Idt("Target", "VALUE"),
                Idt("PointerToPointer", "DATA_REFERENCE", Pointer("DATA_REFERENCE", Pointer("TYPE_REFERENCE", typed))),
                Idt("PointerToValue", "DATA_REFERENCE", Pointer("TYPE_REFERENCE", typed)),
                Idt("NotAPointer", "VALUE", Pointer("DATA_REFERENCE", Pointer("TYPE_REFERENCE", typed)))), "InvalidDefinitionPointerToPointer");

            var finding = Assert.Single(findings);
            Assert.Equal("PointerToPointer", Name(finding.Info.Element));
            Assert.Equal(3484, finding.Message.MessageCode);
            Assert.Contains("Target", Assert.Single(finding.Message.ChildMessages).ToString());
        }

        /// <summary>
        /// Puts the member name in front of the Json.Props output so that the result can be passed
        /// as one member of an Idt fixture.
        /// </summary>
        private static string WithProps(string members) => "\"SwDataDefProps\": " + Props(members);

        [Fact]
        public void ArraySizeSemanticsUndefined_ReportsArraysWithoutSemanticsUnsetOrEmptyAndSetsFixedSize()
        {
            // Undefined has EMPTY semantics and NotSet has none, and both are reported along with
            // the application array whose element is EMPTY. NoElement, which has no sub-element,
            // and the STRUCTURE type are not reported, nor is Fixed.
            var model = Model.Load(Model(
                Idt("Undefined", "ARRAY", Subs(Element("E", "VALUE", """ "ArraySizeSemantics": "EMPTY" """))),
                Idt("NotSet", "ARRAY", Subs(Element("E", "VALUE"))),
                Idt("Fixed", "ARRAY", Subs(Element("E", "VALUE", """ "ArraySizeSemantics": "FIXED_SIZE" """))),
                Idt("NoElement", "ARRAY"),
                Idt("Struct", "STRUCTURE", Subs(Element("E", "VALUE"))),
                """{ "Type": "IApplicationArrayDataType", "Name": "AppArray", "Element": { "Type": "IApplicationArrayElement", "Name": "AppElement", "ArraySizeSemantics": "EMPTY" } }"""));

            var findings = Model.Run(model, "ArraySizeSemanticsUndefined");

            Assert.Equal(new[] { "Undefined", "NotSet", "AppArray" }, findings.Select(f => Name(f.Info.Element)));
            Assert.All(findings, f => Assert.Equal(3321, f.Message.MessageCode));
            // Each finding's one solution is applied, after which the application element must
            // read FIXED_SIZE and a rerun must find nothing.
            findings.ForEach(f => Assert.Single(f.Info.Solutions).Action());
            Assert.Equal(ArraySizeSemanticsEnum.FIXED_SIZE, model.Named<IApplicationArrayElement>("AppElement").ArraySizeSemantics.Value);
            Assert.Empty(Model.Run(model, "ArraySizeSemanticsUndefined"));
        }

        [Fact]
        public void OldWorldVariableSizeArray_AVariableSizeArrayWithoutProfileMustInheritItsSizeHandling()
        {
            var model = Model.Load(Model(
                Idt("OldWorld", "ARRAY", Subs(Element("E", "VALUE", """ "ArraySizeSemantics": "VARIABLE_SIZE", "ArraySizeHandling": "ALL_INDICES_SEMANTICS" """))),
                Idt("Inherited", "ARRAY", Subs(Element("E", "VALUE", """ "ArraySizeSemantics": "VARIABLE_SIZE", "ArraySizeHandling": "INHERITED_FROM_ARRAY_ELEMENT_TYPE" """))),
                Idt("Profiled", "ARRAY", """ "DynamicArraySizeProfile": "VSA_LINEAR", """ + Subs(Element("E", "VALUE", """ "ArraySizeSemantics": "VARIABLE_SIZE" """))),
                Idt("Fixed", "ARRAY", Subs(Element("E", "VALUE", """ "ArraySizeSemantics": "FIXED_SIZE" """))),
                Idt("Reference", "TYPE_REFERENCE", Ref("OldWorld"))));

            var findings = Model.Run(model, "OldWorldVariableSizeArray");

            var finding = Assert.Single(findings);
            Assert.Equal("OldWorld", Name(finding.Info.Element));
            Assert.Equal(3601, finding.Message.MessageCode);
            // The message ends with the handling value that was found on the element.
            Assert.EndsWith("ALL_INDICES_SEMANTICS", findings[0].Message.ToString());
            Assert.Single(findings[0].Info.Solutions).Action();
            Assert.Empty(Model.Run(model, "OldWorldVariableSizeArray"));
            // SubElements[0] is the element E, which the solution changed from
            // ALL_INDICES_SEMANTICS.
            Assert.Equal(ArraySizeHandlingEnum.INHERITED_FROM_ARRAY_ELEMENT_TYPE, model.Named<IImplementationDataType>("OldWorld").SubElements[0].ArraySizeHandling.Value);
        }
    }
}
