// Stand-in for SystemDesk's API: the members of the domain-model interfaces and the host helpers that the
// rules on computation methods, data constraints, units and record layouts call. Helpers compute
// their answer from the model, with the AUTOSAR meaning of their names. Not the real domain model.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Constraints;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Units;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.FormulaLanguage;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.VariantHandling;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CompuMethods;

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses
{
    public partial interface IIdentifiable : IReferrable
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod
{
    public partial interface ICompuMethod : IIdentifiable
    {
        IValue<IUnit> UnitRef { get; }
    }

    public partial interface ICompuScale
    {
        IValue<string> ShortLabel { get; }
        IValue<string> Symbol { get; }
        IValue<ulong?> Mask { get; }
        IValue<ICompuConst> CompuConst { get; }
        IValue<ICompuRationalCoeffs> CompuRationalCoeffs { get; }
    }

    public partial interface ICompuRationalCoeffs
    {
        IValue<ICompuNominatorDenominator> CompuNumerator { get; }
        IValue<ICompuNominatorDenominator> CompuDenominator { get; }
    }

    /// <summary>The coefficients of a numerator or denominator polynomial (AUTOSAR CompuNominatorDenominator).</summary>
    public interface ICompuNominatorDenominator : IBaseElement
    {
        IList<double> V { get; }
    }

    public static class CompuScaleExtensions
    {
        /// <summary>
        /// The symbol that the RTE generates for a texttable scale: its Symbol where set, else its CompuConst's VT.
        /// </summary>
        public static string GetResultingSymbol(this ICompuScale scale)
        {
            string symbol = scale.Symbol.Value;
            return !string.IsNullOrEmpty(symbol) ? symbol : scale.CompuConst.Value?.Vt.Value;
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CompuMethods
{
    /// <summary>The conversions of compu methods: their scales and checks.</summary>
    public static partial class ConversionExtensions
    {
        private static bool HasCoeffs(ICompuScale scale, int maxNumerator) =>
            scale.CompuRationalCoeffs.Value is ICompuRationalCoeffs coeffs
            && coeffs.CompuNumerator.Value?.V.Count is int n && n > 0 && n <= maxNumerator
            && coeffs.CompuDenominator.Value?.V is IList<double> denominator && denominator.Count > 0 && denominator.Any(d => d != 0);

        /// <summary>True where the conversion has no compu or the compu has no scales.</summary>
        public static bool IsEmpty(this IConversion conversion) => ScalesOf(conversion).Count == 0;

        extension(IBitfieldTexttableConversion conversion)
        {
            /// <summary>The scales of the compu the conversion views.</summary>
            public IList<ICompuScale> Scales => ScalesOf(conversion);
        }

        /// <summary>The linear scale of a SCALE_LINEAR_AND_TEXTTABLE conversion: the scale with (linear) rational coefficients.</summary>
        public static ICompuScale GetLinearScale(this ILinearAndTexttableConversion conversion) =>
            ScalesOf(conversion).FirstOrDefault(s => s.CompuRationalCoeffs.Value != null);

        /// <summary>The rational scale of a SCALE_RATIONAL_AND_TEXTTABLE conversion: the scale with rational coefficients.</summary>
        public static ICompuScale GetRationalScale(this IRationalAndTexttableConversion conversion) =>
            ScalesOf(conversion).FirstOrDefault(s => s.CompuRationalCoeffs.Value != null);

        /// <summary>
        /// Checks the scales of the compu against the structure its category defines: LINEAR one scale with
        /// coefficients (two numerator, one non-zero denominator), SCALE_LINEAR such scales only, RAT_FUNC one
        /// scale with coefficients, SCALE_RAT_FUNC such scales only, texttables and TAB_NOINTP a constant per
        /// scale (the ..._AND_TEXTTABLE ones besides one scale with coefficients), IDENTICAL no scales.
        /// </summary>
        public static ElementCheckResult CheckStructure(this IConversion conversion)
        {
            Source source = SourceOf(conversion);
            IList<ICompuScale> scales = ScalesOf(conversion);
            if (source == null || source.Compu.Value == null)
            {
                return new ElementCheckResult(null);
            }
            string category = source.Method.Category.Value;
            string fault = null;
            int linear = scales.Count(s => HasCoeffs(s, 2));
            int rational = scales.Count(s => HasCoeffs(s, int.MaxValue));
            int constants = scales.Count(s => s.CompuConst.Value != null);
            switch (category)
            {
                case "IDENTICAL":
                    fault = scales.Count > 0 ? "an IDENTICAL conversion has no scales" : null;
                    break;
                case "LINEAR":
                    fault = scales.Count != 1 || linear != 1 ? "a LINEAR conversion has one scale with two numerator and one non-zero denominator coefficients" : null;
                    break;
                case "SCALE_LINEAR":
                    fault = linear != scales.Count ? "every scale of a SCALE_LINEAR conversion has two numerator and one non-zero denominator coefficients" : null;
                    break;
                case "RAT_FUNC":
                    fault = scales.Count != 1 || rational != 1 ? "a RAT_FUNC conversion has one scale with rational coefficients" : null;
                    break;
                case "SCALE_RAT_FUNC":
                    fault = rational != scales.Count ? "every scale of a SCALE_RAT_FUNC conversion has rational coefficients" : null;
                    break;
                case "TEXTTABLE":
                case "BITFIELD_TEXTTABLE":
                case "TAB_NOINTP":
                    fault = constants != scales.Count ? $"every scale of a {category} conversion has a constant" : null;
                    break;
                case "SCALE_LINEAR_AND_TEXTTABLE":
                case "SCALE_RATIONAL_AND_TEXTTABLE":
                    int coefficients = category == "SCALE_LINEAR_AND_TEXTTABLE" ? linear : rational;
                    fault = coefficients > 1 || scales.Any(s => s.CompuConst.Value == null && s.CompuRationalCoeffs.Value == null)
                        ? $"a {category} conversion has at most one scale with coefficients and a constant in every other scale" : null;
                    break;
            }
            if (fault == null)
            {
                return new ElementCheckResult(null);
            }
            RawMessage message = RawMessage.CreateMessage("DomainModel", 0, 0, 1, Severity.Error);
            message.AddParameter(fault);
            return new ElementCheckResult(message);
        }

        /// <summary>Sets a new compu of the conversion's default structure: for LINEAR the identity (0 + 1x) / 1.</summary>
        public static bool TrySetNew(this IConversion conversion)
        {
            Source source = SourceOf(conversion);
            if (source == null)
            {
                return false;
            }
            var compu = Element.Create<ICompu>();
            if (source.Method.Category.Value == "LINEAR")
            {
                var scale = Element.Create<ICompuScale>();
                var coeffs = Element.Create<ICompuRationalCoeffs>();
                coeffs.CompuNumerator.Value = Element.Create<ICompuNominatorDenominator>();
                coeffs.CompuNumerator.Value.V.Add(0);
                coeffs.CompuNumerator.Value.V.Add(1);
                coeffs.CompuDenominator.Value = Element.Create<ICompuNominatorDenominator>();
                coeffs.CompuDenominator.Value.V.Add(1);
                scale.CompuRationalCoeffs.Value = coeffs;
                compu.CompuScales.Add(scale);
            }
            source.Compu.Value = compu;
            return true;
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Constraints
{
    public partial interface IAbstractNumericalVariationPoint : IAttributeValueVariationPoint
    {
    }

    public partial interface IDataConstrRule
    {
        IValue<int?> ConstrLevel { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.VariantHandling
{
    public partial interface ILimitValueVariationPoint : IAbstractNumericalVariationPoint
    {
    }

    public partial interface ICompuConst
    {
        IValue<IAbstractNumericalVariationPoint> Vf { get; }
        IValue<double?> V { get; }
        IValue<string> Vt { get; }
    }

    public enum BindingTimeEnum
    {
        StartupTime
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants
{
    public partial interface INumericalOrText
    {
        IValue<IAbstractNumericalVariationPoint> Vf { get; }
        IValue<string> Vt { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior
{
    public partial interface IVariationPointProxy
    {
        IValue<IAttributeValueVariationPoint> ValueAccess { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.FormulaLanguage
{
    public partial interface IFormulaExpression
    {
        /// <summary>The formula: its text pieces (strings and numbers), read in order.</summary>
        IList<object> MixedContent { get; }
    }

    public partial interface IAttributeValueVariationPoint : IFormulaExpression
    {
        IValue<BindingTimeEnum?> BindingTime { get; }
    }

    public partial interface IConditionByFormula : IFormulaExpression
    {
        IValue<BindingTimeEnum?> BindingTime { get; }
    }

    /// <summary>
    /// Calculates formulas of the AUTOSAR formula language: numbers, ( ), unary - + !, * / %, + -,
    /// comparisons, == !=, &amp;&amp;, || and ?: (a truth value is 1 or 0).
    /// </summary>
    public static class FormulaCalculation
    {
        /// <summary>Calculates the formula; adds a message for each fault found. An empty formula has nothing to calculate.</summary>
        public static double? CheckCalculate(this IFormulaExpression formula, IList<RawMessage> messages, object context)
        {
            string text = string.Concat(formula.MixedContent.Select(p => Convert.ToString(p, CultureInfo.InvariantCulture)));
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }
            try
            {
                var parser = new Parser(text);
                double value = parser.Conditional();
                parser.End();
                return value;
            }
            catch (FormatException e)
            {
                RawMessage message = RawMessage.CreateMessage("FormulaLanguage", 0, 0, 1, Severity.Error);
                message.AddParameter(e.Message);
                messages?.Add(message);
                return null;
            }
        }

        private sealed class Parser
        {
            private readonly string text;
            private int position;

            public Parser(string text) => this.text = text;

            public void End()
            {
                Skip();
                if (position < text.Length)
                {
                    throw Fault();
                }
            }

            public double Conditional()
            {
                double condition = Binary(0);
                if (!Take("?"))
                {
                    return condition;
                }
                double yes = Conditional();
                Expect(":");
                double no = Conditional();
                return condition != 0 ? yes : no;
            }

            private static readonly string[][] Levels =
            {
                new[] { "||" }, new[] { "&&" }, new[] { "==", "!=" }, new[] { "<=", ">=", "<", ">" }, new[] { "+", "-" }, new[] { "*", "/", "%" }
            };

            private double Binary(int level)
            {
                if (level == Levels.Length)
                {
                    return Unary();
                }
                double left = Binary(level + 1);
                for (string op = Levels[level].FirstOrDefault(Take); op != null; op = Levels[level].FirstOrDefault(Take))
                {
                    double right = Binary(level + 1);
                    left = op switch
                    {
                        "||" => left != 0 || right != 0 ? 1 : 0,
                        "&&" => left != 0 && right != 0 ? 1 : 0,
                        "==" => left == right ? 1 : 0,
                        "!=" => left != right ? 1 : 0,
                        "<=" => left <= right ? 1 : 0,
                        ">=" => left >= right ? 1 : 0,
                        "<" => left < right ? 1 : 0,
                        ">" => left > right ? 1 : 0,
                        "+" => left + right,
                        "-" => left - right,
                        "*" => left * right,
                        "/" => right != 0 ? left / right : throw new FormatException($"Division by zero in '{text}'."),
                        _ => right != 0 ? left % right : throw new FormatException($"Division by zero in '{text}'."),
                    };
                }
                return left;
            }

            private double Unary()
            {
                if (Take("-"))
                {
                    return -Unary();
                }
                if (Take("+"))
                {
                    return Unary();
                }
                if (Take("!") )
                {
                    return Unary() == 0 ? 1 : 0;
                }
                if (Take("("))
                {
                    double value = Conditional();
                    Expect(")");
                    return value;
                }
                Skip();
                int start = position;
                while (position < text.Length && (char.IsDigit(text[position]) || text[position] == '.'
                    || ((text[position] == 'e' || text[position] == 'E') && position > start)
                    || ((text[position] == '-' || text[position] == '+') && position > start && (text[position - 1] == 'e' || text[position - 1] == 'E'))))
                {
                    position++;
                }
                if (double.TryParse(text.Substring(start, position - start), NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
                {
                    return number;
                }
                position = start;
                throw Fault();
            }

            private void Skip()
            {
                while (position < text.Length && char.IsWhiteSpace(text[position]))
                {
                    position++;
                }
            }

            private bool Take(string token)
            {
                Skip();
                if (string.CompareOrdinal(text, position, token, 0, token.Length) != 0)
                {
                    return false;
                }
                // "<" and ">" must not take the start of "<=" and ">="; "!" not the start of "!=".
                if (token.Length == 1 && position + 1 < text.Length && text[position + 1] == '=' && "<>!".Contains(token))
                {
                    return false;
                }
                position += token.Length;
                return true;
            }

            private void Expect(string token)
            {
                if (!Take(token))
                {
                    throw Fault();
                }
            }

            private FormatException Fault() => position < text.Length
                ? new FormatException($"Formula '{text}' not recognized at '{text.Substring(position)}'.")
                : new FormatException($"Formula '{text}' ends too early.");
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes
{
    public partial interface ISwRecordLayoutV
    {
        IValue<string> SwRecordLayoutVProp { get; }
        IValue<ISwBaseType> BaseTypeRef { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary
{
    public partial interface ISwRecordLayout : IIdentifiable
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.SoftwareSystemHelper
{
    /// <summary>What SystemDesk knows about SwRecordLayoutV.</summary>
    public static class SwRecordLayoutVInfo
    {
        /// <summary>The values of swRecordLayoutVProp that AUTOSAR defines.</summary>
        public static readonly string[] ValidProps = { "VALUE", "COUNT", "OFFSET", "DISTANCE", "SHIFT", "RESERVED" };
    }
}
