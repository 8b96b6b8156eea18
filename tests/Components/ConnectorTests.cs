/*
 * Runs connector rules on models built with the shared Swc helpers and checks which connectors are
 * reported, in model order, and with which codes and message texts. Several tests state one faulty
 * and one correct variant of each connector shape in the same model, so an extra or missing name
 * in the expected arrays shows which case a rule change affected. Some tests vary the model by
 * plain string replacement and expect the finding to disappear or change its code.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Components;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Components.Swc;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Components
{
    public class ConnectorTests
    {
        /// <summary>
        /// Names of the reported elements, kept in finding order so tests can compare them as an
        /// ordered array.
        /// </summary>
        private static string[] Names(System.Collections.Generic.List<Validate.Finding> findings) => findings.Select(f => Element.NameOf(f.Info.Element)).ToArray();

        [Fact]
        public void AssemblySwConnectorForServiceCommunication_ReportsServicePortsBetweenNonServiceComponents()
        {
            // Both assemblies join server1 and client1, one through the service ports and one
            // through the client-server ports; only srv may be reported.
            string model = Model(Assembly("srv", "server1", "SrvP", "client1", "SrvR"), Assembly("cs", "server1", "CsP", "client1", "CsR"));
            var findings = Model.Run(model, nameof(AssemblySwConnectorForServiceCommunication));
            Assert.Equal(new[] { "srv" }, Names(findings));
            Assert.Equal(3629, findings[0].Message.MessageCode);

            // Turning the Server type into a service component makes the same service connector
            // acceptable.
            string withServiceComponent = model.Replace(@"""IApplicationSwComponentType"", ""Name"": ""Server""", @"""IServiceSwComponentType"", ""Name"": ""Server""");
            Assert.Empty(Model.Run(withServiceComponent, nameof(AssemblySwConnectorForServiceCommunication)));
        }

        [Fact]
        public void NvComponentConnection_ReportsConnectedNvBlocksAndTheirOriginalsInTheEcuFlatView()
        {
            // The nv assembly joins two NV block prototypes and is reported with 3078; the
            // client-server assembly is not.
            var findings = Model.Run(Model(Assembly("nv", "nvA", "NvP", "nvB", "NvR"), Assembly("cs", "server1", "CsP", "client1", "CsR")), nameof(NvComponentConnection));
            Assert.Equal(new[] { "nv" }, Names(findings));
            Assert.Equal(3078, findings[0].Message.MessageCode);

            // In the ECU flat view the finding moves to the ECU and uses 3289, and its text traces
            // each flat prototype back to the original prototype path, type and port.
            var flat = Assert.Single(Model.Run(FlatView(new string[0], new string[0], Assembly("nv", "sub_a", "NvP", "sub_b", "NvR")), nameof(NvComponentConnection)));
            Assert.Equal("Ecu", Element.NameOf(flat.Info.Element));
            Assert.Equal(3289, flat.Message.MessageCode);
            Assert.Equal("Ecu | Flat/nv | Root/sub/a | Sub/a | NvA/NvP | Root/sub/b | Sub/b | NvB/NvR", flat.Message.GetMessageText().Split(": ")[1]);

            // Renaming the element named b to c breaks that trace, and the finding falls back to
            // the plain connector code 3078.
            string unknownOriginal = FlatView(new string[0], new string[0], Assembly("nv", "sub_a", "NvP", "sub_b", "NvR")).Replace(@"""Name"": ""b""", @"""Name"": ""c""");
            Assert.Equal(3078, Assert.Single(Model.Run(unknownOriginal, nameof(NvComponentConnection))).Message.MessageCode);
        }

        [Fact]
        public void NoServicePortOnNvComponent_ReportsServiceConnectionsOfNvBlocks()
        {
            // nvSrv joins an NV block's service port to a client, srv joins two non-NV prototypes,
            // and nv joins two NV blocks; only the first is reported.
            var findings = Model.Run(Model(Assembly("nvSrv", "nvA", "NvSrvP", "client1", "SrvR"), Assembly("srv", "server1", "SrvP", "client1", "SrvR"),
                Assembly("nv", "nvA", "NvP", "nvB", "NvR")), nameof(NoServicePortOnNvComponent));

            Assert.Equal(new[] { "nvSrv" }, Names(findings));
            Assert.Equal(3079, findings[0].Message.MessageCode);
        }

        [Fact]
        public void BasicSwConnectorIntegrity_ReportsIncompleteInvalidAndSelfLoopConnectors()
        {
            // This connector has a provider reference but no requester reference.
            string incomplete = @"{ ""Type"": ""IAssemblySwConnector"", ""Name"": ""incomplete"", ""ProviderIref"": " + Iref(true, "server1", "CsP") + " }";
            // The outer ports cover P, R and PR; good, goodDelegation and pass are the correct
            // counterparts that must stay silent.
            var findings = Model.Run(Model(new[] { Port("P", "OutCs", "Cs"), Port("R", "InCs", "Cs"), Port("PR", "OutPr", "Cs") },
                incomplete, Assembly("wrongPort", "server1", "NvSrvP", "client1", "CsR"), Assembly("self", "server1", "CsP", "server1", "PrCs"),
                Delegation("wrongDirection", "InCs", true, "server1", "CsP"), PassThrough("passSelf", "OutPr", "OutPr"),
                Assembly("good", "server1", "CsP", "client1", "CsR"), Delegation("goodDelegation", "OutCs", true, "server1", "CsP"), PassThrough("pass", "OutCs", "InCs")),
                nameof(BasicSwConnectorIntegrity));

            Assert.Equal(new[] { "incomplete", "wrongPort", "self", "wrongDirection", "passSelf" }, Names(findings));
            // The codes map to the kinds of fault: 3051 for the incomplete connector, 3052 for a
            // wrong port or direction (wrongPort, wrongDirection), and 3053 for a connector that
            // joins something to itself (self, passSelf).
            Assert.Equal(new[] { 3051, 3052, 3053, 3052, 3053 }, findings.Codes());
        }

        [Fact]
        public void PrPortDelegationSwConnectorIntegrity_ReportsRequiredReferenceToInnerPrPortAndItsSolutionMakesItProvided()
        {
            // Both delegations reference the PR port PrCs through the same kind of inner
            // reference; only the one from the provided outer OutCs is faulty.
            var model = Model.Load(Model(new[] { Port("P", "OutCs", "Cs"), Port("R", "InCs", "Cs") },
                Delegation("bad", "OutCs", false, "server1", "PrCs"), Delegation("good", "InCs", false, "server1", "PrCs")));

            var finding = Assert.Single(Model.Run(model, nameof(PrPortDelegationSwConnectorIntegrity)));
            Assert.Equal("bad", Element.NameOf(finding.Info.Element));
            Assert.Equal(3580, finding.Message.MessageCode);
            finding.Info.Solutions.Single().Action();
            // After the solution, the inner reference is a P-port instance reference that keeps
            // the target port and the context prototype.
            var inner = Assert.IsAssignableFrom<IPPortInCompositionInstanceRef>(model.Named<IDelegationSwConnector>("bad").InnerPortIref.Value);
            Assert.Equal("PrCs", inner.TargetPPortRef.Value.ShortName.Value);
            Assert.Equal("server1", inner.ContextComponentRef.Value.ShortName.Value);
            Assert.Empty(Model.Run(model, nameof(PrPortDelegationSwConnectorIntegrity)));
            // The repaired connector must also pass the basic integrity rule, so the solution may
            // not produce an invalid connector.
            Assert.Empty(Model.Run(model, nameof(BasicSwConnectorIntegrity)));
        }

        [Fact]
        public void PrPortConnectionCombinations_ReportsPrPortsOfCallAndModeAndTriggerInterfacesConnectedWrongly()
        {
            // prToPr joins two trigger PR ports, prToR a client-server PR port to an R port, and
            // the delegations try an outer PR port, inner PR ports under outer R and P ports, and
            // kinds that do and do not match.
            var findings = Model.Run(Model(new[] { Port("PR", "OutPrCs", "Cs"), Port("R", "InCs", "Cs"), Port("P", "OutCs", "Cs") },
                Assembly("prToPr", "server1", "PrTr", "server2", "PrTr"), Assembly("prToR", "server1", "PrCs", "client1", "CsR"),
                Delegation("outerPr", "OutPrCs", true, "server1", "CsP"), Delegation("innerPrOuterR", "InCs", false, "server1", "PrCs"),
                Delegation("innerPrOuterP", "OutCs", true, "server1", "PrCs"), Delegation("kindsDiffer", "InCs", true, "server1", "CsP"),
                Delegation("sameKind", "OutCs", true, "server1", "CsP")),
                nameof(PrPortConnectionCombinations));

            Assert.Equal(new[] { "prToPr", "outerPr", "innerPrOuterR", "kindsDiffer" }, Names(findings));
            // Reported in model order with codes 3072 for prToPr, 3074 for the outer PR port and
            // 3073 for both innerPrOuterR and kindsDiffer; prToR, innerPrOuterP and sameKind stay
            // silent.
            Assert.Equal(new[] { 3072, 3074, 3073, 3073 }, findings.Codes());
        }

        [Fact]
        public void SingleClientInterfaceConnection_ReportsClientPortsConnectedTwice()
        {
            // client1/CsR is reached by cs1 and cs2, and the outer OutCs passes through to both
            // InCs and InCs2; the mode assemblies ms1 and ms2 belong to another rule.
            var findings = Model.Run(Model(new[] { Port("P", "OutCs", "Cs"), Port("R", "InCs", "Cs"), Port("R", "InCs2", "Cs") },
                Assembly("cs1", "server1", "CsP", "client1", "CsR"), Assembly("cs2", "server2", "CsP", "client1", "CsR"),
                Assembly("ms1", "server1", "MsP", "client1", "MsR"), Assembly("ms2", "server2", "MsP", "client1", "MsR"),
                Delegation("in1", "InCs", false, "client1", "CsR"), PassThrough("pass1", "OutCs", "InCs"), PassThrough("pass2", "OutCs", "InCs2")),
                nameof(SingleClientInterfaceConnection));

            Assert.Equal(new[] { 3081, 3293 }, findings.Codes());
            // The client-port finding uses 3081 and the outer pass-through finding uses 3293.
            Assert.Equal(new[] { "Comp | Comp/client1 | Client/CsR", "Comp | Comp/OutCs" }, findings.Select(f => f.Message.GetMessageText().Split(": ")[1]));
        }

        [Fact]
        public void SingleModeReceiverInterfaceConnection_ReportsModePortsConnectedTwice()
        {
            // client1/MsR is reached by ms1 and ms2, and the outer OutMs is delegated from both
            // server1 and server2; cs1 and cs2 are not mode connectors and are ignored.
            var findings = Model.Run(Model(new[] { Port("P", "OutMs", "Ms"), Port("R", "InMs", "Ms") },
                Assembly("ms1", "server1", "MsP", "client1", "MsR"), Assembly("ms2", "server2", "MsP", "client1", "MsR"),
                Delegation("out1", "OutMs", true, "server1", "MsP"), Delegation("out2", "OutMs", true, "server2", "MsP"),
                Delegation("in1", "InMs", false, "client1", "MsR"), Assembly("cs1", "server1", "CsP", "client1", "CsR"), Assembly("cs2", "server2", "CsP", "client1", "CsR")),
                nameof(SingleModeReceiverInterfaceConnection));

            Assert.Equal(new[] { "Comp | Comp/client1 | Client/MsR", "Comp | Comp | Comp/OutMs" },
                findings.Select(f => f.Message.GetMessageText().Split(": ")[1]));
            // Both cases share code 3082, unlike the client-server rule's two codes.
            Assert.All(findings, f => Assert.Equal(3082, f.Message.MessageCode));
        }

        [Fact]
        public void SingleTriggerConnection_ReportsTriggerSinksConnectedTwice()
        {
            // client1/TrR is reached by three assemblies, two of them from server2; OutTr is
            // delegated from two providers.
            var findings = Model.Run(Model(new[] { Port("P", "OutTr", "Tr"), Port("R", "InTr", "Tr") },
                Assembly("tr1", "server1", "TrP", "client1", "TrR"), Assembly("tr2", "server2", "TrP", "client1", "TrR"), Assembly("tr3", "server2", "TrP", "client1", "TrR"),
                Delegation("out1", "OutTr", true, "server1", "TrP"), Delegation("out2", "OutTr", true, "server2", "TrP"),
                Delegation("in1", "InTr", false, "client1", "TrR")),
                nameof(SingleTriggerConnection));

            // Only the doubly connected sink is reported; the two delegations to OutTr produce no
            // finding.
            var finding = Assert.Single(findings);
            Assert.Equal(3119, finding.Message.MessageCode);
            Assert.Equal("Comp | Comp/client1 | Client/TrR", finding.Message.GetMessageText().Split(": ")[1]);
        }

        [Fact]
        public void SwConnectorCircularReferenceValidation_ReportsPassThroughConnectorsOnACycle()
        {
            // Pass routes its outer P to its outer R through the pass-through pt; in Top the loop
            // assembly goes either from c's P back into c's R, which closes a cycle, or on to
            // sink.
            string Model2(string loopRequester) => "[" + string.Join(",\n", Iface("SenderReceiver", "Sx"),
                Composition("Pass", new[] { Port("P", "P", "Sx"), Port("R", "R", "Sx") }, new string[0], PassThrough("pt", "P", "R")),
                Type("ApplicationSwComponentType", "Sink", Port("R", "In", "Sx")),
                Composition("Top", new string[0], new[] { Proto("c", "Pass"), Proto("sink", "Sink") },
                    loopRequester == "R" ? Assembly("loop", "c", "P", "c", "R") : Assembly("loop", "c", "P", "sink", "In"))) + "]";

            var finding = Assert.Single(Model.Run(Model2("R"), nameof(SwConnectorCircularReferenceValidation)));
            Assert.Equal(3224, finding.Message.MessageCode);
            // The text names the prototype, the pass-through connector on the cycle and its
            // composition.
            Assert.Equal("Top/c | Pass/pt | Pass", finding.Message.GetMessageText().Split(": ")[1]);
            Assert.Empty(Model.Run(Model2("In"), nameof(SwConnectorCircularReferenceValidation)));
            // A composition that contains itself has no connectors, so this rule reports nothing
            // for it.
            Assert.Empty(Model.Run("[" + Composition("Self", new string[0], new[] { Proto("self", "Self") }) + "]", nameof(SwConnectorCircularReferenceValidation)));
        }
    }
}
