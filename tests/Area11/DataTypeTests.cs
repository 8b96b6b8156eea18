using System.Linq;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Area11.Swc;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Area11
{
    public class DataTypeTests
    {
        private static string Sr(string name, params (string Element, string TypeJson)[] elements) =>
            $@"{{ ""Type"": ""ISenderReceiverInterface"", ""Name"": ""{name}"", ""DataElements"": [ {string.Join(", ", elements.Select(e =>
                $@"{{ ""Type"": ""IVariableDataPrototype"", ""Name"": ""{e.Element}"", ""TypeTref"": {e.TypeJson} }}"))} ] }}";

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
            Assert.Equal(new[] { "T_a", "T_b" }, finding.Message.ChildMessages.Select(m => m.Parameters.Last().Text).OrderBy(t => t));
        }

        [Fact]
        public void ApplicationSoftwareShallNotBeTypedByEnums_ReportsDataTypedByEnumsDirectlyOrThroughTheDataTypeMapping()
        {
            string model = "[" + string.Join(",\n", Idt("Enum", qualifier: "enum"), Idt("Plain", qualifier: "unsigned"),
                @"{ ""Type"": ""IApplicationPrimitiveDataType"", ""Name"": ""Adt"" }",
                @"{ ""Type"": ""IDataTypeMappingSet"", ""Name"": ""Maps"", ""DataTypeMaps"": [ { ""Type"": ""IDataTypeMap"", ""ApplicationDataTypeRef"": ""Adt"", ""ImplementationDataTypeRef"": ""Enum"" } ] }",
                Sr("Sr", ("Direct", @"""Enum"""), ("Mapped", @"""Adt"""), ("Fine", @"""Plain""")),
                Type("ApplicationSwComponentType", "Swc", Port("R", "A", "Sr")).TrimEnd(' ', '}') +
                    @", ""InternalBehaviors"": [ { ""Type"": ""ISwcInternalBehavior"", ""DataTypeMappingRefs"": [ ""Maps"" ] } ] }") + "]";

            var findings = Model.Run(model, nameof(ApplicationSoftwareShallNotBeTypedByEnums));

            Assert.Equal(new[] { "Swc | Enum | Sr/Direct", "Swc | Enum | Sr/Mapped" }, findings.Select(f => f.Message.GetMessageText().Split(": ")[1]).OrderBy(t => t));
            Assert.All(findings, f => Assert.Equal(3223, f.Message.MessageCode));
        }
    }
}
