/*
 * Runs four rules over small models. Three Tl rules cover data type categories, variable-size
 * arrays and compu methods on record elements, and a fourth rule checks the consistency of STRING
 * types. Each test compares the reported element names in order and, where it matters, the message
 * parameters or codes.
 */
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using System.Linq;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.ForTargetLink;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ApplicationDataTypes.ApplicationArrayTests;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ApplicationDataTypes
{
    public class DataTypeTests
    {
        /// <summary>
        /// Wraps content in one conditional variant of SwDataDefProps; an empty string still yields
        /// the props object, as Y uses below.
        /// </summary>
        private static string Props(string content) =>
            ", 'SwDataDefProps': { 'Type': 'ISwDataDefProps', 'SwDataDefPropsVariants': [ { 'Type': 'ISwDataDefPropsConditional'" + content + " } ] }";

        [Fact]
        public void TlUnsupportedDataTypeCategory_ReportsTheCategoriesTargetLinkDoesNotSupport()
        {
            // STRING and ASSOCIATIVE_MAP are reported; VALUE and a type with no category are not.
            var findings = Model.Run(Load("[ { 'Type': 'IApplicationPrimitiveDataType', 'Name': 'Text', 'Category': 'STRING' },"
                + "{ 'Type': 'IApplicationPrimitiveDataType', 'Name': 'Map', 'Category': 'ASSOCIATIVE_MAP' },"
                + "{ 'Type': 'IApplicationPrimitiveDataType', 'Name': 'Value', 'Category': 'VALUE' },"
                + "{ 'Type': 'IApplicationPrimitiveDataType', 'Name': 'None' } ]"), nameof(TlUnsupportedDataTypeCategory));

            Assert.Equal(new[] { "Text", "Map" }, findings.Select(f => Element.NameOf(f.Info.Element)));
            // The second parameter holds the category text.
            Assert.Equal("ASSOCIATIVE_MAP", findings[1].Message.Parameters[1].Text);
        }

        [Fact]
        public void TlNoVariableSizeArraySupport_ReportsVariableSizeApplicationAndImplementationArrays()
        {
            // Idt is an ARRAY whose sub-element has variable size and is reported. Struct has the
            // same sub-element but is a STRUCTURE and is not, so the category of the
            // implementation type decides. Fixed and Value are not reported.
            var findings = Model.Run(Load("[ " + Array("Variable", "", ", 'ArraySizeSemantics': 'VARIABLE_SIZE'") + ", "
                + Array("Fixed", "", ", 'ArraySizeSemantics': 'FIXED_SIZE'") + ", "
                + "{ 'Type': 'IImplementationDataType', 'Name': 'Idt', 'Category': 'ARRAY', 'SubElements': [ { 'Type': 'IImplementationDataTypeElement', 'ArraySizeSemantics': 'VARIABLE_SIZE' } ] },"
                + "{ 'Type': 'IImplementationDataType', 'Name': 'Struct', 'Category': 'STRUCTURE', 'SubElements': [ { 'Type': 'IImplementationDataTypeElement', 'ArraySizeSemantics': 'VARIABLE_SIZE' } ] },"
                + "{ 'Type': 'IApplicationPrimitiveDataType', 'Name': 'Value' } ]"), nameof(TlNoVariableSizeArraySupport));

            Assert.Equal(new[] { "Variable", "Idt" }, findings.Select(f => Element.NameOf(f.Info.Element)));
        }

        [Fact]
        public void TlNoCompuMethodsAllowedOnCompositeDataTypeElement_ReportsElementsWithACompuMethod()
        {
            // Only X refers to a compu method; Y has props without one, and Z has no props at all.
            var findings = Model.Run(Load("[ { 'Type': 'ICompuMethod', 'Name': 'Linear' },"
                + "{ 'Type': 'IApplicationRecordDataType', 'Name': 'Point', 'Elements': ["
                + "  { 'Type': 'IApplicationCompositeElementDataPrototype', 'Name': 'X'" + Props(", 'CompuMethodRef': 'Linear'") + " },"
                + "  { 'Type': 'IApplicationCompositeElementDataPrototype', 'Name': 'Y'" + Props("") + " },"
                + "  { 'Type': 'IApplicationCompositeElementDataPrototype', 'Name': 'Z' } ] } ]"), nameof(TlNoCompuMethodsAllowedOnCompositeDataTypeElement));

            var finding = Assert.Single(findings);
            Assert.Equal("X", Element.NameOf(finding.Info.Element));
            // The first parameter is the record and element path, the second the compu method
            // name.
            Assert.Equal("Point/X | Linear", string.Join(" | ", finding.Message.Parameters.Select(p => p.Text)));
        }

        [Fact]
        public void StringDataTypeConsistency_ReportsMissingTextPropsSemanticsAndMaxTextSize()
        {
            // NoProps lacks SwTextProps and gets one finding. Empty has SwTextProps with neither
            // size semantics nor a maximum size, and it gets two. Good sets both, and Value is not
            // a STRING.
            var findings = Model.Run(Load("[ { 'Type': 'IApplicationPrimitiveDataType', 'Name': 'NoProps', 'Category': 'STRING' },"
                + "{ 'Type': 'IApplicationPrimitiveDataType', 'Name': 'Empty', 'Category': 'STRING'" + Props(", 'SwTextProps': { 'Type': 'ISwTextProps' }") + " },"
                + "{ 'Type': 'IApplicationPrimitiveDataType', 'Name': 'Good', 'Category': 'STRING'"
                + Props(", 'SwTextProps': { 'Type': 'ISwTextProps', 'ArraySizeSemantics': 'VARIABLE_SIZE', 'SwMaxTextSize': 20 }") + " },"
                + "{ 'Type': 'IApplicationPrimitiveDataType', 'Name': 'Value', 'Category': 'VALUE' } ]"), nameof(StringDataTypeConsistency));

            Assert.Equal(new[] { "NoProps", "Empty", "Empty" }, findings.Select(f => Element.NameOf(f.Info.Element)));
            // Each of the three findings carries its own message code.
            Assert.Equal(3, findings.Select(f => f.Message.MessageCode).Distinct().Count());
        }
    }
}
