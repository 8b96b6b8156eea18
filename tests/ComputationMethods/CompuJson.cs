/*
 * Writes compu method JSON in small pieces that nest: limits and coefficients go into scales,
 * scales into compus, compus into methods, and Model wraps the elements into one JSON array. Names
 * gives the tests the element names of their findings in finding order.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.Validate;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ComputationMethods
{
    /// <summary>Short writers of the JSON of compu methods, their scales and constraints.</summary>
    internal static class CompuJson
    {
        /// <summary>
        /// Invariant culture keeps "." as decimal point in any locale, so 1.5 is written as 1.5 and
        /// not 1,5, which would break the JSON.
        /// </summary>
        public static string N(double v) => v.ToString(CultureInfo.InvariantCulture);

        public static string Limit(double v) => $@"{{ ""Type"": ""ILimitValueVariationPoint"", ""Value"": {N(v)} }}";

        /// <summary>
        /// Without props the result is just { "Type": "ICompuScale" }; otherwise props is appended
        /// after a comma as raw property text.
        /// </summary>
        public static string Scale(string props = "") => $@"{{ ""Type"": ""ICompuScale""{(props.Length == 0 ? "" : ", " + props)} }}";

        /// <summary>
        /// Returns bare properties without braces, to be passed as props to Scale or Text.
        /// </summary>
        public static string Limits(double lower, double upper) => $@"""LowerLimit"": {Limit(lower)}, ""UpperLimit"": {Limit(upper)}";

        /// <summary>A texttable scale: value range [lower, upper] and its text; more properties appended.</summary>
        public static string Text(string vt, double lower, double upper, string props = "") =>
            Scale($@"{Limits(lower, upper)}, ""CompuConst"": {{ ""Type"": ""ICompuConst"", ""Vt"": ""{vt}"" }}{(props.Length == 0 ? "" : ", " + props)}");

        /// <summary>
        /// numerator and denominator are pasted into the arrays as written: "0, 1" and "1" give V
        /// [0, 1] over V [1], and "" gives an empty array.
        /// </summary>
        public static string Coeffs(string numerator, string denominator) =>
            $@"""CompuRationalCoeffs"": {{ ""Type"": ""ICompuRationalCoeffs"", ""CompuNumerator"": {{ ""Type"": ""ICompuNominatorDenominator"", ""V"": [{numerator}] }}, ""CompuDenominator"": {{ ""Type"": ""ICompuNominatorDenominator"", ""V"": [{denominator}] }} }}";

        /// <summary>
        /// With no scales the CompuScales array is empty.
        /// </summary>
        public static string Compu(params string[] scales) => $@"{{ ""Type"": ""ICompu"", ""CompuScales"": [{string.Join(", ", scales)}] }}";

        /// <summary>A compu method; toPhys/toInternal are compus (null: none).</summary>
        public static string Method(string name, string category, string toPhys = null, string toInternal = null, string props = "") =>
            $@"{{ ""Type"": ""ICompuMethod"", ""Name"": ""{name}"", ""Category"": ""{category}"""
            + (toPhys == null ? "" : $@", ""CompuInternalToPhys"": {toPhys}")
            + (toInternal == null ? "" : $@", ""CompuPhysToInternal"": {toInternal}")
            + (props.Length == 0 ? "" : ", " + props) + " }";

        /// <summary>
        /// Elements are joined by comma and newline and wrapped in brackets.
        /// </summary>
        public static string Model(params string[] elements) => "[" + string.Join(",\n", elements) + "]";

        /// <summary>The names of the elements the findings are about.</summary>
        public static List<string> Names(this IEnumerable<Finding> findings) => findings.Select(f => Element.NameOf(f.Info.Element)).ToList();
    }
}
