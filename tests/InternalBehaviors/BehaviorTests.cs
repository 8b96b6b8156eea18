/*
 * Tests rules on internal behaviors. Each test writes a JSON model of behaviors and the ports,
 * types or operations they refer to, then runs a rule named by nameof of its rule class. Found
 * turns findings into compact strings, so one assertion covers the element, the code and the child
 * codes. Other tests inspect single findings, their message text or their solutions. Each fixture
 * pairs faulty behaviors with passing ones, so the expected lists also show what a rule ignores.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior;
using Xunit;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.InternalBehaviors
{
    public class BehaviorTests
    {
        /// <summary>
        /// content is inserted after Name as raw members, so it must be one or more JSON members
        /// with no trailing comma.
        /// </summary>
        private static string Ib(string name, string content) => $$"""{ "Type": "ISwcInternalBehavior", "Name": "{{name}}", {{content}} }""";

        /// <summary>
        /// Wraps json in brackets and formats each finding as name, colon, code, then a slash and
        /// code for each child message. For example, "Multiple:3057" is one finding without
        /// children.
        /// </summary>
        private static string[] Found(string json, string rule) =>
            Model.Run("[" + json + "]", rule).Select(f => Element.NameOf(f.Info.Element) + ":" + f.Message.MessageCode
                + string.Concat(f.Message.ChildMessages.Select(c => "/" + c.MessageCode))).ToArray();

        [Fact]
        public void RunnableEntitesMustHaveUniqueSymbols_ReportsEachSymbolUsedTwiceWithItsRunnables()
        {
            static string Run(string symbol) => $$"""{ "Type": "IRunnableEntity", "Symbol": "{{symbol}}" }""";

            // Bad has symbols A and B twice each, C once, and two runnables without a symbol. Four
            // child messages are expected, two for each repeated symbol, so runnables with no
            // symbol are not paired. Good's symbols are unique.
            Assert.Equal(new[] { "Bad:1037/3291/3291/3291/3291" }, Found(
                Ib("Bad", $$""" "Runnables": [ {{Run("A")}}, {{Run("A")}}, {{Run("B")}}, {{Run("B")}}, {{Run("C")}}, { "Type": "IRunnableEntity" }, { "Type": "IRunnableEntity" } ] """) + "," +
                Ib("Good", $$""" "Runnables": [ {{Run("A")}}, {{Run("B")}} ] """), nameof(RunnableEntitesMustHaveUniqueSymbols)));
        }

        [Fact]
        public void StaticMemoryIsRestrictedToSingleInstantiation_ReportsStaticMemoriesOfAMultipleInstantiableBehavior()
        {
            const string memory = """ "StaticMemorys": [ { "Type": "IVariableDataPrototype" } ] """;

            // Only Multiple supports multiple instantiation and has static memory. Single, Unset
            // without the flag, and NoMemory without memories pass.
            Assert.Equal(new[] { "Multiple:3057" }, Found(
                Ib("Multiple", """ "SupportsMultipleInstantiation": true, """ + memory) + "," + Ib("Single", """ "SupportsMultipleInstantiation": false, """ + memory) + "," +
                Ib("Unset", memory) + "," + Ib("NoMemory", """ "SupportsMultipleInstantiation": true """), nameof(StaticMemoryIsRestrictedToSingleInstantiation)));
        }

        [Fact]
        public void DuplicatePortApiOptions_ReportsEachPortOnceWhateverItsNumberOfOptions()
        {
            // A null port gives an option without PortRef.
            static string Option(string port) => port == null ? """{ "Type": "IPortAPIOption" }""" : $$"""{ "Type": "IPortAPIOption", "PortRef": "{{port}}" }""";

            var findings = Model.Run($$"""
                [ { "Type": "IRPortPrototype", "Name": "P1" }, { "Type": "IRPortPrototype", "Name": "P2" },
                  {{Ib("Ib", $$""" "PortApiOptions": [ {{Option("P1")}}, {{Option("P1")}}, {{Option("P1")}}, {{Option("P2")}}, {{Option(null)}}, {{Option(null)}} ] """)}} ]
                """, nameof(DuplicatePortApiOptions));

            // P1 appears three times but gives one finding. P2 appears once, and the two options
            // without a port are not counted as duplicates.
            var finding = Assert.Single(findings);
            Assert.Equal(3270, finding.Message.MessageCode);
            Assert.Contains("P1", finding.Message.ToString());
        }

        [Fact]
        public void LegacyPerInstanceMemoryRules_WarnOfMemoriesAndReportTypesWithDifferentDefinitions()
        {
            // Builds a per-instance memory with the given type name and type definition.
            static string Pim(string name, string type, string definition) =>
                $$"""{ "Type": "IPerInstanceMemory", "Name": "{{name}}", "@Type": "{{type}}", "TypeDefinition": "{{definition}}" }""";
            // Mixed mixes names and definitions with and without surrounding spaces, while Same
            // has E and F agreeing and G with an empty type. None has no memories.
            string json = Ib("Mixed", $$""" "PerInstanceMemorys": [ {{Pim("A", "T", "uint8")}}, {{Pim("B", " T ", " uint16")}}, {{Pim("C", "U", "uint8")}}, {{Pim("D", "U", " uint8 ")}} ] """)
                + "," + Ib("Same", $$""" "PerInstanceMemorys": [ {{Pim("E", "T", "uint8")}}, {{Pim("F", "T", "uint8")}}, {{Pim("G", "", "x")}} ] """) + "," + Ib("None", """ "Runnables": [] """);

            // Mixed is expected to give one finding with two child messages, and Same gives none.
            // The warning rule reports each behavior that has memories, so Mixed and Same are
            // reported and None is not.
            Assert.Equal(new[] { "Mixed:3046/3446/3446" }, Found(json, nameof(LegacyPerInstanceMemoryTypeDefinitionMustMatch)));
            Assert.Equal(new[] { "Mixed:3045", "Same:3045" }, Found(json, nameof(LegacyPerInstanceMemoryWarning)));
        }

        [Fact]
        public void IncludedDataTypeSetPrefixRedefinition_ReportsATypeIncludedWithDifferentPrefixes()
        {
            // A null prefix leaves out LiteralPrefix, which the message later shows as ''.
            static string Set(string prefix, params string[] types) => prefix == null
                ? $$"""{ "Type": "IIncludedDataTypeSet", "DataTypeRefs": [ {{string.Join(",", types.Select(t => "\"" + t + "\""))}} ] }"""
                : $$"""{ "Type": "IIncludedDataTypeSet", "LiteralPrefix": "{{prefix}}", "DataTypeRefs": [ {{string.Join(",", types.Select(t => "\"" + t + "\""))}} ] }""";

            // In Bad, U8 appears with A_ and with no prefix, and Speed appears with no prefix and
            // with B_. U16 appears twice under A_ and is not reported. Good includes U8 twice
            // under the same prefix.
            var findings = Model.Run($$"""
                [ { "Type": "IImplementationDataType", "Name": "U8" }, { "Type": "IApplicationPrimitiveDataType", "Name": "Speed" }, { "Type": "IImplementationDataType", "Name": "U16" },
                  {{Ib("Bad", $$""" "IncludedDataTypeSets": [ {{Set("A_", "U8", "U16")}}, {{Set("A_", "U16")}}, {{Set(null, "U8", "Speed")}}, {{Set("B_", "Speed")}} ] """)}},
                  {{Ib("Good", $$""" "IncludedDataTypeSets": [ {{Set("A_", "U8")}}, {{Set("A_", "U8", "U16")}} ] """)}} ]
                """, nameof(IncludedDataTypeSetPrefixRedefinition));

            var finding = Assert.Single(findings);
            Assert.Equal("Bad", Element.NameOf(finding.Info.Element));
            // Split(": ")[1] keeps the text after the first colon. The prefixes are listed in the
            // order of the sets, for example 'A_' then '' for U8.
            Assert.Equal(new[] { "U8 | 'A_',''", "Speed | '','B_'" }, finding.Message.ChildMessages.Select(c => c.GetMessageText().Split(": ")[1]));
        }

        [Fact]
        public void SenderComSpecWithTransmissionAcknowledge_ReportsAnAcknowledgedElementSentOrWrittenByTwoRunnables()
        {
            static string Access(string port, string element) => $$"""
                { "Type": "IVariableAccess", "AccessedVariable": { "Type": "IAutosarVariableRef",
                  "AutosarVariableIref": { "Type": "IVariableInAtomicSWCTypeInstanceRef", "PortPrototypeRef": "{{port}}", "TargetDataPrototypeRef": "{{element}}" } } }
                """;
            // kind is the member name, DataSendPoints or DataWriteAccesss, so one helper builds
            // both send points and write accesses.
            static string Run(string kind, params string[] accesses) => $$"""{ "Type": "IRunnableEntity", "{{kind}}": [ {{string.Join(",", accesses)}} ] }""";

            // In Bad, one runnable sends Acked and another writes it through Out, so it is
            // reported. Plain's com spec has no acknowledgement. OneRunnable sends Acked twice
            // from the same runnable and once through In, and NotAcked touches only Plain. Neither
            // is expected to be reported.
            var findings = Model.Run($$"""
                [ { "Type": "IVariableDataPrototype", "Name": "Acked" }, { "Type": "IVariableDataPrototype", "Name": "Plain" },
                  { "Type": "IPPortPrototype", "Name": "Out", "ProvidedComSpecs": [
                    { "Type": "ISenderComSpec", "DataElementRef": "Acked", "TransmissionAcknowledge": { "Type": "ITransmissionAcknowledgementRequest" } },
                    { "Type": "ISenderComSpec", "DataElementRef": "Plain" } ] },
                  { "Type": "IRPortPrototype", "Name": "In" },
                  {{Ib("Bad", $$""" "Runnables": [ {{Run("DataSendPoints", Access("Out", "Acked"), Access("Out", "Plain"))}}, {{Run("DataWriteAccesss", Access("Out", "Acked"), Access("Out", "Plain"))}} ] """)}},
                  {{Ib("OneRunnable", $$""" "Runnables": [ {{Run("DataSendPoints", Access("Out", "Acked"), Access("Out", "Acked"))}}, {{Run("DataSendPoints", Access("In", "Acked"))}} ] """)}},
                  {{Ib("NotAcked", $$""" "Runnables": [ {{Run("DataSendPoints", Access("Out", "Plain"))}}, {{Run("DataWriteAccesss", Access("Out", "Plain"))}} ] """)}} ]
                """, nameof(SenderComSpecWithTransmissionAcknowledgeAndSendPointMultiplicities));

            var finding = Assert.Single(findings);
            Assert.Equal(("Bad", 3061), (Element.NameOf(finding.Info.Element), finding.Message.MessageCode));
            Assert.Contains("Acked", finding.Message.ToString());
        }

        [Fact]
        public void OperationTimeoutValues_ReportsMixedSynchronousAndAsynchronousCallsAndDifferentTimeouts()
        {
            // Both kinds go through the same operation Op on the given port, with the timeout
            // written as a JSON number.
            static string Call(string kind, string port, double timeout) => $$"""
                { "Type": "I{{kind}}ServerCallPoint", "Timeout": {{timeout}},
                  "OperationIref": { "Type": "IROperationInAtomicSwcInstanceRef", "ContextRPortRef": "{{port}}", "TargetRequiredOperationRef": "Op" } }
                """;
            static string Run(params string[] calls) => $$"""{ "Type": "IRunnableEntity", "ServerCallPoints": [ {{string.Join(",", calls)}} ] }""";

            // A synchronous call point with no port or operation references, placed in Good to
            // show that it raises nothing.
            const string unbound = """{ "Type": "ISynchronousServerCallPoint", "OperationIref": { "Type": "IROperationInAtomicSwcInstanceRef" } }""";
            // Mixed calls Op through R1 both synchronously and asynchronously. Timeouts calls it
            // through R1 with timeouts 1 and 2, and through R2 with 3. Good's synchronous call on
            // R1 and asynchronous call on R2 raise nothing, so calls through different ports are
            // not compared for mixing.
            string[] found = Found($$"""
                { "Type": "IClientServerOperation", "Name": "Op" }, { "Type": "IRPortPrototype", "Name": "R1" }, { "Type": "IRPortPrototype", "Name": "R2" },
                {{Ib("Mixed", $$""" "Runnables": [ {{Run(Call("Synchronous", "R1", 1))}}, {{Run(Call("Asynchronous", "R1", 1))}} ] """)}},
                {{Ib("Timeouts", $$""" "Runnables": [ {{Run(Call("Synchronous", "R1", 1), Call("Synchronous", "R1", 2))}}, {{Run(Call("Synchronous", "R2", 3))}} ] """)}},
                {{Ib("Good", $$""" "Runnables": [ {{Run(Call("Synchronous", "R1", 1), Call("Asynchronous", "R2", 2))}}, {{Run(unbound)}} ] """)}}
                """, nameof(OperationTimeoutValuesAndMutuallyExclusiveUseOfSynchronousAndAsynchronousServerCallPoints));

            Assert.Equal(new[] { "Mixed:3055/3490/3490", "Timeouts:3056/3490/3490" }, found);
        }

        [Fact]
        public void LimitationOfNvBlockSwcInternalBehaviors_ReportsForbiddenContentOfAnNvBlockBehaviorAndItsSolutionRemovesIt()
        {
            // Shared content with an exclusive area, static memory, a timing event, an init event,
            // and a runnable that has a wait point and an address method reference.
            const string content = """
                "ExclusiveAreas": [ { "Type": "IExclusiveArea" } ], "StaticMemorys": [ { "Type": "IVariableDataPrototype" } ],
                "Events": [ { "Type": "ITimingEvent", "Name": "Allowed" }, { "Type": "IInitEvent", "Name": "Forbidden" } ],
                "Runnables": [ { "Type": "IRunnableEntity", "Name": "Waits", "WaitPoints": [ { "Type": "IWaitPoint" } ], "SwAddrMethodRef": "Code" },
                               { "Type": "IRunnableEntity", "Name": "Plain" } ]
                """;
            // NvEmpty, with only an operation-invoked event, and SwcIb, which holds the same
            // content in an atomic component, are expected to pass. Only NvIb inside the NvBlock
            // component is reported.
            var model = Model.Load($$"""
                [ { "Type": "ISwAddrMethod", "Name": "Code" },
                  { "Type": "INvBlockSwComponentType", "Name": "Nv", "InternalBehaviors": [ {{Ib("NvIb", content)}}, {{Ib("NvEmpty", "\"Events\": [ { \"Type\": \"IOperationInvokedEvent\" } ]")}} ] },
                  { "Type": "IAtomicSwComponentType", "Name": "Swc", "InternalBehaviors": [ {{Ib("SwcIb", content)}} ] } ]
                """);
            const string rule = nameof(LimitationOfNvBlockSwcInternalBehaviors);

            var finding = Assert.Single(Model.Run(model, rule));
            Assert.Equal("NvIb", Element.NameOf(finding.Info.Element));
            // Exactly one child message is expected, and the last path segment of its text names
            // the runnable Waits.
            Assert.Equal(new[] { "Waits" }, finding.Message.ChildMessages.Select(c => c.GetMessageText().Split(": ")[1].Split('/').Last()));
            // The one solution must remove the init event and clear Waits' address method
            // reference, as the following lines check after the clean rerun.
            Assert.Single(finding.Info.Solutions).Action();
            Assert.Empty(Model.Run(model, rule));
            var behavior = model.Named<DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.ISwcInternalBehavior>("NvIb");
            Assert.Equal(new[] { "Allowed" }, behavior.Events.Select(Element.NameOf));
            Assert.Null(behavior.Runnables[0].SwAddrMethodRef.Value);
        }
    }
}
