/*
 * Tests three rules that check the SwImplPolicy of data prototypes. Each prototype is built as
 * JSON text by Proto, which puts the policy into a single SwDataDefProps variant. The first test
 * loads a model so that it can run the reported solution and then run the rule again on the
 * changed model. The other two tests only inspect the findings. Each finding is matched by its
 * message code and by the name of the reported element.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.PortInterfaces.Shorthand;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.PortInterfaces
{
    public class SwImplPolicyRulesTests
    {
        /// <summary>A data prototype of the given type whose SwDataDefProps set the given policy (none: no SwDataDefProps).</summary>
        private static string Proto(string type, string name, string policy) => "{ 'Type': '" + type + "', 'Name': '" + name + "'" + (policy == null ? "" :
            ", 'SwDataDefProps': { 'Type': 'ISwDataDefProps', 'SwDataDefPropsVariants': [ { 'Type': 'ISwDataDefPropsConditional', 'SwImplPolicy': '" + policy + "' } ] }") + " }";

        [Fact]
        public void OperationArgumentSwImplPolicy_ReportsPoliciesOtherThanStandardOrQueuedAndItsSolutionSetsStandard()
        {
            const string rule = "OperationArgumentSwImplPolicy";
            // Of the four arguments only Fixed is expected to be reported. The unset, STANDARD and
            // QUEUED arguments all pass, so the rule accepts a missing policy as well as those two
            // values.
            var model = Model.Load(J("[ " + string.Join(", ", Proto("IArgumentDataPrototype", "Fixed", "FIXED"), Proto("IArgumentDataPrototype", "Unset", null),
                Proto("IArgumentDataPrototype", "Std", "STANDARD"), Proto("IArgumentDataPrototype", "Q", "QUEUED")) + " ]"));
            var finding = Assert.Single(Model.Run(model, rule));
            // The policy parameter is upper-cased before the comparison, so the assertion holds
            // however the message spells the enum value.
            Assert.Equal((3165, "Fixed", "FIXED"), (finding.Message.MessageCode, N(finding), finding.Message.Parameters[1].Text.ToUpperInvariant()));
            // The first solution changes the loaded model in place. The next two asserts check
            // that Fixed now reads STANDARD and that a second run reports nothing.
            finding.Info.Solutions[0].Action();
            Assert.Equal(SwImplPolicyEnum.STANDARD, model.Named<IArgumentDataPrototype>("Fixed").GetSwImplPolicy());
            Assert.Empty(Model.Run(model, rule));
        }

        [Fact]
        public void RelevanceOfSwImplPolicy_ReportsMappingsWhereOnlyOneSideIsStandard()
        {
            string Mapping(string name, string first, string second) => "{ 'Type': 'IDataPrototypeMapping', 'Name': '" + name + "'" +
                (first == null ? "" : ", 'FirstDataPrototypeRef': '" + first + "'") + (second == null ? "" : ", 'SecondDataPrototypeRef': '" + second + "'") + " }";
            // Of the six mappings only UnsetQ (unset with QUEUED) and QS (QUEUED with STANDARD)
            // are expected. QQ has equal policies, FQ pairs FIXED with QUEUED, US pairs unset with
            // STANDARD, and Half lacks its second reference. This result fits an unset policy
            // being treated like STANDARD.
            var findings = Model.Run(J("[ " + string.Join(", ", Proto("IVariableDataPrototype", "Unset", null), Proto("IVariableDataPrototype", "Q", "QUEUED"),
                Proto("IVariableDataPrototype", "Q2", "QUEUED"), Proto("IVariableDataPrototype", "F", "FIXED"), Proto("IParameterDataPrototype", "S", "STANDARD"),
                Mapping("UnsetQ", "Unset", "Q"), Mapping("QS", "Q", "S"), Mapping("QQ", "Q", "Q2"), Mapping("FQ", "F", "Q"), Mapping("US", "Unset", "S"),
                Mapping("Half", "Q", null)) + " ]"), "RelevanceOfSwImplPolicy");
            // The sequences are compared element by element, so the findings must come in the same
            // order as the mappings.
            Assert.Equal(new[] { "UnsetQ", "QS" }, findings.Select(N));
            Assert.All(findings, f => Assert.Equal(3492, f.Message.MessageCode));
        }

        [Fact]
        public void QueuedDataElementInvalidation_ReportsQueuedElementsWhosePolicyIsNeitherKeepNorUndefined()
        {
            string Policy(string element, string handling) => "{ 'Type': 'IInvalidationPolicy', 'DataElementRef': '" + element + "', 'HandleInvalid': '" + handling + "' }";
            // Each invalidation policy points at one element. QReplace, QUEUED with REPLACE, is
            // the only expected finding. QKeep uses KEEP, QNone has no policy entry, and SReplace
            // and NoProps are not QUEUED.
            var findings = Model.Run(J("[ { 'Type': 'ISenderReceiverInterface', 'Name': 'If', 'DataElements': [ " + string.Join(", ",
                Proto("IVariableDataPrototype", "QReplace", "QUEUED"), Proto("IVariableDataPrototype", "QKeep", "QUEUED"), Proto("IVariableDataPrototype", "QNone", "QUEUED"),
                Proto("IVariableDataPrototype", "SReplace", "STANDARD"), Proto("IVariableDataPrototype", "NoProps", null)) + " ], 'InvalidationPolicys': [ " +
                string.Join(", ", Policy("QReplace", "REPLACE"), Policy("QKeep", "KEEP"), Policy("SReplace", "REPLACE"), Policy("NoProps", "REPLACE")) + " ] } ]"),
                "ValidationRuleQueuedDataElementInvalidation");
            var finding = Assert.Single(findings);
            Assert.Equal((3010, "QReplace"), (finding.Message.MessageCode, N(finding)));
        }
    }
}
