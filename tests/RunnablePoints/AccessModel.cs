using System.Collections.Generic;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Runnables.BehaviorModel;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.RunnablePoints
{
    /// <summary>Models for the tests of accesses and points (JSON written with ' for "), built on those of the runnables' tests.</summary>
    internal static class AccessModel
    {
        /// <summary>A sender-receiver interface 'SrIf' with data elements 'Std', 'Measured', 'Event' and 'Queued' of those SW implementation policies.</summary>
        public static readonly string DataElements = "{ 'Type': 'ISenderReceiverInterface', 'Name': 'SrIf', 'DataElements': [ { 'Type': 'IVariableDataPrototype', 'Name': 'Std' }," +
            "{ 'Type': 'IVariableDataPrototype', 'Name': 'Measured', " + Policy("MEASUREMENT_POINT") + " }, { 'Type': 'IVariableDataPrototype', 'Name': 'Event', " + Policy("EVENT") + " }," +
            "{ 'Type': 'IVariableDataPrototype', 'Name': 'Queued', " + Policy("QUEUED") + " } ] }, { 'Type': 'INvDataInterface', 'Name': 'NvIf' }, { 'Type': 'IClientServerInterface', 'Name': 'CsIf' }";

        /// <summary>Ports 'PSr', 'RSr' (SrIf), 'RNv' (NvIf) and 'RCs' (CsIf).</summary>
        public const string Ports = "{ 'Type': 'IPPortPrototype', 'Name': 'PSr', 'ProvidedInterfaceTref': 'SrIf' }, { 'Type': 'IRPortPrototype', 'Name': 'RSr', 'RequiredInterfaceTref': 'SrIf' }," +
            "{ 'Type': 'IRPortPrototype', 'Name': 'RNv', 'RequiredInterfaceTref': 'NvIf' }, { 'Type': 'IRPortPrototype', 'Name': 'RCs', 'RequiredInterfaceTref': 'CsIf' }";

        /// <summary>
        /// This returns a property fragment without braces. It goes inside a data prototype after a
        /// comma, as in DataElements. "Std" gets no SwDataDefProps at all, which tests compare with
        /// the explicit policies.
        /// </summary>
        public static string Policy(string policy) =>
            "'SwDataDefProps': { 'Type': 'ISwDataDefProps', 'SwDataDefPropsVariants': [ { 'Type': 'ISwDataDefPropsConditional', 'SwImplPolicy': '" + policy + "' } ] }";

        /// <summary>The component 'Swc' with <see cref="Ports"/>, and a behavior 'Ib' with the given properties and one runnable 'Run' with the given ones.</summary>
        public static List<IBaseElement> Behavior(string behavior, string runnable, string roots = "") =>
            Swc((behavior.Length > 0 ? behavior + ", " : "") + "'Runnables': [" + Runnable("Run", runnable) + "]", Ports, DataElements + (roots.Length > 0 ? ", " + roots : ""));
    }
}
