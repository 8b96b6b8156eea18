/*
 * Checks that an implementation constant, mapped from an application constant, fits the
 * implementation data type wherever that application constant serves as an init value. Swc builds
 * the whole model around one pair of values. Each use of the application constant, the port's com
 * spec and the behaviour's parameter, yields its own finding on the same implementation constant,
 * so two findings are expected.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ImplementationDataTypes.Json;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ImplementationDataTypes
{
    public class InternalInitValueStructureFitsToIdtTests
    {
        private const string Rule = "InternalInitValueStructureFitsToIdt";

        /// <summary>Adt (compu method Cm) mapped to the VALUE type Idt; the constant AppInit (appValue) is mapped to ImplInit
        /// (implValue, none: empty); a receiver com spec of port R and the per-instance parameter Par start with AppInit.</summary>
        private static string Swc(string appValue, string implValue) => Model(
            """{ "Type": "ICompuMethod", "Name": "Cm", "Category": "IDENTICAL" }""",
            $$"""{ "Type": "IApplicationPrimitiveDataType", "Name": "Adt", "SwDataDefProps": {{Props(""" "CompuMethodRef": "Cm" """)}} }""",
            Idt("Idt", "VALUE"),
            """{ "Type": "IDataTypeMappingSet", "Name": "Maps", "DataTypeMaps": [ { "Type": "IDataTypeMap", "ApplicationDataTypeRef": "Adt", "ImplementationDataTypeRef": "Idt" } ] }""",
            $$"""{ "Type": "IConstantSpecification", "Name": "AppInit", "ValueSpec": {{appValue}} }""",
            """{ "Type": "IConstantSpecification", "Name": "ImplInit" """ + (implValue == null ? "" : ", \"ValueSpec\": " + implValue) + " }",
            """{ "Type": "IConstantSpecificationMappingSet", "Name": "CMaps", "Mappings": [ { "Type": "IConstantSpecificationMapping", "ApplConstantRef": "AppInit", "ImplConstantRef": "ImplInit" } ] }""",
            """{ "Type": "ISenderReceiverInterface", "Name": "Sr", "DataElements": [ { "Type": "IVariableDataPrototype", "Name": "D", "TypeTref": "Adt" } ] }""",
            """
            { "Type": "IApplicationSwComponentType", "Name": "Swc",
              "Ports": [ { "Type": "IRPortPrototype", "Name": "R", "RequiredInterfaceTref": "Sr", "RequiredComSpecs": [ { "Type": "INonqueuedReceiverComSpec", "DataElementRef": "D",
                "InitValue": { "Type": "IConstantReference", "ConstantRef": "AppInit" } } ] } ],
              "InternalBehaviors": [ { "Type": "ISwcInternalBehavior", "Name": "Ib", "DataTypeMappingRefs": [ "Maps" ], "ConstantValueMappingRefs": [ "CMaps" ],
                "PerInstanceParameters": [ { "Type": "IParameterDataPrototype", "Name": "Par", "TypeTref": "Adt", "InitValue": { "Type": "IConstantReference", "ConstantRef": "AppInit" } } ] } ] }
            """);

        /// <summary>
        /// JSON has no literal for minus infinity, so the value is given as a string; the solution
        /// must turn it into a numerical value equal to double.NegativeInfinity in ImplInit.
        /// </summary>
        private const string MinusInfinity = """{ "Type": "INumericalValueSpecification", "Value": "-Infinity" }""";
        private const string Number = """{ "Type": "INumericalValueSpecification", "Value": 3 }""";
        /// <summary>
        /// An array value, which cannot fit the VALUE category of Idt.
        /// </summary>
        private const string Array = """{ "Type": "IArrayValueSpecification", "Elements": [ { "Type": "INumericalValueSpecification", "Value": 1 } ] }""";

        [Fact]
        public void ReportsAnInternalValueThatDoesNotFitTheIdtAndConvertsTheApplicationValue()
        {
            var model = Model.Load(Swc(MinusInfinity, Array));
            var findings = Model.Run(model, Rule);

            // Both findings point to ImplInit, and their first parameter tells the uses apart:
            // port R first, then internal behaviour Ib.
            Assert.Equal(new[] { 3653, 3653 }, findings.Codes());
            Assert.All(findings, f => Assert.Equal("ImplInit", Name(f.Info.Element)));
            Assert.Equal(new[] { "Swc/R", "Swc/Ib" }, findings.Select(f => f.Message.Parameters[0].Text));
            // Applying only the first finding's first solution must clear both findings, since
            // they share ImplInit.
            findings[0].Info.Solutions[0].Action();

            Assert.Equal(double.NegativeInfinity, ((INumericalValueSpecification)model.Named<IConstantSpecification>("ImplInit").ValueSpec.Value).Value.Value);
            Assert.Empty(Model.Run(model, Rule));
        }

        [Fact]
        public void ReportsAnEmptyInternalValueAndOffersNoFixForOtherApplicationValues()
        {
            // With no value in ImplInit, each finding carries the single child message 3654, and
            // no solution is offered when the application value is a plain number; once ImplInit
            // holds that number, no finding remains.
            var findings = Model.Run(Swc(Number, null), Rule);

            Assert.Equal(2, findings.Count);
            Assert.All(findings, f => Assert.Equal(3653, f.Message.MessageCode));
            Assert.All(findings, f => Assert.Empty(f.Info.Solutions));
            Assert.All(findings, f => Assert.Equal(3654, Assert.Single(f.Message.ChildMessages).MessageCode));
            Assert.Empty(Model.Run(Swc(Number, Number), Rule));
        }
    }
}
