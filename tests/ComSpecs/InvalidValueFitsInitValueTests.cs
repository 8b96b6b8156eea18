/*
 * Tests one rule that compares a receiver com spec's init value with the invalid value of its data
 * element when the invalidation policy is REPLACE. It uses its own type model instead of only
 * ComSpecJson's interfaces. Byte has invalid value 3 and a text table mapping 3 to BROKEN, ByteRef
 * refers to Byte, and Levels has data elements with REPLACE and KEEP policies.
 */
using System.Linq;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Communication;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ComSpecs.ComSpecJson;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ComSpecs
{
    public class InvalidValueFitsInitValueTests
    {
        /// <summary>
        /// Wraps raw conditional properties in SwDataDefProps with exactly one variant.
        /// </summary>
        private static string Props(string props) =>
            $@"""SwDataDefProps"": {{ ""Type"": ""ISwDataDefProps"", ""SwDataDefPropsVariants"": [ {{ ""Type"": ""ISwDataDefPropsConditional"", {props} }} ] }}";

        /// <summary>
        /// Writes a numeric value specification, e.g. Number(3) gives Value 3.
        /// </summary>
        private static string Number(double value) => $@"{{ ""Type"": ""INumericalValueSpecification"", ""Value"": {value} }}";

        /// <summary>
        /// Writes a text value specification with the value quoted.
        /// </summary>
        private static string Text(string value) => $@"{{ ""Type"": ""ITextValueSpecification"", ""Value"": ""{value}"" }}";

        [Fact]
        public void InvalidValueFitsInitValue_ReportsAnInitValueEqualToTheReplacedInvalidValue()
        {
            string types = $@"
  {{ ""Type"": ""ICompuMethod"", ""Name"": ""States"", ""Category"": ""TEXTTABLE"", ""CompuInternalToPhys"": {{ ""Type"": ""ICompu"", ""CompuScales"": [
    {{ ""Type"": ""ICompuScale"", ""LowerLimit"": {{ ""Type"": ""ILimitValueVariationPoint"", ""Value"": 3 }}, ""UpperLimit"": {{ ""Type"": ""ILimitValueVariationPoint"", ""Value"": 3 }},
      ""CompuConst"": {{ ""Type"": ""ICompuConst"", ""Vt"": ""BROKEN"" }} }} ] }} }},
  {{ ""Type"": ""IImplementationDataType"", ""Name"": ""Byte"", ""Category"": ""VALUE"", {Props(@"""InvalidValue"": " + Number(3) + @", ""CompuMethodRef"": ""States""")} }},
  {{ ""Type"": ""IImplementationDataType"", ""Name"": ""ByteRef"", ""Category"": ""TYPE_REFERENCE"", {Props(@"""ImplementationDataTypeRef"": ""Byte""")} }},
  {{ ""Type"": ""ISenderReceiverInterface"", ""Name"": ""Levels"", ""DataElements"": [
    {{ ""Type"": ""IVariableDataPrototype"", ""Name"": ""Level"", ""TypeTref"": ""ByteRef"" }},
    {{ ""Type"": ""IVariableDataPrototype"", ""Name"": ""OwnInvalid"", ""TypeTref"": ""Byte"", {Props(@"""InvalidValue"": " + Number(7))} }},
    {{ ""Type"": ""IVariableDataPrototype"", ""Name"": ""Kept"", ""TypeTref"": ""Byte"" }} ],
    ""InvalidationPolicys"": [ {{ ""Type"": ""IInvalidationPolicy"", ""DataElementRef"": ""Level"", ""HandleInvalid"": ""REPLACE"" }},
      {{ ""Type"": ""IInvalidationPolicy"", ""DataElementRef"": ""OwnInvalid"", ""HandleInvalid"": ""REPLACE"" }},
      {{ ""Type"": ""IInvalidationPolicy"", ""DataElementRef"": ""Kept"", ""HandleInvalid"": ""KEEP"" }} ] }}";
            // Each receiver gets its own port, whose spec is named after it, e.g.
            // "SameNumberSpec".
            static string Receiver(string port, string dataElement, string init) =>
                RPort(port, "Levels", Spec("NonqueuedReceiver", port + "Spec", $@"""DataElementRef"": ""{dataElement}"", ""InitValue"": {init}"));

            var findings = Model.Run(Model(types, Swc("Swc", null,
                Receiver("SameNumber", "Level", Number(3)), Receiver("SameText", "Level", Text("BROKEN")), Receiver("OtherNumber", "Level", Number(4)),
                Receiver("OwnSame", "OwnInvalid", Number(7)), Receiver("OwnTypeValue", "OwnInvalid", Number(3)), Receiver("KeptSame", "Kept", Number(3)))),
                nameof(InvalidValueFitsInitValue));

            // SameNumber matches Byte's invalid value 3, reached through ByteRef. SameText matches
            // BROKEN, the table text for 3, and OwnSame matches OwnInvalid's own value 7.
            // OtherNumber, OwnTypeValue and KeptSame are not reported, so OwnInvalid's own 7
            // replaces Byte's 3, and KEEP exempts its element.
            Assert.Equal(new[] { "SameNumber", "SameText", "OwnSame" }, findings.Names());
            Assert.All(findings, f => Assert.Equal(3099, f.Message.MessageCode));
            // The third parameter is the init value as text, with text values in quotes.
            Assert.Equal(new[] { "3", "\"BROKEN\"", "7" }, findings.Select(f => f.Message.Parameters[2].Text));
            // The fourth parameter is where the invalid value is defined: the type Byte, even
            // through ByteRef, or the data element path.
            Assert.Equal(new[] { "Byte", "Byte", "Levels/OwnInvalid" }, findings.Select(f => f.Message.Parameters[3].Text));
        }
    }
}
