/*
 * Tests the rule that the client-server operations whose invoked events start one runnable must
 * agree. Server builds a component where event Ei on port Pi starts 'Server' for operation Opi,
 * for i from 1 to count. The given operation definitions sit among the root elements next to
 * shared types and errors. Each test inspects a nested message tree: the top finding, its
 * children, and their children for the individual differences.
 */
using System.Linq;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Runnables.BehaviorModel;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Runnables
{
    /// <summary>CompatibilityOfClientServerOperationsTriggeringTheSameRunnableEntity: the operations that start one runnable agree in arguments and errors.</summary>
    public class OperationCompatibilityTests
    {
        /// <summary>
        /// There are two implementation types that differ only in category (VALUE and STRUCTURE)
        /// and two application errors with codes 1 and 2. They serve the data-type and error
        /// comparisons.
        /// </summary>
        private const string Types = "{ 'Type': 'IImplementationDataType', 'Name': 'U8', 'Category': 'VALUE' }, { 'Type': 'IImplementationDataType', 'Name': 'Rec', 'Category': 'STRUCTURE' }," +
            "{ 'Type': 'IApplicationError', 'Name': 'Err1', 'ErrorCode': 1 }, { 'Type': 'IApplicationError', 'Name': 'Err2', 'ErrorCode': 2 }";

        /// <summary>
        /// errors is a comma-joined list of quoted error names for PossibleErrorRefs. The empty
        /// default gives an empty list.
        /// </summary>
        private static string Operation(string name, string arguments, string errors = "") => "{ 'Type': 'IClientServerOperation', 'Name': '" + name + "', 'Arguments': [" + arguments + "], 'PossibleErrorRefs': [" + errors + "] }";

        private static string Argument(string name, string direction, string type) => "{ 'Type': 'IArgumentDataPrototype', 'Name': '" + name + "', 'Direction': '" + direction + "', 'TypeTref': '" + type + "' }";

        /// <summary>The runnable 'Server' started by one operation invoked event per operation (each on its own port), with the given port API options.</summary>
        private static System.Collections.Generic.List<DomainModel.EntityFoundation.Core.IBaseElement> Server(string operations, int count, string options = "") => Swc(
            "'Events': [" + string.Join(",", Enumerable.Range(1, count).Select(i => Invoked("E" + i, "Server", "P" + i, "Op" + i))) + "], 'Runnables': [" + Runnable("Server") + "]" +
            (options.Length > 0 ? ", 'PortApiOptions': [" + options + "]" : ""),
            string.Join(",", Enumerable.Range(1, count).Select(i => PPort("P" + i, "CsIf"))), Types + ", { 'Type': 'IClientServerInterface', 'Name': 'CsIf' }, " + operations);

        /// <summary>
        /// Single throws unless the finding has exactly one child message. The method returns the
        /// codes of that child's own children.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<int> ChildCodes(Validate.Finding finding) => finding.Message.ChildMessages.Single().ChildMessages.Select(m => m.MessageCode);

        [Fact]
        public void OperationsWithDifferentArgumentCounts_AreReported()
        {
            // 'Op1' has one IN argument and 'Op2' has none.
            var finding = Assert.Single(Model.Run(Server(Operation("Op1", Argument("a", "IN", "U8")) + "," + Operation("Op2", ""), 2), nameof(CompatibilityOfClientServerOperationsTriggeringTheSameRunnableEntity)));

            Assert.Equal((3123, "Server"), (finding.Message.MessageCode, finding.Name()));
            Assert.Equal(3098, Assert.Single(finding.Message.ChildMessages).MessageCode);
            Assert.Equal(new[] { 3274 }, ChildCodes(finding));
            // Two operations with one matching argument each give no finding. A lone operation has
            // nothing to compare with.
            Assert.Empty(Model.Run(Server(Operation("Op1", Argument("a", "IN", "U8")) + "," + Operation("Op2", Argument("b", "IN", "U8")), 2), nameof(CompatibilityOfClientServerOperationsTriggeringTheSameRunnableEntity)));
            Assert.Empty(Model.Run(Server(Operation("Op1", Argument("a", "IN", "U8")), 1), nameof(CompatibilityOfClientServerOperationsTriggeringTheSameRunnableEntity)));
        }

        [Fact]
        public void DirectionsDataTypesAndErrors_AreCompared()
        {
            // 'Op1' has two IN 'U8' arguments and Err1. 'Op2' has an OUT 'U8' argument, an IN
            // 'Rec' argument and Err2. 'Op3' has the arguments of 'Op1' and both errors.
            var findings = Model.Run(Server(Operation("Op1", Argument("a", "IN", "U8") + "," + Argument("b", "IN", "U8"), "'Err1'") + "," +
                Operation("Op2", Argument("c", "OUT", "U8") + "," + Argument("d", "IN", "Rec"), "'Err2'") + "," + Operation("Op3", Argument("e", "IN", "U8") + "," + Argument("f", "IN", "U8"), "'Err1', 'Err2'"), 3),
                nameof(CompatibilityOfClientServerOperationsTriggeringTheSameRunnableEntity));

            var finding = Assert.Single(findings);
            // Each inner list holds the difference codes under one child message of the finding.
            var pairs = finding.Message.ChildMessages.Select(m => m.ChildMessages.Select(c => c.MessageCode).ToList()).ToList();
            Assert.Equal(3, pairs.Count);
            Assert.Equal(3, pairs[0].Count);
            // The first child has three differences and the second has exactly one. That one's
            // code also heads the third child.
            Assert.Equal(pairs[1][0], pairs[2][0]);
            Assert.Single(pairs[1]);
            Assert.NotEmpty(finding.Message.ChildMessages[0].ChildMessages[2].ChildMessages);
        }

        [Fact]
        public void AnArgumentUsingVoidAgainstOneThatDoesNot_IsReported()
        {
            // Replacing the closing " }" adds the USE_VOID policy to an argument that otherwise
            // equals the one in 'Op2'.
            string voidArgument = Argument("v", "IN", "U8").Replace(" }", ", 'ServerArgumentImplPolicy': 'USE_VOID' }");
            var finding = Assert.Single(Model.Run(Server(Operation("Op1", voidArgument) + "," + Operation("Op2", Argument("b", "IN", "U8")), 2),
                nameof(CompatibilityOfClientServerOperationsTriggeringTheSameRunnableEntity)));

            Assert.Equal(3123, finding.Message.MessageCode);
            Assert.Equal(new[] { 3299 }, ChildCodes(finding));
        }

        [Fact]
        public void PortDefinedArguments_CountAsArguments()
        {
            // 'Op2' declares no argument, but the API option on 'P2' adds one port-defined
            // argument value.
            var model = Server(Operation("Op1", Argument("a", "IN", "U8")) + "," + Operation("Op2", ""), 2,
                "{ 'Type': 'IPortAPIOption', 'PortRef': 'P2', 'PortArgValues': [ { 'Type': 'IPortDefinedArgumentValue', 'ValueTypeTref': 'U8' } ] }");

            // No finding results, so the port-defined value makes the argument counts of 'Op1' and
            // 'Op2' agree.
            Assert.Empty(Model.Run(model, nameof(CompatibilityOfClientServerOperationsTriggeringTheSameRunnableEntity)));
        }
    }
}
