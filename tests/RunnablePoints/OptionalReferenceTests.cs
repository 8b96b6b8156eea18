/*
 * Checks that the multiple optional reference rule accepts exactly one target per reference.
 * Variable and parameter references are built with both, with none and with one target. So are
 * instantiation data def props, which must name exactly one of a parameter or a variable instance.
 * Findings and their codes are compared in order.
 */
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Runnables.BehaviorModel;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.RunnablePoints.AccessModel;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.RunnablePoints
{
    /// <summary>ValidationRuleMultipleOptionalReference: a variable or parameter reference refers to exactly one target.</summary>
    public class OptionalReferenceTests
    {
        /// <summary>
        /// Both instance references use the same port and target and differ only in property name
        /// and element type.
        /// </summary>
        private const string Iref = "'AutosarVariableIref': { 'Type': 'IVariableInAtomicSWCTypeInstanceRef', 'PortPrototypeRef': 'RSr', 'TargetDataPrototypeRef': 'Std' }";
        private const string ParamIref = "'AutosarParameterIref': { 'Type': 'IParameterInAtomicSWCTypeInstanceRef', 'PortPrototypeRef': 'RSr', 'TargetDataPrototypeRef': 'Std' }";

        /// <summary>
        /// The reference is named after the access plus "Ref", which is the name findings report.
        /// The reference text must be empty or start with a comma.
        /// </summary>
        private static string Variable(string name, string reference) => "{ 'Type': 'IVariableAccess', 'Name': '" + name + "', 'AccessedVariable': { 'Type': 'IAutosarVariableRef', 'Name': '" + name + "Ref'" + reference + " } }";

        private static string Parameter(string name, string reference) => "{ 'Type': 'IParameterAccess', 'Name': '" + name + "', 'AccessedParameter': { 'Type': 'IAutosarParameterRef', 'Name': '" + name + "Ref'" + reference + " } }";

        [Fact]
        public void VariableAndParameterReferences_MustReferToExactlyOneTarget()
        {
            // The variable cases are Both, None and One, and the parameter cases PBoth, PNone and
            // POne. 'Pim' is added as a root so the local parameter references resolve.
            var model = Behavior("'ExplicitInterRunnableVariables': [ { 'Type': 'IVariableDataPrototype', 'Name': 'Irv' } ]",
                "'DataReadAccesss': [" + Variable("Both", ", " + Iref + ", 'LocalVariableRef': 'Irv'") + "," + Variable("None", "") + "," + Variable("One", ", " + Iref) + "]," +
                "'ParameterAccesss': [" + Parameter("PBoth", ", " + ParamIref + ", 'LocalParameterRef': 'Pim'") + "," + Parameter("PNone", "") + "," + Parameter("POne", ", 'LocalParameterRef': 'Pim'") + "]",
                "{ 'Type': 'IParameterDataPrototype', 'Name': 'Pim' }");

            var findings = Model.Run(model, nameof(ValidationRuleMultipleOptionalReference));

            // Parameter findings come before variable ones even though they are listed after them.
            // Neither single-target case is reported.
            Assert.Equal(new[] { "PBothRef", "PNoneRef", "BothRef", "NoneRef" }, findings.Names());
            // Both "both" cases share 3452. The "none" cases have different codes for parameters
            // (3453) and variables (3454).
            Assert.Equal(new[] { 3452, 3453, 3452, 3454 }, findings.Codes());
            // The message lists every candidate variable reference, including
            // AutosarVariableInImplDatatype, which no case sets.
            Assert.EndsWith("| AutosarVariableInImplDatatype, AutosarVariableIref, LocalVariableRef", findings[2].Message.ToString());
        }

        [Fact]
        public void InstantiationDataDefProps_MustReferToExactlyOneInstance()
        {
            // The references text is appended straight after the name, so it must be empty or
            // start with a comma.
            static string Props(string name, string references) => "{ 'Type': 'IInstantiationDataDefProps', 'Name': '" + name + "'" + references + " }";
            const string parameter = "'ParameterInstance': { 'Type': 'IAutosarParameterRef', 'LocalParameterRef': 'Pim' }";
            const string variable = "'VariableInstance': { 'Type': 'IAutosarVariableRef', 'LocalVariableRef': 'Var' }";
            // There are four props: both instances, none, only the parameter, and only the
            // variable.
            var model = Load("[ { 'Type': 'IParameterDataPrototype', 'Name': 'Pim' }, { 'Type': 'IVariableDataPrototype', 'Name': 'Var' }," +
                Props("Both", ", " + parameter + ", " + variable) + "," + Props("None", "") + "," + Props("Parameter", ", " + parameter) + "," + Props("Variable", ", " + variable) + "]");

            var findings = Model.Run(model, nameof(ValidationRuleMultipleOptionalReference));

            // Only the both case and the none case are reported, each with its own code.
            Assert.Equal(new[] { "Both", "None" }, findings.Names());
            Assert.Equal(new[] { 2002, 2005 }, findings.Codes());
        }
    }
}
