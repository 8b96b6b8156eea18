/*
 * Runs the record and the array circular-definition rules on one shared model and expects the same
 * three findings, in the same order, from each.
 */
using System.Linq;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ApplicationDataTypes.ApplicationArrayTests;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ApplicationDataTypes
{
    public class CircularDataTypeTests
    {
        /// <summary>
        /// Each element is named To plus its target type, so a finding's path shows which element
        /// closes the loop.
        /// </summary>
        private static string Record(string name, params string[] types) => "{ 'Type': 'IApplicationRecordDataType', 'Name': '" + name + "', 'Elements': [ "
            + string.Join(", ", types.Select(t => "{ 'Type': 'IApplicationCompositeElementDataPrototype', 'Name': 'To" + t + "', 'TypeTref': '" + t + "' }")) + " ] }";

        private const string Model1 = "[ { 'Type': 'IApplicationPrimitiveDataType', 'Name': 'P' }, ";

        [Theory]
        [InlineData(nameof(ValidationRuleRecordDataTypeCircularDefined))]
        [InlineData(nameof(ValidationRuleArrayDataTypeCircularDefined))]
        public void CircularDefined_ReportsCompositeTypesWhoseElementTypesLeadBackToThem(string rule)
        {
            // Self points at itself, and R and Arr point at each other; UsesR only reaches that
            // loop, Plain and Flat end at P, and NoElement has no element type, so none of these
            // is reported.
            var findings = Model.Run(Load(Model1 + Record("Self", "P", "Self") + ", " + Record("R", "P", "Arr") + ", "
                + Array("Arr", "", ", 'TypeTref': 'R'") + ", " + Record("UsesR", "R") + ", " + Record("Plain", "P") + ", "
                + Array("Flat", "", ", 'TypeTref': 'P'") + ", { 'Type': 'IApplicationArrayDataType', 'Name': 'NoElement' } ]"), rule);

            Assert.Equal(new[] { "Self | Self/ToSelf", "R | R/ToArr", "Arr | Arr/ArrItem" },
                findings.Select(f => string.Join(" | ", f.Message.Parameters.Select(p => p.Text))));
        }
    }
}
