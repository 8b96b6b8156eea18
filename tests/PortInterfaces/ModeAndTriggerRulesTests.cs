/*
 * Checks four mode and trigger rules on small JSON models and compares the codes and names of the
 * elements reported. Groups supplies a group Own whose initial mode is one of its own
 * declarations. It also supplies a group Other with no initial mode and a single declaration that
 * other groups point at from outside.
 */
using System.Linq;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.PortInterfaces.Shorthand;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.PortInterfaces
{
    public class ModeAndTriggerRulesTests
    {
        private const string Groups = @"
            { 'Type': 'IModeDeclarationGroup', 'Name': 'Own', 'InitialModeRef': 'On',
              'ModeDeclarations': [ { 'Type': 'IModeDeclaration', 'Name': 'On' }, { 'Type': 'IModeDeclaration', 'Name': 'Off' } ] },
            { 'Type': 'IModeDeclarationGroup', 'Name': 'Other', 'ModeDeclarations': [ { 'Type': 'IModeDeclaration', 'Name': 'Foreign' } ] }
            ";

        [Fact]
        public void InitialModeDeclarationRelationship_ReportsForeignAndMissingInitialMode()
        {
            // Wrong takes its initial mode from Other and gets 3150; Other lacks an initial mode
            // and gets 3154; Own passes.
            var findings = Model.Run(J(@"[ " + Groups + @", { 'Type': 'IModeDeclarationGroup', 'Name': 'Wrong', 'InitialModeRef': 'Foreign' } ]"), "InitialModeDeclarationRelationship");
            Assert.Equal(new[] { (3154, "Other"), (3150, "Wrong") }, findings.Select(f => (f.Message.MessageCode, N(f))));
        }

        [Fact]
        public void ModeTransitionsReferenceValidation_ReportsModesNotEnteredAndForeignEnteredModes()
        {
            // G starts in A and its transitions enter B and Other's Foreign, so C is never
            // entered; both findings are on G.
            var findings = Model.Run(J(@"[ " + Groups + @", { 'Type': 'IModeDeclarationGroup', 'Name': 'G', 'InitialModeRef': 'A',
                'ModeDeclarations': [ { 'Type': 'IModeDeclaration', 'Name': 'A' }, { 'Type': 'IModeDeclaration', 'Name': 'B' }, { 'Type': 'IModeDeclaration', 'Name': 'C' } ],
                'ModeTransitions': [ { 'Type': 'IModeTransition', 'Name': 'ToB', 'EnteredModeRef': 'B' }, { 'Type': 'IModeTransition', 'Name': 'ToX', 'EnteredModeRef': 'Foreign' } ] } ]"),
                "ModeTransitionsReferenceValidation");
            Assert.Equal(new[] { 3210, 3211 }, findings.Codes());
            Assert.All(findings, f => Assert.Equal("G", N(f)));
            // The unreached mode C is named by path, and so is the foreign entered mode in the
            // third parameter.
            Assert.Equal("G/C", findings[0].Message.Parameters[1].Text);
            Assert.Equal("Other/Foreign", findings[1].Message.Parameters[2].Text);
        }

        [Fact]
        public void ModeDeclarationGroupPrototypeCalibrationAccess_ReportsReadWriteOnly()
        {
            // Only READ_WRITE is reported; READ_ONLY and an unset access both pass.
            var finding = Assert.Single(Model.Run(J(@"[ { 'Type': 'IModeDeclarationGroupPrototype', 'Name': 'Rw', 'SwCalibrationAccess': 'READ_WRITE' },
                { 'Type': 'IModeDeclarationGroupPrototype', 'Name': 'Ro', 'SwCalibrationAccess': 'READ_ONLY' },
                { 'Type': 'IModeDeclarationGroupPrototype', 'Name': 'Unset' } ]"), "ModeDeclarationGroupPrototypeCalibrationAccess"));
            Assert.Equal((3122, "Rw"), (finding.Message.MessageCode, N(finding)));
        }

        [Fact]
        public void TriggerSwImplPolicy_AcceptsStandardQueuedAndFifoOnly()
        {
            // A trigger with no policy fails in the same way as FIXED; STANDARD, QUEUED and FIFO
            // pass.
            var findings = Model.Run(J(@"[ { 'Type': 'ITrigger', 'Name': 'Unset' }, { 'Type': 'ITrigger', 'Name': 'Fixed', 'SwImplPolicy': 'FIXED' },
                { 'Type': 'ITrigger', 'Name': 'S', 'SwImplPolicy': 'STANDARD' }, { 'Type': 'ITrigger', 'Name': 'Q', 'SwImplPolicy': 'QUEUED' },
                { 'Type': 'ITrigger', 'Name': 'F', 'SwImplPolicy': 'FIFO' } ]"), "TriggerSwImplPolicy");
            Assert.Equal(new[] { "Unset", "Fixed" }, findings.Select(f => N(f)));
            Assert.All(findings, f => Assert.Equal(3120, f.Message.MessageCode));
        }
    }
}
