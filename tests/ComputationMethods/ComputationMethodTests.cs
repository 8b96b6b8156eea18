/*
 * Tests single compu method rules: texttable and bitfield-texttable checks, TargetLink
 * restrictions, unit presence and the exclusivity of compu const and compu scale attributes. Each
 * test writes methods that should and should not be reported with CompuJson, runs one rule by name
 * and checks names, codes, child messages or parameters. The two exclusivity tests also apply
 * solutions on a loaded model and read the edited attributes back.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.VariantHandling;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.ForTargetLink;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.AsamHdo.ComputationMethod;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ComputationMethods.CompuJson;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ComputationMethods
{
    public class ComputationMethodTests
    {
        [Fact]
        public void BitfieldTexttableConstantContainsSeparator_ListsEachScaleWithSeparatorOnlyForBitfields()
        {
            // Bad has separators in A|B and at the end of D|, while C has none; the TEXTTABLE with
            // A|B and the bitfield without scales are expected to pass.
            var findings = Model.Run(Model(
                Method("Bad", "BITFIELD_TEXTTABLE", Compu(Text("A|B", 1, 1), Text("C", 2, 2), Text("D|", 4, 4))),
                Method("Good", "BITFIELD_TEXTTABLE", Compu(Text("A", 1, 1))),
                Method("Texttable", "TEXTTABLE", Compu(Text("A|B", 1, 1))),
                Method("Empty", "BITFIELD_TEXTTABLE", Compu())), nameof(BitfieldTexttableConstantContainsSeparator));

            var finding = Assert.Single(findings);
            Assert.Equal(3463, finding.Message.MessageCode);
            Assert.Equal("Bad", findings.Names().Single());
            // One finding for the method with a 3464 child for each text holding the separator,
            // A|B and D|, and none for C.
            Assert.Equal(new[] { 3464, 3464 }, finding.Message.ChildMessages.Select(c => c.MessageCode));
            // Parameter 1 of a child is the offending text.
            Assert.Equal("A|B", finding.Message.ChildMessages[0].Parameters[1].Text);
        }

        [Fact]
        public void BitfieldTexttableEqualLabelPerMask_ReportsOneMaskWithTwoLabels()
        {
            // Bad has labels x, y, z under mask 3; SameLabel repeats x under mask 3; OtherMasks
            // and NoMask use distinct or no masks; the TEXTTABLE has mask 3 with labels x and y.
            var findings = Model.Run(Model(
                Method("Bad", "BITFIELD_TEXTTABLE", Compu(Text("A", 1, 1, @"""Mask"": 3, ""ShortLabel"": ""x"""), Text("B", 2, 2, @"""Mask"": 3, ""ShortLabel"": ""y"""),
                    Text("C", 3, 3, @"""Mask"": 3, ""ShortLabel"": ""z"""))),
                Method("SameLabel", "BITFIELD_TEXTTABLE", Compu(Text("A", 1, 1, @"""Mask"": 3, ""ShortLabel"": ""x"""), Text("B", 2, 2, @"""Mask"": 3, ""ShortLabel"": ""x"""))),
                Method("OtherMasks", "BITFIELD_TEXTTABLE", Compu(Text("A", 1, 1, @"""Mask"": 1, ""ShortLabel"": ""x"""), Text("B", 2, 2, @"""Mask"": 2, ""ShortLabel"": ""y"""))),
                Method("NoMask", "BITFIELD_TEXTTABLE", Compu(Text("A", 1, 1, @"""ShortLabel"": ""x"""), Text("B", 2, 2, @"""ShortLabel"": ""y"""))),
                Method("Texttable", "TEXTTABLE", Compu(Text("A", 1, 1, @"""Mask"": 3, ""ShortLabel"": ""x"""), Text("B", 2, 2, @"""Mask"": 3, ""ShortLabel"": ""y""")))),
                nameof(BitfieldTexttableEqualLabelPerMask));

            // Only Bad, with differing labels under one mask on a bitfield, is reported.
            Assert.Equal(new[] { "Bad" }, findings.Names());
            Assert.Equal(3516, findings[0].Message.MessageCode);
        }

        [Fact]
        public void BitfieldTexttableHasNegativeLimits_ReportsANegativeLowerOrUpperLimit()
        {
            // NegativeUpper's second scale has only an upper limit of -2; Positive's second scale
            // has no limits at all, which does not count as negative.
            var findings = Model.Run(Model(
                Method("NegativeLower", "BITFIELD_TEXTTABLE", Compu(Text("A", -1, 1))),
                Method("NegativeUpper", "BITFIELD_TEXTTABLE", Compu(Text("A", 1, 1), Scale(@"""UpperLimit"": " + Limit(-2)))),
                Method("Positive", "BITFIELD_TEXTTABLE", Compu(Text("A", 0, 3), Scale())),
                Method("Texttable", "TEXTTABLE", Compu(Text("A", -1, -1)))), nameof(BitfieldTexttableHasNegativeLimits));

            // Only negative limits on a BITFIELD_TEXTTABLE are reported; the TEXTTABLE with -1
            // passes.
            Assert.Equal(new[] { "NegativeLower", "NegativeUpper" }, findings.Names());
            Assert.All(findings, f => Assert.Equal(3515, f.Message.MessageCode));
        }

        [Fact]
        public void UniqueTexttableSymbols_ReportsDoubleSymbolsPerDirectionTakingSymbolBeforeText()
        {
            // In ToPhys the second scale's symbol A is used instead of its text B and clashes with
            // the first scale's text A; SymbolsDiffer repeats text A but its symbols S1 and S2
            // differ; the SCALE_LINEAR duplicates are not checked.
            var findings = Model.Run(Model(
                Method("ToPhys", "TEXTTABLE", Compu(Text("A", 0, 0), Text("B", 1, 1, @"""Symbol"": ""A"""), Text("C", 2, 2))),
                Method("ToInternal", "SCALE_LINEAR_AND_TEXTTABLE", null, Compu(Text("A", 0, 0), Text("A", 1, 1))),
                Method("SymbolsDiffer", "BITFIELD_TEXTTABLE", Compu(Text("A", 0, 0, @"""Symbol"": ""S1"""), Text("A", 1, 1, @"""Symbol"": ""S2"""))),
                Method("Linear", "SCALE_LINEAR", Compu(Text("A", 0, 0), Text("A", 1, 1)))), nameof(UniqueTexttableSymbols));

            Assert.Equal(new[] { "ToPhys", "ToInternal" }, findings.Names());
            // 3107 comes from ToPhys' internal-to-phys conversion and 3106 from ToInternal's
            // phys-to-internal one.
            Assert.Equal(new[] { 3107, 3106 }, findings.Codes());
            // Parameter 1 is the doubled symbol.
            Assert.Equal("A", findings[0].Message.Parameters[1].Text);
        }

        [Fact]
        public void TlAcceptsConstantValueTexttableOnly_ReportsScalesWithoutTextButTheLinearFirstOne()
        {
            // A scale whose constant is the number 1 instead of a text.
            string numeric = Scale(Limits(0, 0) + @", ""CompuConst"": { ""Type"": ""ICompuConst"", ""V"": 1 }");
            // NumericConst has a numeric constant, NoConstToInternal a phys-to-internal scale
            // without constant and SecondWithoutText an empty second scale; FirstIsLinear's
            // coefficient scale is first and passes, and LINEAR is not checked.
            var findings = Model.Run(Model(
                Method("NumericConst", "TEXTTABLE", Compu(Text("A", 1, 1), numeric)),
                Method("NoConstToInternal", "TEXTTABLE", Compu(Text("A", 1, 1)), Compu(Scale())),
                Method("FirstIsLinear", "SCALE_LINEAR_AND_TEXTTABLE", Compu(Scale(Coeffs("0, 1", "1")), Text("A", 1, 1))),
                Method("SecondWithoutText", "SCALE_RATIONAL_AND_TEXTTABLE", Compu(Scale(Coeffs("0, 1", "1")), Scale())),
                Method("Linear", "LINEAR", Compu(Scale()))), nameof(TlAcceptsConstantValueTexttableOnly));

            Assert.Equal(new[] { "NumericConst", "NoConstToInternal", "SecondWithoutText" }, findings.Names());
            Assert.All(findings, f => Assert.Equal(3296, f.Message.MessageCode));
        }

        [Fact]
        public void TlUnsupportedCompuMethods_ReportsTheCategoriesTargetLinkCannotTake()
        {
            // Each method is named after its own category, so the finding names read as the
            // reported categories.
            var findings = Model.Run(Model(new[] { "SCALE_LINEAR", "RAT_FUNC", "SCALE_RAT_FUNC", "SCALE_RATIONAL_AND_TEXTTABLE", "TAB_NOINTP", "LINEAR", "TEXTTABLE", "IDENTICAL" }
                .Select(c => Method(c, c)).ToArray()), nameof(TlUnsupportedCompuMethods));

            // LINEAR, TEXTTABLE and IDENTICAL pass.
            Assert.Equal(new[] { "SCALE_LINEAR", "RAT_FUNC", "SCALE_RAT_FUNC", "SCALE_RATIONAL_AND_TEXTTABLE", "TAB_NOINTP" }, findings.Names());
            Assert.All(findings, f => Assert.Equal(3563, f.Message.MessageCode));
        }

        [Fact]
        public void CompuMethodHasUnit_ReportsPhysicalCategoriesWithoutUnit()
        {
            // Meter is a unit element, so LinearWithUnit's UnitRef names it; TEXTTABLE and
            // IDENTICAL have no unit and are expected to pass.
            var findings = Model.Run(Model(@"{ ""Type"": ""IUnit"", ""Name"": ""Meter"" }",
                Method("LinearNoUnit", "LINEAR"), Method("TabNoUnit", "TAB_NOINTP"), Method("LinearWithUnit", "LINEAR", props: @"""UnitRef"": ""Meter"""),
                Method("Texttable", "TEXTTABLE"), Method("Identical", "IDENTICAL")), nameof(CompuMethodHasUnit));

            // Only the LINEAR and TAB_NOINTP methods without UnitRef are reported.
            Assert.Equal(new[] { "LinearNoUnit", "TabNoUnit" }, findings.Names());
            Assert.All(findings, f => Assert.Equal(3195, f.Message.MessageCode));
        }

        [Fact]
        public void TextTableScaleSymbolMissing_ReportsTheFirstScaleWithoutSymbolPerDirection()
        {
            // A scale with limits but neither text nor symbol.
            string noSymbol = Scale(Limits(0, 0));
            // ToPhys has two scales without symbol yet yields one finding; SymbolOnly has a symbol
            // without text; LinearWithoutDenominator's first scale has an empty denominator array,
            // unlike LinearFirst's.
            var findings = Model.Run(Model(
                Method("ToPhys", "TEXTTABLE", Compu(Text("A", 1, 1), noSymbol, noSymbol)),
                Method("ToInternal", "BITFIELD_TEXTTABLE", Compu(Text("A", 1, 1)), Compu(noSymbol)),
                Method("SymbolOnly", "TEXTTABLE", Compu(Scale(@"""Symbol"": ""S"""))),
                Method("LinearFirst", "SCALE_LINEAR_AND_TEXTTABLE", Compu(Scale(Coeffs("0, 1", "1")), Text("A", 1, 1))),
                Method("LinearWithoutDenominator", "SCALE_LINEAR_AND_TEXTTABLE", Compu(Scale(Coeffs("0, 1", "")), Text("A", 1, 1))),
                Method("Linear", "LINEAR", Compu(noSymbol))), nameof(TextTableScaleSymbolMissing));

            // A leading coefficient scale passes only with a denominator: LinearWithoutDenominator
            // is reported, LinearFirst is not.
            Assert.Equal(new[] { "ToPhys", "ToInternal", "LinearWithoutDenominator" }, findings.Names());
            // 3105 for the internal-to-phys direction, 3104 for phys-to-internal.
            Assert.Equal(new[] { 3105, 3104, 3105 }, findings.Codes());
        }

        [Fact]
        public void CompuConstAttributeExclusivity_ReportsEachPairAndAllThreeWithSolutionsThatClear()
        {
            // Vf is written as a numerical variation point with mixed content [1].
            string vf = @"""Vf"": { ""Type"": ""IAbstractNumericalVariationPoint"", ""MixedContent"": [ 1 ] }";
            // Six top-level compu consts named after the attributes they set: three pairs, all
            // three, and two single ones.
            var model = Model.Load(Model(new[] { ("VfV", vf + @", ""V"": 1"), ("VfVt", vf + @", ""Vt"": ""A"""), ("VVt", @"""V"": 1, ""Vt"": ""A"""),
                ("All", vf + @", ""V"": 1, ""Vt"": ""A"""), ("VtOnly", @"""Vt"": ""A"""), ("VfOnly", vf) }
                .Select(c => $@"{{ ""Type"": ""ICompuConst"", ""Name"": ""{c.Item1}"", {c.Item2} }}").ToArray()));

            var findings = Model.Run(model, nameof(CompuConstAttributeExclusivity));

            // Each pair gives 3616, all three give 3617, the single ones pass.
            Assert.Equal(new[] { "VfV", "VfVt", "VVt", "All" }, findings.Names());
            Assert.Equal(new[] { 3616, 3616, 3616, 3617 }, findings.Codes());
            // After the first parameter come the names of the clashing attributes, here Vf and V
            // for VfV.
            Assert.Equal(new[] { "Vf", "V" }, findings[0].Message.Parameters.Skip(1).Select(p => p.Text));
            // Two solutions per pair and three for all three attributes.
            Assert.Equal(new[] { 2, 2, 2, 3 }, findings.Select(f => f.Info.Solutions.Count));
            // Solution 0 clears Vf on VfV and solution 1 clears Vt on VfVt, as the checks below
            // read back.
            findings[0].Info.Solutions[0].Action();
            findings[1].Info.Solutions[1].Action();
            findings[2].Info.Solutions[1].Action();
            findings[3].Info.Solutions[0].Action();
            // After these four solutions no finding remains.
            Assert.Empty(Model.Run(model, nameof(CompuConstAttributeExclusivity)));
            Assert.Null(model.Named<ICompuConst>("VfV").Vf.Value);
            Assert.Null(model.Named<ICompuConst>("VfVt").Vt.Value);
            var all = model.Named<ICompuConst>("All");
            // On All the first solution keeps Vf and removes V and Vt.
            Assert.True(all.V.Value == null && all.Vt.Value == null && all.Vf.Value != null);
        }

        [Fact]
        public void CompuScaleAttributeExclusivity_ReportsConstantWithCoefficientsAndEitherSolutionClears()
        {
            // A named scale holding both a text constant and coefficients 0, 1 over 1.
            string Both(string name) => Scale($@"""Name"": ""{name}"", ""CompuConst"": {{ ""Type"": ""ICompuConst"", ""Vt"": ""A"" }}, {Coeffs("0, 1", "1")}");
            // The scales are top-level elements here; ConstOnly and CoeffsOnly hold one of the two
            // attributes and pass.
            var model = Model.Load(Model(Both("One"), Both("Two"), Scale(@"""Name"": ""ConstOnly"", ""CompuConst"": { ""Type"": ""ICompuConst"" }"),
                Scale(@"""Name"": ""CoeffsOnly"", " + Coeffs("1", "1"))));

            var findings = Model.Run(model, nameof(CompuScaleAttributeExclusivity));

            Assert.Equal(new[] { "One", "Two" }, findings.Names());
            Assert.Equal(3618, findings[0].Message.MessageCode);
            // The parameters after the first name the two clashing attributes.
            Assert.Equal(new[] { "CompuConst", "CompuRationalCoeffs" }, findings[0].Message.Parameters.Skip(1).Select(p => p.Text));
            // Solution 0 clears One's constant and solution 1 clears Two's coefficients, as the
            // checks below confirm.
            findings[0].Info.Solutions[0].Action();
            findings[1].Info.Solutions[1].Action();
            Assert.Empty(Model.Run(model, nameof(CompuScaleAttributeExclusivity)));
            Assert.Null(model.Named<ICompuScale>("One").CompuConst.Value);
            Assert.Null(model.Named<ICompuScale>("Two").CompuRationalCoeffs.Value);
        }
    }
}
