/*
 * Runs composition and component-type rules on inline JSON models and checks which element each
 * finding is attached to and which message code it carries. One test applies a finding's solution
 * to the loaded model and then runs the rule again, so it must load the model once with Model.Load
 * rather than pass the JSON text to Model.Run.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.NvBlockComponent;
using Xunit;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Components
{
    public class CompositionTests
    {
        /// <summary>
        /// Each tuple becomes a component prototype whose type reference is the given type name;
        /// with no tuples, the composition gets an empty Components array.
        /// </summary>
        private static string Composition(string name, params (string Name, string Type)[] components) =>
            $@"{{ ""Type"": ""ICompositionSwComponentType"", ""Name"": ""{name}"", ""Components"": [ {string.Join(", ", components.Select(c => $@"{{ ""Type"": ""ISwComponentPrototype"", ""Name"": ""{c.Name}"", ""TypeTref"": ""{c.Type}"" }}"))} ] }}";

        /// <summary>
        /// An atomic type without behaviors, used as a leaf that can never take part in a cycle or
        /// be a nested composition.
        /// </summary>
        private const string Atomic = @"{ ""Type"": ""IAtomicSwComponentType"", ""Name"": ""Atomic"" }";

        [Fact]
        public void AtomicSwComponentTypeContainsMoreThanOneInternalBehavior_ReportsTwoBehaviors()
        {
            // Two has two internal behaviors and One has one, so only Two may be reported.
            var findings = Model.Run(@"[
                { ""Type"": ""IAtomicSwComponentType"", ""Name"": ""Two"", ""InternalBehaviors"": [ { ""Type"": ""ISwcInternalBehavior"" }, { ""Type"": ""ISwcInternalBehavior"" } ] },
                { ""Type"": ""IAtomicSwComponentType"", ""Name"": ""One"", ""InternalBehaviors"": [ { ""Type"": ""ISwcInternalBehavior"" } ] } ]",
                nameof(AtomicSwComponentTypeContainsMoreThanOneInternalBehavior));

            var finding = Assert.Single(findings);
            Assert.Equal(2999, finding.Message.MessageCode);
            Assert.Equal("Two", Element.NameOf(finding.Info.Element));
        }

        [Fact]
        public void MissingUuidDetection_ReportsIdentifiableWithoutUuidAndItsSolutionAssignsOne()
        {
            // WithUuid already has a Uuid and serves as the case the rule must leave alone.
            var model = Model.Load(@"[ { ""Type"": ""ISwComponentPrototype"", ""Name"": ""NoUuid"" }, { ""Type"": ""ISwComponentPrototype"", ""Name"": ""WithUuid"", ""Uuid"": ""1"" } ]");

            var finding = Assert.Single(Model.Run(model, nameof(MissingUuidDetection)));
            Assert.Equal(3199, finding.Message.MessageCode);
            Assert.Equal("NoUuid", Element.NameOf(finding.Info.Element));
            // The solution's action changes the loaded model in place, so the checks below read
            // and rerun that same model.
            finding.Info.Solutions.Single().Action();
            Assert.False(string.IsNullOrEmpty(model.Named<IIdentifiable>("NoUuid").Uuid.Value));
            Assert.Empty(Model.Run(model, nameof(MissingUuidDetection)));
        }

        [Fact]
        public void ValidationRuleCircularComposition_ReportsEachCompositionOfTheCycle()
        {
            // A and B contain each other, Self contains itself, and Outer contains A without being
            // part of a cycle itself.
            var findings = Model.Run("[" + Composition("A", ("b", "B")) + "," + Composition("B", ("a", "A"), ("x", "Atomic")) + "," +
                Composition("Self", ("self", "Self")) + "," + Composition("Outer", ("a", "A")) + "," + Atomic + "]",
                nameof(ValidationRuleCircularComposition));

            // Outer is expected too, so a composition that only reaches a cycle is reported as
            // well; Atomic is not; the order follows the model.
            Assert.Equal(new[] { "A", "B", "Self", "Outer" }, findings.Select(f => Element.NameOf(f.Info.Element)));
            Assert.All(findings, f => Assert.Equal(2015, f.Message.MessageCode));
        }

        [Fact]
        public void EcuFlatViewNoCompositions_ReportsNestedCompositionsOfTheFlatViewOnly()
        {
            // The ECU configuration points to the Extract system, whose root composition Flat
            // therefore counts as the flat view.
            string ecu = @"{ ""Type"": ""IEcuConfiguration"", ""Name"": ""Ecu"", ""EcuExtractSystemRef"": ""Extract"" },
                { ""Type"": ""ISystem"", ""Name"": ""Extract"", ""RootSoftwareCompositions"": [ { ""Type"": ""IRootSwCompositionPrototype"", ""SoftwareCompositionTref"": ""Flat"" } ] }";
            // Other also nests Inner but is not the flat view; the atomic prototype in Flat is a
            // leaf and is not reported.
            string model = "[" + ecu + "," + Composition("Flat", ("inner", "Inner"), ("atomic", "Atomic")) + "," + Composition("Other", ("inner", "Inner")) + "," +
                Composition("Inner") + "," + Atomic + "]";

            var finding = Assert.Single(Model.Run(model, nameof(EcuFlatViewNoCompositions)));
            Assert.Equal("Flat", Element.NameOf(finding.Info.Element));
            Assert.Equal(3277, finding.Message.MessageCode);
            // The single child message names the nested prototype as "Flat/inner".
            Assert.Equal("Flat/inner", Assert.Single(finding.Message.ChildMessages).Parameters[0].Text);
            // Without an ECU configuration there is no flat view, so the same nesting yields
            // nothing.
            Assert.Empty(Model.Run("[" + Composition("Flat", ("inner", "Inner")) + "," + Composition("Inner") + "]", nameof(EcuFlatViewNoCompositions)));
        }

        [Fact]
        public void MultiInstanceNvServiceNeedsNotAllowed_ReportsTypesWithNvDataPortsInstantiatedTwice()
        {
            // Builds an atomic type whose one behavior has one service dependency assigning a port
            // with the given role.
            string Swc(string name, string role) => $@"{{ ""Type"": ""IAtomicSwComponentType"", ""Name"": ""{name}"", ""InternalBehaviors"": [ {{ ""Type"": ""ISwcInternalBehavior"",
                ""ServiceDependencys"": [ {{ ""Type"": ""ISwcServiceDependency"", ""AssignedPorts"": [ {{ ""Type"": ""IRoleBasedPortAssignment"", ""Role"": ""{role}"" }} ] }} ] }} ] }}";
            // Twice instantiates Nv, Other and Atomic twice each; only Nv has the NvDataPort role,
            // and Once instantiates each type just once.
            var findings = Model.Run("[" + Swc("Nv", "NvDataPort") + "," + Swc("Other", "DiagPort") + "," + Atomic + "," +
                Composition("Twice", ("nv1", "Nv"), ("nv2", "Nv"), ("o1", "Other"), ("o2", "Other"), ("a1", "Atomic"), ("a2", "Atomic")) + "," +
                Composition("Once", ("nv", "Nv"), ("o", "Other")) + "]",
                nameof(MultiInstanceNvServiceNeedsNotAllowed));

            var finding = Assert.Single(findings);
            Assert.Equal(3346, finding.Message.MessageCode);
            // The message text names the composition and the twice-instantiated type: "Twice |
            // Nv".
            Assert.Equal("Twice | Nv", finding.Message.GetMessageText().Split(": ")[1]);
        }
    }
}
