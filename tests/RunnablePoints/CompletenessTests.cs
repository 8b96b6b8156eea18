/*
 * Checks that the completeness rule reports runnable attributes and element references that are
 * not set, and that the first solution of each finding repairs the model. In the first test the
 * solutions fill in values. In the second they delete the incomplete accesses and port API
 * options. Models are built with the shared Swc and Runnable helpers and are checked again after
 * every solution has run.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Runnables.BehaviorModel;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.RunnablePoints.AccessModel;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.RunnablePoints
{
    /// <summary>InternalBehaviorCompleteness: the attributes and references an internal behavior's elements need are set.</summary>
    public class CompletenessTests
    {
        /// <summary>
        /// The three runnable attributes whose absence is reported. Runnable "Done" gets them all
        /// and must stay unreported.
        /// </summary>
        private const string Complete = "'CanBeInvokedConcurrently': false, 'Symbol': 'Run', 'MinimumStartInterval': 0";

        [Fact]
        public void MissingRunnableAttributes_AreReportedAndTheSolutionsSetThem()
        {
            // Runnable 'Run' gets none of the attributes, so all three findings name it.
            var model = Swc("'SupportsMultipleInstantiation': false, 'Runnables': [" + Runnable("Run") + "," + Runnable("Done", Complete) + "]");

            var findings = Model.Run(model, nameof(InternalBehaviorCompleteness));

            Assert.Equal(new[] { "Run", "Run", "Run" }, findings.Names());
            // Only the third finding is checked for MinimumStartInterval and for warning severity,
            // so this relies on the order in which the rule reports.
            Assert.EndsWith("| MinimumStartInterval", findings[2].Message.ToString());
            Assert.Equal(torneTec.SystemDesk.Core.Severity.Warning, findings[2].Message.Severity);
            findings.ForEach(f => f.Info.Solutions[0].Action());
            // The Symbol solution sets the runnable's own name.
            Assert.Equal("Run", model.Named<IRunnableEntity>("Run").Symbol.Value);
            Assert.Empty(Model.Run(model, nameof(InternalBehaviorCompleteness)));
        }

        [Fact]
        public void IncompleteAccessesOptionsAndModeReferences_AreReportedAndTheirSolutionsDeleteThem()
        {
            // The cases are a read access with no accessed variable, a port API option without
            // PortRef, one whose port belongs to component 'Other', and a disabled mode reference
            // that sets none of its references.
            var model = Swc("'SupportsMultipleInstantiation': false, 'Runnables': [" + Runnable("Run", Complete + ", 'DataReadAccesss': [ { 'Type': 'IVariableAccess', 'Name': 'Empty' } ]") + "]," +
                "'PortApiOptions': [ { 'Type': 'IPortAPIOption', 'Name': 'NoPort', 'EnableTakeAddress': false, 'IndirectApi': false }, { 'Type': 'IPortAPIOption', 'Name': 'Foreign', 'PortRef': 'OtherPort', 'EnableTakeAddress': false, 'IndirectApi': false } ]," +
                "'Events': [ { 'Type': 'IInitEvent', 'Name': 'Ev', 'StartOnEventRef': 'Run', 'DisabledModeIrefs': [ { 'Type': 'IRModeInAtomicSwcInstanceRef', 'Name': 'Disabled' } ] } ]",
                roots: "{ 'Type': 'IAtomicSwComponentType', 'Name': 'Other', 'Ports': [ { 'Type': 'IPPortPrototype', 'Name': 'OtherPort' } ] }");

            var findings = Model.Run(model, nameof(InternalBehaviorCompleteness));

            // This key sorts the first three names into a fixed order whatever order the rule
            // reports them in. The three "Disabled" findings share key 3 and keep their order,
            // because OrderBy is stable.
            Assert.Equal(new[] { "Empty", "NoPort", "Foreign", "Disabled", "Disabled", "Disabled" }, findings.Names().OrderBy(n => n == "Empty" ? 0 : n == "NoPort" ? 1 : n == "Foreign" ? 2 : 3));
            // Takes the text after " | " in each message. Three distinct texts mean one finding
            // for each reference left unset on the mode instance reference.
            Assert.Equal(3, findings.Where(f => f.Name() == "Disabled").Select(f => f.Message.ToString().Split(" | ")[1]).Distinct().Count());
            findings.ForEach(f => f.Info.Solutions[0].Action());
            Assert.Empty(Model.Run(model, nameof(InternalBehaviorCompleteness)));
            // These solutions delete the incomplete elements instead of filling them in.
            Assert.Empty(model.Named<IRunnableEntity>("Run").DataReadAccesss);
            Assert.Empty(model.Named<ISwcInternalBehavior>("Ib").PortApiOptions);
        }
    }
}
