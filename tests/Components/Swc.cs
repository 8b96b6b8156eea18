/*
 * Writes the JSON text of component models for the component tests: interfaces, ports, component
 * types and prototypes, instance refs, the three connector kinds and compositions. Small writers
 * nest into larger ones, Iref inside Assembly and Delegation, Port inside Type, Proto and
 * connectors inside Composition, and the Model overloads and FlatView join whole models into JSON
 * arrays. Names are pasted in unescaped and refs are written as the target's Name, so names must
 * not contain quotes.
 */
using System.Linq;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Components
{
    /// <summary>Model-file snippets for component types, ports and connectors.</summary>
    internal static class Swc
    {
        /// <summary>
        /// kind "P" and "R" pick the provided or required tref; any other kind, such as "PR", falls
        /// to the provided-required one, and the type name is built from kind as well, so "PR"
        /// gives IPRPortPrototype.
        /// </summary>
        public static string Port(string kind, string name, string iface)
        {
            string tref = kind == "P" ? "ProvidedInterfaceTref" : kind == "R" ? "RequiredInterfaceTref" : "ProvidedRequiredInterfaceTref";
            return $@"{{ ""Type"": ""I{kind}PortPrototype"", ""Name"": ""{name}"", ""{tref}"": ""{iface}"" }}";
        }

        public static string Iface(string type, string name, bool service = false) =>
            $@"{{ ""Type"": ""I{type}Interface"", ""Name"": ""{name}"", ""IsService"": {{ ""Type"": ""IBooleanValueVariationPoint"", ""Value"": {(service ? "true" : "false")} }} }}";

        public static string Type(string type, string name, params string[] ports) =>
            $@"{{ ""Type"": ""I{type}"", ""Name"": ""{name}"", ""Ports"": [ {string.Join(", ", ports)} ] }}";

        /// <summary>
        /// The prototype's TypeTref holds the component type's Name.
        /// </summary>
        public static string Proto(string name, string type) => $@"{{ ""Type"": ""ISwComponentPrototype"", ""Name"": ""{name}"", ""TypeTref"": ""{type}"" }}";

        /// <summary>
        /// provided chooses between a P-port instance ref with TargetPPortRef and an R-port one
        /// with TargetRPortRef; proto is the prototype name used as context.
        /// </summary>
        public static string Iref(bool provided, string proto, string port) => provided
            ? $@"{{ ""Type"": ""IPPortInCompositionInstanceRef"", ""ContextComponentRef"": ""{proto}"", ""TargetPPortRef"": ""{port}"" }}"
            : $@"{{ ""Type"": ""IRPortInCompositionInstanceRef"", ""ContextComponentRef"": ""{proto}"", ""TargetRPortRef"": ""{port}"" }}";

        /// <summary>
        /// The provider side is always a P-port instance ref and the requester side an R-port one.
        /// </summary>
        public static string Assembly(string name, string pProto, string pPort, string rProto, string rPort) =>
            $@"{{ ""Type"": ""IAssemblySwConnector"", ""Name"": ""{name}"", ""ProviderIref"": {Iref(true, pProto, pPort)}, ""RequesterIref"": {Iref(false, rProto, rPort)} }}";

        /// <summary>
        /// providedIref selects the instance-ref type of the inner port; outer names the
        /// composition's own port directly.
        /// </summary>
        public static string Delegation(string name, string outer, bool providedIref, string innerProto, string innerPort) =>
            $@"{{ ""Type"": ""IDelegationSwConnector"", ""Name"": ""{name}"", ""OuterPortRef"": ""{outer}"", ""InnerPortIref"": {Iref(providedIref, innerProto, innerPort)} }}";

        /// <summary>
        /// Joins two outer ports of the composition by name, one provided and one required, with no
        /// prototype context.
        /// </summary>
        public static string PassThrough(string name, string provided, string required) =>
            $@"{{ ""Type"": ""IPassThroughSwConnector"", ""Name"": ""{name}"", ""ProvidedOuterPortRef"": ""{provided}"", ""RequiredOuterPortRef"": ""{required}"" }}";

        /// <summary>
        /// ports, components and connectors are prebuilt JSON strings joined unchanged, so an empty
        /// array gives an empty list.
        /// </summary>
        public static string Composition(string name, string[] ports, string[] components, params string[] connectors) =>
            $@"{{ ""Type"": ""ICompositionSwComponentType"", ""Name"": ""{name}"", ""Ports"": [ {string.Join(", ", ports)} ],
                ""Components"": [ {string.Join(", ", components)} ], ""Connectors"": [ {string.Join(", ", connectors)} ] }}";

        /// <summary>Interfaces Cs, Ms, Tr, Sr and the service interface Srv; Client (R ports CsR, MsR, TrR, SrvR),
        /// Server (P ports CsP, MsP, TrP, SrvP, PR ports PrCs, PrMs, PrTr), NV blocks NvA (P: NvP, NvSrvP) and NvB (R: NvR),
        /// and the composition Comp with client1, server1, server2, nvA, nvB, the given outer ports and connectors.</summary>
        public static string Model(string[] outerPorts, params string[] connectors) => "[" + string.Join(",\n", new[]
        {
            Iface("ClientServer", "Cs"), Iface("ModeSwitch", "Ms"), Iface("Trigger", "Tr"), Iface("SenderReceiver", "Sr"), Iface("ClientServer", "Srv", true),
            Type("ApplicationSwComponentType", "Client", Port("R", "CsR", "Cs"), Port("R", "MsR", "Ms"), Port("R", "TrR", "Tr"), Port("R", "SrvR", "Srv")),
            Type("ApplicationSwComponentType", "Server", Port("P", "CsP", "Cs"), Port("P", "MsP", "Ms"), Port("P", "TrP", "Tr"), Port("P", "SrvP", "Srv"),
                Port("PR", "PrCs", "Cs"), Port("PR", "PrMs", "Ms"), Port("PR", "PrTr", "Tr")),
            Type("NvBlockSwComponentType", "NvA", Port("P", "NvP", "Sr"), Port("P", "NvSrvP", "Srv")),
            Type("NvBlockSwComponentType", "NvB", Port("R", "NvR", "Sr")),
            Composition("Comp", outerPorts, new[] { Proto("client1", "Client"), Proto("server1", "Server"), Proto("server2", "Server"), Proto("nvA", "NvA"), Proto("nvB", "NvB") }, connectors),
        }) + "]";

        /// <summary>
        /// Same model with no outer ports on the composition.
        /// </summary>
        public static string Model(params string[] connectors) => Model(new string[0], connectors);

        /// <summary>An ECU configuration whose flat view is Flat (prototypes sub_a: NvA, sub_b: NvB, outer ports, connectors) and
        /// whose source system's root composition Orig (outer ports) holds sub: Sub with a: NvA, b: NvB.</summary>
        public static string FlatView(string[] flatPorts, string[] originalPorts, params string[] connectors) => "[" + string.Join(",\n", new[]
        {
            Type("NvBlockSwComponentType", "NvA", Port("P", "NvP", "Sr"), Port("P", "NvSrvP", "Srv")),
            Type("NvBlockSwComponentType", "NvB", Port("R", "NvR", "Sr")),
            Iface("SenderReceiver", "Sr"), Iface("ClientServer", "Srv", true),
            @"{ ""Type"": ""IEcuConfiguration"", ""Name"": ""Ecu"", ""EcuExtractSystemRef"": ""Extract"", ""SourceSystemRef"": ""Source"" }",
            @"{ ""Type"": ""ISystem"", ""Name"": ""Extract"", ""RootSoftwareCompositions"": [ { ""Type"": ""IRootSwCompositionPrototype"", ""Name"": ""FlatRoot"", ""SoftwareCompositionTref"": ""Flat"" } ] }",
            @"{ ""Type"": ""ISystem"", ""Name"": ""Source"", ""RootSoftwareCompositions"": [ { ""Type"": ""IRootSwCompositionPrototype"", ""Name"": ""Root"", ""SoftwareCompositionTref"": ""Orig"" } ] }",
            Composition("Flat", flatPorts, new[] { Proto("sub_a", "NvA"), Proto("sub_b", "NvB") }, connectors),
            Composition("Orig", originalPorts, new[] { Proto("sub", "Sub") }),
            Composition("Sub", new string[0], new[] { Proto("a", "NvA"), Proto("b", "NvB") }),
        }) + "]";
    }
}
