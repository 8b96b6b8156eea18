/*
 * Each test runs one rule over a small JSON model that mixes reported and unreported cases. It
 * then checks, in model order, which elements are hit, their codes and chosen message parameters.
 * Prototypes, Iref and Separation are shared by the separation and clustering tests.
 */
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using System.Linq;
using Xunit;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests
{
    /// <summary>The older-version rules on components, mapping constraints and categories.</summary>
    public class OlderComponentRulesTests
    {
        [Fact]
        public void ParamSwcOnlyProvidedParamInterfaces_ReportsRequirePortsAndOtherProvidedInterfaces()
        {
            var findings = Model.Run(@"[
                { ""Type"": ""IPortInterface"", ""Name"": ""Data"" },
                { ""Type"": ""IParameterInterface"", ""Name"": ""Params"" },
                { ""Type"": ""IParameterSwComponentType"", ""Name"": ""ParamSwc"", ""Ports"": [
                    { ""Type"": ""IRPortPrototype"", ""Name"": ""In"" },
                    { ""Type"": ""IPPortPrototype"", ""Name"": ""OutData"", ""ProvidedInterfaceTref"": ""Data"" },
                    { ""Type"": ""IPPortPrototype"", ""Name"": ""OutParams"", ""ProvidedInterfaceTref"": ""Params"" },
                    { ""Type"": ""IPPortPrototype"", ""Name"": ""Unset"" } ] } ]", nameof(ValidationRuleParamSwcOnlyProvidedParamInterfaces));

            // Only In, a require port, and OutData, which provides a plain port interface, are
            // reported. OutParams provides a parameter interface and Unset names none, so both
            // pass.
            Assert.Equal(new[] { 1506, 1506 }, findings.Codes());
            Assert.All(findings, f => Assert.Equal("ParamSwc", Element.NameOf(f.Info.Element)));
            // Parameter 3 holds the path of the offending port.
            Assert.Equal(new[] { "ParamSwc/In", "ParamSwc/OutData" }, findings.Select(f => f.Message.Parameters[3].Text));
        }

        /// <summary>
        /// The trailing comma lets the constraints or system joined after it continue the same
        /// array.
        /// </summary>
        private const string Prototypes = @"
                { ""Type"": ""ISwComponentPrototype"", ""Name"": ""A"" },
                { ""Type"": ""ISwComponentPrototype"", ""Name"": ""B"" },
                { ""Type"": ""ISwComponentPrototype"", ""Name"": ""C"" },";

        /// <summary>
        /// A given context becomes a one-element ContextComponentRef list, so Iref("B", "A") is B
        /// with A as its context.
        /// </summary>
        private static string Iref(string target, string context = null) =>
            $@"{{ ""Type"": ""IComponentInSystemInstanceRef"", ""TargetComponentRef"": ""{target}""{(context == null ? "" : $@", ""ContextComponentRef"": [ ""{context}"" ]")} }}";

        private static string Separation(string name, params string[] irefs) =>
            $@"{{ ""Type"": ""IComponentSeparation"", ""Name"": ""{name}"", ""SeparatedComponentIrefs"": [ {string.Join(", ", irefs)} ] }}";

        [Fact]
        public void ComponentSeparationHierarchieNotDisjoint_ReportsSeparationOfAComponentFromItselfOrItsContext()
        {
            var findings = Model.Run("[" + Prototypes + string.Join(",",
                Separation("Same", Iref("A"), Iref("A")),
                Separation("Nested", Iref("A"), Iref("B", "A")),
                Separation("NestedOther", Iref("B", "A"), Iref("A")),
                Separation("Disjoint", Iref("A"), Iref("B", "C")),
                Separation("Three", Iref("A"), Iref("A"), Iref("A"))) + "]", nameof(ValidationRuleComponentSeparationHierarchieNotDisjoint));

            // A repeated, or A paired with B in context A in either order, is reported; B in
            // context C is disjoint and passes. Three, naming A three times, has no finding.
            Assert.Equal(new[] { "Same", "Nested", "NestedOther" }, findings.Select(f => Element.NameOf(f.Info.Element)));
            Assert.All(findings, f => Assert.Equal(1510, f.Message.MessageCode));
        }

        [Fact]
        public void ComponentSeparationAndClusteringNotExclusive_ReportsClusteringsThatHoldBothSeparatedComponents()
        {
            string clustering(string name, params string[] irefs) =>
                $@"{{ ""Type"": ""IComponentClustering"", ""Name"": ""{name}"", ""ClusteredComponentIrefs"": [ {string.Join(", ", irefs)} ] }}";
            // Sep and SepAC sit in mapping M1, and the clustering Both sits in M2 of the same
            // system Sys, so they are compared across mappings. Outside belongs to no system, and
            // its Loose and Loose2 give nothing, though Loose2 clusters both of Loose's
            // components.
            var findings = Model.Run("[" + Prototypes + $@"
                {{ ""Type"": ""ISystem"", ""Name"": ""Sys"", ""Mappings"": [
                    {{ ""Type"": ""ISystemMapping"", ""Name"": ""M1"", ""MappingConstraints"": [ {Separation("Sep", Iref("A"), Iref("B"))}, {Separation("SepAC", Iref("A"), Iref("C"))} ] }},
                    {{ ""Type"": ""ISystemMapping"", ""Name"": ""M2"", ""MappingConstraints"": [ {clustering("Both", Iref("C"), Iref("B"), Iref("A"))}, {clustering("OnlyA", Iref("A"))} ] }} ] }},
                {{ ""Type"": ""ISystemMapping"", ""Name"": ""Outside"", ""MappingConstraints"": [ {Separation("Loose", Iref("A"), Iref("B"))}, {clustering("Loose2", Iref("A"), Iref("B"))} ] }} ]",
                nameof(ValidationRuleComponentSeparationAndClusteringNotExclusive));

            Assert.Equal(new[] { "Sep", "SepAC" }, findings.Select(f => Element.NameOf(f.Info.Element)));
            Assert.All(findings, f => Assert.Equal(1511, f.Message.MessageCode));
            // Both lists C, B, A, so order does not matter; OnlyA, which holds one component, is
            // never named.
            Assert.All(findings, f => Assert.Equal("Sys/M2/Both", f.Message.Parameters[3].Text));
        }

        [Fact]
        public void CategoryNotSet_ReportsAMissingCategoryWithTheValidOnesWhereThereAreAny()
        {
            var findings = Model.Run(@"[
                { ""Type"": ""IImplementationDataType"", ""Name"": ""NoCategory"" },
                { ""Type"": ""IImplementationDataType"", ""Name"": ""Value"", ""Category"": ""VALUE"" },
                { ""Type"": ""IPortPrototype"", ""Name"": ""Port"" } ]", nameof(ValidationRuleCategoryNotSet));

            Assert.Equal(new[] { "NoCategory", "Port" }, findings.Select(f => Element.NameOf(f.Info.Element)));
            // Value, which has its category set, gives no finding.
            Assert.Equal(new[] { 1026, 1002 }, findings.Codes());
            // Contains checks only that the valid categories appear in the last parameter, not its
            // whole text.
            Assert.Contains("VALUE, TYPE_REFERENCE", findings[0].Message.Parameters.Last().Text);
            // The port's message has three parameters, and no category list is checked for it.
            Assert.Equal(3, findings[1].Message.Parameters.Count);
        }
    }
}
