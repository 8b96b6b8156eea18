/*
 * Checks MappedDataTypeCompatibility, which compares each application type or mode group with the
 * implementation type a mapping set assigns to it. Idt, Sub, Props and Size build implementation
 * types and their parts, and Types supplies the application side. Set turns name pairs into data
 * type maps and mode request maps. Good holds only pairings the rule accepts, while Bad holds only
 * pairings it reports, each one yielding its own finding.
 */
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ApplicationDataTypes.ApplicationArrayTests;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ApplicationDataTypes
{
    public class MappedDataTypeCompatibilityTests
    {
        private static string Idt(string name, string category, string more = "") => "{ 'Type': 'IImplementationDataType', 'Name': '" + name + "', 'Category': '" + category + "'" + more + " }";

        private static string Sub(string name, string category, string more = "") => "{ 'Type': 'IImplementationDataTypeElement', 'Name': '" + name + "', 'Category': '" + category + "'" + more + " }";

        private static string Props(string content) => ", 'SwDataDefProps': { 'Type': 'ISwDataDefProps', 'SwDataDefPropsVariants': [ { 'Type': 'ISwDataDefPropsConditional'" + content + " } ] }";

        /// <summary>
        /// The size is a positive integer variation point; below it gives the Chars array element a
        /// size of 8.
        /// </summary>
        private static string Size(int size) => ", 'ArraySize': { 'Type': 'IPositiveIntegerValueVariationPoint', 'Value': " + size + " }";

        /// <summary>
        /// Bits2 has a base type size of 2, and mode On has a value of 4 while Off has none. The
        /// Point record has elements X and Y, both of type Speed.
        /// </summary>
        private const string Types = "{ 'Type': 'IApplicationPrimitiveDataType', 'Name': 'Speed', 'Category': 'VALUE' },"
            + "{ 'Type': 'IApplicationPrimitiveDataType', 'Name': 'Text', 'Category': 'STRING' },"
            + "{ 'Type': 'IApplicationRecordDataType', 'Name': 'Point', 'Elements': [ { 'Type': 'IApplicationCompositeElementDataPrototype', 'Name': 'X', 'TypeTref': 'Speed' },"
            + "  { 'Type': 'IApplicationCompositeElementDataPrototype', 'Name': 'Y', 'TypeTref': 'Speed' } ] },"
            + "{ 'Type': 'ISwBaseType', 'Name': 'Bits2', 'BaseTypeSize': 2 },"
            + "{ 'Type': 'IModeDeclarationGroup', 'Name': 'Modes', 'ModeDeclarations': [ { 'Type': 'IModeDeclaration', 'Name': 'Off' }, { 'Type': 'IModeDeclaration', 'Name': 'On', 'Value': 4 } ] },";

        /// <summary>
        /// A pair whose App is Modes becomes a mode request map for the Modes group; every other
        /// pair becomes a data type map.
        /// </summary>
        private static string Set(string name, params (string App, string Impl)[] maps) => "{ 'Type': 'IDataTypeMappingSet', 'Name': '" + name + "', 'DataTypeMaps': [ "
            + string.Join(", ", maps.Where(m => m.App != "Modes").Select(m => "{ 'Type': 'IDataTypeMap', 'ApplicationDataTypeRef': '" + m.App + "', 'ImplementationDataTypeRef': '" + m.Impl + "' }"))
            + " ], 'ModeRequestTypeMaps': [ " + string.Join(", ", maps.Where(m => m.App == "Modes").Select(m => "{ 'Type': 'IModeRequestTypeMap', 'ModeGroupRef': 'Modes', 'ImplementationDataTypeRef': '" + m.Impl + "' }")) + " ] }";

        [Fact]
        public void MappedDataTypeCompatibility_ReportsEachIncompatibleMapWithTheHostsFindings()
        {
            // Good maps Speed to a value and to a type reference to UInt8, Text to an array, Point
            // to a structure whose Y is a type reference, and Modes to UInt8. Bad maps Speed to an
            // array, Point to structures that have Z instead of Y, a structure as Y, or no Y, and
            // Modes to Chars and to Small.
            var findings = Model.Run(Load("[ " + Types
                + Idt("UInt8", "VALUE") + ", " + Idt("Ref", "TYPE_REFERENCE", Props(", 'ImplementationDataTypeRef': 'UInt8'")) + ", "
                + Idt("Small", "VALUE", Props(", 'BaseTypeRef': 'Bits2'")) + ", "
                + Idt("Chars", "ARRAY", ", 'SubElements': [ " + Sub("C", "VALUE", Size(8)) + " ]") + ", "
                + Idt("PointIdt", "STRUCTURE", ", 'SubElements': [ " + Sub("X", "VALUE") + ", " + Sub("Y", "TYPE_REFERENCE", Props(", 'ImplementationDataTypeRef': 'UInt8'")) + " ]") + ", "
                + Idt("Renamed", "STRUCTURE", ", 'SubElements': [ " + Sub("X", "VALUE") + ", " + Sub("Z", "VALUE") + " ]") + ", "
                + Idt("Nested", "STRUCTURE", ", 'SubElements': [ " + Sub("X", "VALUE") + ", " + Sub("Y", "STRUCTURE") + " ]") + ", "
                + Idt("Short", "STRUCTURE", ", 'SubElements': [ " + Sub("X", "VALUE") + " ]") + ", "
                + Set("Good", ("Speed", "UInt8"), ("Speed", "Ref"), ("Text", "Chars"), ("Point", "PointIdt"), ("Modes", "UInt8")) + ", "
                + Set("Bad", ("Speed", "Chars"), ("Point", "Renamed"), ("Point", "Nested"), ("Point", "Short"), ("Modes", "Chars"), ("Modes", "Small")) + " ]"),
                nameof(MappedDataTypeCompatibility));

            Assert.All(findings, f => Assert.Equal("Bad", Element.NameOf(f.Info.Element)));
            // The second and third parameters name the application side and the implementation
            // type; the text after the colon lists the child message codes in order.
            Assert.Equal(new[] { "Speed Chars: 1", "Point Renamed: 4", "Point Nested: 1", "Point Short: 3", "Modes Chars: 1", "Modes Small: 5" },
                findings.Select(f => f.Message.Parameters[1].Text + " " + f.Message.Parameters[2].Text + ": " + string.Join(",", f.Message.ChildMessages.Select(c => c.MessageCode))));
            // Only the Renamed finding is a warning, and its root code differs from the single
            // code shared by the other five.
            Assert.Equal(Severity.Warning, findings[1].Message.Severity);
            Assert.Equal(1, findings.Select(f => f.Message.MessageCode).Distinct().Count(c => c != findings[1].Message.MessageCode));
        }
    }
}
