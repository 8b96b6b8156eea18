using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.Validate;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Runnables
{
    /// <summary>Models for the tests of runnables, written with ' for " in their JSON.</summary>
    internal static class BehaviorModel
    {
        /// <summary>The given root elements and the atomic component 'Swc' with the given ports and a behavior 'Ib' with the given properties.</summary>
        public static List<IBaseElement> Swc(string behavior, string ports = "", string roots = "") => Load(
            "[" + roots + (roots.Length > 0 ? "," : "") + "{ 'Type': 'IAtomicSwComponentType', 'Name': 'Swc', 'Ports': [" + ports +
            "], 'InternalBehaviors': [ { 'Type': 'ISwcInternalBehavior', 'Name': 'Ib'" + (behavior.Length > 0 ? ", " : "") + behavior + " } ] } ]");

        /// <summary>
        /// Every ' is turned into ", so no name or value in these models can contain a literal
        /// apostrophe.
        /// </summary>
        public static List<IBaseElement> Load(string json) => Model.Load(json.Replace('\'', '"'));

        /// <summary>A runnable entity with the given name and properties.</summary>
        public static string Runnable(string name, string properties = "") =>
            "{ 'Type': 'IRunnableEntity', 'Name': '" + name + "'" + (properties.Length > 0 ? ", " : "") + properties + " }";

        /// <summary>An operation invoked event that starts the runnable on the operation of the port.</summary>
        public static string Invoked(string name, string runnable, string port, string operation) =>
            "{ 'Type': 'IOperationInvokedEvent', 'Name': '" + name + "', 'StartOnEventRef': '" + runnable +
            "', 'OperationIref': { 'Type': 'IPOperationInAtomicSwcInstanceRef', 'ContextPPortRef': '" + port + "', 'TargetProvidedOperationRef': '" + operation + "' } }";

        /// <summary>A variable access to the data element of the port.</summary>
        public static string Access(string name, string port, string element) =>
            "{ 'Type': 'IVariableAccess', 'Name': '" + name + "', 'AccessedVariable': { 'Type': 'IAutosarVariableRef', 'AutosarVariableIref': { 'Type': 'IVariableInAtomicSWCTypeInstanceRef'" +
            (port == null ? "" : ", 'PortPrototypeRef': '" + port + "'") + (element == null ? "" : ", 'TargetDataPrototypeRef': '" + element + "'") + " } } }";

        /// <summary>A P port with the given interface.</summary>
        public static string PPort(string name, string portInterface, string properties = "") =>
            "{ 'Type': 'IPPortPrototype', 'Name': '" + name + "', 'ProvidedInterfaceTref': '" + portInterface + "'" + (properties.Length > 0 ? ", " : "") + properties + " }";

        /// <summary>A sender-receiver interface 'SrIf' with data element 'De' and a client-server interface 'CsIf' with operation 'Op' (one argument 'x').</summary>
        public const string Interfaces =
            "{ 'Type': 'ISenderReceiverInterface', 'Name': 'SrIf', 'DataElements': [ { 'Type': 'IVariableDataPrototype', 'Name': 'De' } ] }," +
            "{ 'Type': 'IClientServerInterface', 'Name': 'CsIf' }," +
            "{ 'Type': 'IClientServerOperation', 'Name': 'Op', 'Arguments': [ { 'Type': 'IArgumentDataPrototype', 'Name': 'x' } ] }";

        /// <summary>
        /// The list keeps the order in which findings arrive, so comparing it with an array also
        /// checks the order the rule reports in.
        /// </summary>
        public static List<string> Names(this List<Finding> findings) => findings.Select(f => f.Name()).ToList();

        /// <summary>The short name of the element a finding is about.</summary>
        public static string Name(this Finding finding) => Element.NameOf(finding.Info.Element);
    }
}
