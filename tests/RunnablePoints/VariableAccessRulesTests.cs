/*
 * Exercises the rules on variable accesses of runnables. Each test builds a model from JSON
 * written with ' for ", runs one rule by name through Model.Run and checks the names and message
 * codes of the findings. Several tests then call a finding's solution action, which edits the
 * loaded model in place, and run the rule again on the same model. Tests that compare name lists
 * without sorting expect the findings in the order the accesses appear in the JSON.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Runnables.BehaviorModel;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.RunnablePoints.AccessModel;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.RunnablePoints
{
    /// <summary>Rules on the variable accesses of runnable entities.</summary>
    public class VariableAccessRulesTests
    {
        /// <summary>
        /// Builds a variable access whose accessed variable is a local reference to 'Irv'. A null
        /// scope leaves the Scope key out of the JSON. For example, Local("Scoped", "1") gives an
        /// access with 'Scope': '1', while Local("Plain") gives one with no Scope key.
        /// </summary>
        private static string Local(string name, string scope = null) => "{ 'Type': 'IVariableAccess', 'Name': '" + name + "'" + (scope == null ? "" : ", 'Scope': '" + scope + "'") +
            ", 'AccessedVariable': { 'Type': 'IAutosarVariableRef', 'LocalVariableRef': 'Irv' } }";

        /// <summary>
        /// Declares the inter-runnable variable 'Irv'. Tests that use Local pass it as the first
        /// Behavior argument so that each LocalVariableRef has a target.
        /// </summary>
        private const string Irv = "'ExplicitInterRunnableVariables': [ { 'Type': 'IVariableDataPrototype', 'Name': 'Irv' } ]";

        [Fact]
        public void ScopeOfALocalVariableAccess_IsReportedAndTheSolutionClearsIt()
        {
            // There are two scoped local accesses (one read, one written), one unscoped local
            // read, and a scoped access under DataReadAccesss. 'PortScoped' carries a scope but no
            // local reference, so it shows that port-style accesses are outside this rule.
            var model = Behavior(Irv, "'ReadLocalVariables': [" + Local("Scoped", "1") + "," + Local("Plain") + "], 'WrittenLocalVariables': [" + Local("WrittenScoped", "2") + "]," +
                "'DataReadAccesss': [ { 'Type': 'IVariableAccess', 'Name': 'PortScoped', 'Scope': '1' } ]");

            var findings = Model.Run(model, nameof(LocalVariableAccessesMustNotDefineScope));

            // Only the scoped local accesses appear, first the read one and then the written one.
            Assert.Equal(new[] { "Scoped", "WrittenScoped" }, findings.Names());
            Assert.Equal(3068, findings[0].Message.MessageCode);
            // The solution edits the model, so the next assertion reads the changed scope straight
            // from the 'Scoped' element.
            findings[0].Info.Solutions[0].Action();
            Assert.Equal(VariableAccessScopeEnum.UNSPECIFIED, model.Named<IVariableAccess>("Scoped").Scope.Value);
            // The rerun on the same model leaves one finding, for 'WrittenScoped'. This shows the
            // solution touched only its own access and that UNSPECIFIED is not itself reported.
            Assert.Single(Model.Run(model, nameof(LocalVariableAccessesMustNotDefineScope)));
        }

        [Fact]
        public void ReadingAMeasurementPoint_IsReportedForEachReadingAccessKind()
        {
            // 'Irv' carries a MEASUREMENT_POINT policy. Reading accesses that point at 'Measured'
            // through receive-by-argument, receive-by-value and data read lists are expected, as
            // is the local read of 'Irv'. 'ReadStd' targets another element, and the write access
            // and written local are not reads.
            var model = Behavior("'ExplicitInterRunnableVariables': [ { 'Type': 'IVariableDataPrototype', 'Name': 'Irv', " + Policy("MEASUREMENT_POINT") + " } ]",
                "'DataReadAccesss': [" + Access("Read", "RSr", "Measured") + "," + Access("ReadStd", "RSr", "Std") + "], 'DataReceivePointByArguments': [" + Access("ByArg", "RSr", "Measured") + "]," +
                "'DataReceivePointByValues': [" + Access("ByValue", "RSr", "Measured") + "], 'ReadLocalVariables': [" + Local("ReadLocal") + "]," +
                "'DataWriteAccesss': [" + Access("Write", "PSr", "Measured") + "], 'WrittenLocalVariables': [" + Local("WriteLocal") + "]");

            var findings = Model.Run(model, nameof(ReadingVariableAccessesShallNotReferenceMeasurementPoint));

            // OrderBy is a stable sort, so it moves 'ReadLocal' to the front while the other three
            // keep the order in which the rule reported them.
            Assert.Equal(new[] { "ReadLocal", "Read", "ByArg", "ByValue" }, findings.Names().OrderBy(n => n == "ReadLocal" ? 0 : 1));
            Assert.All(findings, f => Assert.Equal(1050, f.Message.MessageCode));
        }

        [Fact]
        public void AccessDirectionAndInterfaceOfThePort_AreChecked()
        {
            // No root properties are passed, so 'Irv' is absent. 'NoPort' has an element but no
            // port. The last entry is a send point whose reference is an in-implementation
            // reference to 'RSr' rather than an instance reference.
            var model = Behavior("", "'DataReadAccesss': [" + Access("ReadP", "PSr", "Std") + "," + Access("ReadR", "RSr", "Std") + "," + Access("ReadNv", "RNv", "Std") + "," +
                Access("ReadCs", "RCs", "Std") + "," + Access("NoPort", null, "Std") + "], 'DataWriteAccesss': [" + Access("WriteR", "RSr", "Std") + "," + Access("WriteP", "PSr", "Std") + "]," +
                "'DataSendPoints': [ { 'Type': 'IVariableAccess', 'Name': 'InImpl', 'AccessedVariable': { 'Type': 'IAutosarVariableRef', 'AutosarVariableInImplDatatype': { 'Type': 'IArVariableInImplementationDataInstanceRef', 'PortPrototypeRef': 'RSr' } } } ]");

            var findings = Model.Run(model, nameof(VariableAccessesReferenceWrongPortTypeOrInterfaceType));

            // 'ReadR', 'ReadNv', 'NoPort' and 'WriteP' pass. Codes are paired with names in order:
            // 3146 for 'ReadP', 3145 for 'ReadCs', and 3147 for both non-read accesses through
            // 'RSr', including the in-implementation one.
            Assert.Equal(new[] { "ReadP", "ReadCs", "WriteR", "InImpl" }, findings.Names());
            Assert.Equal(new[] { 3146, 3145, 3147, 3147 }, findings.Codes());
        }

        [Fact]
        public void EventSemantics_AreReportedForDataReadAccessesAndReceivePointsByValue()
        {
            // The element names 'Event', 'Queued' and 'Std' select the data element each access
            // points at. Receive points by argument appear so that the test can show that neither
            // rule reports them.
            var model = Behavior("", "'DataReadAccesss': [" + Access("ReadEvent", "RSr", "Event") + "," + Access("ReadStd", "RSr", "Std") + "]," +
                "'DataReceivePointByValues': [" + Access("ByValueEvent", "RSr", "Event") + "," + Access("ByValueQueued", "RSr", "Queued") + "]," +
                "'DataReceivePointByArguments': [" + Access("ByArgEvent", "RSr", "Event") + "]");

            // The two rules are run separately, and each must give exactly one finding. The read
            // rule does not report 'ReadStd' or any receive point.
            var read = Assert.Single(Model.Run(model, nameof(DataReadAccessCannotBeUsedForQueuedCommunication)));
            var byValue = Assert.Single(Model.Run(model, nameof(DataReceivePointByValueReferencingVariableDataPrototypeWithEventSemantics)));

            Assert.Equal((1048, "ReadEvent"), (read.Message.MessageCode, read.Name()));
            // 'ByValueQueued' and 'ByArgEvent' are not reported by the event-semantics rule.
            Assert.Equal((1049, "ByValueEvent"), (byValue.Message.MessageCode, byValue.Name()));
        }

        [Fact]
        public void WritingQueuedData_IsReportedAndEitherSolutionMendsIt()
        {
            // The scenario runs twice on a fresh model each time. Solution 0 is applied in the
            // first round and solution 1 in the second, because each solution changes the model.
            for (int i = 0; i < 2; i++)
            {
                // The send point 'Send' to the same queued element checks that send points are not
                // covered by the write rule.
                var model = Behavior("", "'DataWriteAccesss': [" + Access("WriteQueued", "PSr", "Queued") + "," + Access("WriteStd", "PSr", "Std") + "], 'DataSendPoints': [" + Access("Send", "PSr", "Queued") + "]");

                var finding = Assert.Single(Model.Run(model, nameof(DataWriteAccessCannotBeUsedForQueuedCommunication)));
                Assert.Equal((3181, "WriteQueued"), (finding.Message.MessageCode, finding.Name()));
                finding.Info.Solutions[i].Action();
                Assert.Empty(Model.Run(model, nameof(DataWriteAccessCannotBeUsedForQueuedCommunication)));
                // The remaining count tells the solutions apart. After solution 0, one write
                // access is left, so 'WriteQueued' has left DataWriteAccesss. After solution 1,
                // both remain, so the access was mended in place.
                Assert.Equal(i == 0 ? 1 : 2, model.Named<IRunnableEntity>("Run").DataWriteAccesss.Count);
            }
        }

        [Fact]
        public void AutogeneratedNames_AreComparedForEachKindOfPointAndTheSolutionSetsThem()
        {
            // Expected names are a prefix, then the port, then the target, as in 'DRA_RSr_Std' for
            // a read through 'RSr' of 'Std'. 'DRA_RSr_Std', 'RLV_Irv' and 'MAP_RSr_Mode' already
            // match. 'Incomplete' has neither port nor element and is not expected, and the mode
            // switch and triggering points have no name. The third argument supplies the 'Pim',
            // 'Op', 'Mode' and 'Trg' elements that the references name.
            var model = Behavior(Irv + ", 'Events': []",
                "'DataReadAccesss': [" + Access("Read", "RSr", "Std") + "," + Access("DRA_RSr_Std", "RSr", "Std") + "," + Access("Incomplete", null, null) + "], 'ReadLocalVariables': [" + Local("RLV_Irv") + "]," +
                "'ParameterAccesss': [ { 'Type': 'IParameterAccess', 'Name': 'Param', 'AccessedParameter': { 'Type': 'IAutosarParameterRef', 'LocalParameterRef': 'Pim' } } ]," +
                "'ServerCallPoints': [ { 'Type': 'ISynchronousServerCallPoint', 'Name': 'Call', 'OperationIref': { 'Type': 'IROperationInAtomicSwcInstanceRef', 'ContextRPortRef': 'RCs', 'TargetRequiredOperationRef': 'Op' } } ]," +
                "'ModeSwitchPoints': [ { 'Type': 'IModeSwitchPoint', 'ModeGroupIref': { 'Type': 'IPModeGroupInAtomicSwcInstanceRef', 'ContextPPortRef': 'PSr', 'TargetModeGroupRef': 'Mode' } } ]," +
                "'ExternalTriggeringPoints': [ { 'Type': 'IExternalTriggeringPoint', 'TriggerIref': { 'Type': 'IPTriggerInAtomicSwcTypeInstanceRef', 'ContextPPortRef': 'PSr', 'TargetTriggerRef': 'Trg' } } ]," +
                "'ModeAccessPoints': [ { 'Type': 'IModeAccessPoint', 'Name': 'MAP_RSr_Mode', 'ModeGroupIref': { 'Type': 'IRModeGroupInAtomicSWCInstanceRef', 'ContextRPortRef': 'RSr', 'TargetModeGroupRef': 'Mode' } } ]",
                "{ 'Type': 'IParameterDataPrototype', 'Name': 'Pim' }, { 'Type': 'IClientServerOperation', 'Name': 'Op' }, { 'Type': 'IModeDeclarationGroupPrototype', 'Name': 'Mode' }, { 'Type': 'ITrigger', 'Name': 'Trg' }");

            var findings = Model.Run(model, nameof(InternalBehaviorAutogeneratedNames));

            // The message text after 'Run/' is the current name, or the type name for unnamed
            // points, followed by ' | ' and the expected name. Sorting the strings makes the check
            // independent of the rule's report order.
            Assert.Equal(new[] { "Call | SCP_RCs_Op", "ExternalTriggeringPoint | ETP_PSr_Trg", "ModeSwitchPoint | MSP_PSr_Mode", "Param | PA_Pim", "Read | DRA_RSr_Std" },
                findings.Select(f => f.Message.ToString().Split("Run/")[1]).OrderBy(s => s));
            Assert.All(findings, f => Assert.Equal(3043, f.Message.MessageCode));
            // Applying the first solution of every finding must leave nothing to report, so each
            // generated name passes the rule's own check.
            findings.ForEach(f => f.Info.Solutions[0].Action());
            Assert.Empty(Model.Run(model, nameof(InternalBehaviorAutogeneratedNames)));
        }
    }
}
