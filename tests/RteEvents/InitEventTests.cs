/*
 * Tests four rules about init events against one behavior. Each runnable in it has one
 * distinguishing trait: wait points, asynchronous result points, a non-zero minimum start
 * interval, or none. Each test loads its own model from the same JSON, so solutions run in one
 * test do not affect another. InitNothing starts no runnable and is not expected in any finding.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using Xunit;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.RteEvents
{
    public class InitEventTests
    {
        /// <summary>
        /// Each runnable differs from Plain in one property only, so each rule should report just
        /// the event that starts its matching runnable. InitPlain alone carries mode disablings,
        /// two of them.
        /// </summary>
        private const string Behavior = """
            [ { "Type": "ISwcInternalBehavior", "Name": "Ib",
                "Runnables": [ { "Type": "IRunnableEntity", "Name": "Waiting", "MinimumStartInterval": 0, "WaitPoints": [ { "Type": "IWaitPoint" } ] },
                               { "Type": "IRunnableEntity", "Name": "Async", "MinimumStartInterval": 0,
                                 "AsynchronousServerCallResultPoints": [ { "Type": "IAsynchronousServerCallResultPoint" } ] },
                               { "Type": "IRunnableEntity", "Name": "Slow", "MinimumStartInterval": 0.5 },
                               { "Type": "IRunnableEntity", "Name": "Plain", "MinimumStartInterval": 0 } ],
                "Events": [ { "Type": "IInitEvent", "Name": "InitWaiting", "StartOnEventRef": "Waiting" },
                            { "Type": "IInitEvent", "Name": "InitAsync", "StartOnEventRef": "Async" },
                            { "Type": "IInitEvent", "Name": "InitSlow", "StartOnEventRef": "Slow" },
                            { "Type": "IInitEvent", "Name": "InitPlain", "StartOnEventRef": "Plain",
                              "DisabledModeIrefs": [ { "Type": "IRModeInAtomicSwcInstanceRef" }, { "Type": "IRModeInAtomicSwcInstanceRef" } ] },
                            { "Type": "IInitEvent", "Name": "InitNothing" } ] } ]
            """;

        [Fact]
        public void NoModeDisablingForInitEvents_ReportsDisablingsAndItsSolutionRemovesThem()
        {
            var model = Model.Load(Behavior);

            var finding = Assert.Single(Model.Run(model, nameof(NoModeDisablingForInitEvents)));
            Assert.Equal(1031, finding.Message.MessageCode);
            Assert.Equal("InitPlain", Element.NameOf(finding.Info.Element));
            // The rule offers exactly one solution, and running it removes both disabled mode
            // references of InitPlain at once.
            Assert.Single(finding.Info.Solutions).Action();
            Assert.Empty(model.Named<IInitEvent>("InitPlain").DisabledModeIrefs);
            Assert.Empty(Model.Run(model, nameof(NoModeDisablingForInitEvents)));
        }

        [Fact]
        public void RunnableEntityTriggeredByInitEvent_ReportsWaitPointsAndAsynchronousResultPointsOfTheStartedRunnable()
        {
            var model = Model.Load(Behavior);

            // Wait points and asynchronous result points are checked by two separate rules. Each
            // should give one finding, at the event that starts the matching runnable.
            var waiting = Assert.Single(Model.Run(model, nameof(RunnableEntityTriggeredByInitEventShallNotHaveWaitPoints)));
            var async = Assert.Single(Model.Run(model, nameof(RunnableEntityTriggeredByInitEventShallNotHaveAsynchronousServerCallResultPoints)));

            Assert.Equal((1041, "InitWaiting"), (waiting.Message.MessageCode, Element.NameOf(waiting.Info.Element)));
            Assert.Equal((1043, "InitAsync"), (async.Message.MessageCode, Element.NameOf(async.Info.Element)));
        }

        [Fact]
        public void ValueOfMinimumStartIntervalForRunnableEntityTriggeredByInitEvent_ReportsANonZeroIntervalAndItsSolutionSetsZero()
        {
            var model = Model.Load(Behavior);

            // Only InitSlow is reported, because Slow has an interval of 0.5. The solution changes
            // the runnable, not the event, so the next check reads the MinimumStartInterval of
            // Slow.
            var finding = Assert.Single(Model.Run(model, nameof(ValueOfMinimumStartIntervalForRunnableEntityTriggeredByInitEvent)));
            Assert.Equal((1042, "InitSlow"), (finding.Message.MessageCode, Element.NameOf(finding.Info.Element)));
            Assert.Single(finding.Info.Solutions).Action();
            Assert.Equal(0, model.Named<IRunnableEntity>("Slow").MinimumStartInterval.Value);
            Assert.Empty(Model.Run(model, nameof(ValueOfMinimumStartIntervalForRunnableEntityTriggeredByInitEvent)));
        }
    }
}
