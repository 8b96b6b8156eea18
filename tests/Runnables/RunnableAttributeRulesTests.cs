/*
 * Builds small behavior models from quoted object text, runs one rule on each through Model.Run by
 * the rule's name, and checks what comes back: the number of findings, their message code, the
 * reported element's name and, in some tests, child messages or solutions. Each model pairs
 * runnables that should be reported with ones that should not, so a single expected finding shows
 * the rule tells them apart. Where a solution's Action is invoked, the same model object is run
 * again afterwards, so the action is expected to change that model in place.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.ForTargetLink;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Runnables.BehaviorModel;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Runnables
{
    /// <summary>Rules on single attributes and lists of a runnable entity.</summary>
    public class RunnableAttributeRulesTests
    {
        [Fact]
        public void RunnableIsNotTriggered_ReportsRunnablesNoEventStarts()
        {
            // The event's StartOnEventRef points at "Started" and nothing points at "Idle", so
            // only the untriggered "Idle" is expected to be reported.
            var findings = Model.Run(Swc("'Runnables': [" + Runnable("Started") + "," + Runnable("Idle") + "], 'Events': [ { 'Type': 'IOperationInvokedEvent', 'StartOnEventRef': 'Started' } ]"),
                nameof(RunnableIsNotTriggered));

            var finding = Assert.Single(findings);
            Assert.Equal(3305, finding.Message.MessageCode);
            Assert.Equal("Idle", finding.Name());
        }

        [Fact]
        public void RunnableIsNotTriggered_IgnoresNvBlockAndServiceComponents()
        {
            // Each component type gets a runnable that no event starts, yet the rule is expected
            // to report nothing for either type.
            foreach (string type in new[] { "INvBlockSwComponentType", "IServiceSwComponentType" })
            {
                // Load is used here rather than Swc so that the component's Type can be varied
                // within the text.
                var model = Load("[{ 'Type': '" + type + "', 'InternalBehaviors': [ { 'Type': 'ISwcInternalBehavior', 'Runnables': [" + Runnable("Idle") + "] } ] }]");
                Assert.Empty(Model.Run(model, nameof(RunnableIsNotTriggered)));
            }
        }

        [Fact]
        public void SwAddrMethodWithAlignmentPolicy_IsReported()
        {
            // One runnable refers to an address method with the alignment policy, one to a method
            // with the short-name-only policy, and one to none, so only "Aligned" should match.
            var model = Swc("'Runnables': [" + Runnable("Aligned", "'SwAddrMethodRef': 'A'") + "," + Runnable("Plain", "'SwAddrMethodRef': 'P'") + "," + Runnable("None") + "]",
                roots: "{ 'Type': 'ISwAddrMethod', 'Name': 'A', 'MemoryAllocationKeywordPolicy': 'ADDR_METHOD_SHORT_NAME_AND_ALIGNMENT' }, { 'Type': 'ISwAddrMethod', 'Name': 'P', 'MemoryAllocationKeywordPolicy': 'ADDR_METHOD_SHORT_NAME' }");

            var finding = Assert.Single(Model.Run(model, nameof(RunnableEntityReferencedSwAddrMethodHasInvalidMemoryAllocationKeywordPolicy)));
            Assert.Equal(1044, finding.Message.MessageCode);
            Assert.Equal("Aligned", finding.Name());
        }

        [Fact]
        public void ReentrancyLevel_IsReportedAndItsSolutionClearsIt()
        {
            var model = Swc("'Runnables': [" + Runnable("Set", "'ReentrancyLevel': 'NON_REENTRANT'") + "," + Runnable("Unset") + "]");

            var finding = Assert.Single(Model.Run(model, nameof(RunnableEntityReentrancyLevelShallNotBeSet)));
            Assert.Equal(1038, finding.Message.MessageCode);
            Assert.Equal("Set", finding.Name());
            // Assert.Single also requires exactly one solution, and invoking it before the rerun
            // on the same model shows that the action clears the reentrancy level in place.
            Assert.Single(finding.Info.Solutions).Action();
            Assert.Empty(Model.Run(model, nameof(RunnableEntityReentrancyLevelShallNotBeSet)));
        }

        [Fact]
        public void TlAcceptsNoReceivePointByValue_ReportsRunnablesWithOne()
        {
            // "ByArgument" uses the by-argument receive list as the contrast, so only the by-value
            // list is expected to trigger the finding.
            var model = Swc("'Runnables': [" + Runnable("ByValue", "'DataReceivePointByValues': [ { 'Type': 'IVariableAccess' } ]") + "," +
                Runnable("ByArgument", "'DataReceivePointByArguments': [ { 'Type': 'IVariableAccess' } ]") + "]");

            var finding = Assert.Single(Model.Run(model, nameof(TlAcceptsNoReceivePointByValue)));
            Assert.Equal(3311, finding.Message.MessageCode);
            Assert.Equal("ByValue", finding.Name());
        }

        [Fact]
        public void ConcurrentRunnableWithMinimumStartInterval_IsReportedAndEitherSolutionMendsIt()
        {
            // The loop builds a fresh model on each pass, so solution 0 and then solution 1 are
            // each tried on an unmended model, and each alone must clear the finding.
            for (int i = 0; i < 2; i++)
            {
                // Only "Bad" combines concurrent invocation with a nonzero interval: "Zero" has a
                // zero interval, "Single" is not concurrent, and "Unset" sets neither.
                var model = Swc("'Runnables': [" + Runnable("Bad", "'CanBeInvokedConcurrently': true, 'MinimumStartInterval': 0.5") + "," +
                    Runnable("Zero", "'CanBeInvokedConcurrently': true, 'MinimumStartInterval': 0") + "," +
                    Runnable("Single", "'CanBeInvokedConcurrently': false, 'MinimumStartInterval': 0.5") + "," + Runnable("Unset") + "]");

                var finding = Assert.Single(Model.Run(model, nameof(ConcurrentlyInvokedRunnableEntityMustHaveZeroMinimumStartInterval)));
                Assert.Equal(3071, finding.Message.MessageCode);
                Assert.Equal("Bad", finding.Name());
                Assert.Equal(2, finding.Info.Solutions.Count);
                finding.Info.Solutions[i].Action();
                Assert.Empty(Model.Run(model, nameof(ConcurrentlyInvokedRunnableEntityMustHaveZeroMinimumStartInterval)));
            }
        }

        [Fact]
        public void WaitPointsInsideExclusiveArea_AreReportedOnlyWithBoth()
        {
            const string wait = "'WaitPoints': [ { 'Type': 'IWaitPoint' } ]";
            const string inside = "'RunsInsides': [ { 'Type': 'IExclusiveAreaRefConditional', 'ExclusiveAreaRef': 'Ea' } ]";
            // Only "Both" has a wait point and also runs inside an exclusive area, while "Waits"
            // and "Inside" each have just one of the two, so a single finding proves both are
            // required.
            var model = Swc("'Runnables': [" + Runnable("Both", wait + "," + inside) + "," + Runnable("Waits", wait) + "," + Runnable("Inside", inside) + "]",
                roots: "{ 'Type': 'IExclusiveArea', 'Name': 'Ea' }");

            var finding = Assert.Single(Model.Run(model, nameof(RunnableEntityWithWaitPointsCannotRunInsideExclusiveAreas)));
            Assert.Equal(1046, finding.Message.MessageCode);
            Assert.Equal("Both", finding.Name());
        }

        [Fact]
        public void ActivationReasonBitPositions_ReportsEachReasonOfAPositionUsedTwice()
        {
            // A null position leaves BitPosition out of the reason text entirely rather than
            // writing an empty value.
            static string Reason(string name, string position) => "{ 'Type': 'IExecutableEntityActivationReason', 'Name': '" + name + "'" + (position == null ? "" : ", 'BitPosition': " + position) + " }";
            // In "Twice", A and C share position 1, B is unique, and D and E have no position at
            // all, while "Unique" uses 0 and 1, so only A and C are expected; two unset positions
            // are not treated as a clash.
            var model = Swc("'Runnables': [" + Runnable("Twice", "'ActivationReasons': [" + Reason("A", "1") + "," + Reason("B", "2") + "," + Reason("C", "1") + "," + Reason("D", null) + "," + Reason("E", null) + "]") + "," +
                Runnable("Unique", "'ActivationReasons': [" + Reason("F", "0") + "," + Reason("G", "1") + "]") + "]");

            var finding = Assert.Single(Model.Run(model, nameof(ExecutableEntityActivationReasonBitPositionUnique)));
            Assert.Equal(1040, finding.Message.MessageCode);
            Assert.Equal("Twice", finding.Name());
            // Each child message's text after ": " is expected to be the reason's path (component,
            // behavior, runnable, reason) followed by " | " and the shared bit position, in model
            // order.
            Assert.Equal(new[] { "Swc/Ib/Twice/A | 1", "Swc/Ib/Twice/C | 1" }, finding.Message.ChildMessages.Select(m => m.ToString().Split(": ")[1]));
        }

        [Fact]
        public void AsynchronousServerCallReturns_ReportsEachWaitPointOnSuchAnEventOfARunnableOneStarts()
        {
            // "Returned" starts "Started" and "Called" starts "Other", so W1 waits on an
            // asynchronous-return event of the runnable it starts, W2 waits on an operation event,
            // and W3 waits on "Returned" from a runnable that event does not start.
            var model = Swc("'Events': [ { 'Type': 'IAsynchronousServerCallReturnsEvent', 'Name': 'Returned', 'StartOnEventRef': 'Started' }, { 'Type': 'IOperationInvokedEvent', 'Name': 'Called', 'StartOnEventRef': 'Other' } ]," +
                "'Runnables': [" + Runnable("Started", "'WaitPoints': [ { 'Type': 'IWaitPoint', 'Name': 'W1', 'TriggerRef': 'Returned' }, { 'Type': 'IWaitPoint', 'Name': 'W2', 'TriggerRef': 'Called' } ]") + "," +
                Runnable("Other", "'WaitPoints': [ { 'Type': 'IWaitPoint', 'Name': 'W3', 'TriggerRef': 'Returned' } ]") + "]");

            var finding = Assert.Single(Model.Run(model, nameof(AsynchronousServerCallReturnsEventsAndRunnable)));
            Assert.Equal(3458, finding.Message.MessageCode);
            Assert.Equal("Started", finding.Name());
            Assert.Contains("W1", finding.Message.ToString());
            // Only W1 qualifies, so exactly one child message with code 3459 is expected under the
            // 3458 finding.
            Assert.Equal(3459, Assert.Single(finding.Message.ChildMessages).MessageCode);
        }

        [Fact]
        public void DataReceivePointByValue_ReportsOnlyComplexDataTypes()
        {
            // The five by-value accesses resolve to a STRUCTURE type, a VALUE type, a
            // TYPE_REFERENCE that leads on to the VALUE type, an application primitive type, and
            // no type at all, and only the structure one should be named.
            var model = Swc("'Runnables': [" + Runnable("R", "'DataReceivePointByValues': [" + Access("Rec", null, "Record") + "," + Access("Val", null, "Value") + "," +
                    Access("Ref", null, "Reference") + "," + Access("App", null, "AppValue") + "," + Access("NoType", null, "Untyped") + "]") + "]",
                roots: "{ 'Type': 'IImplementationDataType', 'Name': 'RecordType', 'Category': 'STRUCTURE' }, { 'Type': 'IImplementationDataType', 'Name': 'ValueType', 'Category': 'VALUE' }," +
                    "{ 'Type': 'IImplementationDataType', 'Name': 'RefType', 'Category': 'TYPE_REFERENCE', 'SwDataDefProps': { 'Type': 'ISwDataDefProps', 'SwDataDefPropsVariants': [ { 'Type': 'ISwDataDefPropsConditional', 'ImplementationDataTypeRef': 'ValueType' } ] } }," +
                    "{ 'Type': 'IApplicationPrimitiveDataType', 'Name': 'AppType' }," +
                    "{ 'Type': 'IVariableDataPrototype', 'Name': 'Record', 'TypeTref': 'RecordType' }, { 'Type': 'IVariableDataPrototype', 'Name': 'Value', 'TypeTref': 'ValueType' }," +
                    "{ 'Type': 'IVariableDataPrototype', 'Name': 'Reference', 'TypeTref': 'RefType' }, { 'Type': 'IVariableDataPrototype', 'Name': 'AppValue', 'TypeTref': 'AppType' }, { 'Type': 'IVariableDataPrototype', 'Name': 'Untyped' }");

            var finding = Assert.Single(Model.Run(model, nameof(DataReceivePointByValueOnlyForPrimitiveDataType)));
            Assert.Equal(3538, finding.Message.MessageCode);
            Assert.Equal("R", finding.Name());
            // Only the access/prototype pair "Rec | Record" is required in the message, so the
            // other four accesses are expected to pass.
            Assert.Contains("Rec | Record", finding.Message.ToString());
        }

        [Fact]
        public void ReadAndWriteAccess_ReportedOnlyInCategory2Runnables()
        {
            const string access = "'DataReadAccesss': [ { 'Type': 'IVariableAccess' } ]";
            // "Waits" has a wait point, "CallsSync" a synchronous server call point, "Sends" a
            // data send point, "Plain" only the access, and "NoAccess" a wait point but no access.
            var model = Swc("'Runnables': [" + Runnable("Waits", access + ", 'WaitPoints': [ { 'Type': 'IWaitPoint' } ]") + "," +
                Runnable("CallsSync", "'DataWriteAccesss': [ { 'Type': 'IVariableAccess' } ], 'ServerCallPoints': [ { 'Type': 'ISynchronousServerCallPoint' } ]") + "," +
                Runnable("Sends", access + ", 'DataSendPoints': [ { 'Type': 'IVariableAccess' } ]") + "," + Runnable("Plain", access) + "," +
                Runnable("NoAccess", "'WaitPoints': [ { 'Type': 'IWaitPoint' } ]") + "]");

            var findings = Model.Run(model, nameof(ReadAndWriteAccessOnlyForCategory1RunnableEntities));

            // Names are compared in order, so only the two runnables that pair a read or write
            // access with a wait point or a synchronous call are expected, and a data send point
            // does not count.
            Assert.Equal(new[] { "Waits", "CallsSync" }, findings.Names());
            Assert.All(findings, f => Assert.Equal(3197, f.Message.MessageCode));
        }

        [Fact]
        public void NvBlockRunnables_StartedByAnOperationMustUseNvmApiNames()
        {
            // "NvBlock" has symbol "NvM_" and three runnables: two started by operation events,
            // with symbols "FetchBlock" and "ReadBlock", and one started by an asynchronous-return
            // event; then comes a second NvBlock component with no symbol properties, and an
            // ordinary atomic component.
            var model = Load("[{ 'Type': 'INvBlockSwComponentType', 'Name': 'NvBlock', 'SymbolProps': { 'Type': 'ISymbolProps', 'Symbol': 'NvM_' }, 'InternalBehaviors': [ { 'Type': 'ISwcInternalBehavior'," +
                "'Events': [ { 'Type': 'IOperationInvokedEvent', 'StartOnEventRef': 'Fetch' }, { 'Type': 'IOperationInvokedEvent', 'StartOnEventRef': 'Read' }, { 'Type': 'IAsynchronousServerCallReturnsEvent', 'StartOnEventRef': 'Timed' } ]," +
                "'Runnables': [" + Runnable("Fetch", "'Symbol': 'FetchBlock'") + "," + Runnable("Read", "'Symbol': 'ReadBlock'") + "," + Runnable("Timed", "'Symbol': 'Other'") + "] } ] }," +
                "{ 'Type': 'INvBlockSwComponentType', 'Name': 'NvM_Write', 'InternalBehaviors': [ { 'Type': 'ISwcInternalBehavior', 'Events': [ { 'Type': 'IOperationInvokedEvent', 'StartOnEventRef': 'Block' } ], 'Runnables': [" + Runnable("Block", "'Symbol': 'Block'") + "] } ] }," +
                "{ 'Type': 'IAtomicSwComponentType', 'InternalBehaviors': [ { 'Type': 'ISwcInternalBehavior', 'Events': [ { 'Type': 'IOperationInvokedEvent', 'StartOnEventRef': 'App' } ], 'Runnables': [" + Runnable("App") + "] } ] }]");

            var finding = Assert.Single(Model.Run(model, nameof(NvBlockSwcRunnableEntitiesMustUseNvmApiNames)));
            Assert.Equal(3249, finding.Message.MessageCode);
            Assert.Equal("Fetch", finding.Name());
            // Only "Fetch" is expected, and its message is expected to contain the component
            // symbol joined directly to the runnable symbol.
            Assert.Contains("NvM_FetchBlock", finding.Message.ToString());
        }
    }
}
