/*
 * Tests rules that follow com specs across compositions: missing init values on receiver ports
 * without a connection, differing init values of mapped PR ports, and com specs of outer ports
 * that inner atomic ports lack. Models are JSON built from the Components.Swc helpers plus local
 * writers for data prototypes, com specs and values. Messages are checked by the text after their
 * first ": ", which lists context paths separated by " | ".
 */
using System.Linq;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Components.Swc;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Components
{
    public class ComSpecTests
    {
        /// <summary>
        /// With a policy, a single conditional variant carries SwImplPolicy, e.g. QUEUED.
        /// </summary>
        private static string Data(string type, string name, string policy = null) => policy == null
            ? $@"{{ ""Type"": ""I{type}DataPrototype"", ""Name"": ""{name}"" }}"
            : $@"{{ ""Type"": ""I{type}DataPrototype"", ""Name"": ""{name}"", ""SwDataDefProps"": {{ ""Type"": ""ISwDataDefProps"",
                ""SwDataDefPropsVariants"": [ {{ ""Type"": ""ISwDataDefPropsConditional"", ""SwImplPolicy"": ""{policy}"" }} ] }} }}";

        private static string Number(double value) => $@"{{ ""Type"": ""INumericalValueSpecification"", ""Value"": {value} }}";

        /// <summary>
        /// type is the full interface name without "I", and refName is the reference property, so
        /// one writer covers both DataElementRef and ParameterRef. The spec gets no name.
        /// </summary>
        private static string ComSpec(string type, string refName, string element, string init = null) =>
            $@"{{ ""Type"": ""I{type}"", ""{refName}"": ""{element}""{(init == null ? "" : $@", ""InitValue"": {init}")} }}";

        /// <summary>
        /// Reopens the port object by trimming its closing brace and trailing spaces, appends the
        /// list property, then closes it again.
        /// </summary>
        private static string WithComSpecs(string port, string list, params string[] comSpecs) =>
            port.TrimEnd(' ', '}') + $@", ""{list}"": [ {string.Join(", ", comSpecs)} ] }}";

        [Fact]
        public void ValidationRuleComSpecInitValueExistent_ReportsUnconnectedReceiverElementsWithoutInitValue()
        {
            // D2 is queued, N1 and P2 have no com spec at all, and D3's spec has no init value.
            // Two receiver instances differ only in that wired's SrR is connected to the sender,
            // and inner is an empty composition.
            string model = "[" + string.Join(",\n",
                @"{ ""Type"": ""ISenderReceiverInterface"", ""Name"": ""Sr"", ""DataElements"": [ " + Data("Variable", "D1") + ", " + Data("Variable", "D2", "QUEUED") + ", " + Data("Variable", "D3") + " ] }",
                @"{ ""Type"": ""INvDataInterface"", ""Name"": ""Nv"", ""NvDatas"": [ " + Data("Variable", "N1") + " ] }",
                @"{ ""Type"": ""IParameterInterface"", ""Name"": ""Prm"", ""Parameters"": [ " + Data("Parameter", "P1") + ", " + Data("Parameter", "P2") + " ] }",
                Type("ApplicationSwComponentType", "Receiver",
                    WithComSpecs(Port("R", "SrR", "Sr"), "RequiredComSpecs", ComSpec("NonqueuedReceiverComSpec", "DataElementRef", "D1", Number(0)), ComSpec("NonqueuedReceiverComSpec", "DataElementRef", "D3")),
                    Port("R", "NvR", "Nv"),
                    WithComSpecs(Port("R", "PrmR", "Prm"), "RequiredComSpecs", ComSpec("ParameterRequireComSpec", "ParameterRef", "P1", Number(1)))),
                Type("ApplicationSwComponentType", "Sender", Port("P", "SrP", "Sr")),
                Composition("Comp", new string[0], new[] { Proto("open", "Receiver"), Proto("wired", "Receiver"), Proto("sender", "Sender"), Proto("inner", "Inner") },
                    Assembly("a", "sender", "SrP", "wired", "SrR")),
                Composition("Inner", new string[0], new string[0])) + "]";

            var findings = Model.Run(model, nameof(ValidationRuleComSpecInitValueExistent));

            // open reports D3, N1 and P2, while wired reports only N1 and P2 because its SrR is
            // connected. D1 and P1 have init values, and queued D2 is never reported.
            Assert.Equal(new[] { "Comp | Comp/open | Receiver/SrR | Sr/D3", "Comp | Comp/open | Receiver/NvR | Nv/N1", "Comp | Comp/open | Receiver/PrmR | Prm/P2",
                "Comp | Comp/wired | Receiver/NvR | Nv/N1", "Comp | Comp/wired | Receiver/PrmR | Prm/P2" }, findings.Select(f => f.Message.GetMessageText().Split(": ")[1]));
            Assert.All(findings, f => Assert.Equal(3032, f.Message.MessageCode));
        }

        /// <summary>
        /// Two PR ports on different interfaces are connected by ab. With a mapping, Replace adds
        /// MappingRef "Map" to the connector and the mapping JSON becomes a model element; without
        /// one, an ISystem element takes that place.
        /// </summary>
        private static string PrModel(double providerInit, double requesterInit, string mapping = null) => "[" + string.Join(",\n",
            @"{ ""Type"": ""ISenderReceiverInterface"", ""Name"": ""SrA"", ""DataElements"": [ " + Data("Variable", "A1") + " ] }",
            @"{ ""Type"": ""ISenderReceiverInterface"", ""Name"": ""SrB"", ""DataElements"": [ " + Data("Variable", "A1").Replace("A1", "B1") + " ] }",
            Type("ApplicationSwComponentType", "TypeA", WithComSpecs(Port("PR", "PrA", "SrA"), "ProvidedComSpecs", ComSpec("NonqueuedSenderComSpec", "DataElementRef", "A1", Number(providerInit)))),
            Type("ApplicationSwComponentType", "TypeB", WithComSpecs(Port("PR", "PrB", "SrB"), "RequiredComSpecs", ComSpec("NonqueuedReceiverComSpec", "DataElementRef", "B1", Number(requesterInit)))),
            Composition("Comp", new string[0], new[] { Proto("a", "TypeA"), Proto("b", "TypeB") },
                Assembly("ab", "a", "PrA", "b", "PrB").Replace(@"""ab""", mapping == null ? @"""ab""" : @"""ab"", ""MappingRef"": ""Map""")),
            mapping ?? "{ \"Type\": \"ISystem\" }") + "]";

        [Fact]
        public void PrPortInitvalueConsistency_ReportsDifferentInitValuesOfMappedPrPortElements()
        {
            // Maps A1 of SrA to B1 of SrB.
            string map = @"{ ""Type"": ""IVariableAndParameterInterfaceMapping"", ""Name"": ""Map"", ""DataMappings"": [ { ""Type"": ""IDataPrototypeMapping"", ""FirstDataPrototypeRef"": ""A1"", ""SecondDataPrototypeRef"": ""B1"" } ] }";

            // Init values 1 and 2 on mapped elements give one finding. Equal values, or no mapping
            // despite 1 and 2, give none.
            var finding = Assert.Single(Model.Run(PrModel(1, 2, map), nameof(PrPortInitvalueConsistency)));
            Assert.Equal(3076, finding.Message.MessageCode);
            // The path lists the composition, the connector, then the prototype, port and element
            // on each side.
            Assert.Equal("Comp | Comp/ab | Comp/a | TypeA/PrA | SrA/A1 | Comp/b | TypeB/PrB | SrB/B1", finding.Message.GetMessageText().Split(": ")[1]);
            Assert.Empty(Model.Run(PrModel(1, 1, map), nameof(PrPortInitvalueConsistency)));
            Assert.Empty(Model.Run(PrModel(1, 2), nameof(PrPortInitvalueConsistency)));
        }

        [Fact]
        public void ComSpecPropagation_ReportsOuterComSpecsMissingOnInnerAtomicPortsAndItsSolutionCopiesThem()
        {
            // OutR carries a receiver spec on D1 with init 3 and reaches inner.InR through Middle.
            // OutP carries a sender spec on D2 with init 4 and is delegated directly to
            // atomic.InP. Neither inner port has specs.
            var model = Model.Load("[" + string.Join(",\n",
                @"{ ""Type"": ""ISenderReceiverInterface"", ""Name"": ""Sr"", ""DataElements"": [ " + Data("Variable", "D1") + ", " + Data("Variable", "D2") + " ] }",
                Type("ApplicationSwComponentType", "Inner", Port("R", "InR", "Sr"), Port("P", "InP", "Sr")),
                Composition("Middle", new[] { Port("R", "MidR", "Sr") }, new[] { Proto("inner", "Inner") }, Delegation("mid", "MidR", false, "inner", "InR")),
                Composition("Comp", new[] { WithComSpecs(Port("R", "OutR", "Sr"), "RequiredComSpecs", ComSpec("NonqueuedReceiverComSpec", "DataElementRef", "D1", Number(3))),
                        WithComSpecs(Port("P", "OutP", "Sr"), "ProvidedComSpecs", ComSpec("NonqueuedSenderComSpec", "DataElementRef", "D2", Number(4))) },
                    new[] { Proto("middle", "Middle"), Proto("atomic", "Inner") },
                    Delegation("toMiddle", "OutR", false, "middle", "MidR"), Delegation("fromAtomic", "OutP", true, "atomic", "InP"))) + "]");

            // One finding holds one child message per outer spec missing on an inner atomic port,
            // giving the instance path through Middle or the direct prototype.
            var finding = Assert.Single(Model.Run(model, nameof(ComSpecPropagation)));
            Assert.Equal(new[] { "Comp/OutR | Sr/D1 | Comp/OutR/NonqueuedReceiverComSpec | middle/inner | Inner/InR | Sr/D1",
                "Comp/OutP | Sr/D2 | Comp/OutP/NonqueuedSenderComSpec | atomic | Inner/InP | Sr/D2" }, finding.Message.ChildMessages.Select(m => m.GetMessageText().Split(": ")[1]));
            var solution = Assert.Single(finding.Info.Solutions);
            Assert.False(solution.CanApplyToAllOccurrences);
            // After the single action, InR has a nonqueued receiver spec with init 3, and the
            // rerun finds nothing, so this one action settles both child cases.
            solution.Action();
            var copied = model.Named<DomainModel.AUTOSAR.SWComponentTemplate.Components.IRPortPrototype>("InR").RequiredComSpecs.OfType<DomainModel.AUTOSAR.SWComponentTemplate.Communication.INonqueuedReceiverComSpec>().Single();
            Assert.Equal(3, ((DomainModel.AUTOSAR.CommonStructure.Constants.INumericalValueSpecification)copied.InitValue.Value).Value.Value);
            Assert.Empty(Model.Run(model, nameof(ComSpecPropagation)));
        }
    }
}
