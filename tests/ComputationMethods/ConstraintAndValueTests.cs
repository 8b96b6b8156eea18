/*
 * Builds small JSON models of data constraints, formulas, numerical-or-text values and record
 * layout entries, runs one named validation rule on each, and checks which elements are reported,
 * in what order and with which message codes. Each test composes its input from the string helpers
 * below. It passes the result to Model.Run together with nameof of the rule, and asserts on the
 * returned findings through Names and Codes from the statically imported CompuJson. The helpers
 * only concatenate text, so the arguments must already be valid JSON fragments.
 */
using System.Linq;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.AsamHdo.Constraints;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ComputationMethods.CompuJson;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ComputationMethods
{
    public class ConstraintAndValueTests
    {
        /// <summary>
        /// Wraps any number of rule objects into one IDataConstr; with no rules the array is simply
        /// empty, e.g. Constr("C") gives "DataConstrRules": [].
        /// </summary>
        private static string Constr(string name, params string[] rules) =>
            $@"{{ ""Type"": ""IDataConstr"", ""Name"": ""{name}"", ""DataConstrRules"": [{string.Join(", ", rules)}] }}";

        /// <summary>
        /// props must be one or more comma-separated JSON members without braces, since they are
        /// appended after the Type member.
        /// </summary>
        private static string ConstrRule(string props) => $@"{{ ""Type"": ""IDataConstrRule"", {props} }}";

        /// <summary>
        /// Produces a member named kind whose object type is "I" + kind, so "PhysConstrs" yields an
        /// IPhysConstrs object; the bounds are written by Limits from the static import.
        /// </summary>
        private static string Limited(string kind, double lower, double upper) =>
            $@"""{kind}"": {{ ""Type"": ""I{kind}"", {Limits(lower, upper)} }}";

        [Fact]
        public void LimitConsistency_ReportsTheDataConstrOfSwappedPhysOrInternalLimits()
        {
            // Each constraint covers one case: Phys has lower 2 above upper 1, Internal has 10
            // above -10, Both swaps both limit kinds, Equal has equal physical limits and ordered
            // internal ones, and LowerOnly has no upper limit at all.
            var findings = Model.Run(Model(
                Constr("Phys", ConstrRule(Limited("PhysConstrs", 2, 1))),
                Constr("Internal", ConstrRule(Limited("InternalConstrs", 10, -10))),
                Constr("Both", ConstrRule(Limited("PhysConstrs", 1, 0) + ", " + Limited("InternalConstrs", 1, 0))),
                Constr("Equal", ConstrRule(Limited("PhysConstrs", 1, 1) + ", " + Limited("InternalConstrs", 0, 5))),
                Constr("LowerOnly", ConstrRule(@"""PhysConstrs"": { ""Type"": ""IPhysConstrs"", ""LowerLimit"": " + Limit(5) + " }"))), nameof(LimitConsistency));

            // Both appears twice because its physical and its internal limits are reported
            // separately; Equal and LowerOnly do not appear, so equal limits and a missing upper
            // limit pass.
            Assert.Equal(new[] { "Phys", "Internal", "Both", "Both" }, findings.Names());
            // Codes pair with the names above: the physical cases share one code and the internal
            // cases another, so Both yields one finding of each kind.
            Assert.Equal(new[] { 3172, 1500, 3172, 1500 }, findings.Codes());
        }

        [Fact]
        public void ApplicationOfDataConstrLevelIsLimitedTo0And1_ReportsOtherLevels()
        {
            // Levels 0 and 1 sit next to 2 and -1 within a single constraint, so the test shows
            // which rules inside one constraint are singled out.
            var findings = Model.Run(Model(Constr("C", ConstrRule(@"""Name"": ""L0"", ""ConstrLevel"": 0"), ConstrRule(@"""Name"": ""L1"", ""ConstrLevel"": 1"),
                ConstrRule(@"""Name"": ""L2"", ""ConstrLevel"": 2"), ConstrRule(@"""Name"": ""LMinus"", ""ConstrLevel"": -1"))), nameof(ApplicationOfDataConstrLevelIsLimitedTo0And1));

            // Findings name the offending rules, not the enclosing constraint C.
            Assert.Equal(new[] { "L2", "LMinus" }, findings.Names());
            Assert.All(findings, f => Assert.Equal(3212, f.Message.MessageCode));
        }

        [Fact]
        public void ValidationRuleUniqueDataConstrLevels_ReportsEachRepeatedLevelOnce()
        {
            // Repeated has three rules at level 0, one at level 1 and two without any level;
            // Unique has each level once plus a single rule without a level.
            var findings = Model.Run(Model(
                Constr("Repeated", ConstrRule(@"""ConstrLevel"": 0"), ConstrRule(@"""ConstrLevel"": 0"), ConstrRule(@"""ConstrLevel"": 0"),
                    ConstrRule(@"""ConstrLevel"": 1"), ConstrRule(@"""Name"": ""x"""), ConstrRule(@"""Name"": ""y""")),
                Constr("Unique", ConstrRule(@"""ConstrLevel"": 0"), ConstrRule(@"""ConstrLevel"": 1"), ConstrRule(@"""Name"": ""z"""))), nameof(ValidationRuleUniqueDataConstrLevels));

            // Three rules at level 0 yield one finding, not two, and the two level-less rules
            // yield another; Unique's lone level-less rule passes, so a missing level counts only
            // when it repeats.
            Assert.Equal(new[] { "Repeated", "Repeated" }, findings.Names());
            Assert.Equal(new[] { 2008, 2008 }, findings.Codes());
            // The second parameter carries the repeated level, with "null" for the rules that set
            // none.
            Assert.Equal(new[] { "0", "null" }, findings.Select(f => f.Message.Parameters[1].Text));
        }

        [Fact]
        public void ValidationRuleFormulaExpressionNotRecognized_ReportsUncomputableFormulasButStartupProxyValues()
        {
            // The formula text becomes the single MixedContent entry; props is appended after it
            // and must start with a comma.
            static string Formula(string type, string name, string text, string props = "") =>
                $@"{{ ""Type"": ""{type}"", ""Name"": ""{name}"", ""MixedContent"": [""{text}""]{props} }}";
            // Cases: an unbalanced parenthesis, an unknown identifier, division by zero, one
            // expression mixing arithmetic, comparison, logical, conditional and exponent
            // notation, an empty formula, and two proxies holding the incomplete "1 +", only one
            // of them bound at StartupTime.
            var findings = Model.Run(Model(
                Formula("IConditionByFormula", "Open", "2 * (3"),
                Formula("ILimitValueVariationPoint", "Unknown", "1 + sysc"),
                Formula("IConditionByFormula", "ByZero", "1 / (2 - 2)"),
                Formula("IConditionByFormula", "Good", "(1 + 2) * 3 >= 9 && !0 || 4 % 3 == 1 ? -1.5e1 : 2 != 2"),
                Formula("IAttributeValueVariationPoint", "NoText", ""),
                $@"{{ ""Type"": ""IVariationPointProxy"", ""Name"": ""Startup"", ""ValueAccess"": {Formula("IAttributeValueVariationPoint", "AtStartup", "1 +", @", ""BindingTime"": ""StartupTime""")} }}",
                $@"{{ ""Type"": ""IVariationPointProxy"", ""Name"": ""Unbound"", ""ValueAccess"": {Formula("IAttributeValueVariationPoint", "Unbound", "1 +")} }}"),
                nameof(ValidationRuleFormulaExpressionNotRecognized));

            // Names can be paths, so only the last segment is compared; Good, NoText and the
            // startup-bound proxy pass, while the same broken text without BindingTime is
            // reported.
            Assert.Equal(new[] { "Open", "Unknown", "ByZero", "Unbound" }, findings.Names().Select(n => n.Split('/').Last()));
            Assert.All(findings, f => Assert.Equal(3322, f.Message.MessageCode));
            // The unknown-identifier finding carries exactly one child message whose first
            // parameter names the unresolved token.
            Assert.Contains("sysc", Assert.Single(findings[1].Message.ChildMessages).Parameters[0].Text);
        }

        [Fact]
        public void NumericalOrTextDefinition_ReportsTextWithNumericalFormula()
        {
            // Builds an INumericalOrText; props supplies Vt, Vf or both.
            static string Value(string name, string props) => $@"{{ ""Type"": ""INumericalOrText"", ""Name"": ""{name}"", {props} }}";
            const string vf = @"""Vf"": { ""Type"": ""IAbstractNumericalVariationPoint"", ""MixedContent"": [ ""1"" ] }";
            // Only Both has text together with a formula that has content; EmptyVf's Vf has no
            // MixedContent and is not treated as a formula.
            var findings = Model.Run(Model(Value("Both", @"""Vt"": ""A"", " + vf), Value("VfOnly", vf), Value("VtOnly", @"""Vt"": ""A"""),
                Value("EmptyVf", @"""Vt"": ""A"", ""Vf"": { ""Type"": ""IAbstractNumericalVariationPoint"" }")), nameof(NumericalOrTextDefinition));

            Assert.Equal(new[] { "Both" }, findings.Names());
            Assert.Equal(3472, findings[0].Message.MessageCode);
        }

        [Fact]
        public void SwRecordLayoutVPropValidation_ReportsUnknownPropsAndReservedOfOddSize()
        {
            // SwRecordLayoutVProp is left out when prop is null, which gives the Unset case.
            static string V(string name, string prop, string baseType) =>
                $@"{{ ""Type"": ""ISwRecordLayoutV"", ""Name"": ""{name}""{(prop == null ? "" : $@", ""SwRecordLayoutVProp"": ""{prop}""")}, ""BaseTypeRef"": ""{baseType}"" }}";
            // Two base types of 16 and 64 bits give the layout entries their sizes; ReservedNoType
            // has no BaseTypeRef.
            var findings = Model.Run(Model(@"{ ""Type"": ""ISwBaseType"", ""Name"": ""U16"", ""BaseTypeSize"": 16 }",
                @"{ ""Type"": ""ISwBaseType"", ""Name"": ""U64"", ""BaseTypeSize"": 64 }",
                V("Unknown", "FOO", "U16"), V("Unset", null, "U16"), V("Reserved64", "RESERVED", "U64"), V("Reserved16", "RESERVED", "U16"), V("Value64", "VALUE", "U64"),
                @"{ ""Type"": ""ISwRecordLayoutV"", ""Name"": ""ReservedNoType"", ""SwRecordLayoutVProp"": ""RESERVED"" }"),
                nameof(SwRecordLayoutVPropValidation));

            // Unknown and Unset share one code and Reserved64 gets another; Reserved16, Value64
            // and ReservedNoType pass.
            Assert.Equal(new[] { "Unknown", "Unset", "Reserved64" }, findings.Names());
            Assert.Equal(new[] { 3636, 3636, 3641 }, findings.Codes());
            // The first finding's third parameter mentions RESERVED even though the offending
            // value was FOO.
            Assert.Contains("RESERVED", findings[0].Message.Parameters[2].Text);
        }
    }
}
