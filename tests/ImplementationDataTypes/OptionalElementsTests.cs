/*
 * Tests the rule named by Rule, which checks structures that hold optional elements. Each test
 * builds a JSON project with a platform package holding uint8 and uint16 types and a Types package
 * holding the structures under test. It then runs the rule and checks each finding's codes and
 * solutions. Where a test invokes the solutions, it runs the rule again and expects no findings,
 * so the solutions must repair every reported problem. The private helpers compose JSON text from
 * the Json helpers, so each fixture stays a short call.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ImplementationDataTypes.Json;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ImplementationDataTypes
{
    public class OptionalElementsTests
    {
        private const string Rule = "ImplementationDataTypeWithOptionalElements";

        /// <summary>
        /// An element named "A" that is marked optional; the first test expects it to keep its
        /// place after the inserted bitfield.
        /// </summary>
        private static readonly string Optional = Element("A", "VALUE", """ "IsOptional": true """);

        /// <summary>
        /// The name availabilityBitfield is fixed here, so each fixture's bitfield carries that
        /// name and only its category and members vary.
        /// </summary>
        private static string Bitfield(string category, string members = null) => Element("availabilityBitfield", category, members);

        /// <summary>
        /// bitfieldMembers, when given, are placed before the SubElements member with a separating
        /// comma. elementMembers describe the single TYPE_REFERENCE sub element "E". For example,
        /// Array(Uint8Element) yields an ARRAY bitfield with one fixed-size uint8 element and no
        /// further bitfield members.
        /// </summary>
        private static string Array(string elementMembers, string bitfieldMembers = null) => Bitfield("ARRAY",
            (bitfieldMembers == null ? "" : bitfieldMembers + ", ") + Subs(Element("E", "TYPE_REFERENCE", elementMembers)));

        /// <summary>
        /// The flag member ends in a comma only when flagged is true, so the SubElements member
        /// always follows as valid JSON.
        /// </summary>
        private static string Struct(string name, bool flagged, params string[] elements) =>
            Idt(name, "STRUCTURE", (flagged ? "\"IsStructWithOptionalElement\": true, " : "") + Subs(elements));

        /// <summary>
        /// The $$ raw string keeps single braces as literal JSON and interpolates only inside
        /// double braces. The platform types sit under AUTOSAR_Platform/ImplementationDataTypes and
        /// rest on 8-bit and 16-bit base types. The third test leaves this project out to show the
        /// rule without the uint8 type.
        /// </summary>
        private static string Project(params string[] types) => $$"""
            { "Type": "IProject", "Name": "Project", "ArPackages": [
              { "Type": "IARPackage", "Name": "AUTOSAR_Platform", "ArPackages": [ { "Type": "IARPackage", "Name": "ImplementationDataTypes", "Elements": [
                { "Type": "ISwBaseType", "Name": "uint8Base", "BaseTypeEncoding": "NONE", "BaseTypeSize": 8 },
                { "Type": "ISwBaseType", "Name": "uint16Base", "BaseTypeEncoding": "NONE", "BaseTypeSize": 16 },
                {{Idt("uint8", "VALUE", "\"SwDataDefProps\": " + Props(""" "BaseTypeRef": "uint8Base" """))}},
                {{Idt("uint16", "VALUE", "\"SwDataDefProps\": " + Props(""" "BaseTypeRef": "uint16Base" """))}} ] } ] },
              { "Type": "IARPackage", "Name": "Types", "Elements": [ {{string.Join(", ", types)}} ] } ] }
            """;

        /// <summary>
        /// Members of a fixed-size array of one uint8. The Correct structure uses them and raises
        /// no finding, so this is the shape the rule accepts.
        /// </summary>
        private static readonly string Uint8Element = """ "ArraySizeSemantics": "FIXED_SIZE", "ArraySize": { "Type": "IPositiveIntegerValueVariationPoint", "Value": 1 }, "SwDataDefProps": """
            + Props(""" "ImplementationDataTypeRef": "uint8" """);

        [Fact]
        public void ImplementationDataTypeWithOptionalElements_ReportsAMissingBitfieldAndFlagAndItsSolutionsCreateThem()
        {
            // Project yields a single root object, so it is wrapped in brackets to form the
            // model's root array.
            var model = Model.Load("[" + Project(
                Struct("NoBitfield", false, Optional, Element("B", "VALUE")),
                Struct("Correct", true, Array(Uint8Element), Optional),
                Struct("NoOptional", false, Element("B", "VALUE"))) + "]");

            // NoBitfield has an optional element but neither the flag nor a bitfield, so both of
            // its findings are expected. NoOptional lacks the flag too, but it has no optional
            // element, so it is expected to pass.
            var findings = Model.Run(model, Rule);

            Assert.Equal(new[] { 3582, 3587 }, findings.Codes());
            Assert.All(findings, f => Assert.Equal("NoBitfield", Name(f.Info.Element)));
            // Runs the only solution of each finding. The next assertion then expects the bitfield
            // to come first and A and B to keep their order.
            findings.ForEach(f => Assert.Single(f.Info.Solutions).Action());
            var repaired = model.Named<IImplementationDataType>("NoBitfield");
            Assert.Equal(new[] { "availabilityBitfield", "A", "B" }, repaired.SubElements.Select(e => e.ShortName.Value));
            Assert.Empty(Model.Run(model, Rule));
        }

        [Fact]
        public void ImplementationDataTypeWithOptionalElements_ChecksTheBitfieldsCategorySizeTypeAndFlagAndRepairsThem()
        {
            // ValueBitfield's bitfield has category VALUE. BadArray's bitfield is itself optional
            // and is a VARIABLE_SIZE array of two uint16 elements. Together these give five
            // findings, and each has one solution.
            var model = Model.Load("[" + Project(
                Struct("ValueBitfield", true, Bitfield("VALUE"), Optional),
                Struct("BadArray", true, Array(""" "ArraySizeSemantics": "VARIABLE_SIZE", "ArraySize": { "Type": "IPositiveIntegerValueVariationPoint", "Value": 2 }, "SwDataDefProps": """
                    + Props(""" "ImplementationDataTypeRef": "uint16" """), """ "IsOptional": true """), Optional)) + "]");

            var findings = Model.Run(model, Rule);

            Assert.Equal(new[] { 3583, 3584, 3585, 3586, 3588 }, findings.Codes());
            findings.ForEach(f => Assert.Single(f.Info.Solutions).Action());
            Assert.Empty(Model.Run(model, Rule));
        }

        [Fact]
        public void ImplementationDataTypeWithOptionalElements_WithoutThePlatformTypeTheBaseTypeMessageHasNoSolution()
        {
            // Model.Run gets the JSON text without a project, so no uint8 type exists. The array
            // element has no type reference, so only the base type finding appears, and it has no
            // solution.
            var findings = Model.Run(Model(Struct("BadType", true, Array(""" "ArraySizeSemantics": "FIXED_SIZE", "ArraySize": { "Type": "IPositiveIntegerValueVariationPoint", "Value": 1 } """), Optional)), Rule);

            var finding = Assert.Single(findings);
            Assert.Equal(3586, finding.Message.MessageCode);
            Assert.Empty(finding.Info.Solutions);
        }
    }
}
