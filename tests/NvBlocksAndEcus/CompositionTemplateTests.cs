/*
 * Checks two system-level rules: symbol collisions of implementation data types on one ECU, and
 * mode-switch connections across ECUs. Sys turns compact component and connector specs into a
 * whole JSON system built on the fixed types and ECUs in Types. It makes one atomic component per
 * spec, a prototype of it in composition Top, assembly connectors between their ports, and a
 * mapping of each prototype to its ECU. Tests vary only the specs, the FIBEX references and the
 * root ports, then check which findings appear.
 */
using System.Linq;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition;
using Xunit;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.NvBlocksAndEcus
{
    public class CompositionTemplateTests
    {
        /// <summary>
        /// T8 and Byte both declare the symbol "Sym" on base type u8, while the type named Sym has
        /// no symbol props and uses u16. E1, E2 and the cluster Can serve the FIBEX lists and the
        /// ECU mappings.
        /// </summary>
        private const string Types = @"{ ""Type"": ""ISwBaseType"", ""Name"": ""u8"", ""BaseTypeSize"": 8 }, { ""Type"": ""ISwBaseType"", ""Name"": ""u16"", ""BaseTypeSize"": 16 },
            { ""Type"": ""IImplementationDataType"", ""Name"": ""T8"", ""Category"": ""VALUE"", ""SymbolProps"": { ""Type"": ""ISymbolProps"", ""Symbol"": ""Sym"" },
              ""SwDataDefProps"": { ""Type"": ""ISwDataDefProps"", ""SwDataDefPropsVariants"": [ { ""Type"": ""ISwDataDefPropsConditional"", ""BaseTypeRef"": ""u8"" } ] } },
            { ""Type"": ""IImplementationDataType"", ""Name"": ""Byte"", ""Category"": ""VALUE"", ""SymbolProps"": { ""Type"": ""ISymbolProps"", ""Symbol"": ""Sym"" },
              ""SwDataDefProps"": { ""Type"": ""ISwDataDefProps"", ""SwDataDefPropsVariants"": [ { ""Type"": ""ISwDataDefPropsConditional"", ""BaseTypeRef"": ""u8"" } ] } },
            { ""Type"": ""IImplementationDataType"", ""Name"": ""Sym"",
              ""SwDataDefProps"": { ""Type"": ""ISwDataDefProps"", ""SwDataDefPropsVariants"": [ { ""Type"": ""ISwDataDefPropsConditional"", ""BaseTypeRef"": ""u16"" } ] }, ""Category"": ""VALUE"" },
            { ""Type"": ""IModeDeclarationGroup"", ""Name"": ""Mdg"" },
            { ""Type"": ""IModeSwitchInterface"", ""Name"": ""Ms"", ""ModeGroup"": { ""Type"": ""IModeDeclarationGroupPrototype"", ""TypeTref"": ""Mdg"" } },
            { ""Type"": ""IEcuInstance"", ""Name"": ""E1"" }, { ""Type"": ""IEcuInstance"", ""Name"": ""E2"" }, { ""Type"": ""ICommunicationCluster"", ""Name"": ""Can"" }";

        /// <summary>A system of components "name:portKind:interfaceOrType:ecu" (port kind P/R of the mode switch interface Ms, or S for a
        /// sender port whose data element has the given type), mode connectors "provider>requester" and the given FIBEX elements and root ports.</summary>
        private static string Sys(string[] components, string[] connectors, string fibex, string rootPorts = "") => $@"[ {Types},
            {string.Join(",", components.Select(c => c.Split(':')).Select(c => $@"{{ ""Type"": ""IAtomicSwComponentType"", ""Name"": ""{c[0]}"", ""Ports"": [ {Port(c[0] + "Port", c[1], c[2])} ] }}"))},
            {string.Join(",", components.Select(c => c.Split(':')).Where(c => c[1] == "S").Select(c => $@"{{ ""Type"": ""ISenderReceiverInterface"", ""Name"": ""{c[0]}If"", ""DataElements"": [ {{ ""Type"": ""IVariableDataPrototype"", ""TypeTref"": ""{c[2]}"" }} ] }}").DefaultIfEmpty(@"{ ""Type"": ""ISwBaseType"" }"))},
            {{ ""Type"": ""ICompositionSwComponentType"", ""Name"": ""Top"", ""Ports"": [ {rootPorts} ],
              ""Components"": [ {string.Join(",", components.Select(c => $@"{{ ""Type"": ""ISwComponentPrototype"", ""Name"": ""{c.Split(':')[0]}p"", ""TypeTref"": ""{c.Split(':')[0]}"" }}"))} ],
              ""Connectors"": [ {string.Join(",", connectors.Select(c => c.Split('>')).Select(c => $@"{{ ""Type"": ""IAssemblySwConnector"",
                ""ProviderIref"": {{ ""Type"": ""IPPortInCompositionInstanceRef"", ""ContextComponentRef"": ""{c[0]}p"", ""TargetPPortRef"": ""{c[0]}Port"" }},
                ""RequesterIref"": {{ ""Type"": ""IRPortInCompositionInstanceRef"", ""ContextComponentRef"": ""{c[1]}p"", ""TargetRPortRef"": ""{c[1]}Port"" }} }}"))} ] }},
            {{ ""Type"": ""ISystem"", ""Name"": ""Sys"", ""FibexElementRefs"": [ {fibex} ],
              ""RootSoftwareCompositions"": [ {{ ""Type"": ""IRootSwCompositionPrototype"", ""SoftwareCompositionTref"": ""Top"" }} ],
              ""Mappings"": [ {{ ""Type"": ""ISystemMapping"", ""SwMappings"": [ {string.Join(",", components.Select(c => c.Split(':')).Select(c => $@"{{ ""Type"": ""ISwcToEcuMapping"", ""EcuInstanceRef"": ""{c[3]}"",
                ""ComponentIrefs"": [ {{ ""Type"": ""IComponentInSystemInstanceRef"", ""TargetComponentRef"": ""{c[0]}p"" }} ] }}"))} ] }} ] }} ]";

        /// <summary>
        /// P and R give provided or required ports of the mode switch interface Ms. Any other kind
        /// gives a provided port whose interface name is the port name with "Port" replaced by
        /// "If". For example, "APort" gets "AIf", matching the interface Sys creates for an S
        /// component.
        /// </summary>
        private static string Port(string name, string kind, string target) => kind switch
        {
            "P" => $@"{{ ""Type"": ""IPPortPrototype"", ""Name"": ""{name}"", ""ProvidedInterfaceTref"": ""Ms"" }}",
            "R" => $@"{{ ""Type"": ""IRPortPrototype"", ""Name"": ""{name}"", ""RequiredInterfaceTref"": ""Ms"" }}",
            _ => $@"{{ ""Type"": ""IPPortPrototype"", ""Name"": ""{name}"", ""ProvidedInterfaceTref"": ""{name.Replace("Port", "If")}"" }}",
        };

        [Fact]
        public void ImplementationDataTypeSymbolCollision_ReportsIncompatibleTypesOfOneSymbolOnTheEcu()
        {
            // A (T8, u8) and B (the Sym type, u16) share the symbol on E1 but differ in base type.
            // C's Byte sits on E2 and does not join the finding.
            var finding = Assert.Single(Model.Run(Sys(new[] { "A:S:T8:E1", "B:S:Sym:E1", "C:S:Byte:E2" }, new string[0], @"""E1"", ""E2"""), nameof(ImplementationDataTypeSymbolCollision)));
            Assert.Equal(3271, finding.Message.MessageCode);
            // The finding names the system and the ECU, with one child message per colliding type.
            Assert.Equal(new[] { "Sys", "E1" }, finding.Message.Parameters.Select(p => p.Text));
            Assert.Equal(new[] { "T8", "Sym" }, finding.Message.ChildMessages.Select(c => c.Parameters[0].Text));

            // the same symbol for compatible types (T8 and Byte) is no collision
            Assert.Empty(Model.Run(Sys(new[] { "A:S:T8:E1", "B:S:Byte:E1", "C:S:Sym:E2" }, new string[0], @"""E1"", ""E2"""), nameof(ImplementationDataTypeSymbolCollision)));
        }

        [Fact]
        public void ModeSwitchInterEcuConnection_ReportsModePortsAcrossEcusAndWarnsOfRootModePorts()
        {
            // M provides Ms on E1, U requires it on E2 and L requires it on E1. Sys turns these
            // names into the prototypes Mp, Up and Lp inside Top.
            string[] components = { "M:P:Ms:E1", "U:R:Ms:E2", "L:R:Ms:E1" };
            var finding = Assert.Single(Model.Run(Sys(components, new[] { "M>U" }, @"""E1"", ""E2"", ""Can"""), nameof(ModeSwitchInterEcuConnection)));
            Assert.Equal(3260, finding.Message.MessageCode);
            // The single cross-ECU connection M>U is reported, with the provider and requester
            // prototypes as the third and seventh parameters.
            Assert.Equal(new[] { "Top/Mp", "Top/Up" }, new[] { finding.Message.Parameters[2].Text, finding.Message.Parameters[6].Text });

            // Connecting M only to L stays on E1 and gives no finding.
            Assert.Empty(Model.Run(Sys(components, new[] { "M>L" }, @"""E1"", ""E2"", ""Can"""), nameof(ModeSwitchInterEcuConnection)));
            // two requesters of one provider are not connected to each other: only the provider's pair across ECUs counts
            Assert.Single(Model.Run(Sys(components, new[] { "M>U", "M>L" }, @"""E1"", ""E2"", ""Can"""), nameof(ModeSwitchInterEcuConnection)));
            // A provided Ms port Out on Top itself gives a finding even when every connector stays
            // on one ECU, and the finding names the root port as its second parameter.
            var warnings = Model.Run(Sys(components, new[] { "M>L" }, @"""E1"", ""E2"", ""Can""", Port("Out", "P", "")), nameof(ModeSwitchInterEcuConnection));
            Assert.Equal("Top/Out", Assert.Single(warnings).Message.Parameters[1].Text);
            // without a cluster the system has no inter-ECU communication to check
            Assert.Empty(Model.Run(Sys(components, new[] { "M>U" }, @"""E1"", ""E2""", Port("Out", "P", "")), nameof(ModeSwitchInterEcuConnection)));
        }
    }
}
