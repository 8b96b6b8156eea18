/*
 * Builds record layouts, calibration axis sets and application primitive types as single-quoted
 * object text, then runs the ApplicationDataTypeSwRecordLayout rule. It checks which types are
 * reported and the child messages under each root message. The helpers nest: V entries and
 * subgroups go into Group, a group into Layout, and Axis entries plus a layout reference into
 * Content. Adt from PrimitiveDataTypeTests wraps that content in SwDataDefProps.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ApplicationDataTypes.ApplicationArrayTests;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ApplicationDataTypes.PrimitiveDataTypeTests;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ApplicationDataTypes
{
    public class ApplicationDataTypeSwRecordLayoutTests
    {
        /// <summary>
        /// Every entry uses the U8 base type declared in the test model, and prop defaults to
        /// VALUE, so only the L2 entry with axis 5 differs by passing RESERVED.
        /// </summary>
        private static string V(int axis, string prop = "VALUE") => "{ 'Type': 'ISwRecordLayoutV', 'SwRecordLayoutVAxis': " + axis + ", 'SwRecordLayoutVProp': '" + prop + "', 'BaseTypeRef': 'U8' }";

        /// <summary>
        /// A null axis leaves out SwRecordLayoutGroupAxis, as every root group here does. IsV
        /// splits the content: Group(null, V(1), Group(1, V(0))) puts one value into
        /// SwRecordLayoutVs and one group into SwRecordLayoutGroups, so values and subgroups may be
        /// passed in any order.
        /// </summary>
        private static string Group(int? axis, params string[] content) => "{ 'Type': 'ISwRecordLayoutGroup'" + (axis.HasValue ? ", 'SwRecordLayoutGroupAxis': " + axis : "")
            + ", 'SwRecordLayoutVs': [ " + string.Join(", ", content.Where(IsV)) + " ], 'SwRecordLayoutGroups': [ "
            + string.Join(", ", content.Where(c => !IsV(c))) + " ] }";

        /// <summary>
        /// Matches only the exact prefix that V writes, so any other text counts as a subgroup.
        /// </summary>
        private static bool IsV(string content) => content.StartsWith("{ 'Type': 'ISwRecordLayoutV'");

        private static string Layout(string name, string group) => "{ 'Type': 'ISwRecordLayout', 'Name': '" + name + "', 'SwRecordLayoutGroup': " + group + " }";

        private static string Axis(int index, string props) => "{ 'Type': 'ISwCalprmAxis', 'SwAxisIndex': " + index + ", 'SwAxisGrouped': " + props + " }";

        /// <summary>
        /// The more text lands between the layout reference and the axis set, inside the same
        /// conditional; with no axes the axis list is empty, as ComAxis and Value use.
        /// </summary>
        private static string Content(string layout, string more, params string[] axes) => ", 'SwRecordLayoutRef': '" + layout + "'" + more
            + ", 'SwCalprmAxisSet': { 'Type': 'ISwCalprmAxisSet', 'SwCalprmAxis': [ " + string.Join(", ", axes) + " ] }";

        /// <summary>
        /// An individual axis whose input type is Wide, which carries the Big constraint of 0 to
        /// 1000.
        /// </summary>
        private const string Input = "{ 'Type': 'ISwAxisIndividual', 'InputVariableTypeRef': 'Wide' }";

        [Fact]
        public void ApplicationDataTypeSwRecordLayout_ReportsEachMismatchOfAxesValuesGroupsAndConstraintsUnderOneRootMessage()
        {
            // Good pairs CURVE, one axis and L1. Bad pairs MAP, two axes, a value axis type and
            // L2, which has four values and a subgroup. L3 has an empty root group and L4 a single
            // value; Value uses VALUE and NoLayout has no layout reference, and neither is
            // reported.
            var findings = Model.Run(Load("[ { 'Type': 'ISwBaseType', 'Name': 'U8', 'BaseTypeSize': 8, 'BaseTypeEncoding': 'NONE' },"
                + "{ 'Type': 'IDataConstr', 'Name': 'Big', 'DataConstrRules': [ { 'Type': 'IDataConstrRule', 'InternalConstrs': { 'Type': 'IInternalConstrs',"
                + "  'LowerLimit': { 'Type': 'ILimitValueVariationPoint', 'Value': 0 }, 'UpperLimit': { 'Type': 'ILimitValueVariationPoint', 'Value': 1000 } } } ] },"
                + Adt("Wide", "VALUE", ", 'DataConstrRef': 'Big'") + ", "
                + Layout("L1", Group(null, V(1), Group(1, V(0)))) + ", "
                + Layout("L2", Group(null, V(1), V(2), V(3), V(5, "RESERVED"), Group(1, V(0)))) + ", "
                + Layout("L3", Group(null)) + ", " + Layout("L4", Group(null, V(0))) + ", "
                + Adt("Good", "CURVE", Content("L1", "", Axis(1, "{ 'Type': 'ISwAxisIndividual' }"))) + ", "
                + Adt("Bad", "MAP", Content("L2", ", 'ValueAxisDataTypeRef': 'Wide'", Axis(1, Input), Axis(2, "{ 'Type': 'ISwAxisGrouped' }"))) + ", "
                + Adt("NoValues", "CURVE", Content("L3", "", Axis(1, Input))) + ", "
                + Adt("ComAxis", "COM_AXIS", Content("L4", "")) + ", "
                + Adt("Value", "VALUE", Content("L3", "")) + ", " + Adt("NoLayout", "CURVE", "") + " ]"), nameof(ApplicationDataTypeSwRecordLayout));

            // Message codes are compared as written and in order; Bad gets five children, two of
            // them with the same code.
            Assert.Equal(new[] { "Bad: 3647 3650 6 6 3648", "NoValues: 3646 3649", "ComAxis: 3651 3648" },
                findings.Select(f => Element.NameOf(f.Info.Element) + ": " + string.Join(" ", f.Message.ChildMessages.Select(c => c.MessageCode))));
            Assert.Equal("Bad | L2", string.Join(" | ", findings[0].Message.Parameters.Select(p => p.Text)));
            Assert.Equal(new[] { "Y", "Z" }, findings[0].Message.ChildMessages.Take(2).Select(c => c.Parameters[0].Text));
            // The fifth child's parameters equal the SwAxisIndex values of Bad's two axes.
            Assert.Equal("1 | 2", string.Join(" | ", findings[0].Message.ChildMessages[4].Parameters.Select(p => p.Text)));
        }
    }
}
