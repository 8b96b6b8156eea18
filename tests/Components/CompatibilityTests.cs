/*
 * Builds a small JSON model in which component A provides sender-receiver and client-server ports
 * and component B requires and provides sender-receiver ports, inside a composition Comp whose
 * outer ports and connectors each test chooses. Run loads that model, shortens every data element
 * name, and only then runs one rule by name. The tests compare the finding codes, the child
 * message codes and the text after the first ": " of selected messages.
 */
using System.Linq;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Components.Swc;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Components
{
    public class CompatibilityTests
    {
        /// <summary>
        /// Each element argument is split on ':' into name and type reference, so Sr("SrP",
        /// "D1:T1") yields an element named "SrP.D1" whose type reference is T1.
        /// </summary>
        private static string Sr(string name, params string[] elements) =>
            $@"{{ ""Type"": ""ISenderReceiverInterface"", ""Name"": ""{name}"", ""DataElements"": [ {string.Join(", ", elements.Select(e => e.Split(':')).Select(e =>
                $@"{{ ""Type"": ""IVariableDataPrototype"", ""Name"": ""{name}.{e[0]}"", ""TypeTref"": ""{e[1]}"" }}"))} ] }}";

        /// <summary>
        /// T1 and T2 are distinct primitive types, which lets an element of one name differ only in
        /// its type; Cs is a client-server interface with no elements, used where the port kind has
        /// to differ.
        /// </summary>
        private const string Types = @"{ ""Type"": ""IApplicationPrimitiveDataType"", ""Name"": ""T1"" }, { ""Type"": ""IApplicationPrimitiveDataType"", ""Name"": ""T2"" },
            { ""Type"": ""IClientServerInterface"", ""Name"": ""Cs"" }";

        /// <summary>
        /// SrP has D1 and D2, SrR has D1 typed T2 and D3, and SrAll has D1, D2 and D3; so A/AP
        /// lacks D3 and disagrees on D1's type when compared with B/BR.
        /// </summary>
        private static string Model(string[] outerPorts, params string[] connectors) => "[" + string.Join(",\n",
            Types, Sr("SrP", "D1:T1", "D2:T1"), Sr("SrR", "D1:T2", "D3:T1"), Sr("SrAll", "D1:T1", "D2:T1", "D3:T1"),
            Type("ApplicationSwComponentType", "A", Port("P", "AP", "SrP"), Port("P", "ACs", "Cs")),
            Type("ApplicationSwComponentType", "B", Port("R", "BR", "SrR"), Port("P", "BP", "SrR")),
            Composition("Comp", outerPorts, new[] { Proto("a", "A"), Proto("b", "B") }, connectors)) + "]";

        // The interfaces' elements are named "<interface>.<element>": compare by the part after the dot.
        private static System.Collections.Generic.List<Validate.Finding> Run(string model, string rule)
        {
            var elements = Tests.Model.Load(model);
            foreach (var element in Validate.ModelFile.All(elements).OfType<DomainModel.AUTOSAR.SWComponentTemplate.Datatype.IVariableDataPrototype>())
            {
                // Split('.')[1] turns "SrP.D1" into "D1"; a name without a dot would throw, but
                // every element here comes from Sr.
                element.ShortName.Value = element.ShortName.Value.Split('.')[1];
            }
            return Tests.Model.Run(elements, rule);
        }

        [Fact]
        public void ConnectorCompatibility_ReportsMissingElementsOtherTypesAndOtherKinds()
        {
            // Three connectors: sr joins AP (SrP) to BR (SrR), kinds joins the client-server ACs
            // to BR, and out delegates AP to the outer Out typed SrAll.
            var findings = Run(Model(new[] { Port("P", "Out", "SrAll") },
                Assembly("sr", "a", "AP", "b", "BR"), Assembly("kinds", "a", "ACs", "b", "BR"), Delegation("out", "Out", true, "a", "AP")),
                nameof(ConnectorCompatibility));

            // One finding per faulty connector, all with code 3176.
            Assert.Equal(new[] { 3176, 3176, 3176 }, findings.Codes());
            Assert.Equal(new[] { 1103, 1102 }, findings[0].Message.ChildMessages.Select(m => m.MessageCode));
            Assert.Equal(Core.Severity.Error, findings[0].Message.Severity);
            Assert.Equal("B/BR | SrR/D3 | SrP", findings[0].Message.ChildMessages[1].GetMessageText().Split(": ")[1]);
            Assert.Equal(1101, Assert.Single(findings[1].Message.ChildMessages).MessageCode);
            Assert.Equal("Comp/Out | SrAll/D3 | SrP", Assert.Single(findings[2].Message.ChildMessages).GetMessageText().Split(": ")[1]);
            // When the outer port uses the same interface as the inner port, every element matches
            // and nothing is reported.
            Assert.Empty(Run(Model(new[] { Port("P", "Out", "SrP") }, Delegation("out", "Out", true, "a", "AP")), nameof(ConnectorCompatibility)));
        }

        [Fact]
        public void CompositionConnectorCompatibility_ReportsOuterElementsWithoutOrWithSeveralInnerProviders()
        {
            // Out is fed by AP (D1, D2 of SrP) and by BP (D1, D3 of SrR), so D1 has two inner
            // providers; Single is fed by AP alone, so its D3 has none.
            var findings = Run(Model(new[] { Port("P", "Out", "SrAll"), Port("P", "Single", "SrAll") },
                Delegation("fromA", "Out", true, "a", "AP"), Delegation("fromB", "Out", true, "b", "BP"), Delegation("single", "Single", true, "a", "AP")),
                nameof(CompositionConnectorCompatibility));

            var finding = Assert.Single(findings);
            Assert.Equal(3174, finding.Message.MessageCode);
            // All problems gather into one 3174 finding: 3175 names the unprovided Single D3 and
            // 3177 names Out's doubly provided D1, while Out's D2 and D3 each have exactly one
            // provider and are not listed.
            Assert.Equal(new[] { (3175, "Comp/Single | SrAll/D3"), (3177, "Comp/Out | SrAll/D1") }, finding.Message.ChildMessages.Select(m => (m.MessageCode, m.GetMessageText().Split(": ")[1])));
        }
    }
}
