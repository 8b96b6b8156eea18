/*
 * Runs data-type rules on sender-receiver interfaces whose element types are written by local JSON
 * helpers, either as references by name or as type objects in place. Each test sets up types that
 * should be reported next to close variants that should not, and checks the finding codes together
 * with the message text or the reported element. Several helpers build JSON by editing the text of
 * another helper's output, so they depend on how that output ends.
 */
using System.Linq;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Components.Swc;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Components
{
    public class DataTypeTests
    {
        /// <summary>
        /// TypeJson is inserted without quotes, so a caller passes either a quoted type name such
        /// as "\"Enum\"" or a complete type object.
        /// </summary>
        private static string Sr(string name, params (string Element, string TypeJson)[] elements) =>
            $@"{{ ""Type"": ""ISenderReceiverInterface"", ""Name"": ""{name}"", ""DataElements"": [ {string.Join(", ", elements.Select(e =>
                $@"{{ ""Type"": ""IVariableDataPrototype"", ""Name"": ""{e.Element}"", ""TypeTref"": {e.TypeJson} }}"))} ] }}";

        /// <summary>
        /// A null symbol or qualifier leaves that property out entirely; a qualifier goes into one
        /// conditional variant of the data definition properties.
        /// </summary>
        private static string Idt(string name, string symbol = null, string qualifier = null) =>
            $@"{{ ""Type"": ""IImplementationDataType"", ""Name"": ""{name}""" +
            (symbol == null ? "" : $@", ""SymbolProps"": {{ ""Type"": ""ISymbolProps"", ""Symbol"": ""{symbol}"" }}") +
            (qualifier == null ? "" : $@", ""SwDataDefProps"": {{ ""Type"": ""ISwDataDefProps"", ""SwDataDefPropsVariants"": [ {{ ""Type"": ""ISwDataDefPropsConditional"", ""AdditionalNativeTypeQualifier"": ""{qualifier}"" }} ] }}") + " }";

        [Fact]
        public void DataTypeSymbolRedefinitionInComponent_ReportsTypesOfOneNameWithOtherSymbols()
        {
            // Two implementation data types named "T" (written in place) with the symbols T_a and T_b.
            string model = "[" + string.Join(",\n", Sr("Sr1", ("D1", Idt("T", "T_a")), ("D2", Idt("U", "U_x"))), Sr("Sr2", ("D3", Idt("T", "T_b")), ("D4", Idt("V"))),
                Type("ApplicationSwComponentType", "Swc", Port("R", "A", "Sr1"), Port("P", "B", "Sr2")), Type("ApplicationSwComponentType", "Other", Port("R", "C", "Sr1"))) + "]";

            var finding = Assert.Single(Model.Run(model, nameof(SwComponentTemplate.Component.DataTypeSymbolRedefinitionInComponent)));
            Assert.Equal("Swc", DomainModel.EntityFoundation.Core.Element.NameOf(finding.Info.Element));
            Assert.Equal(3237, finding.Message.MessageCode);
            // Each child message ends with one of the clashing symbols, sorted here because their
            // order is not fixed.
            Assert.Equal(new[] { "T_a", "T_b" }, finding.Message.ChildMessages.Select(m => m.Parameters.Last().Text).OrderBy(t => t));
        }

        [Fact]
        public void ApplicationSoftwareShallNotBeTypedByEnums_ReportsDataTypedByEnumsDirectlyOrThroughTheDataTypeMapping()
        {
            // Enum carries the native qualifier "enum", Plain carries "unsigned", and the mapping
            // set maps the application type Adt onto Enum.
            string model = "[" + string.Join(",\n", Idt("Enum", qualifier: "enum"), Idt("Plain", qualifier: "unsigned"),
                @"{ ""Type"": ""IApplicationPrimitiveDataType"", ""Name"": ""Adt"" }",
                @"{ ""Type"": ""IDataTypeMappingSet"", ""Name"": ""Maps"", ""DataTypeMaps"": [ { ""Type"": ""IDataTypeMap"", ""ApplicationDataTypeRef"": ""Adt"", ""ImplementationDataTypeRef"": ""Enum"" } ] }",
                Sr("Sr", ("Direct", @"""Enum"""), ("Mapped", @"""Adt"""), ("Fine", @"""Plain""")),
                Type("ApplicationSwComponentType", "Swc", Port("R", "A", "Sr")).TrimEnd(' ', '}') +
                    @", ""InternalBehaviors"": [ { ""Type"": ""ISwcInternalBehavior"", ""DataTypeMappingRefs"": [ ""Maps"" ] } ] }") + "]";

            var findings = Model.Run(model, nameof(ApplicationSoftwareShallNotBeTypedByEnums));

            // Direct is enum-typed itself and Mapped only through the mapping referenced by Swc's
            // behavior; both name Enum, and Fine is not reported.
            Assert.Equal(new[] { "Swc | Enum | Sr/Direct", "Swc | Enum | Sr/Mapped" }, findings.Select(f => f.Message.GetMessageText().Split(": ")[1]).OrderBy(t => t));
            Assert.All(findings, f => Assert.Equal(3223, f.Message.MessageCode));
        }

        /// <summary>
        /// extra is inserted raw before the closing brace, so it must start with a comma.
        /// </summary>
        private static string Typed(string name, string category, string extra = "") =>
            $@"{{ ""Type"": ""IImplementationDataType"", ""Name"": ""{name}"", ""Category"": ""{category}""{extra} }}";

        [Fact]
        public void DataReferenceUsage_ReportsDataReferencesBetweenApplicationComponents()
        {
            // Ref is a data reference, Rec is a structure holding the data-reference element
            // inner, and Num is a plain value; the sender and the receiver of the given type are
            // joined by the assembly c.
            string Model2(string receiverType) => "[" + string.Join(",\n",
                Typed("Ref", "DATA_REFERENCE"), Typed("Rec", "STRUCTURE", @", ""SubElements"": [ { ""Type"": ""IImplementationDataTypeElement"", ""Name"": ""inner"", ""Category"": ""DATA_REFERENCE"" } ]"),
                Typed("Num", "VALUE"), Sr("Sr", ("A", @"""Ref"""), ("B", @"""Rec"""), ("C", @"""Num""")),
                Type("ApplicationSwComponentType", "Sender", Port("P", "Out", "Sr")), Type(receiverType, "Receiver", Port("R", "In", "Sr")),
                Composition("Comp", new string[0], new[] { Proto("s", "Sender"), Proto("r", "Receiver") }, Assembly("c", "s", "Out", "r", "In"))) + "]";

            var findings = Model.Run(Model2("SensorActuatorSwComponentType"), nameof(SwComponentTemplate.Composition.DataReferenceUsage));
            // The findings sit on the data-reference type Ref and on the element inner, not on the
            // structure Rec.
            Assert.Equal(new[] { "Ref", "inner" }, findings.Select(f => DomainModel.EntityFoundation.Core.Element.NameOf(f.Info.Element)));
            Assert.All(findings, f => Assert.Equal(3450, f.Message.MessageCode));
            // With an NV block receiver, the same data references are accepted.
            Assert.Empty(Model.Run(Model2("NvBlockSwComponentType"), nameof(SwComponentTemplate.Composition.DataReferenceUsage)));
        }

        [Fact]
        public void ImplementationDataTypeWithArraySizeSemanticsNeedsSwImplPolicyEqualToQueued_ReportsVariableArraysOfUnqueuedData()
        {
            // Each array type has one element "<name>El" with variable array size semantics;
            // profile, when given, is added to the type itself.
            string Array(string name, string profile = "") => Typed(name, "ARRAY", profile + @", ""SubElements"": [ { ""Type"": ""IImplementationDataTypeElement"", ""Name"": """ + name + @"El"", ""ArraySizeSemantics"": ""ARRAYSIZESEMANTICS_VARIABLEARRAY"" } ]");
            string queued = @"{ ""Type"": ""IVariableDataPrototype"", ""Name"": ""Queued"", ""TypeTref"": ""Va"", ""SwDataDefProps"": { ""Type"": ""ISwDataDefProps"", ""SwDataDefPropsVariants"": [ { ""Type"": ""ISwDataDefPropsConditional"", ""SwImplPolicy"": ""QUEUED"" } ] } }";
            // Sr's output ends with " ] }", and neither Plain nor Profiled contains that text, so
            // the replacement only appends Queued to the DataElements array.
            string model = "[" + string.Join(",\n", Array("Va"), Array("Vp", @", ""DynamicArraySizeProfile"": ""VSA_LINEAR"""),
                Sr("Sr", ("Plain", @"""Va"""), ("Profiled", @"""Vp""")).Replace(" ] }", ", " + queued + " ] }"),
                Type("ApplicationSwComponentType", "Swc", Port("R", "A", "Sr"), Port("P", "B", "Sr"))) + "]";

            // Plain uses the variable array Va without queued policy; Profiled's type has a
            // dynamic array size profile, and Queued is queued, so neither is reported.
            var finding = Assert.Single(Model.Run(model, nameof(ImplementationDataTypeWithArraySizeSemanticsNeedsSwImplPolicyEqualToQueued)));
            Assert.Equal("Plain", DomainModel.EntityFoundation.Core.Element.NameOf(finding.Info.Element));
            Assert.Equal(3208, finding.Message.MessageCode);
        }

        [Fact]
        public void NoAdaptiveDataTypesInClassicComponents_ReportsAdaptiveTypesOfComponentsAndModulesOfAnEcu()
        {
            // Vec is a VECTOR implementation type and Variant a VARIANT application type, and
            // Bsw's static memory M is also typed Vec; Num is a plain value.
            string model = "[" + string.Join(",\n", Typed("Vec", "VECTOR"), Typed("Num", "VALUE"),
                @"{ ""Type"": ""IApplicationPrimitiveDataType"", ""Name"": ""Variant"", ""Category"": ""VARIANT"" }",
                Sr("Sr", ("A", @"""Vec"""), ("B", @"""Num"""), ("C", @"""Variant""")), Type("ApplicationSwComponentType", "Swc", Port("R", "In", "Sr")),
                @"{ ""Type"": ""IBswModuleDescription"", ""Name"": ""Bsw"", ""InternalBehaviors"": [ { ""Type"": ""IInternalBehavior"",
                    ""StaticMemorys"": [ { ""Type"": ""IVariableDataPrototype"", ""Name"": ""M"", ""TypeTref"": ""Vec"" } ] } ] }",
                @"{ ""Type"": ""IEcuConfiguration"", ""Name"": ""Ecu"" }") + "]";

            var findings = Model.Run(model, nameof(SwComponentTemplate.DataType.NoAdaptiveDataTypesInClassicComponents));

            // Each finding names the owning component or module and the adaptive type, in this
            // order: Swc's types first, then the module.
            Assert.Equal(new[] { "Swc | Vec", "Swc | Variant", "Bsw | Vec" }, findings.Select(f => f.Message.GetMessageText().Split(": ")[1]));
            Assert.All(findings, f => Assert.Equal(3568, f.Message.MessageCode));
            // Without an ECU configuration in the model, the same types yield no finding.
            Assert.Empty(Model.Run(model.Replace(@"{ ""Type"": ""IEcuConfiguration"", ""Name"": ""Ecu"" }", @"{ ""Type"": ""ISystem"" }"), nameof(SwComponentTemplate.DataType.NoAdaptiveDataTypesInClassicComponents)));
        }

        [Fact]
        public void CompuMethodSymbolCollision_ReportsSymbolsOfTwoTextTablesWithOtherLimits()
        {
            // A text table with the single symbol ON whose lower and upper limits both equal
            // limit.
            string Method(string name, int limit) => $@"{{ ""Type"": ""ICompuMethod"", ""Name"": ""{name}"", ""Category"": ""TEXTTABLE"", ""CompuInternalToPhys"": {{ ""Type"": ""ICompu"",
                ""CompuScales"": [ {{ ""Type"": ""ICompuScale"", ""Symbol"": ""ON"", ""LowerLimit"": {{ ""Type"": ""ILimitValueVariationPoint"", ""Value"": {limit} }},
                ""UpperLimit"": {{ ""Type"": ""ILimitValueVariationPoint"", ""Value"": {limit} }} }} ] }} }}";
            string Adt(string name, string method) => $@"{{ ""Type"": ""IApplicationPrimitiveDataType"", ""Name"": ""{name}"", ""SwDataDefProps"": {{ ""Type"": ""ISwDataDefProps"",
                ""SwDataDefPropsVariants"": [ {{ ""Type"": ""ISwDataDefPropsConditional"", ""CompuMethodRef"": ""{method}"" }} ] }} }}";
            // ON means 1 in CmA and CmC but 2 in CmB; behavior is appended inside the Swc object
            // after TrimEnd strips its closing brace.
            string Model2(string behavior) => "[" + string.Join(",\n", Method("CmA", 1), Method("CmB", 2), Method("CmC", 1), Adt("A", "CmA"), Adt("B", "CmB"), Adt("C", "CmC"),
                Sr("Sr", ("Da", @"""A"""), ("Db", @"""B"""), ("Dc", @"""C""")), Type("ApplicationSwComponentType", "Swc", Port("R", "In", "Sr")).TrimEnd(' ', '}') + behavior + " }") + "]";

            var finding = Assert.Single(Model.Run(Model2(""), nameof(SwComponentTemplate.Component.CompuMethodSymbolCollision)));
            Assert.Equal(3240, finding.Message.MessageCode);
            // One child message is expected, naming CmC against CmB, their application types C and
            // B, and the symbol ON.
            Assert.Equal(new[] { "CmC | CmB | C | B | ON" }, finding.Message.ChildMessages.Select(m => m.GetMessageText().Split(": ")[1]));
            string prefixed = @", ""InternalBehaviors"": [ { ""Type"": ""ISwcInternalBehavior"", ""IncludedDataTypeSets"": [ { ""Type"": ""IIncludedDataTypeSet"", ""DataTypeRefs"": [ ""B"" ], ""LiteralPrefix"": ""B_"" } ] } ]";
            // Including B with the literal prefix B_ removes the clash, so nothing is reported.
            Assert.Empty(Model.Run(Model2(prefixed), nameof(SwComponentTemplate.Component.CompuMethodSymbolCollision)));
        }
    }
}
