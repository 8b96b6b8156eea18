/*
 * Tests rules on three kinds of events: transformer hard error events, data receive error events
 * and timing events. Each test builds its model inline as JSON and checks the reported elements
 * and codes in order. The timing test also runs every solution and then runs the rule again.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior;
using Xunit;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.RteEvents
{
    public class OtherEventTests
    {
        [Fact]
        public void TransformerHardErrorEventIntegrity_ReportsNoneOrBothTargetsAndIncompleteInstanceRefs()
        {
            // These complete instance refs are shared by the events. The empty refs further down
            // carry only a type.
            const string operation = """{ "Type": "IPOperationInAtomicSwcInstanceRef", "ContextPPortRef": "P", "TargetProvidedOperationRef": "Op" }""";
            const string trigger = """{ "Type": "IRTriggerInAtomicSwcInstanceRef", "ContextRPortRef": "R", "TargetTriggerRef": "T" }""";
            var findings = Model.Run($$"""
                [ { "Type": "IPPortPrototype", "Name": "P" }, { "Type": "IRPortPrototype", "Name": "R" },
                  { "Type": "IClientServerOperation", "Name": "Op" }, { "Type": "ITrigger", "Name": "T" },
                  { "Type": "ISwcInternalBehavior", "Name": "Ib", "Events": [
                    { "Type": "ITransformerHardErrorEvent", "Name": "Neither" },
                    { "Type": "ITransformerHardErrorEvent", "Name": "Both", "OperationIref": {{operation}}, "RequiredTriggerIref": {{trigger}} },
                    { "Type": "ITransformerHardErrorEvent", "Name": "Operation", "OperationIref": {{operation}} },
                    { "Type": "ITransformerHardErrorEvent", "Name": "Trigger", "RequiredTriggerIref": {{trigger}} },
                    { "Type": "ITransformerHardErrorEvent", "Name": "EmptyOperation", "OperationIref": { "Type": "IPOperationInAtomicSwcInstanceRef" } },
                    { "Type": "ITransformerHardErrorEvent", "Name": "EmptyTrigger", "RequiredTriggerIref": { "Type": "IRTriggerInAtomicSwcInstanceRef" } } ] } ]
                """, nameof(TransformerHardErrorEventIntegrity));

            // Neither and Both get 3489, because exactly one target is expected, while Operation
            // and Trigger pass. Each empty instance ref gets two 3236 findings, one per missing
            // reference. They are reported on the ref itself, which has no name, so it is labelled
            // by its interface name minus the first character.
            Assert.Equal(new[] { "Neither:3489", "Both:3489", "POperationInAtomicSwcInstanceRef:3236", "POperationInAtomicSwcInstanceRef:3236",
                "RTriggerInAtomicSwcInstanceRef:3236", "RTriggerInAtomicSwcInstanceRef:3236" },
                findings.Select(f => (Element.NameOf(f.Info.Element) ?? Element.InterfaceOf(f.Info.Element).Name.Substring(1)) + ":" + f.Message.MessageCode));
            // The second segment of each message, split at " | ", names the missing reference: the
            // context reference first, then the target.
            Assert.Equal(new[] { "ContextPPortRef", "TargetProvidedOperationRef", "ContextRPortRef", "TargetTriggerRef" },
                findings.Skip(2).Select(f => f.Message.ToString().Split(" | ")[1]));
        }

        [Fact]
        public void ExistenceOfDataReceiveErrorEvent_NeedsAnAliveTimeoutOrTheReplacePolicy()
        {
            // Port builds an R port and appends any extra JSON to it. Policy adds an inline
            // interface whose only invalidation policy handles Speed in the given way. ErrorEvent
            // points an event at Speed through the named port.
            static string Port(string name, string more = "") => $$"""{ "Type": "IRPortPrototype", "Name": "{{name}}" {{more}} }""";
            static string Policy(string handling) => $$"""
                , "RequiredInterfaceTref": { "Type": "ISenderReceiverInterface", "InvalidationPolicys": [ { "Type": "IInvalidationPolicy", "DataElementRef": "Speed", "HandleInvalid": "{{handling}}" } ] }
                """;
            static string ErrorEvent(string name, string port) =>
                $$"""{ "Type": "IDataReceiveErrorEvent", "Name": "{{name}}", "DataIref": { "Type": "IRVariableInAtomicSwcInstanceRef", "ContextRPortRef": "{{port}}", "TargetDataElementRef": "Speed" } }""";

            var findings = Model.Run($$"""
                [ { "Type": "IVariableDataPrototype", "Name": "Speed" },
                  {{Port("Bare")}}, {{Port("Alive", ", \"RequiredComSpecs\": [ { \"Type\": \"INonqueuedReceiverComSpec\", \"DataElementRef\": \"Speed\", \"AliveTimeout\": 0.2 } ]")}},
                  {{Port("NotAlive", ", \"RequiredComSpecs\": [ { \"Type\": \"INonqueuedReceiverComSpec\", \"DataElementRef\": \"Speed\", \"AliveTimeout\": 0 } ]")}},
                  {{Port("Replace", Policy("REPLACE"))}}, {{Port("Keep", Policy("KEEP"))}},
                  { "Type": "ISwcInternalBehavior", "Name": "Ib", "Events": [ {{ErrorEvent("OnBare", "Bare")}}, {{ErrorEvent("OnAlive", "Alive")}},
                    {{ErrorEvent("OnNotAlive", "NotAlive")}}, {{ErrorEvent("OnReplace", "Replace")}}, {{ErrorEvent("OnKeep", "Keep")}},
                    { "Type": "IDataReceiveErrorEvent", "Name": "Unbound" } ] } ]
                """, nameof(ExistenceOfDataReceiveErrorEvent));

            // An alive timeout above zero (Alive) or a REPLACE policy (Replace) lets the event
            // exist. Bare has neither, the timeout of NotAlive is 0, and Keep uses KEEP. Unbound
            // has no data ref and is not reported.
            Assert.Equal(new[] { "OnBare", "OnNotAlive", "OnKeep" }, findings.Select(f => Element.NameOf(f.Info.Element)));
            Assert.All(findings, f => Assert.Equal(3628, f.Message.MessageCode));
        }

        [Fact]
        public void PeriodOfTimingEventShallBeGreaterThanZero_ReportsAPeriodUpToZeroAndItsSolutionSetsTenMilliseconds()
        {
            var model = Model.Load("""
                [ { "Type": "ITimingEvent", "Name": "Zero", "Period": 0 }, { "Type": "ITimingEvent", "Name": "Negative", "Period": -1 },
                  { "Type": "ITimingEvent", "Name": "Good", "Period": 0.1 }, { "Type": "ITimingEvent", "Name": "Unset" } ]
                """);

            // Zero and Negative fail, 0.1 passes, and an unset period is not reported.
            var findings = Model.Run(model, nameof(PeriodOfTimingEventShallBeGreaterThanZero));
            Assert.Equal(new[] { "Zero", "Negative" }, findings.Select(f => Element.NameOf(f.Info.Element)));
            Assert.All(findings, f => Assert.Equal(1032, f.Message.MessageCode));
            // Each finding has exactly one solution, and it is run for every finding.
            findings.ForEach(f => Assert.Single(f.Info.Solutions).Action());
            // Only Zero is read back here. The empty second run shows that the solution for
            // Negative changed that event as well.
            Assert.Equal(0.01, model.Named<ITimingEvent>("Zero").Period.Value);
            Assert.Empty(Model.Run(model, nameof(PeriodOfTimingEventShallBeGreaterThanZero)));
        }
    }
}
