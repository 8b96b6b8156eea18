/*
 * Checks the rule that compares the shape of initial values with the data types of the prototypes,
 * argument values and com specs they belong to. Types defines a primitive, a three-element
 * application array, a two-field record, an implementation VALUE type, a two-element
 * implementation array with a reference to it, and a constant. The test fills in the reference's
 * properties by replacing PROPS, then appends one variable per case. Findings are compared as
 * element name plus the child message codes that say which part of the value did not fit.
 */
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.DataPrototypes.SwImplPolicyTests;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.DataPrototypes
{
    public class InitValueStructureTests
    {
        /// <summary>
        /// Numeric leaf value; Arr and Rec nest it to build values of any shape.
        /// </summary>
        private const string Num = "{ 'Type': 'INumericalValueSpecification', 'Value': 1 }";

        /// <summary>
        /// Arr(3) yields three Num entries; Arr(0) an empty array.
        /// </summary>
        private static string Arr(int count) => "{ 'Type': 'IArrayValueSpecification', 'Elements': [ " + string.Join(", ", Enumerable.Repeat(Num, count)) + " ] }";

        private static string Rec(params string[] fields) => "{ 'Type': 'IRecordValueSpecification', 'Fields': [ " + string.Join(", ", fields) + " ] }";

        /// <summary>
        /// The value text is inserted unquoted, so it must itself be a JSON object.
        /// </summary>
        private static string Var(string name, string type, string value) => "{ 'Type': 'IVariableDataPrototype', 'Name': '" + name + "', 'TypeTref': '" + type + "', 'InitValue': " + value + " }";

        /// <summary>
        /// Ends with a comma so the variables can follow directly; PROPS is a marker the test swaps
        /// for the output of Props.
        /// </summary>
        private const string Types = "{ 'Type': 'IApplicationPrimitiveDataType', 'Name': 'P' },"
            + "{ 'Type': 'IApplicationArrayDataType', 'Name': 'A3', 'Element': { 'Type': 'IApplicationArrayElement', 'TypeTref': 'P',"
            + "  'MaxNumberOfElements': { 'Type': 'IPositiveIntegerValueVariationPoint', 'Value': 3 } } },"
            + "{ 'Type': 'IApplicationRecordDataType', 'Name': 'R', 'Elements': [ { 'Type': 'IApplicationCompositeElementDataPrototype', 'TypeTref': 'P' },"
            + "  { 'Type': 'IApplicationCompositeElementDataPrototype', 'TypeTref': 'A3' } ] },"
            + "{ 'Type': 'IImplementationDataType', 'Name': 'U8', 'Category': 'VALUE' },"
            + "{ 'Type': 'IImplementationDataType', 'Name': 'I2', 'Category': 'ARRAY', 'SubElements': [ { 'Type': 'IImplementationDataTypeElement', 'Category': 'VALUE',"
            + "  'ArraySize': { 'Type': 'IPositiveIntegerValueVariationPoint', 'Value': 2 } } ] },"
            + "{ 'Type': 'IImplementationDataType', 'Name': 'I2Ref', 'Category': 'TYPE_REFERENCE'" + "PROPS" + " },"
            + "{ 'Type': 'IConstantSpecification', 'Name': 'C', 'ValueSpec': " + Num + " },";

        [Fact]
        public void InitValueStructureFitsToDataType_ReportsValuesOfTheWrongStructureAndWarnsOfShortArrays()
        {
            // The Replace has to run before Load, since PROPS left in place is not valid JSON.
            var model = Load("[ " + Types.Replace("PROPS", Props(", 'ImplementationDataTypeRef': 'I2'"))
                + Var("Good", "R", Rec(Num, Arr(3))) + ", " + Var("ViaConstant", "P", "{ 'Type': 'IConstantReference', 'ConstantRef': 'C' }") + ", "
                + Var("NotPrimitive", "P", Arr(1)) + ", " + Var("TooMany", "A3", Arr(4)) + ", " + Var("Short", "A3", Arr(2)) + ", "
                + Var("FieldCount", "R", Rec(Num)) + ", " + Var("Nested", "R", Rec(Arr(1), Arr(5))) + ", "
                + Var("Dangling", "P", "{ 'Type': 'IConstantReference' }") + ", " + Var("IdtTooMany", "I2Ref", Arr(3)) + ", "
                + Var("IdtPrimitive", "U8", Rec()) + ", { 'Type': 'IVariableDataPrototype', 'Name': 'NoValue', 'TypeTref': 'P' },"
                + "{ 'Type': 'IPortDefinedArgumentValue', 'Name': 'Arg', 'ValueTypeTref': 'I2', 'Value': " + Arr(1) + " },"
                + "{ 'Type': 'IRPortPrototype', 'Name': 'Port', 'RequiredComSpecs': [ { 'Type': 'INonqueuedReceiverComSpec', 'DataElementRef': 'Good', 'InitValue': " + Num + " } ] } ]");

            // NoValue has no init value and ViaConstant reaches C's numeric value through the
            // reference, so neither is expected among the findings.
            var findings = Model.Run(model, nameof(ValidationRuleInitValueStructureFitsToDataType));

            // Nested lists two child codes because both of its fields are wrong, while Good
            // passes; when a finding's only child has code 15, that child's own children are
            // compared, flattening one extra level. Port is reported for its com spec value
            // checked against Good's record type, and Arg's single element against I2 of size 2
            // gets the same child as Short.
            Assert.Equal(new[] { "NotPrimitive: 11", "TooMany: 12", "Short: 13", "FieldCount: 14", "Nested: 11,12", "Dangling: 10", "IdtTooMany: 12", "IdtPrimitive: 11", "Port: 11", "Arg: 13" },
                findings.Select(f => Element.NameOf(f.Info.Element) + ": " + string.Join(",", (f.Message.ChildMessages.Count == 1 && f.Message.ChildMessages[0].MessageCode == 15
                    ? f.Message.ChildMessages[0].ChildMessages : f.Message.ChildMessages).Select(c => c.MessageCode))));
            Assert.Equal(Severity.Error, findings[0].Message.Severity);
            // All findings together use exactly three distinct top-level codes.
            Assert.Equal(3, findings.Select(f => f.Message.MessageCode).Distinct().Count());
        }
    }
}
