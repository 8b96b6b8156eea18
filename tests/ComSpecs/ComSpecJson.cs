/*
 * Writes model elements as JSON strings by plain string interpolation, so each result nests in the
 * next: specs go into ports, ports into Swc, and Model puts the fixed Interfaces and the given
 * elements into one JSON array. Props and behaviors are raw JSON fragments inserted as they are,
 * and every reference is a plain name. Names turns rule findings into the names of the elements
 * they report, for assertions on order.
 */
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.Validate;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ComSpecs
{
    /// <summary>
    /// Short writers of component types with ports and com specs. The interfaces: SR (data elements Speed,
    /// nonqueued, invalidated UNINIT_OF_DATA_RECEVIED, and Events, queued), CS (operation Op), MS (mode group Mode).
    /// </summary>
    internal static class ComSpecJson
    {
        /// <summary>
        /// Every model starts with these interfaces, so ports and specs can name them. Other in SR2
        /// and Op2 in CS2 give elements that belong outside SR and CS.
        /// </summary>
        public const string Interfaces = @"
  { ""Type"": ""ISenderReceiverInterface"", ""Name"": ""SR"", ""DataElements"": [
      { ""Type"": ""IVariableDataPrototype"", ""Name"": ""Speed"" },
      { ""Type"": ""IVariableDataPrototype"", ""Name"": ""Events"", ""SwDataDefProps"": { ""Type"": ""ISwDataDefProps"",
        ""SwDataDefPropsVariants"": [ { ""Type"": ""ISwDataDefPropsConditional"", ""SwImplPolicy"": ""QUEUED"" } ] } } ],
    ""InvalidationPolicys"": [ { ""Type"": ""IInvalidationPolicy"", ""DataElementRef"": ""Speed"", ""HandleInvalid"": ""UNINIT_OF_DATA_RECEVIED"" } ] },
  { ""Type"": ""ISenderReceiverInterface"", ""Name"": ""SR2"", ""DataElements"": [ { ""Type"": ""IVariableDataPrototype"", ""Name"": ""Other"" } ] },
  { ""Type"": ""IClientServerInterface"", ""Name"": ""CS"", ""Operations"": [ { ""Type"": ""IClientServerOperation"", ""Name"": ""Op"" } ] },
  { ""Type"": ""IClientServerInterface"", ""Name"": ""CS2"", ""Operations"": [ { ""Type"": ""IClientServerOperation"", ""Name"": ""Op2"" } ] },
  { ""Type"": ""IModeSwitchInterface"", ""Name"": ""MS"", ""ModeGroup"": { ""Type"": ""IModeDeclarationGroupPrototype"", ""Name"": ""Mode"" } }";

        /// <summary>A com spec: its type, name and properties.</summary>
        public static string Spec(string type, string name, string props = "") =>
            $@"{{ ""Type"": ""I{type}ComSpec"", ""Name"": ""{name}""{(props.Length == 0 ? "" : ", " + props)} }}";

        /// <summary>
        /// The specs are joined with commas, and passing none gives an empty ProvidedComSpecs list.
        /// </summary>
        public static string PPort(string name, string portInterface, params string[] specs) =>
            $@"{{ ""Type"": ""IPPortPrototype"", ""Name"": ""{name}"", ""ProvidedInterfaceTref"": ""{portInterface}"", ""ProvidedComSpecs"": [{string.Join(", ", specs)}] }}";

        /// <summary>
        /// This mirrors PPort but writes a required port and its RequiredComSpecs.
        /// </summary>
        public static string RPort(string name, string portInterface, params string[] specs) =>
            $@"{{ ""Type"": ""IRPortPrototype"", ""Name"": ""{name}"", ""RequiredInterfaceTref"": ""{portInterface}"", ""RequiredComSpecs"": [{string.Join(", ", specs)}] }}";

        /// <summary>A component type with ports and (raw JSON) internal behaviors.</summary>
        public static string Swc(string name, string behaviors, params string[] ports) =>
            $@"{{ ""Type"": ""IAtomicSwComponentType"", ""Name"": ""{name}"", ""Ports"": [{string.Join(", ", ports)}]"
            + (behaviors == null ? "" : $@", ""InternalBehaviors"": [{behaviors}]") + " }";

        /// <summary>A variable access to a data element of a port (port and data element by name).</summary>
        public static string Access(string name, string port, string dataElement) =>
            $@"{{ ""Type"": ""IVariableAccess"", ""Name"": ""{name}"", ""AccessedVariable"": {{ ""Type"": ""IAutosarVariableRef"", ""AutosarVariableIref"": {{ ""Type"": ""IVariableInAtomicSWCTypeInstanceRef""{(port == null ? "" : $@", ""PortPrototypeRef"": ""{port}""")}{(dataElement == null ? "" : $@", ""TargetDataPrototypeRef"": ""{dataElement}""")} }} }} }}";

        /// <summary>
        /// Each element may itself be several comma-joined objects, as the tests do when passing
        /// extra type definitions as one string.
        /// </summary>
        public static string Model(params string[] elements) => "[" + Interfaces + ",\n" + string.Join(",\n", elements) + "]";

        /// <summary>
        /// Keeps findings in the order they arrive, including duplicates, because tests compare
        /// whole lists.
        /// </summary>
        public static List<string> Names(this IEnumerable<Finding> findings) => findings.Select(f => Element.NameOf(f.Info.Element)).ToList();
    }
}
