using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ServiceNeeds;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ServiceNeeds;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.NvBlockComponent;
using Xunit;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Area12
{
    public class NvBlockComponentTests
    {
        private const string Types = @"{ ""Type"": ""IClientServerInterface"", ""Name"": ""Cs"" },
            { ""Type"": ""ISenderReceiverInterface"", ""Name"": ""Sr"", ""DataElements"": [ { ""Type"": ""IVariableDataPrototype"", ""Name"": ""De"" } ] },
            { ""Type"": ""IApplicationPrimitiveDataType"", ""Name"": ""App"" }, { ""Type"": ""IImplementationDataType"", ""Name"": ""Impl"" }";

        /// <summary>An NV block component with the given ports (name:interface) and descriptors, with the interfaces and types above.</summary>
        private static string NvSwc(string ports, params string[] descriptors) => $@"[ {Types},
            {{ ""Type"": ""INvBlockSwComponentType"", ""Name"": ""Nv"", ""Ports"": [ {string.Join(",", ports.Split(' ', System.StringSplitOptions.RemoveEmptyEntries).Select(p =>
                $@"{{ ""Type"": ""IPPortPrototype"", ""Name"": ""{p.Split(':')[0]}"", ""ProvidedInterfaceTref"": ""{p.Split(':')[1]}"" }}"))} ],
              ""NvBlockDescriptors"": [ {string.Join(",", descriptors.Select((d, i) => $@"{{ ""Type"": ""INvBlockDescriptor"", ""Name"": ""D{i}"", {d} }}"))} ] }} ]";

        private static string CsPorts(params string[] assignments) => @"""ClientServerPorts"": [ " + string.Join(",", assignments.Select(a =>
            $@"{{ ""Type"": ""IRoleBasedPortAssignment"", ""Role"": ""{a.Split(':')[0]}"", ""PortPrototypeRef"": ""{a.Split(':')[1]}"" }}")) + " ]";

        private static string Mapping(string kind, string port) => $@"{{ ""Type"": ""INvBlockDataMapping"", ""{kind}"": {{ ""Type"": ""IAutosarVariableRef"",
            ""AutosarVariableIref"": {{ ""Type"": ""IVariableInAtomicSWCTypeInstanceRef"", ""PortPrototypeRef"": ""{port}"", ""TargetDataPrototypeRef"": ""De"" }} }} }}";

        [Fact]
        public void ClientServerPortRolesIntegrity_ReportsClientServerPortsNoDescriptorAssigns()
        {
            var finding = Assert.Single(Model.Run(NvSwc("S:Cs Free:Cs Data:Sr", CsPorts("NvMService:S")), nameof(ClientServerPortRolesIntegrity)));
            Assert.Equal(3332, finding.Message.MessageCode);
            Assert.Equal("Nv", Element.NameOf(finding.Info.Element));
            Assert.Equal("Nv/Free", Assert.Single(finding.Message.ChildMessages).Parameters[0].Text);

            Assert.Empty(Model.Run(NvSwc("S:Cs Data:Sr", CsPorts("NvMService:S")), nameof(ClientServerPortRolesIntegrity)));
            Assert.Empty(Model.Run(NvSwc(""), nameof(ClientServerPortRolesIntegrity)));
        }

        [Fact]
        public void ClientServerPortRoleUniqueness_ReportsPortsAssignedTwiceAcrossDescriptors()
        {
            var finding = Assert.Single(Model.Run(NvSwc("S:Cs T:Cs", CsPorts("NvMService:S", "NvMAdmin:T"), CsPorts("NvMService:S")), nameof(ClientServerPortRoleUniqueness)));
            Assert.Equal(3338, finding.Message.MessageCode);
            Assert.Equal("Nv/S", Assert.Single(finding.Message.ChildMessages).Parameters[0].Text);

            Assert.Empty(Model.Run(NvSwc("S:Cs T:Cs", CsPorts("NvMService:S"), CsPorts("NvMService:T")), nameof(ClientServerPortRoleUniqueness)));
        }

        [Fact]
        public void NvBlockDescriptorClientServerPortRoleNames_ReportsUnknownRolesAsChildren()
        {
            var finding = Assert.Single(Model.Run(NvSwc("S:Cs", CsPorts("NvMService:S", "Wrong:S", "NvMMirror:S")), nameof(NvBlockDescriptorClientServerPortRoleNames)));
            Assert.Equal(3242, finding.Message.MessageCode);
            Assert.Equal("D0", Element.NameOf(finding.Info.Element));
            Assert.Equal("Wrong", Assert.Single(finding.Message.ChildMessages).Parameters[1].Text);

            Assert.Empty(Model.Run(NvSwc("S:Cs", CsPorts("NvMNotifyJobFinished:S", "NvMNotifyInitBlock:S", "NvMAdmin:S")), nameof(NvBlockDescriptorClientServerPortRoleNames)));
        }

        [Fact]
        public void NvBlockDataMappingUniqueness_ReportsAPortElementMappedTwice()
        {
            var finding = Assert.Single(Model.Run(NvSwc("P:Sr", @"""NvBlockDataMappings"": [ " + Mapping("ReadNvData", "P") + " ]",
                @"""NvBlockDataMappings"": [ " + Mapping("WrittenReadNvData", "P") + " ]"), nameof(NvBlockDataMappingUniqueness)));
            Assert.Equal(3401, finding.Message.MessageCode);
            Assert.Equal(new[] { "Nv", "Nv/P", "Sr/De" }, finding.Message.Parameters.Select(p => p.Text));
            Assert.Equal(new[] { "Nv/D0", "Nv/D1" }, finding.Message.ChildMessages.Select(c => c.Parameters[0].Text));

            Assert.Empty(Model.Run(NvSwc("P:Sr Q:Sr", @"""NvBlockDataMappings"": [ " + Mapping("ReadNvData", "P") + "," + Mapping("WrittenNvData", "Q") +
                @", { ""Type"": ""INvBlockDataMapping"" } ]"), nameof(NvBlockDataMappingUniqueness)));
        }

        [Fact]
        public void NoApplicationDataTypeForRamBlock_ReportsRamBlockOfApplicationType()
        {
            string Ram(string type) => $@"""RamBlock"": {{ ""Type"": ""IVariableDataPrototype"", ""Name"": ""Ram"", ""TypeTref"": ""{type}"" }}";
            var finding = Assert.Single(Model.Run(NvSwc("", Ram("App")), nameof(NoApplicationDataTypeForRamBlock)));
            Assert.Equal(3398, finding.Message.MessageCode);
            Assert.Equal("D0", Element.NameOf(finding.Info.Element));

            Assert.Empty(Model.Run(NvSwc("", Ram("Impl"), @"""Category"": ""NoRam"""), nameof(NoApplicationDataTypeForRamBlock)));
        }

        private static string Needs(string owner, string needs, string extra = "") => owner == "descriptor"
            ? NvSwc("", $@"""NvBlockNeeds"": {{ ""Type"": ""INvBlockNeeds"", ""Name"": ""Needs"", {needs} }}")
            : $@"[ {{ ""Type"": ""IAtomicSwComponentType"", ""Name"": ""Swc"", ""InternalBehaviors"": [ {{ ""Type"": ""ISwcInternalBehavior"", ""Name"": ""Ib"",
                ""ServiceDependencys"": [ {{ ""Type"": ""ISwcServiceDependency"", ""Name"": ""Dep"", {extra}
                ""ServiceNeeds"": {{ ""Type"": ""INvBlockNeeds"", ""Name"": ""Needs"", {needs} }} }} ] }} ] }} ]";

        [Fact]
        public void ExistenceOfNvBlockNeedsCyclicWritingPeriod_ReportsPeriodWithoutStoreCyclicAndBothSolutionsClearIt()
        {
            for (int i = 0; i < 2; i++)
            {
                var model = Model.Load(Needs("descriptor", @"""CyclicWritingPeriod"": 0.5, ""StoreCyclic"": false"));
                var finding = Assert.Single(Model.Run(model, nameof(ExistenceOfNvBlockNeedsCyclicWritingPeriod)));
                Assert.Equal(3330, finding.Message.MessageCode);
                Assert.Equal("Needs", Element.NameOf(finding.Info.Element));
                finding.Info.Solutions[i].Action();
                Assert.Empty(Model.Run(model, nameof(ExistenceOfNvBlockNeedsCyclicWritingPeriod)));
            }

            var other = Assert.Single(Model.Run(Needs("dependency", @"""CyclicWritingPeriod"": 0.5"), nameof(ExistenceOfNvBlockNeedsCyclicWritingPeriod)));
            Assert.NotEqual(3330, other.Message.MessageCode);
            Assert.Equal("Swc/Ib/Dep", other.Message.Parameters[0].Text);
            Assert.Empty(Model.Run(Needs("descriptor", @"""StoreCyclic"": false"), nameof(ExistenceOfNvBlockNeedsCyclicWritingPeriod)));
        }

        [Fact]
        public void NvBlockNeedsValuesOfNDataSetsAndReliability_ReportsErrorCorrectionWithDataSetsOnTheOwner()
        {
            var finding = Assert.Single(Model.Run(Needs("dependency", @"""NDataSets"": 2, ""Reliability"": ""ERROR_CORRECTION"""), nameof(NvBlockNeedsValuesOfNDataSetsAndReliability)));
            Assert.Equal(3080, finding.Message.MessageCode);
            Assert.Equal("Dep", Element.NameOf(finding.Info.Element));

            Assert.Empty(Model.Run(Needs("dependency", @"""NDataSets"": 0, ""Reliability"": ""ERROR_CORRECTION"""), nameof(NvBlockNeedsValuesOfNDataSetsAndReliability)));
            Assert.Empty(Model.Run(Needs("dependency", @"""NDataSets"": 2, ""Reliability"": ""ERROR_DETECTION"""), nameof(NvBlockNeedsValuesOfNDataSetsAndReliability)));
        }

        [Fact]
        public void ValidationRuleRomBlockDefaultValue_ReportsRomBlocksWithoutDefaultValueAndMoreRomBlocksThanDataSets()
        {
            const string defaultValue = @"""AssignedDatas"": [ { ""Type"": ""IRoleBasedDataAssignment"", ""Role"": ""defaultValue"" } ],";
            Assert.Equal(new[] { 3626, 3642 }, Model.Run(Needs("dependency", @"""NRomBlocks"": 2, ""NDataSets"": 1"), nameof(ValidationRuleRomBlockDefaultValue)).Codes());
            Assert.Equal(new[] { 3642 }, Model.Run(Needs("dependency", @"""NRomBlocks"": 2, ""NDataSets"": 1", defaultValue), nameof(ValidationRuleRomBlockDefaultValue)).Codes());
            Assert.Empty(Model.Run(Needs("dependency", @"""NRomBlocks"": 1, ""NDataSets"": 1", defaultValue), nameof(ValidationRuleRomBlockDefaultValue)));
            // needs not owned by a service dependency are not checked
            Assert.Empty(Model.Run(Needs("descriptor", @"""NRomBlocks"": 2, ""NDataSets"": 1"), nameof(ValidationRuleRomBlockDefaultValue)));
        }

        [Fact]
        public void EcuStateMgrUserNeedsPortRoles_ReportsEachAssignmentWithAnUnknownRole()
        {
            string Model_(string roles) => $@"[ {{ ""Type"": ""ISwcServiceDependency"", ""Name"": ""Dep"", ""ServiceNeeds"": {{ ""Type"": ""IEcuStateMgrUserNeeds"" }},
                ""AssignedPorts"": [ {string.Join(",", roles.Split(' ').Select(r => $@"{{ ""Type"": ""IRoleBasedPortAssignment"", ""Name"": ""{r}"", ""Role"": ""{r.TrimStart('_')}"" }}"))} ] }} ]";
            var finding = Assert.Single(Model.Run(Model_("EcuM_Time Bad _"), nameof(EcuStateMgrUserNeedsPortRoles)));
            Assert.Equal(3257, finding.Message.MessageCode);
            Assert.Equal("Bad", Element.NameOf(finding.Info.Element));
            Assert.Empty(Model.Run(@"[ { ""Type"": ""IEcuStateMgrUserNeeds"" } ]", nameof(EcuStateMgrUserNeedsPortRoles)));
        }
    }
}
