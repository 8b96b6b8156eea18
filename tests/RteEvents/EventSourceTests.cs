/*
 * Runs five event rules over one shared model of two internal behaviors and checks which events
 * each rule reports. Ib has one runnable with a write access, a send point and an asynchronous
 * result point. Ib2 has the same under other names. Found runs a rule, given by its class name,
 * and turns each finding into a string of the form name:code. Each test then compares these
 * strings, in order, with the expected list.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior;
using Xunit;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.RteEvents
{
    public class EventSourceTests
    {
        // Ib's events reference accesses and points of its own runnable and of the runnable of Ib2.
        private const string Behaviors = """
            [ { "Type": "ISwcInternalBehavior", "Name": "Ib",
                "Runnables": [ { "Type": "IRunnableEntity", "Name": "Run",
                  "DataWriteAccesss": [ { "Type": "IVariableAccess", "Name": "Write", "AccessedVariable": { "Type": "IAutosarVariableRef" } } ],
                  "DataSendPoints": [ { "Type": "IVariableAccess", "Name": "Send", "AccessedVariable": { "Type": "IAutosarVariableRef" } } ],
                  "AsynchronousServerCallResultPoints": [ { "Type": "IAsynchronousServerCallResultPoint", "Name": "Result" } ] } ],
                "Events": [ { "Type": "IDataWriteCompletedEvent", "Name": "WriteOwn", "EventSourceRef": "Write" },
                            { "Type": "IDataWriteCompletedEvent", "Name": "WriteOfSend", "EventSourceRef": "Send" },
                            { "Type": "IDataWriteCompletedEvent", "Name": "WriteForeign", "EventSourceRef": "Write2" },
                            { "Type": "IDataWriteCompletedEvent", "Name": "WriteUnbound" },
                            { "Type": "IDataSendCompletedEvent", "Name": "SendOwn", "EventSourceRef": "Send" },
                            { "Type": "IDataSendCompletedEvent", "Name": "SendForeign", "EventSourceRef": "Send2" },
                            { "Type": "IAsynchronousServerCallReturnsEvent", "Name": "ReturnsOwn", "EventSourceRef": "Result" },
                            { "Type": "IAsynchronousServerCallReturnsEvent", "Name": "ReturnsForeign", "EventSourceRef": "Result2" },
                            { "Type": "ITimingEvent", "Name": "StartsOwn", "StartOnEventRef": "Run" },
                            { "Type": "ITimingEvent", "Name": "StartsForeign", "StartOnEventRef": "Run2" },
                            { "Type": "ISwcModeManagerErrorEvent", "Name": "ManagerError" } ] },
              { "Type": "ISwcInternalBehavior", "Name": "Ib2",
                "Runnables": [ { "Type": "IRunnableEntity", "Name": "Run2",
                  "DataWriteAccesss": [ { "Type": "IVariableAccess", "Name": "Write2", "AccessedVariable": { "Type": "IAutosarVariableRef" } } ],
                  "DataSendPoints": [ { "Type": "IVariableAccess", "Name": "Send2", "AccessedVariable": { "Type": "IAutosarVariableRef" } } ],
                  "AsynchronousServerCallResultPoints": [ { "Type": "IAsynchronousServerCallResultPoint", "Name": "Result2" } ] } ] } ]
            """;

        /// <summary>
        /// The array keeps the order of the findings, and Assert.Equal checks that order exactly.
        /// </summary>
        private static string[] Found(string rule) =>
            Model.Run(Behaviors, rule).Select(f => Element.NameOf(f.Info.Element) + ":" + f.Message.MessageCode).ToArray();

        [Fact]
        public void ValidationRuleDataWriteAccessImplicitInSameInternalBehavior_ReportsASourceThatIsNoWriteAccessOrOfAnotherBehavior()
        {
            // WriteOfSend points at a send point instead of a write access (1014), and
            // WriteForeign points at the write access of Ib2 (1015). WriteOwn and WriteUnbound are
            // not reported, so an event without a source passes this rule.
            Assert.Equal(new[] { "WriteOfSend:1014", "WriteForeign:1015" }, Found(nameof(ValidationRuleDataWriteAccessImplicitInSameInternalBehavior)));
        }

        [Fact]
        public void ValidationRuleEventReferencedElementsMustBeInSameComponent_ReportsEventSourcesOfAnotherBehavior()
        {
            // Each source that belongs to Ib2 gives one 1011. WriteOfSend has the wrong kind of
            // source but it lies in Ib, so it is not reported. The foreign runnable of
            // StartsForeign is not reported by this rule either.
            Assert.Equal(new[] { "WriteForeign:1011", "SendForeign:1011", "ReturnsForeign:1011" },
                Found(nameof(ValidationRuleEventReferencedElementsMustBeInSameComponent)));
        }

        [Fact]
        public void DataSendAndWriteCompletedEventIntegrity_ReportSourcesThatNoRunnableOfTheBehaviorSendsOrWrites()
        {
            // SendForeign names a send point that no runnable of Ib has. For the write rule, both
            // WriteOfSend and WriteForeign fail: Send is not among the write accesses of Ib, and
            // Write2 belongs to Ib2.
            Assert.Equal(new[] { "SendForeign:3487" }, Found(nameof(DataSendCompletedEventIntegrity)));
            Assert.Equal(new[] { "WriteOfSend:3488", "WriteForeign:3488" }, Found(nameof(DataWriteCompletedEventIntegrity)));
        }

        [Fact]
        public void ValidationRuleReferencedRunnableMustBeInSameInternalBehavior_ReportsARunnableOfAnotherBehavior()
        {
            // Only StartsForeign is reported, because its StartOnEventRef targets Run2 of Ib2.
            // StartsOwn is not reported, nor are the events that start no runnable.
            Assert.Equal(new[] { "StartsForeign:1007" }, Found(nameof(ValidationRuleReferencedRunnableMustBeInSameInternalBehavior)));
        }

        [Fact]
        public void RTEEventTypeNotSupportedByRTEGeneration_ReportsDataWriteCompletedAndModeManagerErrorEvents()
        {
            var found = Found(nameof(RTEEventTypeNotSupportedByRTEGeneration));

            // Every data-write-completed event is reported whatever its source, including
            // WriteUnbound, and so is the mode manager error event. The split keeps only the name
            // part, and the code is checked on the next line.
            Assert.Equal(new[] { "WriteOwn", "WriteOfSend", "WriteForeign", "WriteUnbound", "ManagerError" }, found.Select(f => f.Split(':')[0]));
            Assert.All(found, f => Assert.EndsWith(":3303", f));
        }
    }
}
