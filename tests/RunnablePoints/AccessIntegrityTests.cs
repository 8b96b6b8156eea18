/*
 * Checks that the access integrity rule reports each port access that carries references besides
 * its port and target, names them in the message, and that the first solution of every finding
 * removes them. The model comes from the shared Behavior builder, whose runnable 'Run' holds one
 * write access, one read access and one parameter access.
 */
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Runnables.BehaviorModel;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.RunnablePoints.AccessModel;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.RunnablePoints
{
    /// <summary>RunnableVariableAndParameterAccessIntegrity: port accesses use nothing but the port and target of their instance reference.</summary>
    public class AccessIntegrityTests
    {
        [Fact]
        public void UnsupportedReferencesOfPortAccesses_AreReportedAndTheSolutionClearsThem()
        {
            // The extra text holds three references. Each access strips the one that does not fit
            // its kind with String.Replace, which only removes the text when comma and spaces
            // match exactly.
            const string extra = "'ContextDataPrototypeRef': [ 'Std' ], 'RootVariableDataPrototypeRef': 'Std', 'RootParameterDataPrototypeRef': 'Std'";
            // The write access also sets LocalVariableRef and AutosarVariableInImplDatatype beside
            // its instance reference. The read access must yield no finding, since only two are
            // expected.
            var model = Behavior("'ExplicitInterRunnableVariables': [ { 'Type': 'IVariableDataPrototype', 'Name': 'Irv' } ]",
                "'DataWriteAccesss': [ { 'Type': 'IVariableAccess', 'Name': 'Write', 'AccessedVariable': { 'Type': 'IAutosarVariableRef', 'LocalVariableRef': 'Irv'," +
                "  'AutosarVariableInImplDatatype': { 'Type': 'IArVariableInImplementationDataInstanceRef' }," +
                "  'AutosarVariableIref': { 'Type': 'IVariableInAtomicSWCTypeInstanceRef', 'PortPrototypeRef': 'PSr', 'TargetDataPrototypeRef': 'Std', " + extra.Replace(", 'RootParameterDataPrototypeRef': 'Std'", "") + " } } } ]," +
                "'DataReadAccesss': [" + Access("Clean", "RSr", "Std") + "]," +
                "'ParameterAccesss': [ { 'Type': 'IParameterAccess', 'Name': 'Param', 'AccessedParameter': { 'Type': 'IAutosarParameterRef'," +
                "  'AutosarParameterIref': { 'Type': 'IParameterInAtomicSWCTypeInstanceRef', 'PortPrototypeRef': 'RSr', 'TargetDataPrototypeRef': 'Std', " + extra.Replace("'RootVariableDataPrototypeRef': 'Std', ", "") + " } } } ]");

            var findings = Model.Run(model, nameof(RunnableVariableAndParameterAccessIntegrity));

            // Both findings name the runnable. Each message ends with the access's name followed
            // by its unsupported references, in the order shown.
            Assert.Equal(new[] { "Run", "Run" }, findings.Names());
            Assert.EndsWith("Write | ContextDataPrototypeRef, RootVariableDataPrototypeRef, AutosarVariableInImplDatatype, LocalVariableRef", findings[0].Message.ToString());
            Assert.EndsWith("Param | ContextDataPrototypeRef, RootParameterDataPrototypeRef", findings[1].Message.ToString());
            Assert.NotEqual(findings[0].Message.MessageCode, findings[1].Message.MessageCode);
            // Each solution is taken at index 0, so every finding must offer at least one.
            findings.ForEach(f => f.Info.Solutions[0].Action());
            Assert.Empty(Model.Run(model, nameof(RunnableVariableAndParameterAccessIntegrity)));
        }
    }
}
