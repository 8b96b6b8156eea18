/*
 * Checks three data-type validation rules by building small JSON models from string helpers,
 * running one rule on each model through Model.Run with the rule's name, and comparing the
 * reported elements, message codes or message parameters with the expected ones. The shared
 * helpers only produce JSON fragments: Idt is the base for every implementation data type, and
 * TypeReference and SubElements feed extra properties into its optional tail. Each test adds local
 * builders for the other elements it needs. Assert.Equal compares sequences in order, so each
 * expected list follows the order of the elements in the model.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior;
using Xunit;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.InternalBehaviors
{
    public class DataTypeTests
    {
        /// <summary>
        /// Emits one implementation data type; more is pasted verbatim after Category, so it must
        /// be empty or start with a comma. For example, Idt("V", "VALUE") yields an element with
        /// only a name and a category.
        /// </summary>
        private static string Idt(string name, string category, string more = "") =>
            $$"""{ "Type": "IImplementationDataType", "Name": "{{name}}", "Category": "{{category}}" {{more}} }""";

        /// <summary>
        /// A TYPE_REFERENCE type whose single conditional SwDataDefProps variant points at target
        /// by name, so a rule must follow the reference to reach the category of the referenced
        /// type.
        /// </summary>
        private static string TypeReference(string name, string target) => Idt(name, "TYPE_REFERENCE",
            $$""", "SwDataDefProps": { "Type": "ISwDataDefProps", "SwDataDefPropsVariants": [ { "Type": "ISwDataDefPropsConditional", "ImplementationDataTypeRef": "{{target}}" } ] }""");

        /// <summary>
        /// Produces the comma-led SubElements fragment for Idt, with one unnamed element per
        /// category. For example, SubElements("VALUE", "DATA_REFERENCE") gives two elements.
        /// </summary>
        private static string SubElements(params string[] categories) => ", \"SubElements\": [ " + string.Join(",", categories.Select(category =>
            $$"""{ "Type": "IImplementationDataTypeElement", "Category": "{{category}}" }""")) + " ]";

        [Fact]
        public void VariationPointProxyDataType_ReportsAValueAccessProxyWhoseDataTypeIsNoValue()
        {
            // ValueAccess is added unless valueAccess is false, and ImplementationDataTypeRef is
            // left out when type is null, which gives the two cases that must not be reported.
            static string Proxy(string name, string type, bool valueAccess = true) =>
                $$"""{ "Type": "IVariationPointProxy", "Name": "{{name}}" {{(valueAccess ? ", \"ValueAccess\": { \"Type\": \"IAttributeValueVariationPoint\" }" : "")}} {{(type == null ? "" : ", \"ImplementationDataTypeRef\": \"" + type + "\"")}} }""";

            var findings = Model.Run($$"""
                [ {{Idt("Value", "VALUE")}}, {{Idt("Struct", "STRUCTURE")}}, {{TypeReference("RefValue", "Value")}}, {{TypeReference("RefStruct", "Struct")}},
                  {{Proxy("OnStruct", "Struct")}}, {{Proxy("OnValue", "Value")}}, {{Proxy("OnRefValue", "RefValue")}}, {{Proxy("OnRefStruct", "RefStruct")}},
                  {{Proxy("NoValueAccess", "Struct", false)}}, {{Proxy("NoType", null)}} ]
                """, nameof(VariationPointProxyDataType));

            // Only proxies with value access whose type is a STRUCTURE, directly or through a
            // TYPE_REFERENCE, are expected. VALUE types, the proxy without value access and the
            // untyped proxy stay silent.
            Assert.Equal(new[] { "OnStruct", "OnRefStruct" }, findings.Select(f => Element.NameOf(f.Info.Element)));
            Assert.All(findings, f => Assert.Equal(3593, f.Message.MessageCode));
        }

        [Fact]
        public void DataReferenceTypeUsage_ReportsInterRunnableVariablesOfDataReferenceTypes()
        {
            static string Variable(string name, string type) => $$"""{ "Type": "IVariableDataPrototype", "Name": "{{name}}", "TypeTref": "{{type}}" }""";

            var findings = Model.Run($$"""
                [ {{Idt("Pointer", "DATA_REFERENCE")}}, {{Idt("Value", "VALUE")}}, {{Idt("Struct", "STRUCTURE", SubElements("VALUE", "STRUCTURE"))}},
                  {{Idt("StructWithPointer", "STRUCTURE", SubElements("VALUE", "DATA_REFERENCE"))}}, {{Idt("ArrayOfPointers", "ARRAY", SubElements("DATA_REFERENCE"))}},
                  {{TypeReference("RefPointer", "Pointer")}}, {{TypeReference("Loop", "Loop")}},
                  { "Type": "ISwcInternalBehavior", "Name": "Ib",
                    "ExplicitInterRunnableVariables": [ {{Variable("P", "Pointer")}}, {{Variable("V", "Value")}}, {{Variable("T", "Struct")}}, {{Variable("S", "StructWithPointer")}}, {{Variable("L", "Loop")}} ],
                    "ImplicitInterRunnableVariables": [ {{Variable("A", "ArrayOfPointers")}}, {{Variable("R", "RefPointer")}}, { "Type": "IVariableDataPrototype", "Name": "Untyped" } ] } ]
                """, nameof(DataReferenceTypeUsage));

            // Pointers are expected directly (P), inside a structure element (S), as array
            // elements (A) and behind a type reference (R), across both explicit and implicit
            // variables. The self-referencing Loop type must end the check without a finding, and
            // nested VALUE or STRUCTURE elements (T) and the untyped variable give none.
            Assert.Equal(new[] { "P", "S", "A", "R" }, findings.Select(f => Element.NameOf(f.Info.Element)));
            Assert.All(findings, f => Assert.Equal(3325, f.Message.MessageCode));
        }

        [Fact]
        public void SharedAxisMappingDataType_ReportsAMappedAxisParameterOfAnotherTypeThanTheSharedAxis()
        {
            static string Axis(string type) => $$"""{ "Type": "ISwCalprmAxis", "SwAxisGrouped": { "Type": "ISwAxisGrouped", "SharedAxisTypeRef": "{{type}}" } }""";
            // An application primitive type whose axis set lists one grouped axis per entry of
            // sharedAxes, in order. The expectations below rely on the first entry being compared
            // with the x parameter and the second with the y parameter of a MAP.
            static string Adt(string name, string category, params string[] sharedAxes) =>
                $$"""{ "Type": "IApplicationPrimitiveDataType", "Name": "{{name}}", "Category": "{{category}}", "SwDataDefProps": { "Type": "ISwDataDefProps", "SwDataDefPropsVariants": [ """
                + $$"""{ "Type": "ISwDataDefPropsConditional", "SwCalprmAxisSet": { "Type": "ISwCalprmAxisSet", "SwCalprmAxis": [ {{string.Join(",", sharedAxes.Select(Axis))}} ] } } ] } }""";
            static string Parameter(string name, string type) => $$"""{ "Type": "IParameterDataPrototype", "Name": "{{name}}", "TypeTref": "{{type}}" }""";
            // The y axis and the port reference are added only when they are given, so
            // Mapping("C", "OnA") has an x axis alone.
            static string Mapping(string parameter, string x, string y = null, string port = null) =>
                $$"""{ "Type": "ISharedAxisMapping", "ParameterRef": "{{parameter}}", "SharedXAxisParameterRef": "{{x}}" {{(y == null ? "" : ", \"SharedYAxisParameterRef\": \"" + y + "\"")}} {{(port == null ? "" : ", \"SharedXAxisPortRef\": \"" + port + "\"")}} }""";

            var findings = Model.Run($$"""
                [ {{Adt("AxisA", "COM_AXIS")}}, {{Adt("AxisB", "COM_AXIS")}}, {{Adt("Curve", "CURVE", "AxisA")}}, {{Adt("Map", "MAP", "AxisA", "AxisB")}}, {{Adt("Value", "VALUE", "AxisA")}},
                  {{Parameter("OnA", "AxisA")}}, {{Parameter("OnB", "AxisB")}}, {{Parameter("C", "Curve")}}, {{Parameter("M", "Map")}}, {{Parameter("V", "Value")}},
                  { "Type": "IRPortPrototype", "Name": "Axes" },
                  { "Type": "ISwcInternalBehavior", "Name": "Ib", "SharedAxisMappings": [ {{Mapping("C", "OnB", null, "Axes")}}, {{Mapping("C", "OnA")}}, {{Mapping("M", "OnA", "OnA")}},
                    {{Mapping("M", "OnA", "OnB")}}, {{Mapping("V", "OnB")}}, { "Type": "ISharedAxisMapping", "ParameterRef": "C" } ] } ]
                """, nameof(SharedAxisMappingDataType));

            // C's only axis is AxisA, but its x mapping names OnB of type AxisB. M's second axis
            // is AxisB, but its y mapping names OnA of type AxisA. Matching mappings, the VALUE
            // parameter V and the mapping without axes give nothing. Each finding is rendered from
            // message parameters two to six, each cut to its last path segment, so the port text
            // appears only for the mapping that names Axes.
            Assert.Equal(new[] { "x |  | C | Axes. | OnB", "y |  | M |  | OnA" }, findings.Select(f => string.Join(" | ", f.Message.Parameters.Skip(1).Take(5).Select(p => p.Text.Split('/').Last()))));
        }
    }
}
