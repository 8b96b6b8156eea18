/*
 * Checks NV block component rules by running each one, named through nameof, over small JSON
 * models assembled from string helpers. Types supplies the shared interfaces and data types, and
 * NvSwc wraps a port list and descriptor bodies into a single component Nv. Port, CsPorts,
 * Mapping, Mappings, Ram and RamElement produce the fragments that go inside it. Needs builds
 * NvBlockNeeds owned either by a descriptor or by a service dependency. Most tests assert one
 * reported model in detail, then models that must report nothing; one test also applies a
 * finding's solutions to a loaded model and reruns the rule.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ServiceNeeds;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ServiceNeeds;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.NvBlockComponent;
using Xunit;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.NvBlocksAndEcus
{
    public class NvBlockComponentTests
    {
        /// <summary>
        /// UInt8 and Byte both use base type u8 and UInt16 uses u16, which lets tests pair types
        /// that differ by name but not by base type. App is an application type, and Impl an
        /// implementation type with no properties. NvIf's N1 and N2 and Sr's De are the elements
        /// the mappings target.
        /// </summary>
        private const string Types = @"{ ""Type"": ""IClientServerInterface"", ""Name"": ""Cs"" },
            { ""Type"": ""ISenderReceiverInterface"", ""Name"": ""Sr"", ""DataElements"": [ { ""Type"": ""IVariableDataPrototype"", ""Name"": ""De"" } ] },
            { ""Type"": ""IApplicationPrimitiveDataType"", ""Name"": ""App"" }, { ""Type"": ""IImplementationDataType"", ""Name"": ""Impl"" },
            { ""Type"": ""INvDataInterface"", ""Name"": ""NvIf"", ""NvDatas"": [ { ""Type"": ""IVariableDataPrototype"", ""Name"": ""N1"" }, { ""Type"": ""IVariableDataPrototype"", ""Name"": ""N2"" } ] },
            { ""Type"": ""ISwBaseType"", ""Name"": ""u8"", ""BaseTypeSize"": 8 }, { ""Type"": ""ISwBaseType"", ""Name"": ""u16"", ""BaseTypeSize"": 16 },
            { ""Type"": ""IImplementationDataType"", ""Name"": ""UInt8"", ""Category"": ""VALUE"", ""SwDataDefProps"": { ""Type"": ""ISwDataDefProps"", ""SwDataDefPropsVariants"": [ { ""Type"": ""ISwDataDefPropsConditional"", ""BaseTypeRef"": ""u8"" } ] } },
            { ""Type"": ""IImplementationDataType"", ""Name"": ""Byte"", ""Category"": ""VALUE"", ""SwDataDefProps"": { ""Type"": ""ISwDataDefProps"", ""SwDataDefPropsVariants"": [ { ""Type"": ""ISwDataDefPropsConditional"", ""BaseTypeRef"": ""u8"" } ] } },
            { ""Type"": ""IImplementationDataType"", ""Name"": ""UInt16"", ""Category"": ""VALUE"", ""SwDataDefProps"": { ""Type"": ""ISwDataDefProps"", ""SwDataDefPropsVariants"": [ { ""Type"": ""ISwDataDefPropsConditional"", ""BaseTypeRef"": ""u16"" } ] } }";

        /// <summary>An NV block component with the given ports (name:interface) and descriptors, with the interfaces and types above.</summary>
        private static string NvSwc(string ports, params string[] descriptors) => $@"[ {Types},
            {{ ""Type"": ""INvBlockSwComponentType"", ""Name"": ""Nv"", ""Ports"": [ {string.Join(",", ports.Split(' ', System.StringSplitOptions.RemoveEmptyEntries).Select(p =>
                Port(p.Split(':'))))} ],
              ""NvBlockDescriptors"": [ {string.Join(",", descriptors.Select((d, i) => $@"{{ ""Type"": ""INvBlockDescriptor"", ""Name"": ""D{i}"", {d} }}"))} ] }} ]";

        /// <summary>A port "name:interface", a provided one unless a third part says R or PR.</summary>
        private static string Port(string[] p) => (p.Length > 2 ? p[2] : "P") switch
        {
            "R" => $@"{{ ""Type"": ""IRPortPrototype"", ""Name"": ""{p[0]}"", ""RequiredInterfaceTref"": ""{p[1]}"" }}",
            "PR" => $@"{{ ""Type"": ""IPRPortPrototype"", ""Name"": ""{p[0]}"", ""ProvidedRequiredInterfaceTref"": ""{p[1]}"" }}",
            _ => $@"{{ ""Type"": ""IPPortPrototype"", ""Name"": ""{p[0]}"", ""ProvidedInterfaceTref"": ""{p[1]}"" }}",
        };

        /// <summary>
        /// Each "role:port" argument is split at ':' into Role and PortPrototypeRef; for example,
        /// "NvMService:S" gives port S the role NvMService. The result is a descriptor body to pass
        /// to NvSwc.
        /// </summary>
        private static string CsPorts(params string[] assignments) => @"""ClientServerPorts"": [ " + string.Join(",", assignments.Select(a =>
            $@"{{ ""Type"": ""IRoleBasedPortAssignment"", ""Role"": ""{a.Split(':')[0]}"", ""PortPrototypeRef"": ""{a.Split(':')[1]}"" }}")) + " ]";

        /// <summary>
        /// kind names the property that holds the reference (ReadNvData, WrittenNvData or
        /// WrittenReadNvData), and target defaults to Sr's element De. The ram text is placed
        /// before kind with no separator added, so it must end in a comma, as RamElement does.
        /// Tests also pass other properties through this slot.
        /// </summary>
        private static string Mapping(string kind, string port, string target = "De", string ram = "") => $@"{{ ""Type"": ""INvBlockDataMapping"", {ram} ""{kind}"": {{ ""Type"": ""IAutosarVariableRef"",
            ""AutosarVariableIref"": {{ ""Type"": ""IVariableInAtomicSWCTypeInstanceRef"", ""PortPrototypeRef"": ""{port}"", ""TargetDataPrototypeRef"": ""{target}"" }} }} }}";

        private static string Mappings(params string[] mappings) => @"""NvBlockDataMappings"": [ " + string.Join(",", mappings) + " ]";

        /// <summary>
        /// The RAM block is always named Ram, which is the name RamElement refers to through
        /// LocalVariableRef.
        /// </summary>
        private static string Ram(string type) => $@"""RamBlock"": {{ ""Type"": ""IVariableDataPrototype"", ""Name"": ""Ram"", ""TypeTref"": ""{type}"" }}";

        private const string RamElement = @"""NvRamBlockElement"": { ""Type"": ""IAutosarVariableRef"", ""LocalVariableRef"": ""Ram"" },";

        [Fact]
        public void ClientServerPortRolesIntegrity_ReportsClientServerPortsNoDescriptorAssigns()
        {
            // NvSwc splits its port list at spaces and each "name:interface" at ':', making a
            // provided port unless a third part says R or PR. Here S and Free are client-server
            // ports and Data is a sender-receiver port. Only S is assigned, so the single finding
            // sits on Nv and names Free alone.
            var finding = Assert.Single(Model.Run(NvSwc("S:Cs Free:Cs Data:Sr", CsPorts("NvMService:S")), nameof(ClientServerPortRolesIntegrity)));
            Assert.Equal(3332, finding.Message.MessageCode);
            Assert.Equal("Nv", Element.NameOf(finding.Info.Element));
            Assert.Equal("Nv/Free", Assert.Single(finding.Message.ChildMessages).Parameters[0].Text);

            // With Free removed nothing is reported; Data is not expected to be assigned.
            Assert.Empty(Model.Run(NvSwc("S:Cs Data:Sr", CsPorts("NvMService:S")), nameof(ClientServerPortRolesIntegrity)));
            // An empty list gives no ports, and with no descriptor arguments there are no
            // descriptors either, so nothing is reported.
            Assert.Empty(Model.Run(NvSwc(""), nameof(ClientServerPortRolesIntegrity)));
        }

        [Fact]
        public void ClientServerPortRoleUniqueness_ReportsPortsAssignedTwiceAcrossDescriptors()
        {
            // Descriptors are named D0, D1 and so on by position. D0 assigns S and T and D1
            // assigns S again, so only S is named.
            var finding = Assert.Single(Model.Run(NvSwc("S:Cs T:Cs", CsPorts("NvMService:S", "NvMAdmin:T"), CsPorts("NvMService:S")), nameof(ClientServerPortRoleUniqueness)));
            Assert.Equal(3338, finding.Message.MessageCode);
            Assert.Equal("Nv/S", Assert.Single(finding.Message.ChildMessages).Parameters[0].Text);

            // S and T are each assigned once across D0 and D1.
            Assert.Empty(Model.Run(NvSwc("S:Cs T:Cs", CsPorts("NvMService:S"), CsPorts("NvMService:T")), nameof(ClientServerPortRoleUniqueness)));
        }

        [Fact]
        public void NvBlockDescriptorClientServerPortRoleNames_ReportsUnknownRolesAsChildren()
        {
            // Of the three roles only Wrong is reported, as the second parameter of a child; the
            // finding sits on descriptor D0.
            var finding = Assert.Single(Model.Run(NvSwc("S:Cs", CsPorts("NvMService:S", "Wrong:S", "NvMMirror:S")), nameof(NvBlockDescriptorClientServerPortRoleNames)));
            Assert.Equal(3242, finding.Message.MessageCode);
            Assert.Equal("D0", Element.NameOf(finding.Info.Element));
            Assert.Equal("Wrong", Assert.Single(finding.Message.ChildMessages).Parameters[1].Text);

            // These three roles are accepted as well.
            Assert.Empty(Model.Run(NvSwc("S:Cs", CsPorts("NvMNotifyJobFinished:S", "NvMNotifyInitBlock:S", "NvMAdmin:S")), nameof(NvBlockDescriptorClientServerPortRoleNames)));
        }

        [Fact]
        public void NvBlockDataMappingUniqueness_ReportsAPortElementMappedTwice()
        {
            // D0 reads P/De and D1 write-reads it; the different kinds do not stop it counting as
            // mapped twice. The parameters name the component, port and element, and each child
            // names one of the descriptors.
            var finding = Assert.Single(Model.Run(NvSwc("P:Sr", @"""NvBlockDataMappings"": [ " + Mapping("ReadNvData", "P") + " ]",
                @"""NvBlockDataMappings"": [ " + Mapping("WrittenReadNvData", "P") + " ]"), nameof(NvBlockDataMappingUniqueness)));
            Assert.Equal(3401, finding.Message.MessageCode);
            Assert.Equal(new[] { "Nv", "Nv/P", "Sr/De" }, finding.Message.Parameters.Select(p => p.Text));
            Assert.Equal(new[] { "Nv/D0", "Nv/D1" }, finding.Message.ChildMessages.Select(c => c.Parameters[0].Text));

            // Two different ports, P and Q, plus a mapping with no variable reference, which is
            // not counted.
            Assert.Empty(Model.Run(NvSwc("P:Sr Q:Sr", @"""NvBlockDataMappings"": [ " + Mapping("ReadNvData", "P") + "," + Mapping("WrittenNvData", "Q") +
                @", { ""Type"": ""INvBlockDataMapping"" } ]"), nameof(NvBlockDataMappingUniqueness)));
        }

        [Fact]
        public void NoApplicationDataTypeForRamBlock_ReportsRamBlockOfApplicationType()
        {
            // A RAM block typed by application type App is reported on its descriptor.
            var finding = Assert.Single(Model.Run(NvSwc("", Ram("App")), nameof(NoApplicationDataTypeForRamBlock)));
            Assert.Equal(3398, finding.Message.MessageCode);
            Assert.Equal("D0", Element.NameOf(finding.Info.Element));

            // Both an implementation-typed RAM block and a descriptor without a RAM block pass.
            Assert.Empty(Model.Run(NvSwc("", Ram("Impl"), @"""Category"": ""NoRam"""), nameof(NoApplicationDataTypeForRamBlock)));
        }

        /// <summary>
        /// For "descriptor", the needs go into D0 of an NV component with no ports, and extra is
        /// ignored. Any other owner puts them in service dependency Dep of Swc's behavior Ib, with
        /// extra placed before ServiceNeeds, so extra must end in a comma.
        /// </summary>
        private static string Needs(string owner, string needs, string extra = "") => owner == "descriptor"
            ? NvSwc("", $@"""NvBlockNeeds"": {{ ""Type"": ""INvBlockNeeds"", ""Name"": ""Needs"", {needs} }}")
            : $@"[ {{ ""Type"": ""IAtomicSwComponentType"", ""Name"": ""Swc"", ""InternalBehaviors"": [ {{ ""Type"": ""ISwcInternalBehavior"", ""Name"": ""Ib"",
                ""ServiceDependencys"": [ {{ ""Type"": ""ISwcServiceDependency"", ""Name"": ""Dep"", {extra}
                ""ServiceNeeds"": {{ ""Type"": ""INvBlockNeeds"", ""Name"": ""Needs"", {needs} }} }} ] }} ] }} ]";

        [Fact]
        public void ExistenceOfNvBlockNeedsCyclicWritingPeriod_ReportsPeriodWithoutStoreCyclicAndBothSolutionsClearIt()
        {
            // The loop reloads the model on each pass because applying a solution changes it. i
            // picks solution 0, then 1, so both must exist and each must clear the finding on its
            // own.
            for (int i = 0; i < 2; i++)
            {
                // Model.Load yields one model object that both Run calls use, so the second Run
                // sees what Action changed.
                var model = Model.Load(Needs("descriptor", @"""CyclicWritingPeriod"": 0.5, ""StoreCyclic"": false"));
                var finding = Assert.Single(Model.Run(model, nameof(ExistenceOfNvBlockNeedsCyclicWritingPeriod)));
                Assert.Equal(3330, finding.Message.MessageCode);
                Assert.Equal("Needs", Element.NameOf(finding.Info.Element));
                finding.Info.Solutions[i].Action();
                Assert.Empty(Model.Run(model, nameof(ExistenceOfNvBlockNeedsCyclicWritingPeriod)));
            }

            // Needs owned by a dependency, with a period but no StoreCyclic given, produce a
            // finding with another code whose first parameter is the dependency's path.
            var other = Assert.Single(Model.Run(Needs("dependency", @"""CyclicWritingPeriod"": 0.5"), nameof(ExistenceOfNvBlockNeedsCyclicWritingPeriod)));
            Assert.NotEqual(3330, other.Message.MessageCode);
            Assert.Equal("Swc/Ib/Dep", other.Message.Parameters[0].Text);
            // StoreCyclic false without a period is not reported.
            Assert.Empty(Model.Run(Needs("descriptor", @"""StoreCyclic"": false"), nameof(ExistenceOfNvBlockNeedsCyclicWritingPeriod)));
        }

        [Fact]
        public void NvBlockNeedsValuesOfNDataSetsAndReliability_ReportsErrorCorrectionWithDataSetsOnTheOwner()
        {
            // Two data sets with ERROR_CORRECTION are reported on the owning dependency Dep, not
            // on the needs.
            var finding = Assert.Single(Model.Run(Needs("dependency", @"""NDataSets"": 2, ""Reliability"": ""ERROR_CORRECTION"""), nameof(NvBlockNeedsValuesOfNDataSetsAndReliability)));
            Assert.Equal(3080, finding.Message.MessageCode);
            Assert.Equal("Dep", Element.NameOf(finding.Info.Element));

            // Zero data sets, or a reliability other than ERROR_CORRECTION, give no finding.
            Assert.Empty(Model.Run(Needs("dependency", @"""NDataSets"": 0, ""Reliability"": ""ERROR_CORRECTION"""), nameof(NvBlockNeedsValuesOfNDataSetsAndReliability)));
            Assert.Empty(Model.Run(Needs("dependency", @"""NDataSets"": 2, ""Reliability"": ""LOW"""), nameof(NvBlockNeedsValuesOfNDataSetsAndReliability)));
        }

        [Fact]
        public void ValidationRuleRomBlockDefaultValue_ReportsRomBlocksWithoutDefaultValueAndMoreRomBlocksThanDataSets()
        {
            // Passed as Needs' extra, this gives Dep an assigned data with role defaultValue; its
            // trailing comma fits it in before ServiceNeeds.
            const string defaultValue = @"""AssignedDatas"": [ { ""Type"": ""IRoleBasedDataAssignment"", ""Role"": ""defaultValue"" } ],";
            // Two ROM blocks, one data set and no default value give two findings, in this code
            // order.
            Assert.Equal(new[] { 3626, 3642 }, Model.Run(Needs("dependency", @"""NRomBlocks"": 2, ""NDataSets"": 1"), nameof(ValidationRuleRomBlockDefaultValue)).Codes());
            // Adding the default value removes only 3626; 3642 remains for two ROM blocks against
            // one data set.
            Assert.Equal(new[] { 3642 }, Model.Run(Needs("dependency", @"""NRomBlocks"": 2, ""NDataSets"": 1", defaultValue), nameof(ValidationRuleRomBlockDefaultValue)).Codes());
            // Equal counts with a default value report nothing.
            Assert.Empty(Model.Run(Needs("dependency", @"""NRomBlocks"": 1, ""NDataSets"": 1", defaultValue), nameof(ValidationRuleRomBlockDefaultValue)));
            // needs not owned by a service dependency are not checked
            Assert.Empty(Model.Run(Needs("descriptor", @"""NRomBlocks"": 2, ""NDataSets"": 1"), nameof(ValidationRuleRomBlockDefaultValue)));
        }

        [Fact]
        public void EcuStateMgrUserNeedsPortRoles_ReportsEachAssignmentWithAnUnknownRole()
        {
            // Each space-separated token becomes a port assignment named after the token, whose
            // role is the token with leading underscores removed. "EcuM_Time Bad _" thus yields
            // three assignments, and only the one named Bad is reported.
            string Model_(string roles) => $@"[ {{ ""Type"": ""ISwcServiceDependency"", ""Name"": ""Dep"", ""ServiceNeeds"": {{ ""Type"": ""IEcuStateMgrUserNeeds"" }},
                ""AssignedPorts"": [ {string.Join(",", roles.Split(' ').Select(r => $@"{{ ""Type"": ""IRoleBasedPortAssignment"", ""Name"": ""{r}"", ""Role"": ""{r.TrimStart('_')}"" }}"))} ] }} ]";
            var finding = Assert.Single(Model.Run(Model_("EcuM_Time Bad _"), nameof(EcuStateMgrUserNeedsPortRoles)));
            Assert.Equal(3257, finding.Message.MessageCode);
            Assert.Equal("Bad", Element.NameOf(finding.Info.Element));
            // Needs not owned by a dependency have no assignments to check.
            Assert.Empty(Model.Run(@"[ { ""Type"": ""IEcuStateMgrUserNeeds"" } ]", nameof(EcuStateMgrUserNeedsPortRoles)));
        }

        [Fact]
        public void NvBlockDataMappingIntegrity_ReportsUnmappedNvDataAndDescriptorsWithoutMappings()
        {
            // Port Nv uses NvIf and D0 maps only N1, so the single child names the port and the
            // unmapped N2. Data's De is not NV data and is not named.
            var finding = Assert.Single(Model.Run(NvSwc("Nv:NvIf Data:Sr", Mappings(Mapping("ReadNvData", "Nv", "N1"))), nameof(NvBlockDataMappingIntegrity)));
            Assert.Equal(3356, finding.Message.MessageCode);
            Assert.Equal(new[] { "Nv/Nv", "NvIf/N2" }, Assert.Single(finding.Message.ChildMessages).Parameters.Select(p => p.Text));

            // A descriptor with no mappings at all is reported under another code.
            var none = Assert.Single(Model.Run(NvSwc("Nv:NvIf", @"""Category"": ""NoMappings"""), nameof(NvBlockDataMappingIntegrity)));
            Assert.NotEqual(3356, none.Message.MessageCode);
            // N2 mapped through its root variable in an implementation data type
            const string implRef = @"{ ""Type"": ""INvBlockDataMapping"", ""WrittenNvData"": { ""Type"": ""IAutosarVariableRef"",
                ""AutosarVariableInImplDatatype"": { ""Type"": ""IArVariableInImplementationDataInstanceRef"", ""RootVariableDataPrototypeRef"": ""N2"" } } }";
            Assert.Empty(Model.Run(NvSwc("Nv:NvIf", Mappings(Mapping("ReadNvData", "Nv", "N1"), implRef)), nameof(NvBlockDataMappingIntegrity)));
            // one mapping that reads N1 and writes N2 maps both
            const string writtenN2 = @"""WrittenNvData"": { ""Type"": ""IAutosarVariableRef"",
                ""AutosarVariableIref"": { ""Type"": ""IVariableInAtomicSWCTypeInstanceRef"", ""PortPrototypeRef"": ""Nv"", ""TargetDataPrototypeRef"": ""N2"" } },";
            // The ram slot of Mapping is used here to put WrittenNvData ahead of ReadNvData in one
            // mapping.
            Assert.Empty(Model.Run(NvSwc("Nv:NvIf", Mappings(Mapping("ReadNvData", "Nv", "N1", ram: writtenN2))), nameof(NvBlockDataMappingIntegrity)));
            // With no NV data port and no mappings, nothing is reported.
            Assert.Empty(Model.Run(NvSwc("Data:Sr", @"""Category"": ""NoMappings"""), nameof(NvBlockDataMappingIntegrity)));
        }

        [Fact]
        public void NvBlockDataMappingPortRoles_ReportsPortKindsForeignPortsTargetsAndRamBlockElements()
        {
            // Ports P, R and PR are provided, required and provided-required on Sr, and the RAM
            // block is UInt8. The six mappings read through required R, write through provided P,
            // write-read through R, read N1 (which Sr lacks), read port Other of component
            // Foreign, and read P without a RAM block element. [..^1] drops NvSwc's final ']' so
            // that Foreign can be appended.
            var findings = Model.Run(NvSwc("P:Sr R:Sr:R PR:Sr:PR", Ram("UInt8") + ", " + Mappings(
                Mapping("ReadNvData", "R", ram: RamElement), Mapping("WrittenNvData", "P", ram: RamElement), Mapping("WrittenReadNvData", "R", ram: RamElement),
                Mapping("ReadNvData", "P", target: "N1", ram: RamElement), Mapping("ReadNvData", "Other", ram: RamElement), Mapping("ReadNvData", "P")))[..^1] +
                @", { ""Type"": ""IAtomicSwComponentType"", ""Name"": ""Foreign"", ""Ports"": [ { ""Type"": ""IPPortPrototype"", ""Name"": ""Other"", ""ProvidedInterfaceTref"": ""Sr"" } ] } ]",
                nameof(NvBlockDataMappingPortRoles));
            var finding = Assert.Single(findings);
            Assert.Equal(3342, finding.Message.MessageCode);
            // One finding, with one child per faulty mapping in the order the mappings are listed.
            Assert.Equal(new[] { 3345, 3343, 3344, 3354, 3353, 3400 }, finding.Message.ChildMessages.Select(c => c.MessageCode));

            // Reading through P, writing through R and write-reading through PR, each with a RAM
            // element, are all accepted.
            Assert.Empty(Model.Run(NvSwc("P:Sr R:Sr:R PR:Sr:PR", Ram("UInt8") + ", " + Mappings(Mapping("ReadNvData", "P", ram: RamElement),
                Mapping("WrittenNvData", "R", ram: RamElement), Mapping("WrittenReadNvData", "PR", ram: RamElement))), nameof(NvBlockDataMappingPortRoles)));
        }

        [Fact]
        public void NvRamBlockCompatibleToDataPrototype_ReportsMappingsWhoseRamBlockDoesNotFitThePortData()
        {
            // Model_ types the RAM block and, by replacing De's name text, gives De the type
            // deType; the mapping ties P/De to the RAM block.
            string Model_(string ramType, string deType) => NvSwc("P:Sr", Ram(ramType) + ", " + Mappings(Mapping("ReadNvData", "P", ram: RamElement))).Replace(
                @"""Name"": ""De"" }", $@"""Name"": ""De"", ""TypeTref"": ""{deType}"" }}");
            // UInt8 against UInt16 gives one finding whose one child has one child of its own.
            var finding = Assert.Single(Model.Run(Model_("UInt8", "UInt16"), nameof(NvRamBlockCompatibleToDataPrototype)));
            Assert.Equal(3230, finding.Message.MessageCode);
            Assert.Single(Assert.Single(finding.Message.ChildMessages).ChildMessages);

            // A RAM block of application type is not compared.
            Assert.Empty(Model.Run(Model_("App", "UInt16"), nameof(NvRamBlockCompatibleToDataPrototype)));
            // UInt8 and Byte both use base type u8, so they are compatible though their names
            // differ.
            Assert.Empty(Model.Run(Model_("UInt8", "Byte"), nameof(NvRamBlockCompatibleToDataPrototype)));
        }

        [Fact]
        public void CompatibilityOfImplementationDataTypesForRAMAndROMBlock_ReportsIncompatibleImplementationTypes()
        {
            // Blocks adds a ROM block of type rom next to a RAM block of type ram.
            string Blocks(string ram, string rom) => Ram(ram) + $@", ""RomBlock"": {{ ""Type"": ""IParameterDataPrototype"", ""Name"": ""Rom"", ""TypeTref"": ""{rom}"" }}";
            // A UInt8 RAM block against a UInt16 ROM block gives one finding with one child.
            var finding = Assert.Single(Model.Run(NvSwc("", Blocks("UInt8", "UInt16")), nameof(CompatibilityOfImplementationDataTypesForRAMAndROMBlock)));
            Assert.Equal(3093, finding.Message.MessageCode);
            Assert.Single(finding.Message.ChildMessages);

            // D0 pairs UInt8 with Byte, D1 has an application-typed RAM block, and D2 has only a
            // RAM block; none of them is reported.
            Assert.Empty(Model.Run(NvSwc("", Blocks("UInt8", "Byte"), Blocks("App", "UInt16"), Ram("UInt8")), nameof(CompatibilityOfImplementationDataTypesForRAMAndROMBlock)));
        }
    }
}
