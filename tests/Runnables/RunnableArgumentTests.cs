/*
 * Tests the rules on arguments of runnables started by operation invoked events. Server builds a
 * component where event 'OnOp' starts 'Server' for 'Op' on port 'PS'. Its API option adds portArgs
 * port-defined values, so the argument count expected for 'Server' there is portArgs plus the one
 * argument of 'Op'. Other tests build their own models through Swc, and tests that apply a
 * solution rerun the rule or read the arguments back from the same model.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Runnables.BehaviorModel;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Runnables
{
    /// <summary>Rules on the arguments of server runnables and on the operations that start them.</summary>
    public class RunnableArgumentTests
    {
        /// <summary>
        /// Arguments are named a0, a1 and so on by position, and a null symbol omits the Symbol
        /// key. For example, Arguments("x", null) gives a0 with symbol 'x' and a1 without one.
        /// </summary>
        private static string Arguments(params string[] symbols) =>
            "'Arguments': [" + string.Join(",", symbols.Select((s, i) => "{ 'Type': 'IRunnableEntityArgument', 'Name': 'a" + i + "'" + (s == null ? "" : ", 'Symbol': '" + s + "'") + " }")) + "]";

        /// <summary>The component with the server port 'PS' (operation 'Op', one argument 'x') whose operation starts 'Server'; with <paramref name="portArgs"/> port-defined arguments.</summary>
        private static System.Collections.Generic.List<DomainModel.EntityFoundation.Core.IBaseElement> Server(string arguments, int portArgs = 0) => Swc(
            "'Events': [" + Invoked("OnOp", "Server", "PS", "Op") + "], 'Runnables': [" + Runnable("Server", arguments) + "]," +
            "'PortApiOptions': [ { 'Type': 'IPortAPIOption', 'PortRef': 'PS', 'PortArgValues': [" + string.Join(",", Enumerable.Repeat("{ 'Type': 'IPortDefinedArgumentValue' }", portArgs)) + "] } ]",
            PPort("PS", "CsIf"), Interfaces);

        /// <summary>
        /// Reads back the runnable that solutions edit, from the same model list they changed.
        /// </summary>
        private static IRunnableEntity ServerOf(System.Collections.Generic.List<DomainModel.EntityFoundation.Core.IBaseElement> model) => model.Named<IRunnableEntity>("Server");

        [Fact]
        public void TooManyArguments_AreReportedAndTheSolutionDeletesTheExcess()
        {
            var model = Server(Arguments("x", "y", "z"));

            var finding = Assert.Single(Model.Run(model, nameof(NumberOfArgumentsOwnedByARunnableEntity)));
            Assert.Equal(3096, finding.Message.MessageCode);
            Assert.Equal("Server", finding.Name());
            // With no port-defined values, 'Server' expects 1 argument but has 3, so the message
            // ends "| 1 | 3".
            Assert.EndsWith("| 1 | 3", finding.Message.ToString());
            Assert.Single(finding.Info.Solutions).Action();
            // The solution keeps the first argument, 'x', and deletes the excess.
            Assert.Equal("x", Assert.Single(ServerOf(model).Arguments).Symbol.Value);
            Assert.Empty(Model.Run(model, nameof(NumberOfArgumentsOwnedByARunnableEntity)));
            // A runnable with no arguments at all is not reported, even though 'Op' has one.
            Assert.Empty(Model.Run(Server(""), nameof(NumberOfArgumentsOwnedByARunnableEntity)));
        }

        [Fact]
        public void MissingArguments_AreReportedAndGeneratedPortDefinedFirst()
        {
            // With two port-defined values the expected count is 3, but 'Server' has only 'p'.
            var model = Server(Arguments("p"), portArgs: 2);

            var finding = Assert.Single(Model.Run(model, nameof(NumberOfArgumentsOwnedByARunnableEntity)));
            Assert.Equal(3094, finding.Message.MessageCode);
            finding.Info.Solutions[0].Action();
            // 'p' stays first, and the two missing slots are filled with a generated
            // 'portDefArg_1' and then the operation argument symbol 'x'.
            Assert.Equal(new[] { "p", "portDefArg_1", "x" }, ServerOf(model).Arguments.Select(a => a.Symbol.Value));
            Assert.Empty(Model.Run(model, nameof(NumberOfArgumentsOwnedByARunnableEntity)));

            model = Server(Arguments("p"), portArgs: 2);
            Model.Run(model, nameof(NumberOfArgumentsOwnedByARunnableEntity))[0].Info.Solutions[1].Action();
            Assert.Empty(ServerOf(model).Arguments);
        }

        [Fact]
        public void MissingArgumentsWithoutPortDefinedOnes_HaveTheirOwnMessage()
        {
            // 'Op2' has arguments 'a' and 'b', and there is no API option, so no port-defined
            // values exist. This yields 3095 instead of the 3094 seen above.
            var model = Swc("'Events': [" + Invoked("OnOp", "Server", "PS", "Op2") + "], 'Runnables': [" + Runnable("Server", Arguments("a")) + "]",
                PPort("PS", "CsIf"), Interfaces + ", { 'Type': 'IClientServerOperation', 'Name': 'Op2', 'Arguments': [ { 'Type': 'IArgumentDataPrototype', 'Name': 'a' }, { 'Type': 'IArgumentDataPrototype', 'Name': 'b' } ] }");

            var finding = Assert.Single(Model.Run(model, nameof(NumberOfArgumentsOwnedByARunnableEntity)));
            Assert.Equal(3095, finding.Message.MessageCode);
            finding.Info.Solutions[0].Action();
            // The existing 'a' is kept and the operation's 'b' is appended.
            Assert.Equal(new[] { "a", "b" }, ServerOf(model).Arguments.Select(a => a.Symbol.Value));
        }

        [Fact]
        public void ArgumentsOfARunnableNoOperationStarts_AreReportedAndTheSolutionDeletesThem()
        {
            // 'Other' is started only by an asynchronous server call returns event. 'NoArguments'
            // has no arguments to report.
            var model = Swc("'Events': [" + Invoked("OnOp", "Server", "PS", "Op") + ", { 'Type': 'IAsynchronousServerCallReturnsEvent', 'StartOnEventRef': 'Other' } ]," +
                "'Runnables': [" + Runnable("Server", Arguments("x")) + "," + Runnable("Other", Arguments("y")) + "," + Runnable("NoArguments") + "]", PPort("PS", "CsIf"), Interfaces);

            var finding = Assert.Single(Model.Run(model, nameof(ApplicabilityOfRunnableEntityArgument)));
            Assert.Equal(3064, finding.Message.MessageCode);
            // Only 'Other' is reported, since an operation invoked event starts 'Server'.
            Assert.Equal("Other", finding.Name());
            Assert.Single(finding.Info.Solutions).Action();
            Assert.Empty(Model.Run(model, nameof(ApplicabilityOfRunnableEntityArgument)));
        }

        [Fact]
        public void ArgumentSymbols_ReportsEachEmptyOrRepeatedSymbol()
        {
            // 'Bad' has the symbols a, b, a, none and a single blank, while 'Good' has distinct
            // symbols.
            var model = Swc("'Runnables': [" + Runnable("Bad", Arguments("a", "b", "a", null, " ")) + "," + Runnable("Good", Arguments("a", "b")) + "]");

            var finding = Assert.Single(Model.Run(model, nameof(RunnableArgumentSymbolUniqueness)));
            Assert.Equal(3131, finding.Message.MessageCode);
            Assert.Equal("Bad", finding.Name());
            // One 3131 finding for 'Bad' holds three 3132 children, and 'Good' gets no finding.
            Assert.Equal(new[] { 3132, 3132, 3132 }, finding.Message.ChildMessages.Select(m => m.MessageCode));
        }

        [Fact]
        public void QueueLengths_OfTheOperationsStartingARunnableMustAgree()
        {
            // Sets the server com specs of 'PS' to queue lengths length1 for 'Op' and length2 for
            // 'Op2'. With twoEvents false, only 'Op' starts 'Server', so the length for 'Op2' is
            // never compared.
            static System.Collections.Generic.List<DomainModel.EntityFoundation.Core.IBaseElement> Queues(int length1, int length2, bool twoEvents = true) => Swc(
                "'Events': [" + Invoked("E1", "Server", "PS", "Op") + (twoEvents ? "," + Invoked("E2", "Server", "PS", "Op2") : "") + "], 'Runnables': [" + Runnable("Server") + "]",
                PPort("PS", "CsIf", "'ProvidedComSpecs': [ { 'Type': 'IServerComSpec', 'OperationRef': 'Op', 'QueueLength': " + length1 + " }, { 'Type': 'IServerComSpec', 'OperationRef': 'Op2', 'QueueLength': " + length2 + " } ]"),
                Interfaces + ", { 'Type': 'IClientServerOperation', 'Name': 'Op2' }");

            var finding = Assert.Single(Model.Run(Queues(1, 3), nameof(QueueLengthOfClientServerOperationsAssociatedWithTheSameRunnableEntity)));
            Assert.Equal(1036, finding.Message.MessageCode);
            // Each child message text after ": " names the port path and one of the differing
            // queue lengths.
            Assert.Equal(new[] { "Swc/PS | 1", "Swc/PS | 3" }, finding.Message.ChildMessages.Select(m => m.ToString().Split(": ")[1]));
            Assert.Empty(Model.Run(Queues(2, 2), nameof(QueueLengthOfClientServerOperationsAssociatedWithTheSameRunnableEntity)));
            // Different lengths pass when only one operation starts the runnable.
            Assert.Empty(Model.Run(Queues(1, 3, twoEvents: false), nameof(QueueLengthOfClientServerOperationsAssociatedWithTheSameRunnableEntity)));
        }
    }
}
