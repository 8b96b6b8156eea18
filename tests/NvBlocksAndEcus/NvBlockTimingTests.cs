/*
 * Tests two rules on an NV block component whose descriptor D writes N1 through port RNv.
 * NvBlockDescriptorTimingEventAvailable is about the descriptor's timing event reference and
 * cyclic storing; RunnableTimingEventNvBlockDescriptor is about the runnable Run that has to
 * receive the data. NvSwc builds each case from the needs, the optional TimingEventRef, Run's data
 * receive points and extra events. Where a solution is tested, the model is loaded once, the
 * solution's Action edits it in place, and a second run on it must find nothing.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ServiceNeeds;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.NvBlockComponent;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior;
using Xunit;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.NvBlocksAndEcus
{
    public class NvBlockTimingTests
    {
        /// <summary>
        /// Used as a data receive point, this makes Run read N1 through RNv; the 3407 and 3520
        /// cases leave it out.
        /// </summary>
        private const string Read = @"{ ""Type"": ""IVariableAccess"", ""Name"": ""Read"", ""AccessedVariable"": { ""Type"": ""IAutosarVariableRef"",
            ""AutosarVariableIref"": { ""Type"": ""IVariableInAtomicSWCTypeInstanceRef"", ""PortPrototypeRef"": ""RNv"", ""TargetDataPrototypeRef"": ""N1"" } } }";

        /// <summary>An NV block component whose descriptor writes N1 of port RNv, with a runnable Run (its data receive
        /// points given) and the given events of the behavior; the descriptor's needs and timing event reference given.</summary>
        private static string NvSwc(string needs, string timingEvent = "", string reads = "", string events = "") => $@"[
            {{ ""Type"": ""INvDataInterface"", ""Name"": ""NvIf"", ""NvDatas"": [ {{ ""Type"": ""IVariableDataPrototype"", ""Name"": ""N1"" }} ] }},
            {{ ""Type"": ""INvBlockSwComponentType"", ""Name"": ""Nv"", ""Ports"": [ {{ ""Type"": ""IRPortPrototype"", ""Name"": ""RNv"", ""RequiredInterfaceTref"": ""NvIf"" }} ],
              ""InternalBehaviors"": [ {{ ""Type"": ""ISwcInternalBehavior"", ""Name"": ""Ib"",
                ""Runnables"": [ {{ ""Type"": ""IRunnableEntity"", ""Name"": ""Run"", ""DataReceivePointByArguments"": [ {reads} ] }} ],
                ""Events"": [ {{ ""Type"": ""ITimingEvent"", ""Name"": ""Te"", ""StartOnEventRef"": ""Run"", ""Period"": 1.0 }} {events} ] }} ],
              ""NvBlockDescriptors"": [ {{ ""Type"": ""INvBlockDescriptor"", ""Name"": ""D"", {timingEvent}
                ""NvBlockNeeds"": {{ ""Type"": ""INvBlockNeeds"", ""Name"": ""Needs"", {needs} }},
                ""NvBlockDataMappings"": [ {{ ""Type"": ""INvBlockDataMapping"", ""WrittenNvData"": {{ ""Type"": ""IAutosarVariableRef"",
                  ""AutosarVariableIref"": {{ ""Type"": ""IVariableInAtomicSWCTypeInstanceRef"", ""PortPrototypeRef"": ""RNv"", ""TargetDataPrototypeRef"": ""N1"" }} }} }} ] }} ] }},
            {{ ""Type"": ""ISwcInternalBehavior"", ""Name"": ""Foreign"", ""Events"": [ {{ ""Type"": ""ITimingEvent"", ""Name"": ""ForeignTe"" }} ] }} ]";

        /// <summary>
        /// The trailing comma fits the slot before NvBlockNeeds; Te is Nv's own timing event, with
        /// a period of 1.0.
        /// </summary>
        private const string TimingRef = @"""TimingEventRef"": ""Te"",";

        [Fact]
        public void NvBlockDescriptorTimingEventAvailable_ReportsStoreCyclicAndItsSolutionSetsIt()
        {
            var model = Model.Load(NvSwc(@"""StoreCyclic"": false", TimingRef, Read));
            var finding = Assert.Single(Model.Run(model, nameof(NvBlockDescriptorTimingEventAvailable)));
            Assert.Equal(3331, finding.Message.MessageCode);
            // Single demands exactly one solution; its Action switches StoreCyclic on, which
            // clears the finding.
            finding.Info.Solutions.Single().Action();
            Assert.True(model.Named<INvBlockNeeds>("Needs").StoreCyclic.Value);
            Assert.Empty(Model.Run(model, nameof(NvBlockDescriptorTimingEventAvailable)));

            // StoreCyclic true without a reference gives 3404, and false without one gives
            // nothing, so both mismatched pairings are reported.
            Assert.Equal(new[] { 3404 }, Model.Run(NvSwc(@"""StoreCyclic"": true"), nameof(NvBlockDescriptorTimingEventAvailable)).Codes());
            Assert.Empty(Model.Run(NvSwc(@"""StoreCyclic"": false"), nameof(NvBlockDescriptorTimingEventAvailable)));
        }

        [Fact]
        public void NvBlockDescriptorTimingEventAvailable_ReportsShortPeriodForeignEventAndMissingReadsWhichItsSolutionCreates()
        {
            // A writing period of 0.5 against Te's 1.0 gives 3406; the period of 2 further down
            // does not.
            Assert.Equal(new[] { 3406 }, Model.Run(NvSwc(@"""StoreCyclic"": true, ""CyclicWritingPeriod"": 0.5", TimingRef, Read), nameof(NvBlockDescriptorTimingEventAvailable)).Codes());
            // ForeignTe sits in the separate behavior Foreign, and the one finding for it carries
            // some other code.
            var foreign = Assert.Single(Model.Run(NvSwc(@"""StoreCyclic"": true", @"""TimingEventRef"": ""ForeignTe"","), nameof(NvBlockDescriptorTimingEventAvailable)));
            Assert.NotEqual(3406, foreign.Message.MessageCode);

            var model = Model.Load(NvSwc(@"""StoreCyclic"": true, ""CyclicWritingPeriod"": 2", TimingRef));
            var finding = Assert.Single(Model.Run(model, nameof(NvBlockDescriptorTimingEventAvailable)));
            Assert.Equal(3407, finding.Message.MessageCode);
            // The child names the port and the NV data that Run does not read yet.
            Assert.Equal(new[] { "Nv/RNv", "NvIf/N1" }, Assert.Single(finding.Message.ChildMessages).Parameters.Select(p => p.Text));
            finding.Info.Solutions.Single().Action();
            // The solution adds one data receive point to Run, with its instance reference filled
            // in.
            Assert.NotNull(Assert.Single(model.Named<IRunnableEntity>("Run").DataReceivePointByArguments).AccessedVariable.Value.AutosarVariableIref.Value);
            Assert.Empty(Model.Run(model, nameof(NvBlockDescriptorTimingEventAvailable)));
        }

        [Fact]
        public void RunnableTimingEventNvBlockDescriptor_ReportsMissingReceivingRunnableOrDataReceivedEvent()
        {
            // The leading comma is there because this is appended after Te in Events; it is a data
            // received event that starts Run.
            const string received = @", { ""Type"": ""IDataReceivedEvent"", ""StartOnEventRef"": ""Run"" }";
            Assert.Equal(new[] { 3520 }, Model.Run(NvSwc(@"""StoreImmediate"": true"), nameof(RunnableTimingEventNvBlockDescriptor)).Codes());
            var finding = Assert.Single(Model.Run(NvSwc(@"""StoreOnChange"": true", reads: Read), nameof(RunnableTimingEventNvBlockDescriptor)));
            Assert.Equal(3364, finding.Message.MessageCode);
            // Parameter 1 is the runnable that reads the data without a data received event.
            Assert.Equal("Nv/Ib/Run", finding.Message.Parameters[1].Text);

            Assert.Empty(Model.Run(NvSwc(@"""StoreAtShutdown"": true", reads: Read, events: received), nameof(RunnableTimingEventNvBlockDescriptor)));
            // StoreCyclic alone gives nothing, even though Run reads nothing.
            Assert.Empty(Model.Run(NvSwc(@"""StoreCyclic"": true"), nameof(RunnableTimingEventNvBlockDescriptor)));
        }
    }
}
