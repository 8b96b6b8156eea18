/*
 * Tests rules on mode switch events of software components and of basic software modules. The
 * shared JSON declares modes Off and On, two group prototypes and two R ports. Iref builds an
 * instance ref that uses port P and group Mdgp unless told otherwise. Mse builds a component mode
 * switch event from an activation and its mode refs. Each test runs one rule by class name and
 * compares the reported events, in order, with their codes.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior;
using Xunit;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.RteEvents
{
    public class ModeSwitchEventTests
    {
        /// <summary>
        /// The text ends with a trailing comma, so events can be added after it in the same array.
        /// </summary>
        private const string Modes = """
            { "Type": "IModeDeclaration", "Name": "Off" }, { "Type": "IModeDeclaration", "Name": "On" },
            { "Type": "IModeDeclarationGroupPrototype", "Name": "Mdgp" }, { "Type": "IModeDeclarationGroupPrototype", "Name": "Mdgp2" },
            { "Type": "IRPortPrototype", "Name": "P" }, { "Type": "IRPortPrototype", "Name": "P2" },
            """;

        /// <summary>
        /// With the defaults, two refs differ only in their mode unless a port or group is passed.
        /// This lets a test change one context at a time.
        /// </summary>
        private static string Iref(string mode, string port = "P", string group = "Mdgp") =>
            $$"""{ "Type": "IRModeInAtomicSwcInstanceRef", "ContextPortRef": "{{port}}", "ContextModeDeclarationGroupPrototypeRef": "{{group}}", "TargetModeDeclarationRef": "{{mode}}" }""";

        private static string Mse(string name, string activation, params string[] irefs) =>
            $$"""{ "Type": "ISwcModeSwitchEvent", "Name": "{{name}}", "Activation": "{{activation}}", "ModeIrefs": [ {{string.Join(",", irefs)}} ] }""";

        [Fact]
        public void SwcModeSwitchEventAndModeDisabling_ReportsAModeThatBothTriggersAndDisablesTheEvent()
        {
            // Bad names On both as a trigger and as a disabling mode on the same port and group.
            // OtherPort disables On only through P2, and NoPort has no port or group, so neither
            // of them is expected.
            var findings = Model.Run($$"""
                [ {{Modes}}
                { "Type": "ISwcModeSwitchEvent", "Name": "Bad", "ModeIrefs": [ {{Iref("On")}} ], "DisabledModeIrefs": [ {{Iref("Off")}}, {{Iref("On")}} ] },
                { "Type": "ISwcModeSwitchEvent", "Name": "OtherPort", "ModeIrefs": [ {{Iref("On")}} ], "DisabledModeIrefs": [ {{Iref("On", "P2")}} ] },
                { "Type": "ISwcModeSwitchEvent", "Name": "NoPort", "ModeIrefs": [ { "Type": "IRModeInAtomicSwcInstanceRef", "TargetModeDeclarationRef": "On" } ],
                  "DisabledModeIrefs": [ { "Type": "IRModeInAtomicSwcInstanceRef", "TargetModeDeclarationRef": "On" } ] } ]
                """,
                nameof(SwcModeSwitchEventAndModeDisabling));

            var finding = Assert.Single(findings);
            Assert.Equal(3244, finding.Message.MessageCode);
            Assert.Equal("Bad", Element.NameOf(finding.Info.Element));
            // This rule offers no solution.
            Assert.Empty(finding.Info.Solutions);
        }

        [Fact]
        public void ModeSwitchEventModeIrefCount_ChecksTheModesAgainstTheActivation()
        {
            // ENTRY and EXIT take one mode, so EntryTwo with two gets 3047. ON_TRANSITION takes
            // two, so TransitionOne with one gets 3048. The two modes must differ and share one
            // port and group, so a repeated mode, a second port or a second group each gets 3049.
            // ExitOne, Transition and Undefined, which has three refs, are not reported.
            var findings = Model.Run($$"""
                [ {{Modes}}
                {{Mse("EntryTwo", "ENTRY", Iref("On"), Iref("Off"))}}, {{Mse("ExitOne", "EXIT", Iref("On"))}},
                {{Mse("TransitionOne", "ON_TRANSITION", Iref("On"))}}, {{Mse("TransitionSameMode", "ON_TRANSITION", Iref("On"), Iref("On"))}},
                {{Mse("TransitionTwoPorts", "ON_TRANSITION", Iref("Off"), Iref("On", "P2"))}}, {{Mse("TransitionTwoGroups", "ON_TRANSITION", Iref("Off"), Iref("On", "P", "Mdgp2"))}},
                {{Mse("Transition", "ON_TRANSITION", Iref("Off"), Iref("On"))}}, {{Mse("Undefined", "UNDEFINED", Iref("Off"), Iref("On"), Iref("On"))}} ]
                """,
                nameof(ModeSwitchEventModeIrefCount));

            Assert.Equal(new[] { "EntryTwo:3047", "TransitionOne:3048", "TransitionSameMode:3049", "TransitionTwoPorts:3049", "TransitionTwoGroups:3049" },
                findings.Select(f => Element.NameOf(f.Info.Element) + ":" + f.Message.MessageCode));
        }

        [Fact]
        public void BswModeSwitchEventModeIrefCount_ChecksTheModesAgainstTheActivation()
        {
            // Bsw takes each ref as group/mode and splits it into the group and mode references of
            // a BSW instance ref. Unlike Iref, it has no port.
            static string Bsw(string name, string activation, params string[] irefs) =>
                $$"""{ "Type": "IBswModeSwitchEvent", "Name": "{{name}}", "Activation": "{{activation}}", "ModeIrefs": [ {{string.Join(",", irefs.Select(i =>
                    $$"""{ "Type": "IModeInBswModuleDescriptionInstanceRef", "ContextModeDeclarationGroupRef": "{{i.Split('/')[0]}}", "TargetModeRef": "{{i.Split('/')[1]}}" }"""))}} ] }""";

            var findings = Model.Run($$"""
                [ {{Modes}}
                {{Bsw("EntryTwo", "onEntry", "Mdgp/On", "Mdgp/Off")}}, {{Bsw("ExitOne", "onExit", "Mdgp/On")}}, {{Bsw("TransitionOne", "onTransition", "Mdgp/On")}},
                {{Bsw("TransitionSameMode", "onTransition", "Mdgp/On", "Mdgp/On")}}, {{Bsw("TransitionTwoGroups", "onTransition", "Mdgp/Off", "Mdgp2/On")}},
                {{Bsw("Transition", "onTransition", "Mdgp/Off", "Mdgp/On")}}, { "Type": "IBswModeSwitchEvent", "Name": "Unset" } ]
                """,
                nameof(BswModeSwitchEventModeIrefCount));

            // The result matches the component events, under codes 3633 to 3635 and with
            // lower-case activation names. Unset, which has neither an activation nor refs, is not
            // reported.
            Assert.Equal(new[] { "EntryTwo:3633", "TransitionOne:3634", "TransitionSameMode:3635", "TransitionTwoGroups:3635" },
                findings.Select(f => Element.NameOf(f.Info.Element) + ":" + f.Message.MessageCode));
        }

        [Fact]
        public void ModeSwitchEventAndDeclarationGroupModeTransitions_ReportsATransitionTheGroupDoesNotDefine()
        {
            // Group allows only the transition from Off to On, and Free defines no transitions.
            // OffToOn matches that transition. FreeGroup uses Free. Entry has an ENTRY activation.
            var findings = Model.Run($$"""
                [
                { "Type": "IModeDeclaration", "Name": "Off" }, { "Type": "IModeDeclaration", "Name": "On" },
                { "Type": "IModeDeclarationGroup", "Name": "Group", "ModeTransitions": [ { "Type": "IModeTransition", "ExitedModeRef": "Off", "EnteredModeRef": "On" } ] },
                { "Type": "IModeDeclarationGroup", "Name": "Free" },
                { "Type": "IModeDeclarationGroupPrototype", "Name": "Mdgp", "TypeTref": "Group" }, { "Type": "IModeDeclarationGroupPrototype", "Name": "Mdgp2", "TypeTref": "Free" },
                { "Type": "IRPortPrototype", "Name": "P" },
                {{Mse("OnToOff", "Transit", Iref("On"), Iref("Off"))}}, {{Mse("OffToOn", "ON_TRANSITION", Iref("Off"), Iref("On"))}},
                {{Mse("FreeGroup", "ON_TRANSITION", Iref("On", "P", "Mdgp2"), Iref("Off", "P", "Mdgp2"))}}, {{Mse("Entry", "ENTRY", Iref("On"), Iref("Off"))}} ]
                """,
                nameof(ModeSwitchEventAndDeclarationGroupModeTransitions));

            // Only OnToOff is reported, which lists On before Off, the reverse of the only
            // transition of Group. FreeGroup passes even though its group defines no transitions.
            var finding = Assert.Single(findings);
            Assert.Equal(3050, finding.Message.MessageCode);
            Assert.Equal("OnToOff", Element.NameOf(finding.Info.Element));
        }

        [Fact]
        public void RunnableEntityWithWaitPointShallNotBeTriggeredBySwcModeSwitchEvent_ReportsAStartedRunnableWithWaitPoints()
        {
            // Only Bad starts a runnable with a wait point. The runnable of Good has none, and
            // NoRunnable starts no runnable.
            var findings = Model.Run("""
                [ { "Type": "ISwcInternalBehavior", "Name": "Ib",
                "Runnables": [ { "Type": "IRunnableEntity", "Name": "Waiting", "WaitPoints": [ { "Type": "IWaitPoint" } ] }, { "Type": "IRunnableEntity", "Name": "Plain" } ],
                "Events": [ { "Type": "ISwcModeSwitchEvent", "Name": "Bad", "StartOnEventRef": "Waiting" }, { "Type": "ISwcModeSwitchEvent", "Name": "Good", "StartOnEventRef": "Plain" },
                            { "Type": "ISwcModeSwitchEvent", "Name": "NoRunnable" } ] } ]
                """,
                nameof(RunnableEntityWithWaitPointShallNotBeTriggeredBySwcModeSwitchEvent));

            var finding = Assert.Single(findings);
            Assert.Equal(3066, finding.Message.MessageCode);
            Assert.Equal("Bad", Element.NameOf(finding.Info.Element));
        }
    }
}
