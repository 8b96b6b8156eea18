/*
 * Checks ECU- and system-level rules by running each one, named through nameof, over JSON models
 * built from one template, System_. In that template a root composition Top holds an NV block
 * prototype nv and user prototypes Ap, Bp and Cp, whose ports AR, BR and CR are each wired by an
 * assembly connector to nv's port P. Tests vary the users' symbols and their ECU or partition
 * mappings. Several tests patch the template text with Replace, or by trimming its closing
 * bracket, so they depend on exact substrings it produces. Each test asserts one reported case in
 * detail, then cases that must report nothing.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Component;
using Xunit;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.NvBlocksAndEcus
{
    /// <summary>
    /// System_ reads symbols[i] and mappings[i] by the position of A, B and C in "ABC", so both
    /// arrays need at least three entries. A user whose mapping is "" is filtered out and stays
    /// unmapped. "E1/P1" is split at '/' into EcuInstanceRef E1 and PartitionRef P1, while "E1"
    /// gives no PartitionRef. Each mapped user gets its own ISwcToEcuMapping, and nv is only mapped
    /// where a test inserts a mapping for it. The text ends in " ]", so TrimEnd(']') removes
    /// exactly one bracket and lets tests append elements.
    /// </summary>
    public class EcuAndSystemTests
    {
        /// <summary>A system whose root composition holds an NV block component (whose descriptor maps the NV data of port P)
        /// and users A, B, C (symbols given) connected to P; each user is mapped as "ecu/partition" says (empty: not mapped).</summary>
        private static string System_(string[] symbols, string[] mappings) => $@"[
            {{ ""Type"": ""INvDataInterface"", ""Name"": ""NvIf"", ""NvDatas"": [ {{ ""Type"": ""IVariableDataPrototype"", ""Name"": ""N1"" }} ] }},
            {{ ""Type"": ""INvBlockSwComponentType"", ""Name"": ""Nv"", ""Ports"": [ {{ ""Type"": ""IPPortPrototype"", ""Name"": ""P"", ""ProvidedInterfaceTref"": ""NvIf"" }} ],
              ""NvBlockDescriptors"": [ {{ ""Type"": ""INvBlockDescriptor"", ""Name"": ""D"", ""NvBlockDataMappings"": [ {{ ""Type"": ""INvBlockDataMapping"", ""ReadNvData"": {{ ""Type"": ""IAutosarVariableRef"",
                  ""AutosarVariableIref"": {{ ""Type"": ""IVariableInAtomicSWCTypeInstanceRef"", ""PortPrototypeRef"": ""P"", ""TargetDataPrototypeRef"": ""N1"" }} }} }} ] }} ] }},
            {string.Join(",", "ABC".Select((c, i) => $@"{{ ""Type"": ""IAtomicSwComponentType"", ""Name"": ""{c}"", ""SymbolProps"": {{ ""Type"": ""ISymbolProps"", ""Symbol"": ""{symbols[i]}"" }},
                ""Ports"": [ {{ ""Type"": ""IRPortPrototype"", ""Name"": ""{c}R"", ""RequiredInterfaceTref"": ""NvIf"" }} ] }}"))},
            {{ ""Type"": ""ICompositionSwComponentType"", ""Name"": ""Top"", ""Components"": [ {{ ""Type"": ""ISwComponentPrototype"", ""Name"": ""nv"", ""TypeTref"": ""Nv"" }},
                {string.Join(",", "ABC".Select(c => $@"{{ ""Type"": ""ISwComponentPrototype"", ""Name"": ""{c}p"", ""TypeTref"": ""{c}"" }}"))} ],
              ""Connectors"": [ {string.Join(",", "ABC".Select(c => $@"{{ ""Type"": ""IAssemblySwConnector"",
                ""ProviderIref"": {{ ""Type"": ""IPPortInCompositionInstanceRef"", ""ContextComponentRef"": ""nv"", ""TargetPPortRef"": ""P"" }},
                ""RequesterIref"": {{ ""Type"": ""IRPortInCompositionInstanceRef"", ""ContextComponentRef"": ""{c}p"", ""TargetRPortRef"": ""{c}R"" }} }}"))} ] }},
            {{ ""Type"": ""IEcuInstance"", ""Name"": ""E1"" }}, {{ ""Type"": ""IEcuInstance"", ""Name"": ""E2"" }},
            {{ ""Type"": ""IEcuPartition"", ""Name"": ""P1"" }}, {{ ""Type"": ""IEcuPartition"", ""Name"": ""P2"" }},
            {{ ""Type"": ""ISystem"", ""Name"": ""Sys"", ""FibexElementRefs"": [ ""E1"", ""E2"" ],
              ""RootSoftwareCompositions"": [ {{ ""Type"": ""IRootSwCompositionPrototype"", ""Name"": ""Root"", ""SoftwareCompositionTref"": ""Top"" }} ],
              ""Mappings"": [ {{ ""Type"": ""ISystemMapping"", ""SwMappings"": [ {string.Join(",", "ABC".Select((c, i) => (c, m: mappings[i])).Where(x => x.m != "").Select(x =>
                $@"{{ ""Type"": ""ISwcToEcuMapping"", ""EcuInstanceRef"": ""{x.m.Split('/')[0]}"" {(x.m.Contains('/') ? $@", ""PartitionRef"": ""{x.m.Split('/')[1]}""" : "")},
                  ""ComponentIrefs"": [ {{ ""Type"": ""IComponentInSystemInstanceRef"", ""TargetComponentRef"": ""{x.c}p"" }} ] }}"))} ] }} ] }} ]";

        /// <summary>
        /// Three different symbols, so no symbol collision can come from them; used wherever
        /// symbols do not matter.
        /// </summary>
        private static readonly string[] Distinct = { "SymA", "SymB", "SymC" };

        [Fact]
        public void AtomicSwComponentSymbolCollision_ReportsComponentTypesOfOneEcuWithTheSameSymbol()
        {
            // All three users share symbol S. A and B are on E1 and C is alone on E2, so only E1
            // collides: one finding whose parameters are the system and the ECU, with one child
            // each for A and B.
            var finding = Assert.Single(Model.Run(System_(new[] { "S", "S", "S" }, new[] { "E1", "E1", "E2" }), nameof(AtomicSwComponentSymbolCollision)));
            Assert.Equal(3258, finding.Message.MessageCode);
            Assert.Equal(new[] { "Sys", "E1" }, finding.Message.Parameters.Select(p => p.Text));
            Assert.Equal(new[] { "A", "B" }, finding.Message.ChildMessages.Select(c => c.Parameters[0].Text));

            // All users share one ECU but have distinct symbols, and sharing an ECU alone is not
            // reported.
            Assert.Empty(Model.Run(System_(Distinct, new[] { "E1", "E1", "E1" }), nameof(AtomicSwComponentSymbolCollision)));
        }

        [Fact]
        public void RamBlockDifferentEcuPartions_ReportsComponentsOfDifferentPartitionsConnectedToMappedNvData()
        {
            // All three users are connected to P, whose N1 is mapped by descriptor D. A and C sit
            // on partition P1 and B on P2 of the same ECU. The expected children are A and B; C,
            // which shares P1 with A, is not listed.
            var finding = Assert.Single(Model.Run(System_(Distinct, new[] { "E1/P1", "E1/P2", "E1/P1" }), nameof(RamBlockDifferentEcuPartions)));
            Assert.Equal(3367, finding.Message.MessageCode);
            Assert.Equal(new[] { "A", "B" }, finding.Message.ChildMessages.Select(c => c.Parameters[0].Text));

            // A on E1/P1 and B on E2/P1 name the same partition on different ECUs, and C is
            // unmapped; no finding is expected.
            Assert.Empty(Model.Run(System_(Distinct, new[] { "E1/P1", "E2/P1", "" }), nameof(RamBlockDifferentEcuPartions)));
        }

        [Fact]
        public void RamBlockDifferentEcuPartions_ReportsOnceAndLooksPastAnEmptyDescriptor()
        {
            // the faulty NV component's first descriptor maps nothing; a second, fault-free NV component follows it
            string model = System_(Distinct, new[] { "E1/P1", "E1/P2", "E1/P1" })
                .Replace(@"""NvBlockDescriptors"": [ ", @"""NvBlockDescriptors"": [ { ""Type"": ""INvBlockDescriptor"", ""Name"": ""Empty"" }, ")
                .Replace(@"""TypeTref"": ""Nv"" },", @"""TypeTref"": ""Nv"" }, { ""Type"": ""ISwComponentPrototype"", ""Name"": ""nv2"", ""TypeTref"": ""Nv2"" },")
                .Replace(@"{ ""Type"": ""IEcuInstance"", ""Name"": ""E1"" }", @"{ ""Type"": ""INvBlockSwComponentType"", ""Name"": ""Nv2"" }, { ""Type"": ""IEcuInstance"", ""Name"": ""E1"" }");

            // The three Replace calls put a descriptor without mappings ahead of D, insert
            // prototype nv2 right after nv, and declare its type Nv2, which has no ports or
            // descriptors, before E1. Exactly one finding is still expected.
            Assert.Equal(3367, Assert.Single(Model.Run(model, nameof(RamBlockDifferentEcuPartions))).Message.MessageCode);
            // Mappings without partitions give no finding, even though the users span two ECUs.
            Assert.Empty(Model.Run(System_(Distinct, new[] { "E1", "E1", "E2" }), nameof(RamBlockDifferentEcuPartions)));
        }

        [Fact]
        public void IncompleteModeDeclarationGroupMapping_ReportsModeGroupsOfComponentsOnTheEcuWithoutTypeMap()
        {
            // Model_ rewrites the end of A's only port so that A also gets a required port AMode
            // of mode-switch interface Ms, plus an internal behavior that uses mapping set Maps.
            // The replacement closes the Ports array itself, and the template's own " ] }" then
            // closes InternalBehaviors and A. After the final ']' is trimmed, the mode groups,
            // interface and mapping set are appended; Ms types its group with Mdg, and Maps maps
            // only mappedGroup.
            string Model_(string mappedGroup) => System_(Distinct, new[] { "E1", "E1", "E2" }).Replace(@"""Name"": ""AR"", ""RequiredInterfaceTref"": ""NvIf"" }",
                @"""Name"": ""AR"", ""RequiredInterfaceTref"": ""NvIf"" }, { ""Type"": ""IRPortPrototype"", ""Name"": ""AMode"", ""RequiredInterfaceTref"": ""Ms"" } ],
                ""InternalBehaviors"": [ { ""Type"": ""ISwcInternalBehavior"", ""DataTypeMappingRefs"": [ ""Maps"" ] }").TrimEnd(']') + $@",
                {{ ""Type"": ""IModeDeclarationGroup"", ""Name"": ""Mdg"" }}, {{ ""Type"": ""IModeDeclarationGroup"", ""Name"": ""Other"" }}, {{ ""Type"": ""IImplementationDataType"", ""Name"": ""U8"" }},
                {{ ""Type"": ""IModeSwitchInterface"", ""Name"": ""Ms"", ""ModeGroup"": {{ ""Type"": ""IModeDeclarationGroupPrototype"", ""TypeTref"": ""Mdg"" }} }},
                {{ ""Type"": ""IDataTypeMappingSet"", ""Name"": ""Maps"", ""ModeRequestTypeMaps"": [ {{ ""Type"": ""IModeRequestTypeMap"", ""ModeGroupRef"": ""{mappedGroup}"", ""ImplementationDataTypeRef"": ""U8"" }} ] }} ]";
            // Mapping Other leaves Mdg unmapped for A on E1. B is also on E1 but has no mode port,
            // so there is a single child, naming A and Mdg.
            var finding = Assert.Single(Model.Run(Model_("Other"), nameof(IncompleteModeDeclarationGroupMapping)));
            Assert.Equal(3262, finding.Message.MessageCode);
            Assert.Equal(new[] { "Sys", "E1" }, finding.Message.Parameters.Select(p => p.Text));
            Assert.Equal(new[] { "A", "Mdg" }, Assert.Single(finding.Message.ChildMessages).Parameters.Select(p => p.Text));

            // Mapping Mdg completes the set, and nothing is reported.
            Assert.Empty(Model.Run(Model_("Mdg"), nameof(IncompleteModeDeclarationGroupMapping)));
        }

        [Fact]
        public void IncompleteApplicationDataTypeMapping_ReportsUnmappedApplicationTypesOfComponentsOnTheEcu()
        {
            // Same patching as above, except that A gets a provided port AApp of sender-receiver
            // interface App, whose data element is typed Adt. ecuConfiguration is spliced in just
            // before the closing bracket, so it must start with a comma.
            string Model_(string mapped, string ecuConfiguration = "") => System_(Distinct, new[] { "E1", "E1", "E2" }).Replace(@"""Name"": ""AR"", ""RequiredInterfaceTref"": ""NvIf"" }",
                @"""Name"": ""AR"", ""RequiredInterfaceTref"": ""NvIf"" }, { ""Type"": ""IPPortPrototype"", ""Name"": ""AApp"", ""ProvidedInterfaceTref"": ""App"" } ],
                ""InternalBehaviors"": [ { ""Type"": ""ISwcInternalBehavior"", ""DataTypeMappingRefs"": [ ""Maps"" ] }").TrimEnd(']') + $@",
                {{ ""Type"": ""IApplicationPrimitiveDataType"", ""Name"": ""Adt"" }}, {{ ""Type"": ""IApplicationPrimitiveDataType"", ""Name"": ""OtherAdt"" }}, {{ ""Type"": ""IImplementationDataType"", ""Name"": ""U8"" }},
                {{ ""Type"": ""ISenderReceiverInterface"", ""Name"": ""App"", ""DataElements"": [ {{ ""Type"": ""IVariableDataPrototype"", ""TypeTref"": ""Adt"" }} ] }},
                {{ ""Type"": ""IDataTypeMappingSet"", ""Name"": ""Maps"", ""DataTypeMaps"": [ {{ ""Type"": ""IDataTypeMap"", ""ApplicationDataTypeRef"": ""{mapped}"", ""ImplementationDataTypeRef"": ""U8"" }} ] }} {ecuConfiguration} ]";
            // OtherAdt is mapped instead of Adt, leaving A's Adt unmapped: one finding with one
            // child, naming A and Adt.
            var finding = Assert.Single(Model.Run(Model_("OtherAdt"), nameof(IncompleteApplicationDataTypeMapping)));
            Assert.Equal(3264, finding.Message.MessageCode);
            Assert.Equal(new[] { "A", "Adt" }, Assert.Single(finding.Message.ChildMessages).Parameters.Select(p => p.Text));
            Assert.Empty(Model.Run(Model_("Adt"), nameof(IncompleteApplicationDataTypeMapping)));

            // with an ECU configuration the system is checked in the ECU's flat view too (all components of the extract)
            var findings = Model.Run(Model_("OtherAdt", @", { ""Type"": ""IEcuConfiguration"", ""Name"": ""Conf"", ""EcuInstanceRef"": ""E2"", ""EcuExtractSystemRef"": ""Sys"" }"),
                nameof(IncompleteApplicationDataTypeMapping));
            // Conf belongs to E2, where A is not mapped, yet two findings come back: the first for
            // Sys, then one for Conf.
            Assert.Equal(new[] { "Sys", "Conf" }, findings.Select(f => f.Message.Parameters[0].Text));
        }

        [Fact]
        public void VariableAccessScopeEcuPartitions_ReportsPartitionScopedAccessesOfConnectedComponentsOnPartitionedEcus()
        {
            // Model_ gives A a runnable with one data read access of the given scope. Here the
            // replaced text includes the " ]" that closes A's Ports, so InternalBehaviors follows
            // it directly. The remaining arguments go to System_ as the users' mappings.
            string Model_(string scope, params string[] mappings) => System_(Distinct, mappings).Replace(@"""Name"": ""AR"", ""RequiredInterfaceTref"": ""NvIf"" } ]",
                $@"""Name"": ""AR"", ""RequiredInterfaceTref"": ""NvIf"" }} ], ""InternalBehaviors"": [ {{ ""Type"": ""ISwcInternalBehavior"", ""Runnables"": [ {{ ""Type"": ""IRunnableEntity"",
                    ""DataReadAccesss"": [ {{ ""Type"": ""IVariableAccess"", ""Name"": ""Read"", ""Scope"": ""{scope}"" }} ] }} ] }} ]");
            // A is connected to nv only: B, on nv's partition but not connected to A, is not named
            string nvOnP2 = Model_("ecuPartition", "E1/P1", "E1/P2", "E2/P2").Replace(@"""SwMappings"": [ ", @"""SwMappings"": [ { ""Type"": ""ISwcToEcuMapping"",
                ""EcuInstanceRef"": ""E1"", ""PartitionRef"": ""P2"", ""ComponentIrefs"": [ { ""Type"": ""IComponentInSystemInstanceRef"", ""TargetComponentRef"": ""nv"" } ] }, ");
            // nvOnP2 puts an extra mapping of nv to E1/P2 first in SwMappings, placing nv on a
            // different partition from A (E1/P1) on the same ECU. The child names A's prototype
            // path and the access, and its own child names the connected nv.
            var finding = Assert.Single(Model.Run(nvOnP2, nameof(VariableAccessScopeEcuPartitions)));
            Assert.Equal(3068, finding.Message.MessageCode);
            var child = Assert.Single(finding.Message.ChildMessages);
            Assert.Equal(new[] { "Top/Ap", "A/SwcInternalBehavior/RunnableEntity/Read" }, child.Parameters.Take(2).Select(p => p.Text));
            Assert.Equal("Top/nv", Assert.Single(child.ChildMessages).Parameters[0].Text);
            // The same users with nv left unmapped give no finding.
            Assert.Empty(Model.Run(Model_("ecuPartition", "E1/P1", "E1/P2", "E2/P2"), nameof(VariableAccessScopeEcuPartitions)));

            // An UNSPECIFIED scope is not reported, even with A and B on different partitions of
            // E1.
            Assert.Empty(Model.Run(Model_("UNSPECIFIED", "E1/P1", "E1/P2", ""), nameof(VariableAccessScopeEcuPartitions)));
            // A and C share E1/P1, B is on E2, and nv stays unmapped; no finding is expected.
            Assert.Empty(Model.Run(Model_("ecuPartition", "E1/P1", "E2/P2", "E1/P1"), nameof(VariableAccessScopeEcuPartitions)));
        }

        [Fact]
        public void ConstantMappingRefInParameterSwComponent_ReportsUnmappedConstantsOfCompoundParametersInTheFlatView()
        {
            // Model_ builds a standalone model: parameter component ParSwc provides Par, typed by
            // application type Adt of the given category, with an optional init value. ParSwc uses
            // set Maps, which maps the constant named by mapping to CImpl. ParSwc sits in
            // composition Flat, the root of system Extract, which an ECU configuration takes as
            // its extract.
            string Model_(string category, string initValue, string mapping = "CImpl") => $@"[
                {{ ""Type"": ""IApplicationPrimitiveDataType"", ""Name"": ""Adt"", ""Category"": ""{category}"" }}, {{ ""Type"": ""IConstantSpecification"", ""Name"": ""C"" }},
                {{ ""Type"": ""IConstantSpecification"", ""Name"": ""CImpl"" }},
                {{ ""Type"": ""IConstantSpecificationMappingSet"", ""Name"": ""Maps"", ""Mappings"": [ {{ ""Type"": ""IConstantSpecificationMapping"", ""ApplConstantRef"": ""{mapping}"", ""ImplConstantRef"": ""CImpl"" }} ] }},
                {{ ""Type"": ""IParameterInterface"", ""Name"": ""If"", ""Parameters"": [ {{ ""Type"": ""IParameterDataPrototype"", ""Name"": ""Par"", ""TypeTref"": ""Adt"" }} ] }},
                {{ ""Type"": ""IParameterSwComponentType"", ""Name"": ""ParSwc"", ""ConstantMappingRefs"": [ ""Maps"" ], ""Ports"": [ {{ ""Type"": ""IPPortPrototype"", ""ProvidedInterfaceTref"": ""If"",
                  ""ProvidedComSpecs"": [ {{ ""Type"": ""IParameterProvideComSpec"", ""ParameterRef"": ""Par"" {initValue} }} ] }} ] }},
                {{ ""Type"": ""ICompositionSwComponentType"", ""Name"": ""Flat"", ""Components"": [ {{ ""Type"": ""ISwComponentPrototype"", ""TypeTref"": ""ParSwc"" }} ] }},
                {{ ""Type"": ""ISystem"", ""Name"": ""Extract"", ""RootSoftwareCompositions"": [ {{ ""Type"": ""IRootSwCompositionPrototype"", ""SoftwareCompositionTref"": ""Flat"" }} ] }},
                {{ ""Type"": ""IEcuConfiguration"", ""EcuExtractSystemRef"": ""Extract"" }} ]";
            // An init value that refers to constant C, which Maps does not map under the default
            // mapping argument.
            const string constant = @", ""InitValue"": { ""Type"": ""IConstantReference"", ""ConstantRef"": ""C"" }";
            // A CURVE parameter initialised with unmapped C gives one finding naming the system,
            // the parameter as interface/element, and the component.
            var finding = Assert.Single(Model.Run(Model_("CURVE", constant), nameof(ConstantMappingRefInParameterSwComponent)));
            Assert.Equal(new[] { "Extract", "If/Par", "ParSwc" }, finding.Message.Parameters.Select(p => p.Text));
            // A MAP parameter is reported too, even though its init value is a numerical value
            // rather than a constant reference.
            Assert.Single(Model.Run(Model_("MAP", @", ""InitValue"": { ""Type"": ""INumericalValueSpecification"" }"), nameof(ConstantMappingRefInParameterSwComponent)));

            // Mapping C itself clears the finding.
            Assert.Empty(Model.Run(Model_("CURVE", constant, "C"), nameof(ConstantMappingRefInParameterSwComponent)));
            // A VALUE category is not checked.
            Assert.Empty(Model.Run(Model_("VALUE", constant), nameof(ConstantMappingRefInParameterSwComponent)));
            // Without an init value there is no finding.
            Assert.Empty(Model.Run(Model_("CURVE", ""), nameof(ConstantMappingRefInParameterSwComponent)));
        }
    }
}
