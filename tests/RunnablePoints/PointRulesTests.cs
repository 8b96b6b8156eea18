/*
 * Checks the rules on asynchronous server call points, their result points and returns events, on
 * wait points and on internal triggering points. The helpers write JSON for these elements with '
 * in place of ", and Behavior places them in runnable 'Run'. Elements refer to each other by name:
 * a wait point triggers on a returns event, the event names a result point, and the result point
 * names a call point. Each test lays out one such chain with near-misses along it. Two tests then
 * run the single finding's solution and rerun the rule on the changed model.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Runnables.BehaviorModel;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.RunnablePoints.AccessModel;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.RunnablePoints
{
    /// <summary>Rules on server call points, their result points, wait points and internal triggering points.</summary>
    public class PointRulesTests
    {
        /// <summary>
        /// The timeout text is inserted raw, so passing "null" writes a JSON null. A null port
        /// leaves out ContextRPortRef. Every call targets operation 'Op'.
        /// </summary>
        private static string Call(string name, string timeout = "1.0", string port = "RCs") => "{ 'Type': 'IAsynchronousServerCallPoint', 'Name': '" + name + "', 'Timeout': " + timeout +
            ", 'OperationIref': { 'Type': 'IROperationInAtomicSwcInstanceRef'" + (port == null ? "" : ", 'ContextRPortRef': '" + port + "'") + ", 'TargetRequiredOperationRef': 'Op' } }";

        private static string Result(string name, string call) => "{ 'Type': 'IAsynchronousServerCallResultPoint', 'Name': '" + name + "', 'AsynchronousServerCallPointRef': '" + call + "' }";

        private static string Returns(string name, string result) => "{ 'Type': 'IAsynchronousServerCallReturnsEvent', 'Name': '" + name + "', 'EventSourceRef': '" + result + "' }";

        /// <summary>
        /// The default timeout is the text "null", which writes a JSON null.
        /// </summary>
        private static string Wait(string name, string trigger, string timeout = "null") => "{ 'Type': 'IWaitPoint', 'Name': '" + name + "', 'TriggerRef': '" + trigger + "', 'Timeout': " + timeout + " }";

        /// <summary>
        /// Passed as a root element so that 'Op' references resolve.
        /// </summary>
        private const string Op = "{ 'Type': 'IClientServerOperation', 'Name': 'Op' }";

        [Fact]
        public void CallPointWithSeveralResultPoints_IsReportedWithEach()
        {
            // 'Twice' is named by both R1 and R2, while 'Once' is named only by R3.
            var model = Behavior("", "'ServerCallPoints': [" + Call("Twice") + "," + Call("Once") + "], 'AsynchronousServerCallResultPoints': [" +
                Result("R1", "Twice") + "," + Result("R2", "Twice") + "," + Result("R3", "Once") + "]", Op);

            var finding = Assert.Single(Model.Run(model, nameof(AsynchronousServerCallPointReferencedByMultipleResultPoints)));
            Assert.Equal((3143, "Twice"), (finding.Message.MessageCode, finding.Name()));
            // The finding carries one child message for each result point that refers to the call.
            Assert.Equal(new[] { 3403, 3403 }, finding.Message.ChildMessages.Select(m => m.MessageCode));
        }

        [Fact]
        public void ResultPointWithSeveralReturnsEvents_IsReportedWithEach()
        {
            // E1 and E2 both have R1 as their source, while E3 alone uses R2.
            var model = Behavior("'Events': [" + Returns("E1", "R1") + "," + Returns("E2", "R1") + "," + Returns("E3", "R2") + "]",
                "'ServerCallPoints': [" + Call("C") + "], 'AsynchronousServerCallResultPoints': [" + Result("R1", "C") + "," + Result("R2", "C") + "]", Op);

            var finding = Assert.Single(Model.Run(model, nameof(AsynchronousServerCallResultPointUniqueReference)));
            Assert.Equal((3572, "R1"), (finding.Message.MessageCode, finding.Name()));
            Assert.Equal(new[] { 3573, 3573 }, finding.Message.ChildMessages.Select(m => m.MessageCode));
        }

        [Fact]
        public void WaitPoints_MayOnlyWaitForTheEventsTheRteCanUnblockThemWith()
        {
            // Only the operation invoked event is a wrong trigger. The other four event types are
            // accepted, and W6, which has no trigger, is not reported.
            var model = Behavior("'Events': [ { 'Type': 'IOperationInvokedEvent', 'Name': 'Invoked' }, { 'Type': 'IDataReceivedEvent', 'Name': 'Received' }," +
                "{ 'Type': 'IDataSendCompletedEvent', 'Name': 'Sent' }, { 'Type': 'IModeSwitchedAckEvent', 'Name': 'Acked' }, { 'Type': 'IAsynchronousServerCallReturnsEvent', 'Name': 'Returned' } ]",
                "'WaitPoints': [" + Wait("W1", "Invoked") + "," + Wait("W2", "Received") + "," + Wait("W3", "Sent") + "," + Wait("W4", "Acked") + "," + Wait("W5", "Returned") + ", { 'Type': 'IWaitPoint', 'Name': 'W6' } ]");

            var finding = Assert.Single(Model.Run(model, nameof(WaitPointUnblockedByWrongEventType)));
            Assert.Equal((3065, "W1"), (finding.Message.MessageCode, finding.Name()));
        }

        [Fact]
        public void WaitingForDataOfAnNvDataInterface_IsReported()
        {
            // A null port leaves out ContextRPortRef, which leaves the port's interface unknown.
            static string Received(string name, string port) => "{ 'Type': 'IDataReceivedEvent', 'Name': '" + name + "', 'DataIref': { 'Type': 'IRVariableInAtomicSwcInstanceRef'" + (port == null ? "" : ", 'ContextRPortRef': '" + port + "'") + " } }";
            // Only W1 is reported, because its event reads through RNv, which is typed by NvIf. Sr
            // uses the sender-receiver port, and NoPort has no port.
            var model = Behavior("'Events': [" + Received("Nv", "RNv") + "," + Received("Sr", "RSr") + "," + Received("NoPort", null) + "]",
                "'WaitPoints': [" + Wait("W1", "Nv") + "," + Wait("W2", "Sr") + "," + Wait("W3", "NoPort") + "]");

            var finding = Assert.Single(Model.Run(model, nameof(DataReceivedEventReferencedByWaitPointShallNotUseNvDataInterface)));
            Assert.Equal((1034, "W1"), (finding.Message.MessageCode, finding.Name()));
        }

        [Fact]
        public void WaitPointTimeout_MustEqualTheCallPointsAndTheSolutionCopiesIt()
        {
            // The chain is Ret, then R1, then C1 with timeout 1.0: "Differs" (2.0) is reported and
            // "Equal" is not. None of the other cases is reported: a wait point with no timeout, a
            // call with no context port, a call with no timeout, and R4, which names no call
            // point.
            var model = Behavior("'Events': [" + Returns("Ret", "R1") + "," + Returns("RetNoPort", "R2") + "," + Returns("RetNoTimeout", "R3") + "," + Returns("RetNoCall", "R4") + "]",
                "'ServerCallPoints': [" + Call("C1") + "," + Call("C2", port: null) + "," + Call("C3", "null") + "], 'AsynchronousServerCallResultPoints': [" + Result("R1", "C1") + "," + Result("R2", "C2") + "," + Result("R3", "C3") + ", { 'Type': 'IAsynchronousServerCallResultPoint', 'Name': 'R4' } ]," +
                "'WaitPoints': [" + Wait("Differs", "Ret", "2.0") + "," + Wait("Equal", "Ret", "1.0") + "," + Wait("NoTimeout", "Ret") + "," + Wait("NoPort", "RetNoPort", "2.0") + "," + Wait("CallNoTimeout", "RetNoTimeout", "2.0") + "," + Wait("NoCall", "RetNoCall", "2.0") + "]", Op);

            var finding = Assert.Single(Model.Run(model, nameof(WaitPointAndAsynchronousServerCallPointShallHaveIdenticalTimeout)));
            Assert.Equal((1052, "Differs"), (finding.Message.MessageCode, finding.Name()));
            finding.Info.Solutions[0].Action();
            // The solution copies the call point's 1.0 into the wait point.
            Assert.Equal(1.0, model.Named<IWaitPoint>("Differs").Timeout.Value);
            Assert.Empty(Model.Run(model, nameof(WaitPointAndAsynchronousServerCallPointShallHaveIdenticalTimeout)));
        }

        [Fact]
        public void WaitPointTimeoutForAModeSwitchAck_MustEqualTheComSpecsAndTheSolutionCopiesIt()
        {
            // The chain runs from the wait point to event Acked, then to mode switch point Switch,
            // then to port PMode. Its first com spec asks for acknowledgement with timeout 0.5,
            // and the second has none. "Differs" (1.0) is reported and "Equal" (0.5) is not.
            var model = Swc("'Events': [ { 'Type': 'IModeSwitchedAckEvent', 'Name': 'Acked', 'EventSourceRef': 'Switch' } ], 'Runnables': [" + Runnable("Run",
                    "'ModeSwitchPoints': [ { 'Type': 'IModeSwitchPoint', 'Name': 'Switch', 'ModeGroupIref': { 'Type': 'IPModeGroupInAtomicSwcInstanceRef', 'ContextPPortRef': 'PMode' } } ]," +
                    "'WaitPoints': [" + Wait("Differs", "Acked", "1.0") + "," + Wait("Equal", "Acked", "0.5") + "]") + "]",
                "{ 'Type': 'IPPortPrototype', 'Name': 'PMode', 'ProvidedComSpecs': [ { 'Type': 'IModeSwitchSenderComSpec', 'ModeSwitchedAck': { 'Type': 'IModeSwitchedAckRequest', 'Timeout': 0.5 } }, { 'Type': 'IModeSwitchSenderComSpec' } ] }");

            var finding = Assert.Single(Model.Run(model, nameof(ModeSwitchSenderComSpecTimeoutValue)));
            Assert.Equal((3063, "Differs"), (finding.Message.MessageCode, finding.Name()));
            finding.Info.Solutions[0].Action();
            Assert.Empty(Model.Run(model, nameof(ModeSwitchSenderComSpecTimeoutValue)));
        }

        [Fact]
        public void InternalTriggeringPointPolicy_MayOnlyBeStandardOrQueued()
        {
            // Each point is named after its policy, so finding names show which policies fail. Of
            // the five values only FIXED and CONST are reported.
            var model = Load("[" + string.Join(",", new[] { "FIXED", "CONST", "STANDARD", "QUEUED", "NOTSET" }.Select(p => "{ 'Type': 'IInternalTriggeringPoint', 'Name': '" + p + "', 'SwImplPolicy': '" + p + "' }")) + "]");

            var findings = Model.Run(model, nameof(AllowedValuesForInternalTriggeringPointSwImplPolicy));

            Assert.Equal(new[] { "FIXED", "CONST" }, findings.Names());
            Assert.All(findings, f => Assert.Equal(3070, f.Message.MessageCode));
        }
    }
}
