/*
 * Exercises the rules about wait points and the RTE events that trigger them or start runnables.
 * Each test builds a small internal behavior from JSON text and runs one named rule over it. Some
 * tests hand the JSON straight to Model.Run with the rule's name. Others load it first with
 * Model.Load, so that a finding's solution can change that same model and the rule can then be
 * rerun on it. Every model pairs the element that must be reported with near-misses that must not
 * be, so the expected findings mark where each rule's boundary lies.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior;
using Xunit;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.RteEvents
{
    public class WaitPointTests
    {
        /// <summary>
        /// The more text is inserted verbatim before the closing brace, so when it is not empty it
        /// must start with a comma, as in ", \"Timeout\": 0.5". The $$ raw string keeps single
        /// braces as JSON and uses double braces for interpolation.
        /// </summary>
        private static string Wait(string name, string trigger, string more = "") =>
            $$"""{ "Type": "IWaitPoint", "Name": "{{name}}", "TriggerRef": "{{trigger}}" {{more}} }""";

        [Fact]
        public void AsynchronousServerCallResultPointAndWaitPointInSameRunnableEntity_ReportsAWaitPointInAnotherRunnable()
        {
            // Only "Elsewhere" may be reported. "Same" waits for the returns event whose result
            // point lies in its own runnable, "Timer" waits for a timing event, and "NoSource"
            // waits for a returns event with no EventSourceRef. That leaves the wait point in
            // runnable Other that waits for Caller's result.
            var findings = Model.Run($$"""
                [ { "Type": "ISwcInternalBehavior", "Name": "Ib",
                    "Runnables": [ { "Type": "IRunnableEntity", "Name": "Caller",
                                     "AsynchronousServerCallResultPoints": [ { "Type": "IAsynchronousServerCallResultPoint", "Name": "Result" } ],
                                     "WaitPoints": [ {{Wait("Same", "Returned")}}, {{Wait("Timer", "Tick")}} ] },
                                   { "Type": "IRunnableEntity", "Name": "Other", "WaitPoints": [ {{Wait("Elsewhere", "Returned")}}, {{Wait("NoSource", "Unbound")}} ] } ],
                    "Events": [ { "Type": "IAsynchronousServerCallReturnsEvent", "Name": "Returned", "EventSourceRef": "Result" },
                                { "Type": "IAsynchronousServerCallReturnsEvent", "Name": "Unbound" }, { "Type": "ITimingEvent", "Name": "Tick" } ] } ]
                """, nameof(AsynchronousServerCallResultPointAndWaitPointInSameRunnableEntity));

            // Assert.Single fails unless there is exactly one finding, and it returns that finding
            // so that its message code and element can be compared as one tuple.
            var finding = Assert.Single(findings);
            Assert.Equal((3248, "Elsewhere"), (finding.Message.MessageCode, Element.NameOf(finding.Info.Element)));
        }

        [Fact]
        public void DataSendCompletedEventWaitPointTimeout_ReportsADifferentTimeoutAndItsSolutionCopiesTheAcknowledgementTimeout()
        {
            // Each send point names a port and a data element. The send completed events refer to
            // these points by name, so the chain built here runs from wait point to event, then to
            // send point, then to port and element, and finally to that element's sender com spec.
            static string Send(string name, string port, string element) => $$"""
                { "Type": "IVariableAccess", "Name": "{{name}}", "AccessedVariable": { "Type": "IAutosarVariableRef", "AutosarVariableIref":
                  { "Type": "IVariableInAtomicSWCTypeInstanceRef", "PortPrototypeRef": "{{port}}", "TargetDataPrototypeRef": "{{element}}" } } }
                """;
            // Loaded instead of run directly, so the solution can change this instance. Short
            // (0.1) differs from Speed's acknowledgement timeout of 0.5, and Equal matches it.
            // NoAck waits on Rpm, whose com spec has no TransmissionAcknowledge. Required sends
            // through In, a required port with no provided com specs.
            var model = Model.Load($$"""
                [ { "Type": "IVariableDataPrototype", "Name": "Speed" }, { "Type": "IVariableDataPrototype", "Name": "Rpm" },
                  { "Type": "IPPortPrototype", "Name": "Out", "ProvidedComSpecs": [ { "Type": "ISenderComSpec", "DataElementRef": "Speed",
                    "TransmissionAcknowledge": { "Type": "ITransmissionAcknowledgementRequest", "Timeout": 0.5 } },
                    { "Type": "ISenderComSpec", "DataElementRef": "Rpm" } ] },
                  { "Type": "IRPortPrototype", "Name": "In" },
                  { "Type": "ISwcInternalBehavior", "Name": "Ib",
                    "Runnables": [ { "Type": "IRunnableEntity", "Name": "Run",
                      "DataSendPoints": [ {{Send("SendSpeed", "Out", "Speed")}}, {{Send("SendRpm", "Out", "Rpm")}}, {{Send("SendIn", "In", "Speed")}} ],
                      "WaitPoints": [ {{Wait("Short", "SpeedSent", ", \"Timeout\": 0.1")}}, {{Wait("Equal", "SpeedSent", ", \"Timeout\": 0.5")}},
                                      {{Wait("NoAck", "RpmSent", ", \"Timeout\": 0.1")}}, {{Wait("Required", "InSent", ", \"Timeout\": 0.1")}} ] } ],
                    "Events": [ { "Type": "IDataSendCompletedEvent", "Name": "SpeedSent", "EventSourceRef": "SendSpeed" },
                                { "Type": "IDataSendCompletedEvent", "Name": "RpmSent", "EventSourceRef": "SendRpm" },
                                { "Type": "IDataSendCompletedEvent", "Name": "InSent", "EventSourceRef": "SendIn" } ] } ]
                """);
            // Kept in a constant because the same rule runs twice, before and after the solution.
            const string rule = nameof(DataSendCompletedEventWaitPointTimeoutShallBeIdenticalToTransmissionAcknowledgeTimeout);

            var finding = Assert.Single(Model.Run(model, rule));
            Assert.Equal((1051, "Short"), (finding.Message.MessageCode, Element.NameOf(finding.Info.Element)));
            // The finding must offer exactly one solution. Running its Action changes the loaded
            // model in place, and the next assertion reads Short's timeout, which goes from 0.1 to
            // 0.5.
            Assert.Single(finding.Info.Solutions).Action();
            Assert.Equal(0.5, model.Named<IWaitPoint>("Short").Timeout.Value);
            // The rerun shows that the copied timeout no longer triggers the rule and that Equal,
            // NoAck and Required still do not.
            Assert.Empty(Model.Run(model, rule));
        }

        [Fact]
        public void RTEEventReferencedByWaitPointShallNotHaveActivationReason_ReportsTheReasonAndItsSolutionClearsIt()
        {
            // Wait point "Bad" is triggered by a timing event that refers to an activation reason.
            // "Good" is triggered by one that does not.
            var model = Model.Load($$"""
                [ { "Type": "IExecutableEntityActivationReason", "Name": "Reason" },
                  { "Type": "ISwcInternalBehavior", "Name": "Ib",
                    "Runnables": [ { "Type": "IRunnableEntity", "Name": "Run", "WaitPoints": [ {{Wait("Bad", "WithReason")}}, {{Wait("Good", "Plain")}} ] } ],
                    "Events": [ { "Type": "ITimingEvent", "Name": "WithReason", "ActivationReasonRepresentationRef": "Reason" },
                                { "Type": "ITimingEvent", "Name": "Plain" } ] } ]
                """);

            var finding = Assert.Single(Model.Run(model, nameof(RTEEventReferencedByWaitPointShallNotHaveActivationReason)));
            Assert.Equal((1030, "Bad"), (finding.Message.MessageCode, Element.NameOf(finding.Info.Element)));
            Assert.Single(finding.Info.Solutions).Action();
            // The finding is reported on the wait point, but its solution clears the reference on
            // the triggering event.
            Assert.Null(model.Named<ITimingEvent>("WithReason").ActivationReasonRepresentationRef.Value);
            Assert.Empty(Model.Run(model, nameof(RTEEventReferencedByWaitPointShallNotHaveActivationReason)));
        }

        [Fact]
        public void WaitPointReferencingDataReceivedEvent_ReportsAnElementThatIsNotQueued()
        {
            // A null policy yields a data prototype with no SwDataDefProps at all. Otherwise the
            // policy sits in a single conditional variant.
            static string Prototype(string name, string policy) => policy == null ? $$"""{ "Type": "IVariableDataPrototype", "Name": "{{name}}" }""" :
                $$"""{ "Type": "IVariableDataPrototype", "Name": "{{name}}", "SwDataDefProps": { "Type": "ISwDataDefProps", "SwDataDefPropsVariants": [ { "Type": "ISwDataDefPropsConditional", "SwImplPolicy": "{{policy}}" } ] } }""";
            // The event names its data element only through TargetDataElementRef and gives no
            // context port.
            static string Received(string name, string element) =>
                $$"""{ "Type": "IDataReceivedEvent", "Name": "{{name}}", "DataIref": { "Type": "IRVariableInAtomicSwcInstanceRef", "TargetDataElementRef": "{{element}}" } }""";

            // There are four cases. The QUEUED element is not reported and STANDARD is. An element
            // without props is reported as well, and an event whose instance reference names no
            // element is not reported.
            var findings = Model.Run($$"""
                [ {{Prototype("Queued", "QUEUED")}}, {{Prototype("Standard", "STANDARD")}}, {{Prototype("NoProps", null)}},
                  { "Type": "ISwcInternalBehavior", "Name": "Ib",
                    "Runnables": [ { "Type": "IRunnableEntity", "Name": "Run", "WaitPoints": [ {{Wait("OnQueued", "GotQueued")}},
                      {{Wait("OnStandard", "GotStandard")}}, {{Wait("OnNoProps", "GotNoProps")}}, {{Wait("OnUnbound", "GotNothing")}} ] } ],
                    "Events": [ {{Received("GotQueued", "Queued")}}, {{Received("GotStandard", "Standard")}}, {{Received("GotNoProps", "NoProps")}},
                                { "Type": "IDataReceivedEvent", "Name": "GotNothing", "DataIref": { "Type": "IRVariableInAtomicSwcInstanceRef" } } ] } ]
                """, nameof(WaitPointReferencingDataReceivedEventCannotBeUsedForNonQueuedCommunication));

            // Assert.Equal compares sequences in order, so the findings must follow wait point
            // order, with OnQueued and OnUnbound absent.
            Assert.Equal(new[] { "OnStandard", "OnNoProps" }, findings.Select(f => Element.NameOf(f.Info.Element)));
            Assert.All(findings, f => Assert.Equal(1047, f.Message.MessageCode));
        }

        [Fact]
        public void RTEEventCanEitherActivateOrWakeupRunnable_ReportsAnEventThatStartsARunnableAndWakesAWaitPoint()
        {
            // "Both" starts Run and also triggers a wait point. "WakeOnly" only triggers a wait
            // point and "StartOnly" only starts the runnable, so neither of them may be reported.
            var findings = Model.Run($$"""
                [ { "Type": "ISwcInternalBehavior", "Name": "Ib",
                    "Runnables": [ { "Type": "IRunnableEntity", "Name": "Run", "WaitPoints": [ {{Wait("Wp", "Both")}}, {{Wait("Wp2", "WakeOnly")}} ] } ],
                    "Events": [ { "Type": "ITimingEvent", "Name": "Both", "StartOnEventRef": "Run" }, { "Type": "ITimingEvent", "Name": "WakeOnly" },
                                { "Type": "ITimingEvent", "Name": "StartOnly", "StartOnEventRef": "Run" } ] } ]
                """, nameof(RTEEventCanEitherActivateOrWakeupRunnable));

            var finding = Assert.Single(findings);
            // The finding names the event, not the wait point.
            Assert.Equal((3196, "Both"), (finding.Message.MessageCode, Element.NameOf(finding.Info.Element)));
        }

        [Fact]
        public void EventThatIsTriggeringRunnableEntityWithWaitPoint_ReportsModeDisablingOnlyWhereTheRunnableWaits()
        {
            // "Bad" starts Waiting, a runnable that has a wait point, and has disabled modes.
            // "PlainDisabled" has disabled modes but starts a runnable without wait points.
            // "Other" starts Waiting but has none. Wp waits for Other and not for Bad, so the rule
            // looks at the started runnable's wait points and not at which event they wait for.
            var findings = Model.Run($$"""
                [ { "Type": "ISwcInternalBehavior", "Name": "Ib",
                    "Runnables": [ { "Type": "IRunnableEntity", "Name": "Waiting", "WaitPoints": [ {{Wait("Wp", "Other")}} ] }, { "Type": "IRunnableEntity", "Name": "Plain" } ],
                    "Events": [ { "Type": "ITimingEvent", "Name": "Bad", "StartOnEventRef": "Waiting", "DisabledModeIrefs": [ { "Type": "IRModeInAtomicSwcInstanceRef" } ] },
                                { "Type": "ITimingEvent", "Name": "PlainDisabled", "StartOnEventRef": "Plain", "DisabledModeIrefs": [ { "Type": "IRModeInAtomicSwcInstanceRef" } ] },
                                { "Type": "ITimingEvent", "Name": "Other", "StartOnEventRef": "Waiting" } ] } ]
                """, nameof(EventThatIsTriggeringRunnableEntityWithWaitPointShallNotHaveModeDisablingDependencies));

            var finding = Assert.Single(findings);
            Assert.Equal((3067, "Bad"), (finding.Message.MessageCode, Element.NameOf(finding.Info.Element)));
        }
    }
}
