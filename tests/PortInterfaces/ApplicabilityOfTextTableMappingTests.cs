/*
 * Runs the ApplicabilityOfTextTableMapping rule on data prototype mappings between variables whose
 * types reach compu methods of various categories, then checks which mappings are reported and the
 * child message that explains each. Types supplies one compu method, one application type and one
 * variable per category, each named by a category suffix. It also supplies a variable typed
 * through a chain of implementation data types.
 */
using System.Linq;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.PortInterfaces.Shorthand;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.PortInterfaces
{
    public class ApplicabilityOfTextTableMappingTests
    {
        private static string Props(string key, string target) => ", 'SwDataDefProps': { 'Type': 'ISwDataDefProps', 'SwDataDefPropsVariants': [ { 'Type': 'ISwDataDefPropsConditional', '" + key + "': '" + target + "' } ] }";

        /// <summary>Compu methods of each category, an application type and a variable of each, and an implementation type that refers to the texttable one.</summary>
        private static readonly string Types = string.Join(", ", new[] { "TEXTTABLE", "LINEAR", "BITFIELD_TEXTTABLE", "SCALE_LINEAR_AND_TEXTTABLE", "" }.Select(c =>
            "{ 'Type': 'ICompuMethod', 'Name': 'Cm" + c + "', 'Category': '" + c + "' }, { 'Type': 'IApplicationPrimitiveDataType', 'Name': 'T" + c + "'" + Props("CompuMethodRef", "Cm" + c) +
            " }, { 'Type': 'IVariableDataPrototype', 'Name': 'V" + c + "', 'TypeTref': 'T" + c + "' }")) +
            ", { 'Type': 'IImplementationDataType', 'Name': 'Idt'" + Props("CompuMethodRef", "CmTEXTTABLE") + " }, { 'Type': 'IImplementationDataType', 'Name': 'IdtRef'" +
            Props("ImplementationDataTypeRef", "Idt") + " }, { 'Type': 'IVariableDataPrototype', 'Name': 'VIdtRef', 'TypeTref': 'IdtRef' }";

        /// <summary>
        /// Passing withTextTable as false leaves out TextTableMappings, which gives a mapping that
        /// must not be reported even between TEXTTABLE and LINEAR.
        /// </summary>
        private static string Mapping(string name, string first, string second, bool withTextTable = true) => "{ 'Type': 'IDataPrototypeMapping', 'Name': '" + name +
            "', 'FirstDataPrototypeRef': '" + first + "', 'SecondDataPrototypeRef': '" + second + "'" + (withTextTable ? ", 'TextTableMappings': [ { 'Type': 'ITextTableMapping' } ]" : "") + " }";

        [Fact]
        public void ReportsCategoriesThatATextTableMappingCannotMap()
        {
            // The empty category yields the variable "V". VIdtRef reaches the TEXTTABLE compu
            // method only through IdtRef and Idt, and that mapping is expected to pass.
            var findings = Model.Run(J("[ " + Types + ", " + string.Join(", ", Mapping("TtToLinear", "VTEXTTABLE", "VLINEAR"), Mapping("LinearToTt", "VLINEAR", "VTEXTTABLE"),
                Mapping("ScaleToTt", "VSCALE_LINEAR_AND_TEXTTABLE", "VIdtRef"), Mapping("BitfieldToTt", "VBITFIELD_TEXTTABLE", "VTEXTTABLE"),
                Mapping("TtToEmpty", "VTEXTTABLE", "V"), Mapping("NoTextTable", "VTEXTTABLE", "VLINEAR", false)) + " ]"), "ApplicabilityOfTextTableMapping");
            Assert.Equal(new[] { "TtToLinear", "LinearToTt" }, findings.Select(N));
            Assert.All(findings, f => Assert.Equal(3494, f.Message.MessageCode));
            // The child code depends on which side holds the LINEAR variable: it is 3496 when
            // LINEAR is the second side, with the accepted categories listed, and 3495 when it is
            // the first.
            var tooNarrow = Assert.Single(findings[0].Message.ChildMessages);
            Assert.Equal((3496, "TEXTTABLE, SCALE_LINEAR_AND_TEXTTABLE, BITFIELD_TEXTTABLE"), (tooNarrow.MessageCode, tooNarrow.Parameters.Last().Text));
            Assert.Equal(3495, Assert.Single(findings[1].Message.ChildMessages).MessageCode);
        }
    }
}
