/*
 * Checks the invalid-value rules for data types and the rule on base type limits. Fixtures are
 * built from small JSON makers for numbers, texts, data constraints, text tables and linear
 * computation methods. Each test lists the reported elements in model order with their message
 * codes, and several also check the numbers that the message reports.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ImplementationDataTypes.Json;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ImplementationDataTypes
{
    public class InvalidValueTests
    {
        /// <summary>
        /// Unsigned 8-bit base type; the messages below report its range as 0 to 255.
        /// </summary>
        private static readonly string Uint8 = BaseType("uint8Base", """ "BaseTypeEncoding": "NONE", "BaseTypeSize": 8 """);

        private static string Number(double value) => $$"""{ "Type": "INumericalValueSpecification", "Value": {{value}} }""";

        private static string Text(string text) => $$"""{ "Type": "ITextValueSpecification", "Value": "{{text}}" }""";

        /// <summary>
        /// Used for both data constraint bounds and computation scale bounds.
        /// </summary>
        private static string Limit(double value) => $$"""{ "Type": "ILimitValueVariationPoint", "Value": {{value}} }""";

        /// <summary>
        /// kind goes into both the property name and the type name, so Internal yields
        /// InternalConstrs of type IInternalConstrs and Phys yields PhysConstrs of type
        /// IPhysConstrs.
        /// </summary>
        private static string Constr(string name, string kind, double lower, double upper) => $$"""
            { "Type": "IDataConstr", "Name": "{{name}}", "DataConstrRules": [ { "Type": "IDataConstrRule",
              "{{kind}}Constrs": { "Type": "I{{kind}}Constrs", "LowerLimit": {{Limit(lower)}}, "UpperLimit": {{Limit(upper)}} } } ] }
            """;

        /// <summary>
        /// Each symbol gets a one-point scale at 250 plus its position, so Table("Enum", "OK",
        /// "INVALID") maps OK to 250 and INVALID to 251.
        /// </summary>
        private static string Table(string name, params string[] symbols) => $$"""
            { "Type": "ICompuMethod", "Name": "{{name}}", "Category": "TEXTTABLE", "CompuInternalToPhys": { "Type": "ICompu", "CompuScales": [
              {{string.Join(", ", symbols.Select((s, i) => $$"""{ "Type": "ICompuScale", "Symbol": "{{s}}", "LowerLimit": {{Limit(250 + i)}}, "UpperLimit": {{Limit(250 + i)}} }"""))}} ] } }
            """;

        /// <summary>
        /// Numerator coefficients 0 and factor over denominator 1 give physical = factor ×
        /// internal; with Half at 0.5, physical 200 needs internal 400.
        /// </summary>
        private static string Linear(string name, double factor) => $$"""
            { "Type": "ICompuMethod", "Name": "{{name}}", "Category": "LINEAR", "CompuInternalToPhys": { "Type": "ICompu", "CompuScales": [ { "Type": "ICompuScale",
              "CompuRationalCoeffs": { "Type": "ICompuRationalCoeffs", "CompuNumerator": { "Type": "ICompuNominatorDenominator", "V": [ 0, {{factor}} ] },
                "CompuDenominator": { "Type": "ICompuNominatorDenominator", "V": [ 1 ] } } } ] } }
            """;

        /// <summary>
        /// Puts props into the single SwDataDefProps variant of an Idt.
        /// </summary>
        private static string Type(string name, string category, string props) => Idt(name, category, "\"SwDataDefProps\": " + Props(props));

        [Fact]
        public void ValidationRuleDataTypeInvalidValueFitsBaseType_ChecksTheStructureAndTheRangeOfTheInvalidValue()
        {
            // Fits uses 255, the top of the uint8 range. TooBig uses 300 and is out of range
            // (2010), and WrongStructure gives an array to a VALUE type (3448). The DATA_REFERENCE
            // type with an array invalid value is not reported.
            var findings = Model.Run(Model(Uint8,
                Type("Fits", "VALUE", $$""" "BaseTypeRef": "uint8Base", "InvalidValue": {{Number(255)}} """),
                Type("TooBig", "VALUE", $$""" "BaseTypeRef": "uint8Base", "InvalidValue": {{Number(300)}} """),
                Type("WrongStructure", "VALUE", """ "BaseTypeRef": "uint8Base", "InvalidValue": { "Type": "IArrayValueSpecification" } """),
                Type("Pointer", "DATA_REFERENCE", """ "InvalidValue": { "Type": "IArrayValueSpecification" } """)), "ValidationRuleDataTypeInvalidValueFitsBaseType");

            Assert.Equal(new[] { "TooBig", "WrongStructure" }, findings.Select(f => Name(f.Info.Element)));
            Assert.Equal(new[] { 2010, 3448 }, findings.Codes());
            // The message ends with the invalid value, then the base type's lower and upper
            // limits.
            Assert.EndsWith("300 | 0 | 255", findings[0].Message.ToString());
        }

        [Fact]
        public void TypeReferenceInvalidValueConsistency_ChecksTheInvalidValueAgainstTheReferencedTypesConstraintAndBaseType()
        {
            // A TYPE_REFERENCE type's invalid value is judged against the type it references. The
            // value 200 exceeds Target's internal constraint of 0 to 100 (3194), and 300 exceeds
            // Plain's uint8 range (2010). A number given for a STRUCTURE target is a structure
            // mismatch (3193), and the symbol INVALID maps through Enum to 251, beyond Coded's
            // constraint (3194). Fits uses 50, and Value, a VALUE type, is outside this rule.
            var findings = Model.Run(Model(Uint8, Constr("Percent", "Internal", 0, 100), Table("Enum", "OK", "INVALID"),
                Type("Target", "VALUE", """ "BaseTypeRef": "uint8Base", "DataConstrRef": "Percent" """),
                Type("Plain", "VALUE", """ "BaseTypeRef": "uint8Base" """),
                Type("Coded", "VALUE", """ "BaseTypeRef": "uint8Base", "DataConstrRef": "Percent", "CompuMethodRef": "Enum" """),
                Idt("Record", "STRUCTURE", Subs(Element("A", "VALUE"))),
                Type("OutOfConstraint", "TYPE_REFERENCE", $$""" "ImplementationDataTypeRef": "Target", "InvalidValue": {{Number(200)}} """),
                Type("OutOfBaseType", "TYPE_REFERENCE", $$""" "ImplementationDataTypeRef": "Plain", "InvalidValue": {{Number(300)}} """),
                Type("ToRecord", "TYPE_REFERENCE", $$""" "ImplementationDataTypeRef": "Record", "InvalidValue": {{Number(1)}} """),
                Type("SymbolOutOfConstraint", "TYPE_REFERENCE", $$""" "ImplementationDataTypeRef": "Coded", "InvalidValue": {{Text("INVALID")}} """),
                Type("Fits", "TYPE_REFERENCE", $$""" "ImplementationDataTypeRef": "Target", "InvalidValue": {{Number(50)}} """),
                Type("Value", "VALUE", $$""" "BaseTypeRef": "uint8Base", "InvalidValue": {{Number(300)}} """)), "TypeReferenceInvalidValueConsistency");

            Assert.Equal(new[] { "OutOfConstraint", "OutOfBaseType", "ToRecord", "SymbolOutOfConstraint" }, findings.Select(f => Name(f.Info.Element)));
            Assert.Equal(new[] { 3194, 2010, 3193, 3194 }, findings.Codes());
            // The symbol is reported by its internal value 251, next to the constraint range.
            Assert.Contains("251 | 0..100", findings[3].Message.ToString());
        }

        [Fact]
        public void InvalidValueConsistency_ChecksSymbolicInvalidValuesAgainstTheTextTableOfBothKindsOfType()
        {
            // app builds an application primitive type, and appText is an application value that
            // holds the text X as a physical value.
            string app(string name, string category, string props) => $$"""{ "Type": "IApplicationPrimitiveDataType", "Name": "{{name}}", "Category": "{{category}}", "SwDataDefProps": {{Props(props)}} }""";
            string appText = """{ "Type": "IApplicationValueSpecification", "SwValueCont": { "Type": "ISwValueCont", "SwValuesPhys": [ { "Type": "INumericalOrText", "Vt": "X" } ] } }""";
            // TextWithoutTable uses the LINEAR Scaled method (3442), X is not among Enum's symbols
            // (3441) and EmptyTable has no scales (3455). An application value on an
            // implementation type gives 3440 and the CURVE application type gives 3610. X is also
            // unknown on the application side (3441), and a record value gives 3443. KnownSymbol
            // and the plain Number pass.
            var model = Model.Load(Model(Linear("Scaled", 0.5), Table("Enum", "A", "B"),
                """{ "Type": "ICompuMethod", "Name": "EmptyTable", "Category": "TEXTTABLE" }""",
                Type("TextWithoutTable", "VALUE", $$""" "CompuMethodRef": "Scaled", "InvalidValue": {{Text("X")}} """),
                Type("UnknownSymbol", "VALUE", $$""" "CompuMethodRef": "Enum", "InvalidValue": {{Text("X")}} """),
                Type("KnownSymbol", "VALUE", $$""" "CompuMethodRef": "Enum", "InvalidValue": {{Text("A")}} """),
                Type("TableWithoutScales", "VALUE", $$""" "CompuMethodRef": "EmptyTable", "InvalidValue": {{Text("A")}} """),
                Type("ApplicationValue", "VALUE", $$""" "InvalidValue": {{appText}} """),
                Type("Number", "VALUE", $$""" "InvalidValue": {{Number(1)}} """),
                app("Curve", "CURVE", $$""" "InvalidValue": {{Number(1)}} """),
                app("AppUnknownSymbol", "VALUE", $$""" "CompuMethodRef": "Enum", "InvalidValue": {{appText}} """),
                app("AppRecord", "VALUE", """ "InvalidValue": { "Type": "IRecordValueSpecification" } """)));

            var findings = Model.Run(model, "InvalidValueConsistency");

            Assert.Equal(new[] { "TextWithoutTable", "UnknownSymbol", "TableWithoutScales", "ApplicationValue", "Curve", "AppUnknownSymbol", "AppRecord" },
                findings.Select(f => Name(f.Info.Element)));
            Assert.Equal(new[] { 3442, 3441, 3455, 3440, 3610, 3441, 3443 }, findings.Codes());
            // The message lists the unknown symbol, the method and all its symbols separated by
            // commas.
            Assert.Contains("X | Enum | A, B", findings[1].Message.ToString());
            // Curve's only solution clears its invalid value, after which Curve is no longer
            // reported.
            Assert.Single(findings[4].Info.Solutions).Action();
            Assert.Null(model.Named<IApplicationPrimitiveDataType>("Curve").SwDataDefProps.Value.SwDataDefPropsVariants[0].InvalidValue.Value);
            Assert.DoesNotContain(Model.Run(model, "InvalidValueConsistency"), f => Name(f.Info.Element) == "Curve");
        }

        [Fact]
        public void ValidationRuleDataTypeMinMaxBaseTypeLimits_ChecksInternalAndConvertedPhysicalLimitsAgainstTheBaseType()
        {
            // Negative's internal minimum of -5 is below uint8's 0. Wide's physical maximum of 200
            // becomes internal 400 through Half, above 255. Narrow's physical 100 becomes internal
            // 200 and fits, and NoBaseType has no range to check against.
            var findings = Model.Run(Model(Uint8, Linear("Half", 0.5),
                Constr("Negative", "Internal", -5, 100), Constr("Percent", "Internal", 0, 100), Constr("Wide", "Phys", 0, 200), Constr("Narrow", "Phys", 0, 100),
                Type("InternalTooLow", "VALUE", """ "BaseTypeRef": "uint8Base", "DataConstrRef": "Negative" """),
                Type("InternalFits", "VALUE", """ "BaseTypeRef": "uint8Base", "DataConstrRef": "Percent" """),
                Type("PhysicalTooHigh", "VALUE", """ "BaseTypeRef": "uint8Base", "DataConstrRef": "Wide", "CompuMethodRef": "Half" """),
                Type("PhysicalFits", "VALUE", """ "BaseTypeRef": "uint8Base", "DataConstrRef": "Narrow", "CompuMethodRef": "Half" """),
                Type("NoBaseType", "VALUE", """ "DataConstrRef": "Negative" """)), "ValidationRuleDataTypeMinMaxBaseTypeLimits");

            Assert.Equal(new[] { "InternalTooLow", "PhysicalTooHigh" }, findings.Select(f => Name(f.Info.Element)));
            Assert.All(findings, f => Assert.Equal(2014, f.Message.MessageCode));
            // Each message ends with the constraint's lower and upper limits in internal terms,
            // followed by the base type's 0 and 255.
            Assert.EndsWith("-5 | 100 | 0 | 255", findings[0].Message.ToString());
            Assert.EndsWith("0 | 400 | 0 | 255", findings[1].Message.ToString());
        }
    }
}
