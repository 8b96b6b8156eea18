/*
 * Checks port-level rules on an atomic, composition, parameter or adaptive component that holds
 * ports typed by seven interface kinds. Swc wraps the shared interfaces and one component named C
 * into a JSON array, and the ECU case splices an ECU configuration in front by cutting off the
 * array's opening bracket. The theory runs five annotation-context rules with the same layout of
 * ports. Several tests run a finding's first solution and then inspect the changed model.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.PortInterfaces.Shorthand;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.PortInterfaces
{
    public class PortRulesTests
    {
        private const string Interfaces = @"{ 'Type': 'IClientServerInterface', 'Name': 'Cs' }, { 'Type': 'ISenderReceiverInterface', 'Name': 'Sr' },
            { 'Type': 'IModeSwitchInterface', 'Name': 'Ms' }, { 'Type': 'INvDataInterface', 'Name': 'Nv' }, { 'Type': 'ITriggerInterface', 'Name': 'Tr' },
            { 'Type': 'IServiceInterface', 'Name': 'Svc' }, { 'Type': 'IPersistencyInterface', 'Name': 'Per' }";

        private static string Swc(string type, string ports) => J(@"[ " + Interfaces + @", { 'Type': '" + type + @"', 'Name': 'C', 'Ports': [ " + ports + " ] } ]");

        [Theory]
        [InlineData("ContextOfClientServerAnnotation", "Cs", "ClientServerAnnotations", "SenderReceiverAnnotations", 3215)]
        [InlineData("ContextOfSenderReceiverAnnotation", "Sr", "SenderReceiverAnnotations", "ClientServerAnnotations", 3214)]
        [InlineData("ContextOfModePortAnnotation", "Ms", "ModePortAnnotations", "NvDataPortAnnotations", 3216)]
        [InlineData("ContextOfTriggerPortAnnotation", "Tr", "TriggerPortAnnotations", "ModePortAnnotations", 3217)]
        [InlineData("ContextOfNvDataPortAnnotation", "Nv", "NvDataPortAnnotations", "TriggerPortAnnotations", 3218)]
        public void ContextOfAnnotation_ReportsForeignAnnotationsOnPortsOfTheInterfaceKindAndItsSolutionDeletesThem(string rule, string iface, string own, string foreign, int code)
        {
            // The annotation type comes from the collection name without its trailing 's', so
            // ClientServerAnnotations gives IClientServerAnnotation.
            string annotation = "[ { 'Type': 'I" + own.TrimEnd('s') + "' } ]", other = "[ { 'Type': 'I" + foreign.TrimEnd('s') + "' } ]";
            // Bad carries its kind's annotation and a foreign one, Good carries only its own,
            // OtherKind uses a different interface kind with the foreign collection filled, and
            // Untyped has no interface. Only Bad is expected to be reported.
            var model = Model.Load(Swc("IAtomicSwComponentType",
                "{ 'Type': 'IPPortPrototype', 'Name': 'Bad', 'ProvidedInterfaceTref': '" + iface + "', '" + own + "': " + annotation + ", '" + foreign + "': " + other + " }, " +
                "{ 'Type': 'IRPortPrototype', 'Name': 'Good', 'RequiredInterfaceTref': '" + iface + "', '" + own + "': " + annotation + " }, " +
                "{ 'Type': 'IPPortPrototype', 'Name': 'OtherKind', 'ProvidedInterfaceTref': '" + (iface == "Sr" ? "Cs" : "Sr") + "', '" + foreign + "': " + other + " }, " +
                "{ 'Type': 'IPPortPrototype', 'Name': 'Untyped', '" + foreign + "': " + other + " }"));
            var finding = Assert.Single(Model.Run(model, rule));
            Assert.Equal((code, "Bad"), (finding.Message.MessageCode, N(finding)));
            finding.Info.Solutions[0].Action();
            Assert.Empty(Model.Run(model, rule));
            var port = model.Named<IPortPrototype>("Bad");
            // One annotation is left across all five collections and the rule passes again, so the
            // solution removed only the foreign annotation.
            Assert.Equal(1, port.SenderReceiverAnnotations.Count + port.ClientServerAnnotations.Count + port.ModePortAnnotations.Count + port.TriggerPortAnnotations.Count + port.NvDataPortAnnotations.Count);
        }

        [Fact]
        public void ContextOfDelegatedPortAnnotation_ReportsItOutsideCompositionsAndItsSolutionClearsIt()
        {
            const string port = "{ 'Type': 'IPPortPrototype', 'Name': 'P', 'DelegatedPortAnnotation': { 'Type': 'IDelegatedPortAnnotation' } }";
            // On a composition the delegated port annotation passes. On an atomic component it is
            // reported, and the plain port None is not.
            Assert.Empty(Model.Run(Swc("ICompositionSwComponentType", port), "ContextOfDelegatedPortAnnotation"));
            var model = Model.Load(Swc("IAtomicSwComponentType", port + ", { 'Type': 'IPPortPrototype', 'Name': 'None' }"));
            var finding = Assert.Single(Model.Run(model, "ContextOfDelegatedPortAnnotation"));
            Assert.Equal((3219, "P"), (finding.Message.MessageCode, N(finding)));
            finding.Info.Solutions[0].Action();
            // The solution clears the annotation and the port P itself remains.
            Assert.Null(model.Named<IPortPrototype>("P").DelegatedPortAnnotation.Value);
        }

        [Fact]
        public void ContextOfParameterPortAnnotation_AllowsItOnlyOnPPortsOfParameterComponents()
        {
            const string ports = "{ 'Type': 'IPPortPrototype', 'Name': 'P', 'ParameterPortAnnotations': [ { 'Type': 'IParameterPortAnnotation', 'Name': 'AP' } ] }, " +
                "{ 'Type': 'IRPortPrototype', 'Name': 'R', 'ParameterPortAnnotations': [ { 'Type': 'IParameterPortAnnotation', 'Name': 'AR' } ] }";
            const string rule = "ContextOfParameterPortAnnotation";
            // In a parameter component only the annotation on the R-port is reported, and the
            // finding is on the annotation rather than the port.
            Assert.Equal(new[] { "AR" }, Model.Run(Swc("IParameterSwComponentType", ports), rule).Select(N));
            var model = Model.Load(Swc("IAtomicSwComponentType", ports));
            var findings = Model.Run(model, rule);
            Assert.Equal(new[] { (3220, "AP"), (3220, "AR") }, findings.Select(f => (f.Message.MessageCode, N(f))));
            // Running the AP finding's solution empties P's annotation list.
            findings[0].Info.Solutions[0].Action();
            Assert.Empty(model.Named<IPortPrototype>("P").ParameterPortAnnotations);
            // An annotation that sits outside any port is not reported.
            Assert.Empty(Model.Run(J("[ { 'Type': 'IParameterPortAnnotation', 'Name': 'Loose' } ]"), rule));
        }

        [Fact]
        public void TlSupportedPrPorts_ReportsPrPortsOfClientServerAndModeSwitchInterfaces()
        {
            // Only PR-ports typed by the client-server and mode-switch interfaces are reported. A
            // PR-port on Sr, an untyped PR-port and a P-port on Cs all pass.
            var findings = Model.Run(Swc("IAtomicSwComponentType", "{ 'Type': 'IPRPortPrototype', 'Name': 'PrCs', 'ProvidedRequiredInterfaceTref': 'Cs' }, " +
                "{ 'Type': 'IPRPortPrototype', 'Name': 'PrMs', 'ProvidedRequiredInterfaceTref': 'Ms' }, { 'Type': 'IPRPortPrototype', 'Name': 'PrSr', 'ProvidedRequiredInterfaceTref': 'Sr' }, " +
                "{ 'Type': 'IPRPortPrototype', 'Name': 'PrNone' }, { 'Type': 'IPPortPrototype', 'Name': 'PCs', 'ProvidedInterfaceTref': 'Cs' }"), "TlSupportedPrPorts");
            Assert.Equal(new[] { "PrCs", "PrMs" }, findings.Select(N));
            Assert.All(findings, f => Assert.Equal(3574, f.Message.MessageCode));
            // The third parameter names the interface kind.
            Assert.Equal(new[] { "ClientServerInterface", "ModeSwitchInterface" }, findings.Select(f => f.Message.Parameters[2].Text));
        }

        [Fact]
        public void NoAdaptiveInterfacesInEcuConfiguration_ReportsAdaptiveInterfacesOnlyInAnEcuConfigurationOutsideAdaptiveApplications()
        {
            const string ports = "{ 'Type': 'IRPortPrototype', 'Name': 'PSvc', 'RequiredInterfaceTref': 'Svc' }, { 'Type': 'IPPortPrototype', 'Name': 'PPer', 'ProvidedInterfaceTref': 'Per' }, " +
                "{ 'Type': 'IPPortPrototype', 'Name': 'PSr', 'ProvidedInterfaceTref': 'Sr' }";
            const string rule = "NoAdaptiveInterfacesInEcuConfiguration", ecu = "[ { 'Type': 'IEcuConfiguration', 'Name': 'Ecu' }, ";
            // Without an ECU configuration, nothing is reported.
            Assert.Empty(Model.Run(Swc("IAtomicSwComponentType", ports), rule));
            // Substring(1) drops the component array's opening '[', so the ECU prefix and the rest
            // form one array.
            var findings = Model.Run(J(ecu) + Swc("IAtomicSwComponentType", ports).Substring(1), rule);
            // The required service port and the provided persistency port are reported, and the
            // sender-receiver port passes. The first parameter names the ECU.
            Assert.Equal(new[] { (3567, "PSvc"), (3567, "PPer") }, findings.Select(f => (f.Message.MessageCode, N(f))));
            Assert.Equal("Ecu", findings[0].Message.Parameters[0].Text);
            // Inside an adaptive application component, the same ports pass.
            Assert.Empty(Model.Run(J(ecu) + Swc("IAdaptiveApplicationSwComponentType", ports).Substring(1), rule));
        }
    }
}
