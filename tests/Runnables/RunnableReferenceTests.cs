/*
 * Tests the rule that keeps a runnable's accesses, points and wait triggers within its own
 * component and behavior, along with the rules for duplicate points, accesses and exclusive-area
 * references. Models are assembled from shared constant fragments: Ports for the component's
 * ports, Roots for outside elements, and Locals for behavior-owned elements, plus small builders
 * that produce access text. Expected findings are compared as ordered lists of codes, so the order
 * in which a rule reports them is part of each test. The duplicate tests then invoke solutions and
 * run the same model again.
 */
using System.Linq;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Runnables.BehaviorModel;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Runnables
{
    /// <summary>Rules on what the points and accesses of a runnable entity refer to.</summary>
    public class RunnableReferenceTests
    {
        /// <summary>
        /// "NoIf" has no interface at all, so an access through it cannot resolve its target.
        /// </summary>
        private const string Ports = "{ 'Type': 'IPPortPrototype', 'Name': 'PS', 'ProvidedInterfaceTref': 'CsIf' }, { 'Type': 'IPPortPrototype', 'Name': 'PSr', 'ProvidedInterfaceTref': 'SrIf' }," +
            "{ 'Type': 'IRPortPrototype', 'Name': 'RC', 'RequiredInterfaceTref': 'CsIf' }, { 'Type': 'IPPortPrototype', 'Name': 'NoIf' }";

        /// <summary>
        /// "Loose" and "LooseParam" sit at the root, outside any behavior, and component "Other"
        /// owns "OtherPort" and "ForeignEvent", so references to any of them leave the component
        /// under test.
        /// </summary>
        private const string Roots = Interfaces + ", { 'Type': 'IVariableDataPrototype', 'Name': 'Loose' }, { 'Type': 'IParameterDataPrototype', 'Name': 'LooseParam' }," +
            "{ 'Type': 'IAtomicSwComponentType', 'Name': 'Other', 'Ports': [ { 'Type': 'IPPortPrototype', 'Name': 'OtherPort', 'ProvidedInterfaceTref': 'SrIf' } ]," +
            "  'InternalBehaviors': [ { 'Type': 'ISwcInternalBehavior', 'Events': [ { 'Type': 'IOperationInvokedEvent', 'Name': 'ForeignEvent' } ] } ] }";

        /// <summary>
        /// These are the behavior-owned counterparts of "Loose", "LooseParam" and "ForeignEvent":
        /// an inter-runnable variable, a per-instance parameter, and an event.
        /// </summary>
        private const string Locals = "'ExplicitInterRunnableVariables': [ { 'Type': 'IVariableDataPrototype', 'Name': 'Irv' } ], 'PerInstanceParameters': [ { 'Type': 'IParameterDataPrototype', 'Name': 'Pim' } ]," +
            "'Events': [ { 'Type': 'IOperationInvokedEvent', 'Name': 'OwnEvent' } ]";

        private static string Local(string variable) => "{ 'Type': 'IVariableAccess', 'AccessedVariable': { 'Type': 'IAutosarVariableRef', 'LocalVariableRef': '" + variable + "' } }";

        /// <summary>
        /// With a null port the instance reference gets neither port nor target, so the parameter
        /// reference is incomplete; element is ignored in that case.
        /// </summary>
        private static string Parameter(string port, string element) => "{ 'Type': 'IParameterAccess', 'AccessedParameter': { 'Type': 'IAutosarParameterRef', 'AutosarParameterIref': { 'Type': 'IParameterInAtomicSWCTypeInstanceRef'" +
            (port == null ? "" : ", 'PortPrototypeRef': '" + port + "', 'TargetDataPrototypeRef': '" + element + "'") + " } } }";

        private static string LocalParameter(string parameter) => "{ 'Type': 'IParameterAccess', 'AccessedParameter': { 'Type': 'IAutosarParameterRef', 'LocalParameterRef': '" + parameter + "' } }";

        [Fact]
        public void AccessToAPortOfAnotherComponent_IsReported()
        {
            // "Own" sends through a port of the component under test, while "Foreign" sends
            // through "OtherPort" of component "Other".
            var model = Swc("'Runnables': [" + Runnable("Own", "'DataSendPoints': [" + Access("OwnSend", "PSr", "De") + "]") + "," +
                Runnable("Foreign", "'DataSendPoints': [" + Access("ForeignSend", "OtherPort", "De") + "]") + "]", Ports, Roots);

            var finding = Assert.Single(Model.Run(model, nameof(ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwc)));
            Assert.Equal(1016, finding.Message.MessageCode);
            Assert.Equal("Foreign", finding.Name());
            // After ": ", the " | "-separated fields are the runnable path, the element kind, the
            // element path, both component names, the access kind, and the access path.
            Assert.Equal("Swc/Ib/Foreign | PortPrototype | Other/OtherPort | Swc | Other | VariableAccess | Swc/Ib/Foreign/ForeignSend", finding.Message.ToString().Split(": ")[1]);
        }

        [Fact]
        public void IncompleteOrMismatchedInstanceReferences_AreReported()
        {
            // Each access is broken in one way: no port, port "PS", a port without an interface,
            // no target element, or a target ("Loose") that does not belong to the port's
            // interface.
            var model = Swc("'Runnables': [" + Runnable("R", "'DataReadAccesss': [" + Access("NoPort", null, "De") + "," + Access("ToServer", "PS", "De") + "," +
                Access("NoInterface", "NoIf", "De") + "," + Access("NoTarget", "PSr", null) + "," + Access("LooseTarget", "PSr", "Loose") + "]") + "]", Ports, Roots);

            var findings = Model.Run(model, nameof(ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwc));

            // Five codes for five accesses, and two of them share 3019.
            Assert.Equal(new[] { 3025, 3019, 3019, 3020, 3021 }, findings.Codes());
        }

        [Fact]
        public void LocalVariablesParametersAndWaitPoints_MustBelongToTheBehavior()
        {
            // Against the valid local "Irv", parameter "Pim" and event "OwnEvent" stand the
            // foreign "Loose", "LooseParam" and "ForeignEvent", a port access placed in the
            // local-variable list, and an incomplete parameter reference.
            var model = Swc(Locals + ", 'Runnables': [" + Runnable("R", "'ReadLocalVariables': [" + Local("Irv") + "," + Local("Loose") + "," + Access("NotLocal", "PSr", "De") + "]," +
                "'ParameterAccesss': [" + Parameter("PSr", "De") + "," + Parameter(null, null) + "," + LocalParameter("LooseParam") + "," + LocalParameter("Pim") + "]," +
                "'WaitPoints': [ { 'Type': 'IWaitPoint', 'TriggerRef': 'ForeignEvent' }, { 'Type': 'IWaitPoint', 'TriggerRef': 'OwnEvent' } ]") + "]", Ports, Roots);

            var findings = Model.Run(model, nameof(ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwc));

            Assert.Equal(new[] { 1016, 3027, 3030, 3028, 1016, 1016 }, findings.Codes());
            // The three 1016 findings are expected to name the variable prototype, the local
            // parameter reference and the event kinds in that order, matching "Loose",
            // "LooseParam" and "ForeignEvent".
            Assert.Equal(new[] { "VariableDataPrototype", "LocalParameterRef", "RTEEvent" }, findings.Where(f => f.Message.MessageCode == 1016).Select(f => f.Message.ToString().Split(" | ")[1]));
        }

        [Fact]
        public void DuplicatePointsAndAccesses_AreReportedAndTheSolutionsDeleteTheDuplicates()
        {
            // Every list gets each item exactly twice, so each list holds one duplicate pair; the
            // parameter list holds two pairs.
            static string Twice(string item) => item + "," + item;
            const string trigger = "{ 'Type': 'IExternalTriggeringPoint', 'TriggerIref': { 'Type': 'IPTriggerInAtomicSwcTypeInstanceRef', 'ContextPPortRef': 'PSr', 'TargetTriggerRef': 'Trg' } }";
            const string modeAccess = "{ 'Type': 'IModeAccessPoint', 'ModeGroupIref': { 'Type': 'IPModeGroupInAtomicSwcInstanceRef', 'ContextPPortRef': 'PSr', 'TargetModeGroupRef': 'Mg' } }";
            const string call = "{ 'Type': 'IServerCallPoint', 'OperationIref': { 'Type': 'IROperationInAtomicSwcInstanceRef', 'ContextRPortRef': 'RC', 'TargetRequiredOperationRef': 'Op' } }";
            const string modeSwitch = "{ 'Type': 'IModeSwitchPoint', 'ModeGroupIref': { 'Type': 'IPModeGroupInAtomicSwcInstanceRef', 'ContextPPortRef': 'PSr', 'TargetModeGroupRef': 'Mg' } }";
            var model = Swc(Locals + ", 'Runnables': [" + Runnable("R", "'ReadLocalVariables': [" + Twice(Local("Irv")) + "], 'DataReadAccesss': [" + Twice(Access("Read", "PSr", "De")) + "]," +
                "'ExternalTriggeringPoints': [" + Twice(trigger) + "], 'ModeAccessPoints': [" + Twice(modeAccess) + "]," +
                "'ParameterAccesss': [" + Twice(LocalParameter("Pim")) + "," + Twice(Parameter("PSr", "De")) + "], 'ServerCallPoints': [" + Twice(call) + "]," +
                "'ModeSwitchPoints': [" + Twice(modeSwitch) + "], 'WaitPoints': [" + Twice("{ 'Type': 'IWaitPoint', 'Name': 'Wait', 'TriggerRef': 'OwnEvent' }") + "]") + "]",
                Ports, Roots + ", { 'Type': 'ITrigger', 'Name': 'Trg' }, { 'Type': 'IModeDeclarationGroupPrototype', 'Name': 'Mg' }");

            var findings = Model.Run(model, nameof(RunnableEntityDuplicatePointsAndAccesses));

            // Nine duplicate pairs give nine findings, with 3268 for the local variable, local
            // parameter and wait point pairs, and 3269 for the pairs that go through ports.
            Assert.Equal(new[] { 3268, 3269, 3269, 3269, 3268, 3269, 3269, 3269, 3268 }, findings.Codes());
            // The wait point duplicate offers no solution, so it is the one finding that must
            // survive after the solutions run.
            Assert.Empty(findings.Last().Info.Solutions);
            foreach (var finding in findings.Where(f => f.Info.Solutions.Count > 0))
            {
                finding.Info.Solutions[0].Action();
            }
            // After invoking the first solution of every other finding, a rerun on the same model
            // leaves only the wait point duplicate.
            Assert.Equal("Wait", Assert.Single(Model.Run(model, nameof(RunnableEntityDuplicatePointsAndAccesses))).Name());
        }

        [Fact]
        public void DuplicateExclusiveAreaReferences_AreReportedAndTheSolutionsRemoveThem()
        {
            static string Areas(params string[] areas) => "[" + string.Join(",", areas.Select(a => "{ 'Type': 'IExclusiveAreaRefConditional', 'ExclusiveAreaRef': '" + a + "' }")) + "]";
            // R's RunsInsides holds "Ea" three times plus "Eb", and its CanEnters holds "Eb"
            // twice, while "Clean" has one of each, in different lists.
            var model = Swc("'Runnables': [" + Runnable("R", "'RunsInsides': " + Areas("Ea", "Ea", "Eb", "Ea") + ", 'CanEnters': " + Areas("Eb", "Eb")) + "," +
                Runnable("Clean", "'RunsInsides': " + Areas("Ea") + ", 'CanEnters': " + Areas("Eb")) + "]",
                roots: "{ 'Type': 'IExclusiveArea', 'Name': 'Ea' }, { 'Type': 'IExclusiveArea', 'Name': 'Eb' }");

            var findings = Model.Run(model, nameof(RunnableEntityDuplicateExclusiveAreaReferences));

            // The three repeats of "Ea" yield one 3266 finding rather than two, the "Eb" pair
            // yields the other, and a 3267 finding follows.
            Assert.Equal(new[] { 3266, 3266, 3267 }, findings.Codes());
            Assert.Equal(new[] { "R", "R", "R" }, findings.Names());
            Assert.EndsWith("| RunsInsides", findings[0].Message.ToString());
            Assert.EndsWith("| CanEnters", findings[1].Message.ToString());
            findings[0].Info.Solutions[0].Action();
            findings[1].Info.Solutions[0].Action();
            // Removing the repeats within each list leaves the 3267 finding, so it does not depend
            // on those repeats.
            Assert.Equal(3267, Assert.Single(Model.Run(model, nameof(RunnableEntityDuplicateExclusiveAreaReferences))).Message.MessageCode);
        }
    }
}
