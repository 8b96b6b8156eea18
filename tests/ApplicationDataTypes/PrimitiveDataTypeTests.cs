/*
 * Tests three rules on application primitive types. They cover the calibration axis set against
 * the category, physical limits used with text table compu methods, and an invalid value inside
 * the data constraint limits. Adt is internal and is also used by the record layout tests. Axis,
 * Axes, Limits and Constr build axis sets and constraints that are passed to Adt as content or
 * listed beside it.
 */
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using System.Linq;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ApplicationDataTypes.ApplicationArrayTests;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ApplicationDataTypes
{
    public class PrimitiveDataTypeTests
    {
        /// <summary>An application primitive data type with the given category and SwDataDefProps content.</summary>
        internal static string Adt(string name, string category, string content) => "{ 'Type': 'IApplicationPrimitiveDataType', 'Name': '" + name + "', 'Category': '" + category
            + "', 'SwDataDefProps': { 'Type': 'ISwDataDefProps', 'SwDataDefPropsVariants': [ { 'Type': 'ISwDataDefPropsConditional'" + content + " } ] } }";

        /// <summary>
        /// A null index leaves out SwAxisIndex, as the COM_AXIS types use; props is written raw
        /// after the category.
        /// </summary>
        private static string Axis(int? index, string category, string props) => "{ 'Type': 'ISwCalprmAxis'" + (index.HasValue ? ", 'SwAxisIndex': " + index : "")
            + ", 'Category': '" + category + "'" + props + " }";

        private static string Axes(params string[] axes) => ", 'SwCalprmAxisSet': { 'Type': 'ISwCalprmAxisSet', 'SwCalprmAxis': [ " + string.Join(", ", axes) + " ] }";

        /// <summary>
        /// An individual axis grouping tied to constraint C. ComAxis uses it and is not reported,
        /// while ComAxisUnconstrained has no constraint and is reported.
        /// </summary>
        private const string Individual = ", 'SwAxisGrouped': { 'Type': 'ISwAxisIndividual', 'Name': 'Ind', 'DataConstrRef': 'C' }";

        [Fact]
        public void ApplicationDataTypeSwCalprmAxisSet_ReportsAxisCountsIndicesAndComAxesWithoutConstraint()
        {
            // MapOneAxis has one axis, MapSameIndex repeats index 1 and MapIndex3 uses index 3,
            // while Map with indices 2 and 1 is accepted. CURVE with two axes or with index 2 is
            // reported, as is COM_AXIS with no axis or without a constraint. Value, which has no
            // axes, is not reported.
            var findings = Model.Run(Load("[ { 'Type': 'IDataConstr', 'Name': 'C' }, "
                + Adt("MapOneAxis", "MAP", Axes(Axis(1, "STD_AXIS", ""))) + ", "
                + Adt("MapSameIndex", "MAP", Axes(Axis(1, "STD_AXIS", ""), Axis(1, "STD_AXIS", ""))) + ", "
                + Adt("MapIndex3", "MAP", Axes(Axis(3, "STD_AXIS", ""), Axis(1, "STD_AXIS", ""))) + ", "
                + Adt("Map", "MAP", Axes(Axis(2, "STD_AXIS", ""), Axis(1, "STD_AXIS", ""))) + ", "
                + Adt("CurveTwoAxes", "CURVE", Axes(Axis(1, "STD_AXIS", ""), Axis(2, "STD_AXIS", ""))) + ", "
                + Adt("CurveIndex2", "CURVE", Axes(Axis(2, "STD_AXIS", ""))) + ", "
                + Adt("ComAxisNone", "COM_AXIS", Axes()) + ", "
                + Adt("ComAxisUnconstrained", "COM_AXIS", Axes(Axis(null, "COM_AXIS", ", 'SwAxisGrouped': { 'Type': 'ISwAxisIndividual', 'Name': 'Free' }"))) + ", "
                + Adt("ComAxis", "COM_AXIS", Axes(Axis(null, "COM_AXIS", Individual))) + ", "
                + Adt("Value", "VALUE", "") + " ]"), nameof(ApplicationDataTypeSwCalprmAxisSet));

            // Parameters after the third appear only on the count findings. First comes a number
            // tied to the category (2 for MAP, 1 for CURVE and COM_AXIS), then the number of axes
            // given.
            Assert.Equal(new[] { "MapOneAxis 2 1", "MapSameIndex", "MapIndex3", "CurveTwoAxes 1 2", "CurveIndex2", "ComAxisNone 1 0", "ComAxisUnconstrained" },
                findings.Select(f => string.Join(" ", new[] { Element.NameOf(f.Info.Element) }.Concat(f.Message.Parameters.Skip(3).Select(p => p.Text)))));
            // The seven findings share three message codes.
            Assert.Equal(3, findings.Select(f => f.Message.MessageCode).Distinct().Count());
        }

        /// <summary>
        /// A null limit is left out, so half-open constraints can be built.
        /// </summary>
        private static string Limits(string kind, double? lower, double? upper) => "{ 'Type': '" + kind + "'"
            + (lower.HasValue ? ", 'LowerLimit': { 'Type': 'ILimitValueVariationPoint', 'Value': " + lower + " }" : "")
            + (upper.HasValue ? ", 'UpperLimit': { 'Type': 'ILimitValueVariationPoint', 'Value': " + upper + " }" : "") + " }";

        /// <summary>
        /// The rule property name is the kind without its first letter, so IPhysConstrs becomes the
        /// property PhysConstrs holding an object of Type IPhysConstrs.
        /// </summary>
        private static string Constr(string name, params (string Kind, double? Lower, double? Upper)[] rules) => "{ 'Type': 'IDataConstr', 'Name': '" + name + "', 'DataConstrRules': [ "
            + string.Join(", ", rules.Select(r => "{ 'Type': 'IDataConstrRule', '" + r.Kind.Substring(1) + "': " + Limits(r.Kind, r.Lower, r.Upper) + " }")) + " ] }";

        [Fact]
        public void OnlyInternalConstraintsForTexttableCompuMethod_ReportsPhysicalLimitsWithTexttables()
        {
            // TablePhys and BitsPhysMin put physical limits on TEXTTABLE and BITFIELD_TEXTTABLE
            // types and are reported, even with only one limit set. Internal limits, a missing
            // constraint, or a LINEAR method give no finding.
            var findings = Model.Run(Load("[ { 'Type': 'ICompuMethod', 'Name': 'Table', 'Category': 'TEXTTABLE' }, { 'Type': 'ICompuMethod', 'Name': 'Bits', 'Category': 'BITFIELD_TEXTTABLE' },"
                + "{ 'Type': 'ICompuMethod', 'Name': 'Lin', 'Category': 'LINEAR' },"
                + Constr("Phys", ("IPhysConstrs", null, 10)) + ", " + Constr("PhysMin", ("IPhysConstrs", 1, null)) + ", " + Constr("Internal", ("IInternalConstrs", 0, 3)) + ", "
                + Adt("TablePhys", "VALUE", ", 'CompuMethodRef': 'Table', 'DataConstrRef': 'Phys'") + ", "
                + Adt("BitsPhysMin", "VALUE", ", 'CompuMethodRef': 'Bits', 'DataConstrRef': 'PhysMin'") + ", "
                + Adt("TableInternal", "VALUE", ", 'CompuMethodRef': 'Table', 'DataConstrRef': 'Internal'") + ", "
                + Adt("TableNoConstr", "VALUE", ", 'CompuMethodRef': 'Table'") + ", "
                + Adt("LinearPhys", "VALUE", ", 'CompuMethodRef': 'Lin', 'DataConstrRef': 'Phys'") + " ]"), nameof(OnlyInternalConstraintsForTexttableCompuMethod));

            // The parameters are the type, the constraint and the compu method.
            Assert.Equal(new[] { "TablePhys | Phys | Table", "BitsPhysMin | PhysMin | Bits" }, findings.Select(f => string.Join(" | ", f.Message.Parameters.Select(p => p.Text))));
        }

        [Fact]
        public void ApplicationInvalidValueInsideDataConstr_ReportsAnInvalidValueWithinTheStrongestInternalLimits()
        {
            // A null value leaves Value out of the numerical specification.
            static string Invalid(double? value) => ", 'InvalidValue': { 'Type': 'INumericalValueSpecification'" + (value.HasValue ? ", 'Value': " + value : "") + " }";
            // Both has internal limits 0 to 200 and physical limits 10 to 100. With no compu
            // method, 50 lies within 10 to 100 and is reported; with IDENTICAL, 150 lies outside
            // and is not. With LINEAR, 150 is compared against 0 to 200 and is reported. A
            // half-open constraint, a missing value, a text value and a missing constraint give no
            // finding.
            var findings = Model.Run(Load("[ { 'Type': 'ICompuMethod', 'Name': 'Lin', 'Category': 'LINEAR' }, { 'Type': 'ICompuMethod', 'Name': 'Same', 'Category': 'IDENTICAL' },"
                + Constr("Both", ("IInternalConstrs", 0, 200), ("IPhysConstrs", 10, 100)) + ", " + Constr("Half", ("IInternalConstrs", 0, null)) + ", "
                + Adt("Inside", "VALUE", ", 'DataConstrRef': 'Both'" + Invalid(50)) + ", "
                + Adt("OutsidePhys", "VALUE", ", 'DataConstrRef': 'Both', 'CompuMethodRef': 'Same'" + Invalid(150)) + ", "
                + Adt("InsideInternalOnly", "VALUE", ", 'DataConstrRef': 'Both', 'CompuMethodRef': 'Lin'" + Invalid(150)) + ", "
                + Adt("HalfOpen", "VALUE", ", 'DataConstrRef': 'Half'" + Invalid(5)) + ", "
                + Adt("NoValue", "VALUE", ", 'DataConstrRef': 'Both'" + Invalid(null)) + ", "
                + Adt("TextInvalid", "VALUE", ", 'DataConstrRef': 'Both', 'InvalidValue': { 'Type': 'ITextValueSpecification' }") + ", "
                + Adt("NoConstr", "VALUE", Invalid(50)) + " ]"), nameof(ApplicationInvalidValueInsideDataConstr));

            // The third parameter gives the limits that were used, written as lower..upper.
            Assert.Equal(new[] { "Inside | 50 | 10..100", "InsideInternalOnly | 150 | 0..200" }, findings.Select(f => string.Join(" | ", f.Message.Parameters.Select(p => p.Text))));
        }
    }
}
