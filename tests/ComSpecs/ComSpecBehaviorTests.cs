/*
 * Builds small JSON component models with the ComSpecJson writers, runs one named validation rule
 * over each model, and checks which elements are reported, in what order, with which message codes
 * and message parameters. Each model puts reported and unreported com specs side by side, so the
 * expected name list also shows which cases stay silent. The last test loads its model once so it
 * can apply the offered solutions, rerun the rule and then inspect the rewritten com specs.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Communication;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ComSpecs.ComSpecJson;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ComSpecs
{
    public class ComSpecBehaviorTests
    {
        /// <summary>
        /// Writes an internal behavior as JSON. props is raw JSON placed after the name, and an
        /// empty props adds no comma, so Behavior("Without", "") yields a behavior with only its
        /// type and name.
        /// </summary>
        private static string Behavior(string name, string props) => $@"{{ ""Type"": ""ISwcInternalBehavior"", ""Name"": ""{name}""{(props.Length == 0 ? "" : ", " + props)} }}";

        /// <summary>
        /// Gives the interface name, a space and the element name, e.g. "IQueuedSenderComSpec NS",
        /// so one string shows both the kind a com spec became and which spec it was.
        /// </summary>
        private static string Describe(IBaseElement e) => Element.InterfaceOf(e).Name + " " + Element.NameOf(e);

        /// <summary>
        /// Writes an event of interface "I" + type whose EventSourceRef names its source by name,
        /// e.g. the variable access "SendSpeed" or the mode switch point "PointAcked".
        /// </summary>
        private static string Event(string type, string source) => $@"{{ ""Type"": ""I{type}"", ""EventSourceRef"": ""{source}"" }}";

        [Fact]
        public void ValidationRuleReceiverComSpecExternalReplacement_ReplacementIffUninitOfDataReceived()
        {
            // Starts with a comma and a space so it can follow other properties. Substring(2)
            // drops these two characters where it is the only property, as for spec E.
            const string replace = @", ""ReplaceWith"": { ""Type"": ""IVariableAccess"" }";
            var findings = Model.Run(Model(Swc("Swc", null,
                RPort("PolicyNoReplace", "SR", Spec("NonqueuedReceiver", "A", @"""DataElementRef"": ""Speed""")),
                RPort("PolicyReplace", "SR", Spec("NonqueuedReceiver", "B", @"""DataElementRef"": ""Speed""" + replace)),
                RPort("OutOfRangeNoReplace", "SR", Spec("QueuedReceiver", "C", @"""DataElementRef"": ""Events"", ""HandleOutOfRange"": ""UNINIT_OF_DATA_RECEIVED""")),
                RPort("ReplaceWithout", "SR", Spec("QueuedReceiver", "D", @"""DataElementRef"": ""Events""" + replace)),
                RPort("NoDataElement", "SR", Spec("QueuedReceiver", "E", replace.Substring(2))))), nameof(ValidationRuleReceiverComSpecExternalReplacement));

            // Ports are named in declaration order. A on Speed, which has an invalidation policy,
            // and C with UNINIT_OF_DATA_RECEIVED both lack a replacement. D has a replacement
            // without either condition. B is consistent, and E, which has no data element, is not
            // reported.
            Assert.Equal(new[] { "PolicyNoReplace", "OutOfRangeNoReplace", "ReplaceWithout" }, findings.Names());
            // Both cases without a replacement share one code; the replacement without a reason
            // gets another.
            Assert.Equal(new[] { 3038, 3038, 3144 }, findings.Codes());
        }

        [Fact]
        public void ExternalReplacementReferenceTargets_ReportsReplacementsOutsideTheComponentOrIncomplete()
        {
            // A nonqueued receiver spec on Speed whose ReplaceWith access takes the given raw JSON
            // as its AccessedVariable.
            static string Replaced(string name, string variable) =>
                Spec("NonqueuedReceiver", name, $@"""DataElementRef"": ""Speed"", ""ReplaceWith"": {{ ""Type"": ""IVariableAccess"", ""AccessedVariable"": {variable} }}");
            // A variable reference that names a variable of a behavior directly, with no port.
            static string Local(string name) => $@"{{ ""Type"": ""IAutosarVariableRef"", ""LocalVariableRef"": ""{name}"" }}";
            // Cuts the AccessedVariable object out of an Access string. It starts at the
            // IAutosarVariableRef object, and TrimEnd strips all trailing spaces and braces, which
            // close the instance ref, the variable ref and the access. Adding back " } }" closes
            // only the first two, so the access's own brace is dropped.
            static string Iref(string access) => access.Substring(access.IndexOf(@"{ ""Type"": ""IAutosarVariableRef""")).TrimEnd(' ', '}') + " } }";
            // OwnVar lives in Swc's behavior, and ForeignVar lives in the other component's
            // behavior.
            string own = Behavior("Ib", @"""StaticMemorys"": [ { ""Type"": ""IVariableDataPrototype"", ""Name"": ""OwnVar"" } ]");
            // The Foreign component exists only to provide a variable and a port that belong to a
            // different component than the one holding the specs.
            var findings = Model.Run(Model(
                Swc("Foreign", Behavior("ForeignIb", @"""ArTypedPerInstanceMemorys"": [ { ""Type"": ""IVariableDataPrototype"", ""Name"": ""ForeignVar"" } ]"),
                    RPort("ForeignPort", "SR")),
                Swc("Swc", own, RPort("R", "SR",
                    Replaced("ForeignLocal", Local("ForeignVar")), Replaced("OwnLocal", Local("OwnVar")),
                    Replaced("Incomplete", Iref(Access("x", "R", null))), Replaced("OwnPort", Iref(Access("y", "R", "Speed"))),
                    Replaced("ForeignPortIref", Iref(Access("z", "ForeignPort", "Speed"))), Replaced("OtherElement", Iref(Access("w", "R", "Other")))))),
                nameof(ExternalReplacementReferenceTargets));

            // OwnLocal and OwnPort point inside Swc and are not reported. ForeignLocal uses the
            // other component's variable and Incomplete has no data element. ForeignPortIref uses
            // the other component's port, and OtherElement names Other, which belongs to SR2 and
            // not to R's SR interface.
            Assert.Equal(new[] { "ForeignLocal", "Incomplete", "ForeignPortIref", "OtherElement" }, findings.Names());
            // Both instance-ref cases that point outside the component share 3578.
            Assert.Equal(new[] { 3226, 3323, 3578, 3578 }, findings.Codes());
        }

        [Fact]
        public void ReceiverComSpecsReferencingDataElement_ReportsEnabledUpdateWithExplicitRead()
        {
            // Runnable Run reads Speed through port R via access ReadSpeed; nothing reads Events.
            string behavior = Behavior("Ib", $@"""Runnables"": [ {{ ""Type"": ""IRunnableEntity"", ""Name"": ""Run"", ""DataReadAccesss"": [{Access("ReadSpeed", "R", "Speed")}] }} ]");
            var findings = Model.Run(Model(Swc("Swc", behavior, RPort("R", "SR",
                Spec("NonqueuedReceiver", "Update", @"""DataElementRef"": ""Speed"", ""EnableUpdate"": true"),
                Spec("NonqueuedReceiver", "NoUpdate", @"""DataElementRef"": ""Speed"", ""EnableUpdate"": false"),
                Spec("NonqueuedReceiver", "Unread", @"""DataElementRef"": ""Events"", ""EnableUpdate"": true")))),
                nameof(ReceiverComSpecsReferencingDataElement));

            // Only Update combines EnableUpdate true with an element that a runnable reads
            // explicitly. NoUpdate has it false, and Unread's element Events has no read access.
            var finding = Assert.Single(findings);
            Assert.Equal("Update", findings.Names().Single());
            Assert.Equal(1045, finding.Message.MessageCode);
            // The second parameter is the path of the read access:
            // component/behavior/runnable/access.
            Assert.Equal("Swc/Ib/Run/ReadSpeed", finding.Message.Parameters[1].Text);
        }

        [Fact]
        public void SenderComSpecWithTransmissionAcknowledge_NeedsACompletedEventPerBehavior()
        {
            // A transmission acknowledgement with timeout 1, written with a leading comma so it
            // can follow DataElementRef.
            const string ack = @", ""TransmissionAcknowledge"": { ""Type"": ""ITransmissionAcknowledgementRequest"", ""Timeout"": 1 }";
            // One unnamed runnable holds the accesses SendSpeed and SendEvents to P's Speed and
            // Events.
            string accesses = $@"""Runnables"": [ {{ ""Type"": ""IRunnableEntity"", ""DataReadAccesss"": [{Access("SendSpeed", "P", "Speed")}, {Access("SendEvents", "P", "Events")}] }} ]";
            // Three behaviors in one component. WithSend has send-completed events for both
            // accesses, WithWrite has write-completed events for both, and Without has no events.
            string behaviors = string.Join(", ", Behavior("WithSend", accesses + $@", ""Events"": [{Event("DataSendCompletedEvent", "SendSpeed")}, {Event("DataSendCompletedEvent", "SendEvents")}]"),
                Behavior("WithWrite", $@"""Events"": [{Event("DataWriteCompletedEvent", "SendSpeed")}, {Event("DataWriteCompletedEvent", "SendEvents")}]"),
                Behavior("Without", ""));
            var findings = Model.Run(Model(Swc("Swc", behaviors, PPort("P", "SR",
                Spec("NonqueuedSender", "NonqueuedAcked", @"""DataElementRef"": ""Speed""" + ack),
                Spec("QueuedSender", "QueuedAcked", @"""DataElementRef"": ""Events""" + ack),
                Spec("NonqueuedSender", "NotAcked", @"""DataElementRef"": ""Speed""")))),
                nameof(SenderComSpecWithTransmissionAcknowledgeNeedsDataSendOrWriteCompletedEvent));

            // NotAcked has no acknowledgement and is never reported. The nonqueued spec is
            // reported once and the queued spec twice, once for each behavior that lacks a
            // matching event.
            Assert.Equal(new[] { "NonqueuedAcked", "QueuedAcked", "QueuedAcked" }, findings.Names());
            // The fourth parameter names the behavior lacking the event. The nonqueued spec on
            // Speed is satisfied by WithWrite's write-completed event, but the queued spec on
            // Events is not.
            Assert.Equal(new[] { "Swc/Without", "Swc/WithWrite", "Swc/Without" }, findings.Select(f => f.Message.Parameters[3].Text));
            Assert.All(findings, f => Assert.Equal(3059, f.Message.MessageCode));
        }

        [Fact]
        public void ModeSwitchedAckRequest_NeedsAModeSwitchedAckEventOfTheModeGroupInEachBehavior()
        {
            // A mode switch point written as a top-level model element. Its instance ref names a
            // provided port and the mode group Mode of MS.
            static string Point(string name, string port) =>
                $@"{{ ""Type"": ""IModeSwitchPoint"", ""Name"": ""{name}"", ""ModeGroupIref"": {{ ""Type"": ""IPModeGroupInAtomicSwcInstanceRef"", ""ContextPPortRef"": ""{port}"", ""TargetModeGroupRef"": ""Mode"" }} }}";
            // A mode switch sender spec on Mode that requests a switch acknowledgement with the
            // given timeout.
            static string Sender(string name, double timeout) =>
                Spec("ModeSwitchSender", name, $@"""ModeGroupRef"": ""Mode"", ""ModeSwitchedAck"": {{ ""Type"": ""IModeSwitchedAckRequest"", ""Timeout"": {timeout} }}");
            // Acked has ack events for both points, while OtherPortOnly has one only for
            // PointOther.
            string behaviors = Behavior("Acked", $@"""Events"": [{Event("ModeSwitchedAckEvent", "PointAcked")}, {Event("ModeSwitchedAckEvent", "PointOther")}]")
                + ", " + Behavior("OtherPortOnly", $@"""Events"": [{Event("ModeSwitchedAckEvent", "PointOther")}]");
            // PAcked's spec requests an ack with timeout 1 and POther's with timeout 0. Only
            // PointAcked lacks an event in one behavior, OtherPortOnly.
            var findings = Model.Run(Model(Point("PointAcked", "PAcked"), Point("PointOther", "POther"),
                Swc("Swc", behaviors, PPort("PAcked", "MS", Sender("Acked", 1)), PPort("POther", "MS", Sender("NoTimeout", 0)))),
                nameof(ModeSwitchSenderComSpecWithModeSwitchedAckRequestNeedsModeSwitchedAckEvent));

            // Exactly one finding: PAcked's spec, because OtherPortOnly has no event for
            // PointAcked. NoTimeout's point has events in both behaviors.
            var finding = Assert.Single(findings);
            Assert.Equal("Acked", findings.Names().Single());
            Assert.Equal(3062, finding.Message.MessageCode);
        }

        [Fact]
        public void ComSpecToSwImplPolicyConsistency_ReportsQueuingMismatchesAndConvertsOrDeletes()
        {
            // Loaded once so the same model object can be rerun after solutions change it. QS and
            // QR are queued specs on the nonqueued element Speed, NS and NR are nonqueued specs on
            // the queued element Events, and Fine matches.
            var model = Model.Load(Model(Swc("Swc", null,
                PPort("P", "SR", Spec("QueuedSender", "QS", @"""DataElementRef"": ""Speed"", ""HandleOutOfRange"": ""ZERO"""), Spec("NonqueuedSender", "NS", @"""DataElementRef"": ""Events"""),
                    Spec("QueuedSender", "Fine", @"""DataElementRef"": ""Events""")),
                RPort("R", "SR", Spec("QueuedReceiver", "QR", @"""DataElementRef"": ""Speed"""), Spec("NonqueuedReceiver", "NR", @"""DataElementRef"": ""Events""")))));

            var findings = Model.Run(model, nameof(ComSpecToSwImplPolicyConsistency));

            // Findings are reported at the port, one for each mismatching spec, in spec order;
            // Fine is not reported.
            Assert.Equal(new[] { "P", "P", "R", "R" }, findings.Names());
            Assert.Equal(new[] { 3033, 3034, 3033, 3034 }, findings.Codes());
            // The first solution converts the spec to the other queuing kind, and the second, used
            // only for NR, deletes it.
            findings[0].Info.Solutions[0].Action();
            findings[1].Info.Solutions[0].Action();
            findings[2].Info.Solutions[0].Action();
            findings[3].Info.Solutions[1].Action();
            // After the four actions the rule finds nothing to report.
            Assert.Empty(Model.Run(model, nameof(ComSpecToSwImplPolicyConsistency)));
            var provided = model.Named<IPPortPrototype>("P").ProvidedComSpecs;
            // Converted specs keep their name and their place in the list.
            Assert.Equal(new[] { "INonqueuedSenderComSpec QS", "IQueuedSenderComSpec NS", "IQueuedSenderComSpec Fine" }, provided.Select(Describe));
            // QS's HandleOutOfRange ZERO is still set after the conversion to a nonqueued sender.
            Assert.Equal(HandleOutOfRangeEnum.ZERO, ((ISenderComSpec)provided[0]).HandleOutOfRange.Value);
            // QR became nonqueued and NR is gone, leaving a single required spec.
            Assert.Equal(new[] { "INonqueuedReceiverComSpec QR" }, model.Named<IRPortPrototype>("R").RequiredComSpecs.Select(Describe));
        }
    }
}
