/*
 * Tests three rules on a port interface mapping that an assembly connector references, all on
 * models generated by Mapped. Each case builds the model anew, runs a single rule by name and
 * expects either one finding or none, so flipping one Mapped argument shows which input the rule
 * depends on. Findings are checked by the connector they name, the message code and the texts of
 * their child messages.
 */
using System.Linq;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.PortInterfaceMapping;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Components.Swc;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Components
{
    public class MappingTests
    {
        /// <summary>
        /// Each element is "name:type"; the part before the colon becomes the prototype name and
        /// the part after it the TypeTref, so "y:Inner" nests the record Inner inside Rec.
        /// </summary>
        private static string Record(string name, params string[] elements) =>
            $@"{{ ""Type"": ""IApplicationRecordDataType"", ""Name"": ""{name}"", ""Elements"": [ {string.Join(", ", elements.Select(e => e.Split(':')).Select(e =>
                $@"{{ ""Type"": ""IApplicationCompositeElementDataPrototype"", ""Name"": ""{e[0]}"", ""TypeTref"": ""{e[1]}"" }}"))} ] }}";

        /// <summary>
        /// Points from an interface's root data prototype to one element of its record type, e.g.
        /// SubRef("S", "x") picks x of the sender's S.
        /// </summary>
        private static string SubRef(string root, string target) =>
            $@"{{ ""Type"": ""IApplicationCompositeDataTypeSubElementRef"", ""ApplicationCompositeElementIref"": {{ ""Type"": ""IApplicationCompositeElementInPortInterfaceInstanceRef"",
                ""RootDataPrototypeRef"": ""{root}"", ""TargetDataPrototypeRef"": ""{target}"" }} }}";

        /// <summary>Sender S and receiver R (both of the record Rec: x, y of Inner: a, b), mapped with x mapped to x;
        /// the receiver's com spec with or without init value; R queued or not; the mapping's second element.</summary>
        private static string Mapped(bool initValue, bool queued, string second = "R") => "[" + string.Join(",\n",
            @"{ ""Type"": ""IApplicationPrimitiveDataType"", ""Name"": ""Prim"" }", Record("Inner", "a:Prim", "b:Prim"), Record("Rec", "x:Prim", "y:Inner"),
            @"{ ""Type"": ""ISenderReceiverInterface"", ""Name"": ""SrS"", ""DataElements"": [ { ""Type"": ""IVariableDataPrototype"", ""Name"": ""S"", ""TypeTref"": ""Rec"" } ] }",
            @"{ ""Type"": ""ISenderReceiverInterface"", ""Name"": ""SrR"", ""DataElements"": [ { ""Type"": ""IVariableDataPrototype"", ""Name"": ""R"", ""TypeTref"": ""Rec""" +
                (queued ? @", ""SwDataDefProps"": { ""Type"": ""ISwDataDefProps"", ""SwDataDefPropsVariants"": [ { ""Type"": ""ISwDataDefPropsConditional"", ""SwImplPolicy"": ""QUEUED"" } ] }" : "") + " } ] }",
            @"{ ""Type"": ""IVariableAndParameterInterfaceMapping"", ""Name"": ""Map"", ""DataMappings"": [ { ""Type"": ""IDataPrototypeMapping"", ""Name"": ""SR"",
                ""FirstDataPrototypeRef"": ""S"", ""SecondDataPrototypeRef"": """ + second + @""",
                ""SubElementMappings"": [ { ""Type"": ""ISubElementMapping"", ""FirstElements"": [ " + SubRef("S", "x") + @" ], ""SecondElements"": [ " + SubRef("R", "x") + " ] } ] } ] }",
            Type("ApplicationSwComponentType", "Sender", Port("P", "SP", "SrS")),
            Type("ApplicationSwComponentType", "Receiver", Port("R", "RR", "SrR").TrimEnd(' ', '}') + @", ""RequiredComSpecs"": [ { ""Type"": ""INonqueuedReceiverComSpec"", ""DataElementRef"": ""R""" +
                (initValue ? @", ""InitValue"": { ""Type"": ""INumericalValueSpecification"", ""Value"": 0 }" : "") + " } ] }"),
            Composition("Comp", new string[0], new[] { Proto("s", "Sender"), Proto("r", "Receiver") },
                Assembly("sr", "s", "SP", "r", "RR").Replace(@"""Name"": ""sr""", @"""Name"": ""sr"", ""MappingRef"": ""Map"""))) + "]";

        [Fact]
        public void UnmappedSubElementOnTheReceiverSideInitValue_ReportsUnmappedReceiverElementsWithoutInitValue()
        {
            // Only x is mapped, so y of the receiver's R stays unmapped; with no init value the
            // connector sr gets a single 3506 finding.
            var finding = Assert.Single(Tests.Model.Run(Mapped(initValue: false, queued: false), nameof(UnmappedSubElementOnTheReceiverSideInitValue)));
            Assert.Equal("sr", DomainModel.EntityFoundation.Core.Element.NameOf(finding.Info.Element));
            Assert.Equal(3506, finding.Message.MessageCode);
            // The same model with an init value in the receiver's com spec gives no finding.
            Assert.Empty(Tests.Model.Run(Mapped(initValue: true, queued: false), nameof(UnmappedSubElementOnTheReceiverSideInitValue)));
            // parameter interfaces have no receiver com specs of variable data to check
            string parameters = Mapped(initValue: false, queued: false).Replace(@"""ISenderReceiverInterface""", @"""IParameterInterface""")
                .Replace(@"""DataElements"": [ { ""Type"": ""IVariableDataPrototype""", @"""Parameters"": [ { ""Type"": ""IParameterDataPrototype""");
            Assert.Empty(Tests.Model.Run(parameters, nameof(UnmappedSubElementOnTheReceiverSideInitValue)));
        }

        [Fact]
        public void QueuedSubElementMappingCompleteness_ReportsUnmappedSubElementsOfQueuedReceivers()
        {
            var finding = Assert.Single(Tests.Model.Run(Mapped(initValue: true, queued: true), nameof(QueuedSubElementMappingCompleteness)));
            Assert.Equal(3514, finding.Message.MessageCode);
            // The only child names R of SrR and the unmapped y of Rec; Split(": ")[1] takes the
            // text after the first ": " of each child message.
            Assert.Equal(new[] { "SrR/R | Rec/y" }, finding.Message.ChildMessages.Select(m => m.GetMessageText().Split(": ")[1]));
            // The same mapping with a non-queued receiver gives nothing, so the QUEUED policy is
            // what brings the finding.
            Assert.Empty(Tests.Model.Run(Mapped(initValue: true, queued: false), nameof(QueuedSubElementMappingCompleteness)));
        }

        [Fact]
        public void PortInterfaceMappingInConnectorConsistency_ReportsDataMappingsOutsideTheConnectedInterfaces()
        {
            // second: "S" makes the data mapping's second side the sender's own S, which is not a
            // data element of the receiver's interface SrR.
            var finding = Assert.Single(Tests.Model.Run(Mapped(initValue: true, queued: false, second: "S"), nameof(PortInterfaceMappingInConnectorConsistency)));
            Assert.Equal(3514, finding.Message.MessageCode);
            // The 3514 message carries exactly one child, with code 1108.
            Assert.Equal(1108, Assert.Single(finding.Message.ChildMessages).MessageCode);
            // With the second side R the mapping stays inside the connected interfaces and passes.
            Assert.Empty(Tests.Model.Run(Mapped(initValue: true, queued: false), nameof(PortInterfaceMappingInConnectorConsistency)));
        }
    }
}
