using System.Linq;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ServiceNeeds;
using Xunit;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.NvBlocksAndEcus
{
    /// <summary>
    /// Tests for NvBlockNeedsPortAndDataRoles on the port and data roles of a service dependency
    /// with NV block needs.
    /// </summary>
    public class NvBlockNeedsRolesTests
    {
        /// <summary>A behavior Ib (with a PIM and a parameter) whose service dependency with NV block needs assigns the given ports and data;
        /// a second behavior Other holds a PIM and a parameter too.</summary>
        private static string Model_(string ports, string datas) => $@"[
            {{ ""Type"": ""ISwcInternalBehavior"", ""Name"": ""Other"", ""PerInstanceMemorys"": [ {{ ""Type"": ""IPerInstanceMemory"", ""Name"": ""OtherPim"" }} ],
              ""PerInstanceParameters"": [ {{ ""Type"": ""IParameterDataPrototype"", ""Name"": ""OtherPar"" }} ] }},
            {{ ""Type"": ""ISwcInternalBehavior"", ""Name"": ""Ib"", ""PerInstanceMemorys"": [ {{ ""Type"": ""IPerInstanceMemory"", ""Name"": ""Pim"" }} ],
              ""PerInstanceParameters"": [ {{ ""Type"": ""IParameterDataPrototype"", ""Name"": ""Par"" }} ],
              ""ServiceDependencys"": [ {{ ""Type"": ""ISwcServiceDependency"", ""Name"": ""Dep"", ""ServiceNeeds"": {{ ""Type"": ""INvBlockNeeds"", ""Name"": ""Needs"" }},
                ""AssignedPorts"": [ {string.Join(",", ports.Split(' ', System.StringSplitOptions.RemoveEmptyEntries).Select(r => $@"{{ ""Type"": ""IRoleBasedPortAssignment"", ""Role"": ""{r}"" }}"))} ],
                ""AssignedDatas"": [ {datas} ] }} ] }} ]";

        /// <summary>
        /// A null pim or parameter leaves that reference out, so an assignment can carry both, one
        /// or neither.
        /// </summary>
        private static string Data(string role, string pim = null, string parameter = null) => $@"{{ ""Type"": ""IRoleBasedDataAssignment"", ""Role"": ""{role}""" +
            (pim == null ? "" : $@", ""UsedPimRef"": ""{pim}""") +
            (parameter == null ? "" : $@", ""UsedParameterElement"": {{ ""Type"": ""IAutosarParameterRef"", ""LocalParameterRef"": ""{parameter}"" }}") + " }";

        /// <summary>
        /// Ports are space-separated roles, each becoming an assignment with a role only. The
        /// result has one entry per finding with its child count, so { 2 } means a single finding
        /// with two children.
        /// </summary>
        private static int[] ChildCounts(string ports, string datas) =>
            Model.Run(Model_(ports, datas), nameof(NvBlockNeedsPortAndDataRoles)).Select(f => f.Message.ChildMessages.Count).ToArray();

        [Fact]
        public void NvBlockNeedsPortAndDataRoles_WarnsWithoutConnectionAndReportsWrongRolesPerUseCase()
        {
            // No port and no data assignments give warning 3276 on the needs element itself.
            var warning = Assert.Single(Model.Run(Model_("", ""), nameof(NvBlockNeedsPortAndDataRoles)));
            Assert.Equal(3276, warning.Message.MessageCode);
            Assert.Equal("Needs", Element.NameOf(warning.Info.Element));

            // NV data of an NV block component: a wrong port role and a data assignment
            var finding = Assert.Single(Model.Run(Model_("NvDataPort Bad", Data("ramBlock", "Pim")), nameof(NvBlockNeedsPortAndDataRoles)));
            Assert.NotEqual(3276, finding.Message.MessageCode);
            // The two children are the port with role Bad and the ramBlock data assignment.
            Assert.Equal(2, finding.Message.ChildMessages.Count);
            // mirror interface: only default values, taken from a local parameter of the behavior
            Assert.Equal(new[] { 2 }, ChildCounts("NvMMirror", Data("ramBlock", "Pim") + "," + Data("defaultValue", parameter: "OtherPar")));
            // A service port next to the mirror port is accepted, as is a default value from Ib's
            // own Par.
            Assert.Empty(Model.Run(Model_("NvMMirror NvMService", Data("defaultValue", parameter: "Par")), nameof(NvBlockNeedsPortAndDataRoles)));
        }

        [Fact]
        public void NvBlockNeedsPortAndDataRoles_ChecksRamBlockAndDefaultValueAssignmentsOfRamMirrors()
        {
            // Service and admin ports with a ramBlock from Ib's own Pim and a default value from
            // its own Par give no finding.
            Assert.Empty(Model.Run(Model_("NvMService NvMAdmin", Data("ramBlock", "Pim") + "," + Data("defaultValue", parameter: "Par")), nameof(NvBlockNeedsPortAndDataRoles)));
            // foreign PIM plus a parameter reference; default value with a PIM and without a parameter; a wrong data role
            Assert.Equal(new[] { 5 }, ChildCounts("", Data("ramBlock", "OtherPim", "Par") + "," + Data("defaultValue", "Pim") + "," + Data("initValue")));
            // a RAM block with neither PIM nor variable; a service port with a wrong role
            Assert.Equal(new[] { 2 }, ChildCounts("NvMService Bad", Data("ramBlock")));
        }
    }
}
