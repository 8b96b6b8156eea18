/*
 * Tests the rule for unknown categories across many element kinds. One test gives each element an
 * undefined or missing category where one is required and expects a finding for each. The other
 * test uses defined categories, or omits one where it is optional, and expects none.
 */
using System.Linq;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ImplementationDataTypes.Json;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ImplementationDataTypes
{
    public class UnknownCategoryTests
    {
        private const string Rule = "ValidationRuleUnknownCategory";

        /// <summary>
        /// Of leaves out the Category member when category is null. Element always writes the
        /// member, and a null category becomes an empty string through interpolation.
        /// </summary>
        private static string Of(string type, string name, string category) =>
            $$"""{ "Type": "{{type}}", "Name": "{{name}}"{{(category == null ? "" : $", \"Category\": \"{category}\"")}} }""";

        /// <summary>
        /// A data reference whose pointer target props carry the given target category.
        /// </summary>
        private static string Pointer(string name, string targetCategory) => Idt(name, "DATA_REFERENCE",
            "\"SwDataDefProps\": " + Props($$""" "SwPointerTargetProps": { "Type": "ISwPointerTargetProps", "TargetCategory": "{{targetCategory}}" } """));

        [Fact]
        public void ValidationRuleUnknownCategory_ReportsEachKindOfElementWithACategoryAutosarDoesNotDefineForIt()
        {
            // The pointer target props have no name, so Name returns null and the selector
            // substitutes "SwPointerTargetProps". Findings are not in model order: IdtElement
            // follows NoCategory. The application primitive type without any category is reported.
            var findings = Model.Run(Model(
                Idt("Idt", "BOGUS", Subs(Element("IdtElement", "BOGUS"))),
                Of("IApplicationPrimitiveDataType", "NoCategory", null),
                Of("ICompuMethod", "Compu", "LINEAR_ISH"),
                Of("ISwBaseType", "Base", "BOGUS"),
                Of("IModeDeclarationGroup", "Modes", "RANDOM_ORDER"),
                Of("IMcDataInstance", "Mc", "BOGUS"),
                Of("ISwSystemconst", "Const", "BOGUS"),
                Of("ISwServiceArg", "Arg", "BOGUS"),
                Of("IApplicationValueSpecification", "AppValue", "BOGUS"),
                Pointer("Pointer", "BOGUS")), Rule);

            Assert.Equal(new[] { "Idt", "NoCategory", "IdtElement", "Compu", "Base", "Modes", "Mc", "Const", "Arg", "SwPointerTargetProps", "AppValue" },
                findings.Select(f => Name(f.Info.Element) ?? "SwPointerTargetProps"));
            Assert.Equal(new[] { 3530, 3530, 3535, 3531, 3532, 3534, 3533, 3533, 3639, 3533, 3632 }, findings.Codes());
            // The first message holds the bad category and then a list that includes VALUE and
            // TYPE_REFERENCE.
            Assert.Contains("BOGUS | VALUE, TYPE_REFERENCE", findings[0].Message.ToString());
        }

        [Fact]
        public void ValidationRuleUnknownCategory_AcceptsDefinedCategoriesAndAnEmptyOneWhereItIsOptional()
        {
            // Element "Unset" gets an empty category, and Mc, Const, Arg and the second
            // application value specification have none. All of them pass alongside the defined
            // categories, including VOID for a base type.
            var findings = Model.Run(Model(
                Idt("Idt", "STRUCTURE", Subs(Element("IdtElement", "VALUE"), Element("Unset", null))),
                Of("IApplicationPrimitiveDataType", "Curve", "CURVE"),
                Of("ICompuMethod", "Compu", "TEXTTABLE"),
                Of("ISwBaseType", "Base", "FIXED_LENGTH"),
                Of("ISwBaseType", "Void", "VOID"),
                Of("IModeDeclarationGroup", "Modes", "EXPLICIT_ORDER"),
                Of("IMcDataInstance", "Mc", null),
                Of("ISwSystemconst", "Const", null),
                Of("ISwServiceArg", "Arg", null),
                Of("IApplicationValueSpecification", "AppValue", "VALUE"),
                Of("IApplicationValueSpecification", "NoCategory", null),
                Pointer("Pointer", "VALUE")), Rule);

            Assert.Empty(findings);
        }
    }
}
