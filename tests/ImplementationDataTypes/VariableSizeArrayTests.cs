/*
 * Tests the variable size array profile rules. Vsa builds a type that names a dynamic array size
 * profile and holds optional sub elements. The custom profile test checks the structure and
 * element categories a profile other than VSA_LINEAR or VSA_SQUARE needs. The linear profile test
 * reports each deviation, runs all solutions except one, and checks that only the unrepaired
 * structure finding remains.
 */
using System.Linq;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ImplementationDataTypes.Json;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ImplementationDataTypes
{
    public class VariableSizeArrayTests
    {
        /// <summary>
        /// The profile member is always written, and SubElements only when elements are given, so
        /// Vsa("X", p, "ARRAY") has no sub elements.
        /// </summary>
        private static string Vsa(string name, string profile, string category, params string[] elements) =>
            Idt(name, category, $"\"DynamicArraySizeProfile\": \"{profile}\"" + (elements.Length == 0 ? "" : ", " + Subs(elements)));

        /// <summary>
        /// A size indicator with FIX_SIZE and ALL_INDICES_SEMANTICS, shared by NoPayloadElement and
        /// Correct.
        /// </summary>
        private static readonly string Size = Element("Size", "VALUE", """ "ArraySizeSemantics": "FIX_SIZE", "ArraySizeHandling": "ALL_INDICES_SEMANTICS" """);

        [Fact]
        public void VariableSizeArrayCustomProfile_ACustomProfileNeedsASizeIndicatorAndAPayload()
        {
            // For MY_PROFILE, an ARRAY type, a structure with one element, and a structure whose
            // size is an ARRAY and whose payload is a VALUE are reported. The last of these gets
            // two findings. A TYPE_REFERENCE size with an ARRAY payload passes. The VSA_SQUARE
            // type and the type without a profile raise nothing.
            var findings = Model.Run(Model(
                Vsa("NotAStruct", "MY_PROFILE", "ARRAY", Element("E", "VALUE")),
                Vsa("OneElement", "MY_PROFILE", "STRUCTURE", Element("Size", "VALUE")),
                Vsa("WrongCategories", "MY_PROFILE", "STRUCTURE", Element("Size", "ARRAY"), Element("Payload", "VALUE")),
                Vsa("Fine", "MY_PROFILE", "STRUCTURE", Element("Size", "TYPE_REFERENCE"), Element("Payload", "ARRAY")),
                Vsa("KnownProfile", "VSA_SQUARE", "ARRAY"),
                Idt("NoProfile", "ARRAY")), "VariableSizeArrayCustomProfile");

            Assert.Equal(new[] { "NotAStruct", "OneElement", "WrongCategories", "WrongCategories" }, findings.Select(f => Name(f.Info.Element)));
            Assert.Equal(new[] { 20, 21, 22, 23 }, findings.Codes());
            Assert.All(findings, f => Assert.Empty(f.Info.Solutions));
        }

        [Fact]
        public void VariableSizeArrayLinearProfile_ReportsEachDeviationFromTheProfileAndItsSolutionsRepairThem()
        {
            // Linear's size indicator is VARIABLE_SIZE with size 2, and its payload has size 8
            // with an element lacking linear semantics. NoPayloadElement's payload has no element.
            // Correct shows the accepted shape: the payload's element carries LINEAR and
            // LAST_INDEX_ONLY. OtherProfile uses VSA_SQUARE and raises nothing.
            var model = Model.Load(Model(
                Vsa("Linear", "VSA_LINEAR", "STRUCTURE",
                    Element("Size", "VALUE", """ "ArraySizeSemantics": "VARIABLE_SIZE", "ArraySize": { "Type": "IPositiveIntegerValueVariationPoint", "Value": 2 } """),
                    Element("Payload", "ARRAY", """ "ArraySize": { "Type": "IPositiveIntegerValueVariationPoint", "Value": 8 }, """ + Subs(Element("E", "VALUE")))),
                Vsa("NoPayloadElement", "VSA_LINEAR", "STRUCTURE", Size,
                    Element("Payload", "ARRAY", """ "ArraySizeSemantics": "FIX_SIZE", "ArraySizeHandling": "ALL_INDICES_SEMANTICS" """)),
                Vsa("NotAStruct", "VSA_LINEAR", "ARRAY"),
                Vsa("Correct", "VSA_LINEAR", "STRUCTURE", Size, Element("Payload", "ARRAY",
                    """ "ArraySizeSemantics": "FIX_SIZE", "ArraySizeHandling": "ALL_INDICES_SEMANTICS", """ + Subs(Element("E", "VALUE", """ "ArraySizeSemantics": "LINEAR", "ArraySizeHandling": "LAST_INDEX_ONLY" """)))),
                Vsa("OtherProfile", "VSA_SQUARE", "ARRAY")));

            var findings = Model.Run(model, "VariableSizeArrayLinearProfile");

            // The last code is for NotAStruct, the same code the custom profile uses for a type
            // that is not a structure.
            Assert.Equal(new[] { 3608, 3609, 3610, 3612, 3613, 3614, 3615, 3616, 3611, 20 }, findings.Codes());
            Assert.Equal(new[] { "Linear", "NoPayloadElement", "NotAStruct" }, findings.Select(f => Name(f.Info.Element)).Distinct());
            Assert.Empty(findings.Last().Info.Solutions);
            // Only the first nine findings have solutions, so the rerun still reports code 20,
            // because NotAStruct's category is not repaired.
            findings.Take(9).ToList().ForEach(f => Assert.Single(f.Info.Solutions).Action());
            Assert.Equal(new[] { 20 }, Model.Run(model, "VariableSizeArrayLinearProfile").Codes());
        }
    }
}
