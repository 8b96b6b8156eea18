/*
 * Tests the rule that matches a compu method's structure to its category, always run through the
 * name held in Rule. Methods for each category are built with CompuJson, findings are checked by
 * name and message code in model order, and offered solutions are applied to loaded models to show
 * that the findings go away.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ComputationMethods.CompuJson;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ComputationMethods
{
    public class CompuMethodStructureTests
    {
        private const string Rule = nameof(ValidationRuleCompuMethodStructureMatchCategory);
        /// <summary>
        /// One scale with numerator [0, 1] over denominator [1], i.e. 0 + 1·x, a first-degree
        /// conversion.
        /// </summary>
        private static readonly string Linear = Scale(Coeffs("0, 1", "1"));

        [Fact]
        public void IdenticalWithConversions_IsReportedAndItsSolutionClearsBoth()
        {
            // Bad has both conversions, though empty; Good has neither.
            var model = Model.Load(Model(Method("Bad", "IDENTICAL", Compu(), Compu()), Method("Good", "IDENTICAL")));

            var finding = Assert.Single(Model.Run(model, Rule));

            Assert.Equal(3412, finding.Message.MessageCode);
            // A second run on the same model again names Bad alone.
            Assert.Equal("Bad", Model.Run(model, Rule).Names().Single());
            Assert.False(string.IsNullOrEmpty(finding.Rule.RuleDescription));
            // The single solution edits the loaded model in place, which the following checks
            // read.
            finding.Info.Solutions.Single().Action();
            // After the solution the internal-to-phys conversion is gone and a new run finds
            // nothing.
            Assert.Null(model.Named<ICompuMethod>("Bad").CompuInternalToPhys.Value);
            Assert.Empty(Model.Run(model, Rule));
        }

        [Fact]
        public void ConversionsMissingOrSuperfluousForTheCategory_AreReported()
        {
            // Covers each category with no conversions, with the phys-to-internal one added or
            // with an empty compu; LinearGood and the unknown category OTHER are expected to pass.
            var findings = Model.Run(Model(
                Method("LinearBoth", "LINEAR", Compu(Linear), Compu(Linear)),
                Method("LinearNone", "LINEAR"),
                Method("RationalNone", "RAT_FUNC"),
                Method("TexttableNone", "TEXTTABLE"),
                Method("TexttableNoScales", "TEXTTABLE", Compu()),
                Method("TexttableToInternal", "TEXTTABLE", Compu(Text("A", 0, 0)), Compu()),
                Method("BitfieldNone", "BITFIELD_TEXTTABLE"),
                Method("BitfieldToInternal", "BITFIELD_TEXTTABLE", Compu(Text("A", 1, 1, @"""Mask"": 1")), Compu()),
                Method("LinTexttableNone", "SCALE_LINEAR_AND_TEXTTABLE"),
                Method("LinTexttableToInternal", "SCALE_LINEAR_AND_TEXTTABLE", Compu(Text("A", 0, 0)), Compu()),
                Method("RatTexttableNone", "SCALE_RATIONAL_AND_TEXTTABLE"),
                Method("TableNone", "TAB_NOINTP"),
                Method("TableToInternal", "TAB_NOINTP", Compu(Scale(Limits(0, 0) + @", ""CompuConst"": { ""Type"": ""ICompuConst"", ""V"": 1 }")), Compu()),
                Method("LinearGood", "LINEAR", Compu(Linear)),
                Method("Unknown", "OTHER", Compu(), Compu())), Rule);

            // Names follow model order, and the codes on the next assertion pair with them by
            // position, e.g. LinearBoth 3413, LinearNone 3415, TableToInternal 3427.
            Assert.Equal(new[] { "LinearBoth", "LinearNone", "RationalNone", "TexttableNone", "TexttableNoScales", "TexttableToInternal", "BitfieldNone",
                "BitfieldToInternal", "LinTexttableNone", "LinTexttableToInternal", "RatTexttableNone", "TableNone", "TableToInternal" }, findings.Names());
            Assert.Equal(new[] { 3413, 3415, 3414, 3416, 3418, 3417, 3466, 3465, 3421, 3423, 3424, 3425, 3427 }, findings.Codes());
            // SCALE_RATIONAL_AND_TEXTTABLE without conversions offers to clear the (absent) phys-to-internal one, as the rule has it.
            Assert.Equal(new[] { "TexttableToInternal", "BitfieldToInternal", "LinTexttableToInternal", "RatTexttableNone", "TableToInternal" },
                findings.Where(f => f.Info.Solutions.Count == 1).Names());
        }

        [Fact]
        public void ScalesLackingLimitsMaskOrHavingTableExtras_AreListedPerScale()
        {
            // A text scale without lower and upper limits.
            string noLimits = Scale(@"""CompuConst"": { ""Type"": ""ICompuConst"", ""Vt"": ""A"" }");
            // Each method pairs one scale that has what its category needs with one that lacks it,
            // except RatTexttableLimits, where neither scale has limits, and TableExtras, whose
            // one scale adds Mask, Symbol and ShortLabel.
            var findings = Model.Run(Model(
                Method("TexttableLimits", "TEXTTABLE", Compu(Text("A", 0, 0), noLimits)),
                Method("BitfieldMask", "BITFIELD_TEXTTABLE", Compu(Text("A", 1, 1, @"""Mask"": 1"), Text("B", 2, 2))),
                Method("LinTexttableLimits", "SCALE_LINEAR_AND_TEXTTABLE", Compu(Linear, Text("A", 0, 0))),
                Method("RatTexttableLimits", "SCALE_RATIONAL_AND_TEXTTABLE", Compu(Scale(Coeffs("0, 1, 2", "1")), noLimits)),
                Method("TableExtras", "TAB_NOINTP", Compu(Scale(Limits(0, 0) + @", ""Mask"": 1, ""Symbol"": ""S"", ""ShortLabel"": ""L"", ""CompuConst"": { ""Type"": ""ICompuConst"", ""V"": 1 }")))), Rule);

            Assert.Equal(new[] { "TexttableLimits", "BitfieldMask", "LinTexttableLimits", "RatTexttableLimits", "TableExtras" }, findings.Names());
            Assert.Equal(new[] { 3419, 3473, 3419, 3419, 3428 }, findings.Codes());
            // RatTexttableLimits gets one child per scale without limits, and TableExtras one per
            // extra attribute on its single scale.
            Assert.Equal(new[] { 1, 1, 1, 2, 3 }, findings.Select(f => f.Message.ChildMessages.Count));
            // The coefficient scale and the text scale of RatTexttableLimits are reported under
            // different child codes.
            Assert.NotEqual(findings[3].Message.ChildMessages[0].MessageCode, findings[3].Message.ChildMessages[1].MessageCode);
        }

        [Fact]
        public void ConversionStructureFaults_AreReportedWithTheHostMessageAndLinearOnesReset()
        {
            // Each method breaks one structural rule of its category except ScaleRationalGood,
            // with a quadratic and a linear scale, and IdenticalWithScale, both expected to give
            // no 3001.
            var model = Model.Load(Model(
                Method("LinearTwoScales", "LINEAR", Compu(Linear, Linear)),
                Method("LinearZeroDenominator", "LINEAR", null, Compu(Scale(Coeffs("0, 1", "0")))),
                Method("RationalNoCoeffs", "RAT_FUNC", Compu(Scale())),
                Method("ScaleLinearQuadratic", "SCALE_LINEAR", Compu(Linear, Scale(Coeffs("0, 1, 2", "1")))),
                Method("ScaleRationalGood", "SCALE_RAT_FUNC", Compu(Scale(Coeffs("0, 1, 2", "1")), Linear)),
                Method("TwoLinearScales", "SCALE_LINEAR_AND_TEXTTABLE", Compu(Linear, Text("A", 0, 0, Coeffs("1, 1", "1")).Replace(@"""CompuConst""", @"""Symbol"": ""S"", ""CompuConst"""))),
                Method("IdenticalWithScale", "IDENTICAL", Compu(Linear))));
            // IDENTICAL returns before the conversion check.

            var findings = Model.Run(model, Rule).Where(f => f.Message.MessageCode == 3001).ToList();

            // LinearZeroDenominator's conversion is its phys-to-internal one, with denominator
            // [0]; ScaleLinearQuadratic's second scale has the degree-two numerator [0, 1, 2].
            Assert.Equal(new[] { "LinearTwoScales", "LinearZeroDenominator", "RationalNoCoeffs", "ScaleLinearQuadratic", "TwoLinearScales" }, findings.Names());
            // Every 3001 finding here is an error.
            Assert.All(findings, f => Assert.Equal(Core.Severity.Error, f.Message.Severity));
            // The second message parameter names the category, here LINEAR.
            Assert.Contains("LINEAR", findings[0].Message.Parameters[1].Text);
            // Only the two LINEAR methods offer a solution.
            Assert.Equal(new[] { 1, 1, 0, 0, 0 }, findings.Select(f => f.Info.Solutions.Count));
            // Applying both LINEAR solutions removes their 3001 findings from a new run.
            findings[0].Info.Solutions[0].Action();
            findings[1].Info.Solutions[0].Action();
            Assert.DoesNotContain(Model.Run(model, Rule), f => f.Message.MessageCode == 3001 && f.Info.Element is ICompuMethod { Category.Value: "LINEAR" });
            // The reset leaves a single phys-to-internal scale whose numerator is [0, 1].
            Assert.Equal(new[] { 0d, 1 }, model.Named<ICompuMethod>("LinearZeroDenominator").CompuPhysToInternal.Value.CompuScales.Single().CompuRationalCoeffs.Value.CompuNumerator.Value.V);
        }
    }
}
