/*
 * Tests the SwDataDefProps multiplicity rule. The first test checks that the rule is registered
 * under ten rule ids whose descriptions fall into three distinct texts. The second test loads a
 * model with forbidden and missing props and reads the findings de-duplicated by message text. It
 * then runs the solution for the forbidden attribute and checks that the reference is cleared and
 * that its finding is gone.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.Validate;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ImplementationDataTypes.Json;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ImplementationDataTypes
{
    public class SwDataDefPropsMultiplicityTests
    {
        private const string Rule = "ValidationRuleSwDataDefPropsMultiplicity";

        [Fact]
        public void SwDataDefPropsMultiplicity_IsRegisteredUnderItsTenRuleIdsEachWithADescription()
        {
            // Ten rules are expected, and they share only three distinct descriptions, so several
            // rule ids reuse one description.
            var rules = Validation.Rules(Rule);

            Assert.Equal(10, rules.Count);
            Assert.All(rules, r => Assert.False(string.IsNullOrEmpty(r.RuleDescription)));
            Assert.Equal(3, rules.Select(r => r.RuleDescription).Distinct().Count());
        }

        [Fact]
        public void SwDataDefPropsMultiplicity_ReportsForbiddenAndMissingAttributesAndClearsTheForbiddenOnes()
        {
            // A local helper that wraps members into an SwDataDefProps member with one variant.
            string WithProps(string members) => "\"SwDataDefProps\": " + Props(members);
            // ValueWithReference holds both a base type and a type reference, and the reference is
            // the forbidden attribute. ValueWithoutBaseType lacks a base type. Target and Struct
            // are well-formed and are expected to pass. StringWithoutTextProps is expected to give
            // no finding, because it is absent from the distinct list.
            var model = Model.Load(Model(
                BaseType("Base", """ "BaseTypeEncoding": "NONE", "BaseTypeSize": 8 """),
                Idt("Target", "VALUE", WithProps(""" "BaseTypeRef": "Base" """)),
                Idt("ValueWithReference", "VALUE", WithProps(""" "BaseTypeRef": "Base", "ImplementationDataTypeRef": "Target" """)),
                Idt("ValueWithoutBaseType", "VALUE"),
                Idt("Struct", "STRUCTURE", Subs(Element("Field", "TYPE_REFERENCE", Ref("Target")))),
                """{ "Type": "IApplicationPrimitiveDataType", "Name": "AppWithBaseType", "Category": "VALUE", "SwDataDefProps": """ + Props(""" "BaseTypeRef": "Base" """) + "}",
                """{ "Type": "IApplicationPrimitiveDataType", "Name": "StringWithoutTextProps", "Category": "STRING" }""",
                """{ "Type": "IApplicationArrayDataType", "Name": "ArrayWithoutElement", "Category": "ARRAY" }"""));

            var findings = Model.Run(model, Rule);

            // ValueWithReference gets ten findings, the same number as the rule ids above. The
            // next line keeps one per message text, and since ValueWithReference appears only once
            // in the distinct list, all ten findings share one text.
            Assert.Equal(10, findings.Count(f => Name(f.Info.Element) == "ValueWithReference"));
            // GroupBy keeps groups in the order of their first appearance, so the distinct list
            // follows the order of the findings.
            var distinct = findings.GroupBy(f => f.Message.ToString()).Select(g => g.First()).ToList();
            Assert.Equal(new[] { "ValueWithReference", "ValueWithoutBaseType", "AppWithBaseType", "ArrayWithoutElement" }, distinct.Select(f => Name(f.Info.Element)));
            Assert.Equal(new[] { 1028, 1028, 1028, 3536 }, distinct.Codes());
            // The forbidden-attribute message names the 0..0 multiplicity for
            // ImplementationDataType. The missing-attribute message names a different id and
            // offers no solution.
            Assert.Contains("DomainModel-30", distinct[0].Message.ToString());
            Assert.Contains("ImplementationDataType | 0..0", distinct[0].Message.ToString());
            Assert.Contains("DomainModel-31", distinct[1].Message.ToString());
            Assert.Empty(distinct[1].Info.Solutions);
            // Running the only solution removes the reference. The next two lines check that the
            // reference is now null and that no finding for ValueWithReference remains.
            Assert.Single(distinct[0].Info.Solutions).Action();
            Assert.Null(model.Named<IImplementationDataType>("ValueWithReference").SwDataDefProps.Value.SwDataDefPropsVariants[0].ImplementationDataTypeRef.Value);
            Assert.DoesNotContain(Model.Run(model, Rule), f => Name(f.Info.Element) == "ValueWithReference");
        }
    }
}
