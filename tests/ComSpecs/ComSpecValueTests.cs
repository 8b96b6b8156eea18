/*
 * Checks rules on the values set in com specs: queue lengths, acknowledgement and alive timeouts,
 * and out-of-range handling of queued specs. Each test writes one JSON model with ComSpecJson,
 * runs one or more named rules over it, and asserts the reported names in order and their message
 * codes. The alive-timeout test loads the model instead, so it can apply the single solution and
 * rerun the rule on the changed model.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Communication;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.PortInterface;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ComSpecs.ComSpecJson;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ComSpecs
{
    public class ComSpecValueTests
    {
        [Fact]
        public void QueueLengthRules_ReportThePortOfComSpecsWithoutQueueForAnElementOfItsInterface()
        {
            // One model serves three rules, with server, mode switch and queued receiver specs on
            // separate ports.
            string model = Model(Swc("Swc", null,
                PPort("NoLength", "CS", Spec("Server", "S1", @"""OperationRef"": ""Op""")),
                PPort("Zero", "CS", Spec("Server", "S2", @"""OperationRef"": ""Op"", ""QueueLength"": 0")),
                PPort("Two", "CS", Spec("Server", "S3", @"""OperationRef"": ""Op"", ""QueueLength"": 2")),
                PPort("ForeignOp", "CS", Spec("Server", "S4", @"""OperationRef"": ""Op2""")),
                PPort("ModeZero", "MS", Spec("ModeSwitchSender", "M1", @"""ModeGroupRef"": ""Mode"", ""QueueLength"": 0")),
                PPort("ModeOne", "MS", Spec("ModeSwitchSender", "M2", @"""ModeGroupRef"": ""Mode"", ""QueueLength"": 1")),
                RPort("QueueNone", "SR", Spec("QueuedReceiver", "Q1", @"""DataElementRef"": ""Events""")),
                RPort("QueueOne", "SR", Spec("QueuedReceiver", "Q2", @"""DataElementRef"": ""Events"", ""QueueLength"": 1")),
                RPort("QueueForeign", "SR", Spec("QueuedReceiver", "Q3", @"""DataElementRef"": ""Other"""))));

            // The same model text runs under each rule, and each rule reports only its own kind of
            // spec.
            var server = Model.Run(model, nameof(ValidationRuleServerComSpecQueueLength));
            var mode = Model.Run(model, nameof(ValidationRuleModeSwitchSenderComSpecQueueLength));
            var queued = Model.Run(model, nameof(ValidationRuleQueuedReceiverComSpecQueueLength));

            // Server specs with no queue length or with 0 are reported at their port. Two passes,
            // and ForeignOp names Op2 of CS2, not an operation of CS, so it is not reported.
            Assert.Equal(new[] { "NoLength", "Zero" }, server.Names());
            Assert.Equal(new[] { 3041, 3041 }, server.Codes());
            // The second parameter is the operation path, interface/operation.
            Assert.Equal("CS/Op", server[0].Message.Parameters[1].Text);
            // A mode switch sender queue length of 0 is reported, while 1 passes.
            Assert.Equal(new[] { "ModeZero" }, mode.Names());
            Assert.Equal(3040, mode[0].Message.MessageCode);
            // A queued receiver with no queue length is reported. QueueForeign refers to Other,
            // outside SR, and is not reported.
            Assert.Equal(new[] { "QueueNone" }, queued.Names());
            Assert.Equal(3039, queued[0].Message.MessageCode);
        }

        [Fact]
        public void TransmissionAcknowledgementTimeoutPositive_ReportsMissingOrNegativeTimeouts()
        {
            // timeout is a raw fragment with its leading comma, or empty to leave Timeout out
            // entirely.
            static string Ack(string timeout) => $@"""DataElementRef"": ""Speed"", ""TransmissionAcknowledge"": {{ ""Type"": ""ITransmissionAcknowledgementRequest""{timeout} }}";
            // Foreign swaps Speed for Other with Replace, which hits only the DataElementRef,
            // giving a negative timeout on an element outside SR.
            var findings = Model.Run(Model(Swc("Swc", null, PPort("P", "SR",
                Spec("NonqueuedSender", "Negative", Ack(@", ""Timeout"": -0.5")), Spec("NonqueuedSender", "Missing", Ack("")),
                Spec("QueuedSender", "Zero", Ack(@", ""Timeout"": 0")), Spec("NonqueuedSender", "NoAck", @"""DataElementRef"": ""Speed"""),
                Spec("NonqueuedSender", "Foreign", Ack(@", ""Timeout"": -1").Replace("Speed", "Other"))))),
                nameof(TransmissionAcknowledgementTimeoutPositive));

            // Negative and missing timeouts are reported. Zero, a spec without acknowledgement and
            // the foreign spec are not.
            Assert.Equal(new[] { "Negative", "Missing" }, findings.Names());
            Assert.All(findings, f => Assert.Equal(3167, f.Message.MessageCode));
        }

        [Fact]
        public void ReceiverAliveTimeoutPositive_ReportsNegativeTimeoutAndItsSolutionSetsZero()
        {
            // Only Negative should be reported. Positive has a positive timeout, Unset has none,
            // and Foreign is on Other.
            var model = Model.Load(Model(Swc("Swc", null, RPort("R", "SR",
                Spec("NonqueuedReceiver", "Negative", @"""DataElementRef"": ""Speed"", ""AliveTimeout"": -1"),
                Spec("NonqueuedReceiver", "Positive", @"""DataElementRef"": ""Speed"", ""AliveTimeout"": 1"),
                Spec("NonqueuedReceiver", "Unset", @"""DataElementRef"": ""Speed"""),
                Spec("NonqueuedReceiver", "Foreign", @"""DataElementRef"": ""Other"", ""AliveTimeout"": -1")))));

            var finding = Assert.Single(Model.Run(model, nameof(ReceiverAliveTimeoutPositive)));

            Assert.Equal(3168, finding.Message.MessageCode);
            // The finding points at the port, not at the spec.
            Assert.Equal("R", Element.NameOf(finding.Info.Element));
            // Applying the only solution sets the timeout to 0.0, and the empty rerun shows that 0
            // is accepted.
            finding.Info.Solutions.Single().Action();
            Assert.Equal(0.0, model.Named<INonqueuedReceiverComSpec>("Negative").AliveTimeout.Value);
            Assert.Empty(Model.Run(model, nameof(ReceiverAliveTimeoutPositive)));
        }

        [Fact]
        public void HandleOutOfRangeRules_ReportTheValuesQueuedComSpecsMustNotUse()
        {
            // The spec name is "S" plus the value, e.g. SDEFAULT.
            static string Sender(string value) => Spec("QueuedSender", "S" + value, $@"""DataElementRef"": ""Events"", ""HandleOutOfRange"": ""{value}""");
            // The spec name is "R" plus the value plus the status, e.g. RZEROINDICATE; the status
            // defaults to NOTSET.
            static string Receiver(string value, string status = "NOTSET") =>
                Spec("QueuedReceiver", "R" + value + status, $@"""DataElementRef"": ""Events"", ""HandleOutOfRange"": ""{value}"", ""HandleOutOfRangeStatus"": ""{status}""");
            string model = Model(Swc("Swc", null,
                PPort("P", "SR", Sender("DEFAULT"), Sender("INVALID"), Sender("NONE"), Sender("ZERO"), Sender("NOTSET"),
                    Spec("QueuedSender", "ForeignDefault", @"""DataElementRef"": ""Other"", ""HandleOutOfRange"": ""DEFAULT""")),
                RPort("R", "SR", Receiver("ESCAPE"), Receiver("NOT_AVAILABLE"), Receiver("ZERO", "INDICATE"), Receiver("DEFAULT"),
                    Spec("QueuedReceiver", "ForeignZero", @"""DataElementRef"": ""Other"", ""HandleOutOfRange"": ""ZERO"", ""HandleOutOfRangeStatus"": ""INDICATE"""))));

            var sender = Model.Run(model, nameof(QueuedComSpecWithHandleOutOfRangeSetToDefaultOrInvalid));
            var receiver = Model.Run(model, nameof(QueuedReceiverComSpecHandleOutOfRangeConsistency));
            var status = Model.Run(model, nameof(QueuedReceiverComSpecWithHandleOutOfRangeSetToIndicate));

            // Queued senders with DEFAULT, INVALID or NONE are reported. ZERO, NOTSET and
            // ForeignDefault, which is on Other, are not.
            Assert.Equal(new[] { "SDEFAULT", "SINVALID", "SNONE" }, sender.Names());
            Assert.All(sender, f => Assert.Equal(3200, f.Message.MessageCode));
            // Receivers with ESCAPE, NOT_AVAILABLE, or ZERO with status INDICATE are reported;
            // DEFAULT and ForeignZero are not.
            Assert.Equal(new[] { "RESCAPENOTSET", "RNOT_AVAILABLENOTSET", "RZEROINDICATE" }, receiver.Names());
            Assert.All(receiver, f => Assert.Equal(3565, f.Message.MessageCode));
            // Only ZERO with INDICATE is reported by the status rule, so this spec appears in two
            // rules' results.
            Assert.Equal(new[] { "RZEROINDICATE" }, status.Names());
            Assert.Equal(3201, status[0].Message.MessageCode);
        }
    }
}
