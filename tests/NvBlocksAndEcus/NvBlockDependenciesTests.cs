/*
 * Tests the NvBlockDependencies rule, which weighs an NV block descriptor's own needs against the
 * NV block needs of components whose NV data ports are connected to it within an ECU's extract.
 * Ecu generates the model for each case from two needs fragments. Children cuts a run down to the
 * codes of its child messages, one per attribute the descriptor lacks. The first test covers the
 * message layout and the cases that give no finding; the second walks through the flags and graded
 * values one at a time.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ServiceNeeds;
using Xunit;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.NvBlocksAndEcus
{
    public class NvBlockDependenciesTests
    {
        /// <summary>An ECU whose extract instantiates an NV block component (descriptor needs given) and a user whose NV data port
        /// (needs given) is connected to it, and a second user that is not connected.</summary>
        private static string Ecu(string descriptorNeeds, string userNeeds, bool withExtract = true) => $@"[
            {{ ""Type"": ""INvDataInterface"", ""Name"": ""NvIf"", ""NvDatas"": [ {{ ""Type"": ""IVariableDataPrototype"", ""Name"": ""N1"" }} ] }},
            {{ ""Type"": ""INvBlockSwComponentType"", ""Name"": ""Nv"", ""Ports"": [ {{ ""Type"": ""IPPortPrototype"", ""Name"": ""P"", ""ProvidedInterfaceTref"": ""NvIf"" }} ],
              ""NvBlockDescriptors"": [ {{ ""Type"": ""INvBlockDescriptor"", ""Name"": ""D"", {descriptorNeeds}
                ""NvBlockDataMappings"": [ {{ ""Type"": ""INvBlockDataMapping"", ""ReadNvData"": {{ ""Type"": ""IAutosarVariableRef"",
                  ""AutosarVariableIref"": {{ ""Type"": ""IVariableInAtomicSWCTypeInstanceRef"", ""PortPrototypeRef"": ""P"", ""TargetDataPrototypeRef"": ""N1"" }} }} }} ] }} ] }},
            {User("User", userNeeds)}, {User("Lonely", @"""StoreCyclic"": true, ""WritingFrequency"": 99")},
            {{ ""Type"": ""ICompositionSwComponentType"", ""Name"": ""Top"", ""Components"": [ {{ ""Type"": ""ISwComponentPrototype"", ""Name"": ""nv"", ""TypeTref"": ""Nv"" }},
                {{ ""Type"": ""ISwComponentPrototype"", ""Name"": ""user"", ""TypeTref"": ""User"" }}, {{ ""Type"": ""ISwComponentPrototype"", ""Name"": ""lonely"", ""TypeTref"": ""Lonely"" }} ],
              ""Connectors"": [ {{ ""Type"": ""IAssemblySwConnector"", ""ProviderIref"": {{ ""Type"": ""IPPortInCompositionInstanceRef"", ""ContextComponentRef"": ""nv"", ""TargetPPortRef"": ""P"" }},
                ""RequesterIref"": {{ ""Type"": ""IRPortInCompositionInstanceRef"", ""ContextComponentRef"": ""user"", ""TargetRPortRef"": ""UserR"" }} }} ] }},
            {{ ""Type"": ""ISystem"", ""Name"": ""Extract"", ""RootSoftwareCompositions"": [ {{ ""Type"": ""IRootSwCompositionPrototype"", ""Name"": ""Root"", ""SoftwareCompositionTref"": ""Top"" }} ] }},
            {{ ""Type"": ""IEcuConfiguration"", ""Name"": ""Ecu"" {(withExtract ? @", ""EcuExtractSystemRef"": ""Extract""" : "")} }} ]";

        /// <summary>
        /// Builds an atomic component type with a single port, named after the component plus R,
        /// that requires NvIf. Its behavior Ib has one service dependency Dep that holds the given
        /// needs and assigns that port in the NvDataPort role. Ecu's connector targets UserR, so
        /// User is connected and Lonely is not.
        /// </summary>
        private static string User(string name, string needs) => $@"{{ ""Type"": ""IAtomicSwComponentType"", ""Name"": ""{name}"",
            ""Ports"": [ {{ ""Type"": ""IRPortPrototype"", ""Name"": ""{name}R"", ""RequiredInterfaceTref"": ""NvIf"" }} ],
            ""InternalBehaviors"": [ {{ ""Type"": ""ISwcInternalBehavior"", ""Name"": ""Ib"", ""ServiceDependencys"": [ {{ ""Type"": ""ISwcServiceDependency"", ""Name"": ""Dep"",
              ""ServiceNeeds"": {{ ""Type"": ""INvBlockNeeds"", {needs} }}, ""AssignedPorts"": [ {{ ""Type"": ""IRoleBasedPortAssignment"", ""Role"": ""NvDataPort"", ""PortPrototypeRef"": ""{name}R"" }} ] }} ] }} ] }}";

        /// <summary>
        /// The trailing comma fits the slot just before NvBlockDataMappings in Ecu, and non-empty
        /// attributes must begin with a comma. Passing "" to Ecu instead of Needs("") leaves the
        /// descriptor with no needs at all.
        /// </summary>
        private static string Needs(string attributes) => $@"""NvBlockNeeds"": {{ ""Type"": ""INvBlockNeeds"", ""Name"": ""DNeeds"" {attributes} }},";

        /// <summary>The codes of the child messages of the rule's one message (none where it gives no message).</summary>
        private static int[] Children(string descriptorNeeds, string userNeeds)
        {
            // Flattening over all findings makes an empty array the passing result, so
            // Assert.Empty and Assert.Single test how many attributes were reported.
            return Model.Run(Ecu(descriptorNeeds, userNeeds), nameof(NvBlockDependencies)).SelectMany(f => f.Message.ChildMessages).Select(c => c.MessageCode).ToArray();
        }

        [Fact]
        public void NvBlockDependencies_ReportsDescriptorsThatLackWhatConnectedNeedsRequest()
        {
            var finding = Assert.Single(Model.Run(Ecu(Needs(""), @"""StoreImmediate"": true"), nameof(NvBlockDependencies)));
            Assert.Equal(3369, finding.Message.MessageCode);
            Assert.Equal("Ecu", Element.NameOf(finding.Info.Element));
            var child = Assert.Single(finding.Message.ChildMessages);
            // Lonely asks for StoreCyclic, which the descriptor also lacks, yet only
            // StoreImmediate is listed because Lonely is not connected.
            Assert.Equal(new[] { "Nv/D", "StoreImmediate" }, child.Parameters.Select(p => p.Text));
            // The grandchild names the service dependency that makes the request.
            Assert.Equal("User/Ib/Dep", Assert.Single(child.ChildMessages).Parameters[0].Text);

            // Needs that set more than is requested, here StoreCyclic besides StoreImmediate, give
            // no finding.
            Assert.Empty(Model.Run(Ecu(Needs(@", ""StoreImmediate"": true, ""StoreCyclic"": true"), @"""StoreImmediate"": true"), nameof(NvBlockDependencies)));
            // Without EcuExtractSystemRef nothing is reported, though the descriptor still lacks
            // StoreImmediate.
            Assert.Empty(Model.Run(Ecu(Needs(""), @"""StoreImmediate"": true", withExtract: false), nameof(NvBlockDependencies)));

            // a composition that contains itself is analysed without unfolding it again
            string circular = Ecu(Needs(""), @"""StoreImmediate"": true").Replace(@"""Components"": [ ", @"""Components"": [ { ""Type"": ""ISwComponentPrototype"", ""Name"": ""loop"", ""TypeTref"": ""Top"" }, ");
            // The replacement hits only Top, the one element with a Components key, and puts a
            // prototype loop of type Top into Top itself; the run still gives exactly one finding.
            Assert.Equal(3369, Assert.Single(Model.Run(circular, nameof(NvBlockDependencies))).Message.MessageCode);
        }

        [Fact]
        public void NvBlockDependencies_ChecksFlagsThatMustAgreeAndTheStrongestRequestedValues()
        {
            // flags that all needs must share, and the descriptor must have needs for
            // (StoreAtShutdown is also a flag the descriptor must set itself: one more)
            Assert.Equal(6, Children("", @"""WriteOnlyOnce"": true, ""StoreAtShutdown"": true, ""RestoreAtStart"": true, ""ResistantToChangedSw"": true, ""Readonly_"": true").Length);
            // Readonly_ false on the descriptor against true on the user is one mismatch; equal
            // values on the next line pass.
            Assert.Single(Children(Needs(@", ""Readonly_"": false"), @"""Readonly_"": true"));
            Assert.Empty(Children(Needs(@", ""Readonly_"": true"), @"""Readonly_"": true"));
            // strongest reliability, writing frequency, priority and RAM block status control
            Assert.Single(Children(Needs(""), @"""Reliability"": ""LOW"""));
            Assert.Empty(Children(Needs(@", ""Reliability"": ""MEDIUM"""), @"""Reliability"": ""MEDIUM"""));
            // LOW on the descriptor against a requested HIGH is reported, just as WritingFrequency
            // 2 against 5 is below.
            Assert.Single(Children(Needs(@", ""Reliability"": ""LOW"""), @"""Reliability"": ""HIGH"""));
            // Needs without a Reliability value count as lacking it.
            Assert.Single(Children(Needs(""), @"""Reliability"": ""MEDIUM"""));
            Assert.Single(Children(Needs(@", ""WritingFrequency"": 2"), @"""WritingFrequency"": 5"));
            Assert.Empty(Children(Needs(@", ""WritingFrequency"": 5"), @"""WritingFrequency"": 5"));
            Assert.Single(Children(Needs(""), @"""WritingPriority"": ""MaxPriorityDeferred"""));
            Assert.Single(Children(Needs(""), @"""RamBlockStatusControl"": ""Api"""));
            // Each requested flag that the descriptor leaves unset adds its own child.
            Assert.Equal(3, Children(Needs(""), @"""CalcRamBlockCrc"": true, ""CheckStaticBlockId"": true, ""WriteVerification"": true").Length);
        }
    }
}
