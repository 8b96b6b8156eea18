/*
 * Checks the ModeDeclarationValues rule on mode declaration groups whose category, on-transition
 * value and declaration values vary. It also covers the solution that clears values and how that
 * solution behaves on a deleted group. Group names each declaration as the group name plus its
 * index and leaves out any null category, on-transition value or declaration value.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.PortInterfaces.Shorthand;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.PortInterfaces
{
    public class ModeDeclarationValuesTests
    {
        private const string Rule = "ModeDeclarationValues";

        private static string Group(string name, string category, string onTransition, params string[] values) =>
            "{ 'Type': 'IModeDeclarationGroup', 'Name': '" + name + "'" + (category == null ? "" : ", 'Category': '" + category + "'") +
            (onTransition == null ? "" : ", 'OnTransitionValue': " + onTransition) + ", 'ModeDeclarations': [ " +
            string.Join(", ", values.Select((v, i) => "{ 'Type': 'IModeDeclaration', 'Name': '" + name + i + "'" + (v == null ? "" : ", 'Value': " + v) + " }")) + " ] }";

        [Fact]
        public void AutoOrder_ReportsValuesThatAreSetAndItsSolutionClearsThem()
        {
            // Set has no category yet sets an on-transition value and Set0's value, and it is
            // reported with both listed. Unset uses ALPHABETIC_ORDER with nothing set and passes.
            var model = Model.Load(J("[ " + Group("Set", null, "7", "1", null) + ", " + Group("Unset", "ALPHABETIC_ORDER", null, null, null) + " ]"));
            var finding = Assert.Single(Model.Run(model, Rule));
            Assert.Equal((3134, "Set"), (finding.Message.MessageCode, N(finding)));
            Assert.Equal("OnTransitionValue, Set0", finding.Message.Parameters[1].Text);
            finding.Info.Solutions[0].Action();
            Assert.Empty(Model.Run(model, Rule));
            Assert.Null(model.Named<IModeDeclarationGroup>("Set").OnTransitionValue.Value);
        }

        [Fact]
        public void AutoOrder_SolutionLeavesADeletedGroupAlone()
        {
            // G has only an on-transition value and no declarations. It is deleted before the
            // solution runs, and the value is expected to stay at 7.
            var model = Model.Load(J("[ " + Group("G", null, "7") + " ]"));
            var finding = Assert.Single(Model.Run(model, Rule));
            model.Named<IModeDeclarationGroup>("G").Delete();
            finding.Info.Solutions[0].Action();
            Assert.Equal(7u, model.Named<IModeDeclarationGroup>("G").OnTransitionValue.Value);
        }

        [Fact]
        public void ExplicitOrder_ReportsMissingAndDuplicateValues()
        {
            // Missing lacks both its on-transition value and Missing1's value. In Dup the
            // on-transition value 1 equals the values of Dup1 and Dup2, and all three are listed
            // as duplicates.
            var findings = Model.Run(J("[ " + Group("Ok", "EXPLICIT_ORDER", "9", "0", "1") + ", " + Group("Missing", "EXPLICIT_ORDER", null, "0", null) + ", " +
                Group("Dup", "EXPLICIT_ORDER", "1", "0", "1", "1") + " ]"), Rule);
            Assert.Equal(new[] { (3133, "Missing"), (3133, "Dup") }, findings.Select(f => (f.Message.MessageCode, N(f))));
            Assert.Equal("OnTransitionValue, Missing1", findings[0].Message.Parameters[1].Text);
            Assert.Equal("OnTransitionValue, Dup1, Dup2", findings[1].Message.Parameters[1].Text);
            Assert.All(findings, f => Assert.Empty(f.Info.Solutions));
        }
    }
}
