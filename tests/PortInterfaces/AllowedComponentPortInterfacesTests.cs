/*
 * Runs the AllowedComponentPortInterfaces rule on JSON models in which component types provide
 * ports typed by interfaces of several kinds, then checks which ports it reports and with which
 * message. Swc derives every component and port name from its arguments, so each finding can be
 * matched by short name alone.
 */
using System.Linq;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.PortInterfaces.Shorthand;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.PortInterfaces
{
    public class AllowedComponentPortInterfacesTests
    {
        private const string Rule = "AllowedComponentPortInterfaces";
        private const string Interfaces = "{ 'Type': 'ISenderReceiverInterface', 'Name': 'Sr' }, { 'Type': 'INvDataInterface', 'Name': 'Nv' }, { 'Type': 'IClientServerInterface', 'Name': 'Cs' }, " +
            "{ 'Type': 'IModeSwitchInterface', 'Name': 'Ms' }, { 'Type': 'IParameterInterface', 'Name': 'Prm' }, { 'Type': 'IServiceInterface', 'Name': 'Svc' }";

        /// <summary>
        /// The component name is type.Substring(1, 3), so "INvBlockSwComponentType" gives "NvB" and
        /// its Sr port gives "NvBSr". An empty interface name gives a port named just "NvB" with no
        /// ProvidedInterfaceTref.
        /// </summary>
        private static string Swc(string type, params string[] interfaces) => "{ 'Type': '" + type + "', 'Name': '" + type.Substring(1, 3) + "', 'Ports': [ " +
            string.Join(", ", interfaces.Select(i => "{ 'Type': 'IPPortPrototype', 'Name': '" + type.Substring(1, 3) + i + "'" + (i == "" ? "" : ", 'ProvidedInterfaceTref': '" + i + "'") + " }")) + " ] }";

        [Fact]
        public void ReportsInterfacesThatTheComponentTypeDoesNotAllow()
        {
            // Only NvBSr and AtoSvc are expected, so the untyped port and the adaptive component's
            // service port must both pass.
            var findings = Model.Run(J("[ " + Interfaces + ", " + Swc("INvBlockSwComponentType", "Sr", "Nv", "Cs", "Ms", "") + ", " +
                Swc("IAtomicSwComponentType", "Sr", "Svc") + ", " + Swc("IAdaptiveApplicationSwComponentType", "Svc") + " ]"), Rule);
            Assert.Equal(new[] { "NvBSr", "AtoSvc" }, findings.Select(N));
            Assert.All(findings, f => Assert.Equal(3077, f.Message.MessageCode));
            Assert.StartsWith("Error DomainModel-801: NvB/NvBSr | Sr", findings[0].Message.Parameters[1].Text);
            Assert.StartsWith("Error DomainModel-802: Ato/AtoSvc | Svc", findings[1].Message.Parameters[1].Text);
        }

        [Fact]
        public void LeavesTheParameterComponentConstraintToItsOwnRule()
        {
            Assert.Empty(Model.Run(J("[ " + Interfaces + ", " + Swc("IParameterSwComponentType", "Prm", "Sr") + " ]"), Rule));
        }
    }
}
