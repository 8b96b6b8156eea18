/*
 * Checks rules on software base types and on the implementation data types that use them. Every
 * fixture is built with the Json helpers and includes a shared uint8 base type that has a
 * fixed-length category, no encoding, an 8-bit size and a native declaration, so it should pass
 * every rule here. Each test asserts which elements are reported, in model order, and with which
 * message codes.
 */
using System.Linq;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ImplementationDataTypes.Json;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ImplementationDataTypes
{
    public class BaseTypeTests
    {
        /// <summary>
        /// In a raw string literal the JSON quotes go in unchanged; the space at each end keeps the
        /// content's own quotes apart from the triple-quote delimiters.
        /// </summary>
        private static readonly string Uint8 = BaseType("uint8Base", """ "Category": "FIXED_LENGTH", "BaseTypeEncoding": "NONE", "BaseTypeSize": 8, "NativeDeclaration": "uint8" """);

        [Fact]
        public void BaseTypeSizeSemantics_FixedLengthNeedsASizeAndVoidMustNotHaveOne()
        {
            // NoSize is fixed-length without a size (3137) and VoidWithSize has the VOID category
            // but a size (3138). VoidNoSize is also fixed-length without a size, yet its VOID
            // encoding keeps it from being reported. Void, which has no size, passes.
            var findings = Model.Run(Model(Uint8,
                BaseType("NoSize", """ "Category": "FIXED_LENGTH", "BaseTypeEncoding": "NONE" """),
                BaseType("VoidNoSize", """ "Category": "FIXED_LENGTH", "BaseTypeEncoding": "VOID" """),
                BaseType("VoidWithSize", """ "Category": "VOID", "BaseTypeSize": 8 """),
                BaseType("Void", """ "Category": "VOID" """)), "BaseTypeSizeSemantics");

            Assert.Equal(new[] { "NoSize", "VoidWithSize" }, findings.Select(f => Name(f.Info.Element)));
            Assert.Equal(new[] { 3137, 3138 }, findings.Codes());
            Assert.All(findings, f => Assert.Empty(f.Info.Solutions));
        }

        [Fact]
        public void ValidationRuleUnknownBaseTypeEncoding_ReportsAnEncodingAutosarDoesNotDefine()
        {
            // Unset has no encoding at all and is still reported with the same code 1003, so a
            // missing encoding counts as unknown; the ASCII message must list IEEE754 among the
            // accepted encodings.
            var findings = Model.Run(Model(Uint8,
                BaseType("Ascii", """ "BaseTypeEncoding": "ASCII" """),
                BaseType("Unset", """ "Category": "FIXED_LENGTH" """)), "ValidationRuleUnknownBaseTypeEncoding");

            Assert.Equal(new[] { "Ascii", "Unset" }, findings.Select(f => Name(f.Info.Element)));
            Assert.All(findings, f => Assert.Equal(1003, f.Message.MessageCode));
            Assert.Contains("IEEE754", findings[0].Message.ToString());
        }

        [Fact]
        public void ValidationRuleUnknownBaseType_ReportsABaseTypeOfNoKnownKindAlsoThroughATypeReference()
        {
            // Odd uses a base type with 1C encoding and is reported, and OddRef reaches that same
            // base type through a type reference and is reported too. The float32, uint8 and
            // NoBaseType types are not reported.
            var findings = Model.Run(Model(Uint8,
                BaseType("OnesComplement", """ "BaseTypeEncoding": "1C", "BaseTypeSize": 8 """),
                BaseType("Float", """ "BaseTypeEncoding": "IEEE754", "BaseTypeSize": 32 """),
                Idt("Odd", "VALUE", $$""" "SwDataDefProps": {{Props(""" "BaseTypeRef": "OnesComplement" """)}} """),
                Idt("OddRef", "TYPE_REFERENCE", $$""" "SwDataDefProps": {{Props(""" "ImplementationDataTypeRef": "Odd" """)}} """),
                Idt("float32", "VALUE", $$""" "SwDataDefProps": {{Props(""" "BaseTypeRef": "Float" """)}} """),
                Idt("uint8", "VALUE", $$""" "SwDataDefProps": {{Props(""" "BaseTypeRef": "uint8Base" """)}} """),
                Idt("NoBaseType", "VALUE")), "ValidationRuleUnknownBaseType");

            Assert.Equal(new[] { "Odd", "OddRef" }, findings.Select(f => Name(f.Info.Element)));
            Assert.All(findings, f => Assert.Equal(2013, f.Message.MessageCode));
        }

        [Fact]
        public void UsedBaseTypeNativeDeclaration_ValueTypesNeedABaseTypeWithANativeDeclaration()
        {
            // NoBaseType is a VALUE type without a base type (3135) and NoDeclaration uses a base
            // type without a native declaration (3184). The uint16 type also lacks a base type but
            // must not be reported, and the STRUCTURE type is outside the rule.
            var findings = Model.Run(Model(Uint8,
                BaseType("Undeclared", """ "BaseTypeEncoding": "NONE", "BaseTypeSize": 8 """),
                Idt("NoBaseType", "VALUE"),
                Idt("NoDeclaration", "VALUE", $$""" "SwDataDefProps": {{Props(""" "BaseTypeRef": "Undeclared" """)}} """),
                Idt("Declared", "VALUE", $$""" "SwDataDefProps": {{Props(""" "BaseTypeRef": "uint8Base" """)}} """),
                Idt("uint16", "VALUE"),
                Idt("Struct", "STRUCTURE")), "UsedBaseTypeNativeDeclaration");

            Assert.Equal(new[] { "NoBaseType", "NoDeclaration" }, findings.Select(f => Name(f.Info.Element)));
            Assert.Equal(new[] { 3135, 3184 }, findings.Codes());
        }
    }
}
