/*
 * Checks three rules outside data types: the bit position range of activation reasons, the events
 * that instantiation timing props may refine, and identifier lengths for A2L generation. Each test
 * builds a JSON model, runs a single rule by name and pins the exact reported element names and
 * message codes, so any added or dropped finding fails it.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using Xunit;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.InternalBehaviors
{
    public class OtherTests
    {
        [Fact]
        public void ExecutableEntityActivationReasonBitPositionRange_ReportsAPositionAbove31()
        {
            var findings = Model.Run("""
                [ { "Type": "IExecutableEntityActivationReason", "Name": "Bit32", "BitPosition": 32 }, { "Type": "IExecutableEntityActivationReason", "Name": "Bit31", "BitPosition": 31 },
                  { "Type": "IExecutableEntityActivationReason", "Name": "Bit0", "BitPosition": 0 }, { "Type": "IExecutableEntityActivationReason", "Name": "Unset" } ]
                """, nameof(ExecutableEntityActivationReasonBitPositionRange));

            // 32 is the only position here outside 0 to 31, and the reason without a BitPosition
            // must not be reported.
            var finding = Assert.Single(findings);
            Assert.Equal(("Bit32", 1039), (Element.NameOf(finding.Info.Element), finding.Message.MessageCode));
        }

        [Fact]
        public void InstantiationTimingEventPropsShallOnlyReferenceTimingEvents_ReportsAnotherRefinedEvent()
        {
            // With a null target, the instance ref is still written but has no TargetEventRef.
            static string Props(string name, string target) => target == null
                ? $$"""{ "Type": "IInstantiationTimingEventProps", "Name": "{{name}}", "RefinedEventIref": { "Type": "IRTEEventInAtomicSwcInstanceRef" } }"""
                : $$"""{ "Type": "IInstantiationTimingEventProps", "Name": "{{name}}", "RefinedEventIref": { "Type": "IRTEEventInAtomicSwcInstanceRef", "TargetEventRef": "{{target}}" } }""";

            var findings = Model.Run($$"""
                [ { "Type": "IInitEvent", "Name": "Init" }, { "Type": "ITimingEvent", "Name": "Tick" },
                  {{Props("OnInit", "Init")}}, {{Props("OnTick", "Tick")}}, {{Props("Unbound", null)}}, { "Type": "IInstantiationTimingEventProps", "Name": "NoIref" } ]
                """, nameof(InstantiationTimingEventPropsShallOnlyReferenceTimingEvents));

            // Only the props refining an init event are reported. The props refining a timing
            // event, the props whose ref has no target and the props without a ref stay silent.
            var finding = Assert.Single(findings);
            Assert.Equal(("OnInit", 1033), (Element.NameOf(finding.Info.Element), finding.Message.MessageCode));
        }

        [Fact]
        public void IdentifierToLongForA2LGeneration_ChecksA2LNamesOfMemoriesAndShortLabelsOfAliasNames()
        {
            // part has 128 characters and longPart 129. tooLong joins nine parts with dots, giving
            // 9*128+8 = 1160 characters in which every segment fits.
            string part = new string('P', 128), longPart = part + "P", tooLong = string.Join(".", Enumerable.Repeat(part, 9));
            // One data prototype with a single special data entry holding gid and value; the A2L
            // name is read from there.
            static string Memory(string kind, string name, string gid, string value) => $$"""
                { "Type": "I{{kind}}DataPrototype", "Name": "{{name}}", "AdminData": { "Type": "IAdminData", "Sdgs": [ { "Type": "ISdg", "Sds": [ { "Type": "ISd", "Gid": "{{gid}}", "Value": "{{value}}" } ] } ] } }
                """;
            static string Alias(string target, string label) =>
                $$"""{ "Type": "IAliasNameAssignment", "IdentifiableRef": "{{target}}", "ShortLabel": "{{label}}" }""";

            var findings = Model.Run($$"""
                [ { "Type": "ISwcInternalBehavior", "Name": "Ib",
                    "StaticMemorys": [ {{Memory("Variable", "LongPart", "a2l_name", "A." + longPart)}}, {{Memory("Variable", "Fits", "A2L_NAME", "A." + part)}},
                                       {{Memory("Variable", "OtherName", "DISPLAY", longPart)}}, { "Type": "IVariableDataPrototype", "Name": "NoAdminData" } ],
                    "ConstantMemorys": [ {{Memory("Parameter", "TooLong", "A2L_NAME", tooLong)}} ] },
                  { "Type": "ICompuMethod", "Name": "Cm" }, { "Type": "IUnit", "Name": "Unit" }, { "Type": "ISwRecordLayout", "Name": "Layout" }, { "Type": "IImplementationDataType", "Name": "Idt" },
                  { "Type": "IAliasNameSet", "Name": "Aliases", "AliasNames": [ {{Alias("Cm", longPart)}}, {{Alias("Unit", tooLong)}}, {{Alias("Layout", part)}},
                    {{Alias("Idt", longPart)}}, { "Type": "IAliasNameAssignment", "IdentifiableRef": "Cm" } ] } ]
                """, nameof(IdentifierToLongForA2LGeneration));

            // 3644 marks a dot-separated segment over 128 characters: LongPart's "A." plus 129
            // characters, and the alias of Cm. 3643 marks the 1160-character identifiers: TooLong
            // and the alias of Unit. The lower-case gid still counts. The DISPLAY entry, the
            // missing admin data, the 128-character segment, the alias of the implementation data
            // type and the assignment without a label are not reported. The element is taken from
            // the second message parameter's target.
            Assert.Equal(new[] { "LongPart:3644", "TooLong:3643", "Cm:3644", "Unit:3643" },
                findings.Select(f => Element.NameOf((IBaseElement)f.Message.Parameters[1].Target) + ":" + f.Message.MessageCode));
        }
    }
}
