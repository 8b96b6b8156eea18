// Stand-in for SystemDesk's API: the members of the domain-model interfaces, the enums and the host
// helpers that the rules on variable accesses, parameter references, server call points
// and wait points call. Helpers compute their answers from the model, following AUTOSAR's meaning of their names.
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.TriggerDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.NvBlockComponent;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
    public static class HolderValueExtensions
    {
        /// <summary>
        /// What an <see cref="IValue{T}"/> holds, as <typeparamref name="T"/> (default when it holds none or another
        /// kind). On object because C# cannot infer the holder's type argument beside an explicit <typeparamref name="T"/>.
        /// </summary>
        public static T ValueAs<T>(this object holder) => holder is Element.IHolder h && h.Held is T value ? value : default;
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary
{
    public partial interface IInternalTriggeringPoint
    {
        IValue<SwImplPolicyEnum> SwImplPolicy { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.NvBlockComponent
{
    public partial interface IArVariableInImplementationDataInstanceRef
    {
        IValue<IPortPrototype> PortPrototypeRef { get; }
        IValue<IImplementationDataTypeElement> TargetDataPrototypeRef { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.TriggerDeclaration
{
    public partial interface IRVariableInAtomicSwcInstanceRef
    {
        IValue<IContextRPortRef> ContextRPortRef { get; }
        IValue<IVariableDataPrototype> TargetDataElementRef { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface
{
    public partial interface IContextPPortRef
    {
        IList<IPPortComSpec> ProvidedComSpecs { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication
{
    public partial interface IModeSwitchSenderComSpec : IPPortComSpec
    {
        IValue<IModeSwitchedAckRequest> ModeSwitchedAck { get; }
    }

    /// <summary>The request of a mode switch sender com spec for an acknowledgement of the mode switch, with its timeout.</summary>
    public partial interface IModeSwitchedAckRequest : IBaseElement
    {
        IValue<double?> Timeout { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior
{
    /// <summary>The scope a variable access declares for the data it accesses.</summary>
    public enum VariableAccessScopeEnum
    {
        UNSPECIFIED,
        ecuPartition,
    }

    public partial interface IRunnableEntity : IIdentifiable
    {
        IList<IAsynchronousServerCallResultPoint> AsynchronousServerCallResultPoints { get; }
    }

    public partial interface IVariableAccess : IIdentifiable
    {
        IValue<VariableAccessScopeEnum> Scope { get; }
    }

    public partial interface IParameterAccess : IIdentifiable
    {
    }

    public partial interface IModeSwitchPoint : IIdentifiable
    {
    }

    public partial interface IServerCallPoint : IIdentifiable
    {
    }

    public partial interface IAsynchronousServerCallPoint : IServerCallPoint
    {
        IValue<double?> Timeout { get; }
    }

    public partial interface IAsynchronousServerCallResultPoint : IIdentifiable
    {
        IValue<IAsynchronousServerCallPoint> AsynchronousServerCallPointRef { get; }
    }

    public partial interface IAsynchronousServerCallReturnsEvent
    {
        IValue<IAsynchronousServerCallResultPoint> EventSourceRef { get; }
    }

    public partial interface IDataReceivedEvent : IRTEEvent
    {
        IValue<IRVariableInAtomicSwcInstanceRef> DataIref { get; }
    }

    public partial interface IDataSendCompletedEvent : IRTEEvent
    {
    }

    public partial interface IModeSwitchedAckEvent : IRTEEvent
    {
        IValue<IModeSwitchPoint> EventSourceRef { get; }
    }

    public partial interface IRTEEvent : IIdentifiable
    {
    }

    public partial interface IWaitPoint : IIdentifiable
    {
        IValue<double?> Timeout { get; }
    }

    public static class AutosarVariableRefExtensions
    {
        /// <summary>The variable an AUTOSAR variable reference points to: the target of its instance reference
        /// (into a port or into an implementation data type) or its local variable; null where it points to none.</summary>
        public static IBaseElement GetVariable(this IAutosarVariableRef reference) =>
            (IBaseElement)reference.AutosarVariableIref.Value?.TargetDataPrototypeRef.Value
            ?? (IBaseElement)reference.AutosarVariableInImplDatatype.Value?.TargetDataPrototypeRef.Value
            ?? reference.LocalVariableRef.Value;
    }

    /// <summary>The host's generated short names of the points and accesses of a runnable: a kind prefix and the
    /// names of the port and the element they refer to (or of the local element).</summary>
    public static class VariableAccessExtension
    {
        /// <summary>The short name the host generates for the point or access; false where what it refers to is incomplete.</summary>
        public static bool TryGenerateShortName(this IBaseElement point, out string name)
        {
            name = null;
            string[] parts = point switch
            {
                IVariableAccess access => VariableParts(access),
                IParameterAccess access => new[] { "PA", Name(access.AccessedParameter.Value?.AutosarParameterIref.Value?.PortPrototypeRef.Value),
                    Name(access.AccessedParameter.Value?.AutosarParameterIref.Value?.TargetDataPrototypeRef.Value ?? access.AccessedParameter.Value?.LocalParameterRef.Value) },
                IModeSwitchPoint msp => new[] { "MSP", Name(msp.ModeGroupIref.Value?.ContextPPortRef.Value), Name(msp.ModeGroupIref.Value?.TargetModeGroupRef.Value) },
                IServerCallPoint scp => new[] { "SCP", Name(scp.OperationIref.Value?.ContextRPortRef.Value), Name(scp.OperationIref.Value?.TargetRequiredOperationRef.Value) },
                IExternalTriggeringPoint etp => new[] { "ETP", Name(etp.TriggerIref.Value?.ContextPPortRef.Value), Name(etp.TriggerIref.Value?.TargetTriggerRef.Value) },
                IModeAccessPoint map => new[] { "MAP", Name(map.ModeGroupIref.Value?.GetContextPort()), Name(map.ModeGroupIref.Value?.GetTargetModeGroup()) },
                _ => null,
            };
            if (parts == null || parts.Skip(1).All(string.IsNullOrEmpty) || parts.Any(p => p == null))
            {
                return false;
            }
            name = string.Join("_", parts.Where(p => p.Length > 0));
            return true;
        }

        /// <summary>Gives the point or access its generated short name; false where none can be generated.</summary>
        public static bool TrySetGeneratedShortName(this IBaseElement point)
        {
            if (!point.TryGenerateShortName(out string name))
            {
                return false;
            }
            ((Element)point).ShortName.Value = name;
            return true;
        }

        /// <summary>The short name of an element that may have none (points without an identity of their own).</summary>
        public static string TryGetShortName(this IBaseElement element) => Element.NameOf(element);

        private static string[] VariableParts(IVariableAccess access)
        {
            var runnable = access.Owner as IRunnableEntity;
            string prefix = runnable == null ? null
                : runnable.DataReadAccesss.Contains(access) ? "DRA"
                : runnable.DataWriteAccesss.Contains(access) ? "DWA"
                : runnable.DataSendPoints.Contains(access) ? "DSP"
                : runnable.DataReceivePointByArguments.Contains(access) ? "DRPA"
                : runnable.DataReceivePointByValues.Contains(access) ? "DRPV"
                : runnable.ReadLocalVariables.Contains(access) ? "RLV"
                : runnable.WrittenLocalVariables.Contains(access) ? "WLV" : null;
            IAutosarVariableRef variable = access.AccessedVariable.Value;
            IPortPrototype port = variable?.AutosarVariableIref.Value?.PortPrototypeRef.Value ?? variable?.AutosarVariableInImplDatatype.Value?.PortPrototypeRef.Value;
            return new[] { prefix, port == null ? string.Empty : Name(port), variable == null ? string.Empty : Name(variable.GetVariable()) };
        }

        private static string Name(IBaseElement element) => element == null ? string.Empty : Element.NameOf(element) ?? string.Empty;
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior
{
    public static class AutosarParameterRefExtensions
    {
        /// <summary>The parameter an AUTOSAR parameter reference points to: the target of its instance reference
        /// or its local parameter; null where it points to none.</summary>
        public static IBaseElement GetParameter(this IAutosarParameterRef reference) =>
            (IBaseElement)reference.AutosarParameterIref.Value?.TargetDataPrototypeRef.Value ?? reference.LocalParameterRef.Value;
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.MeasurementCalibrationSupport
{
    public partial interface IInstantiationDataDefProps
    {
        IValue<IAutosarParameterRef> ParameterInstance { get; }
        IValue<IAutosarVariableRef> VariableInstance { get; }
    }

    public static class InstantiationDataDefPropsExtensions
    {
        /// <summary>The data prototype whose instance the props are for: the parameter or the variable its
        /// reference points to; null where it points to none.</summary>
        public static IBaseElement GetTarget(this IInstantiationDataDefProps props) =>
            props.ParameterInstance.Value?.GetParameter() ?? props.VariableInstance.Value?.GetVariable();
    }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
    /// <summary>Why the target of a reference cannot be reached; InvalidPath where the reference has no path at all.</summary>
    public enum ORTargetAccessErrorKind
    {
        InvalidPath = 1,
    }

    /// <summary>A reference as the model stores it: its path, whether or not a target is found there.</summary>
    public class AUTOSARReferenceInfo
    {
        public AUTOSARReferenceInfo(object target)
        {
            AccessError = target == null ? ORTargetAccessErrorKind.InvalidPath : default;
        }

        public ORTargetAccessErrorKind AccessError { get; }
    }

    public static class AUTOSARReferenceExtensions
    {
        extension<T>(IValue<T> reference)
        {
            /// <summary>The stored reference of a single reference property.</summary>
            public AUTOSARReferenceInfo AUTOSARReference => new AUTOSARReferenceInfo(reference.Value);
        }

        extension<T>(IARListDescriptor<T> references)
        {
            /// <summary>The stored references of a many-valued reference property.</summary>
            public IEnumerable<T> AUTOSARReferences => references;
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior
{
    public partial interface IVariableInAtomicSWCTypeInstanceRef
    {
        IARListDescriptor<IDataPrototype> ContextDataPrototypeRef { get; }
    }

    public partial interface IParameterInAtomicSWCTypeInstanceRef
    {
        IARListDescriptor<IDataPrototype> ContextDataPrototypeRef { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.SwcBswMapping
{
    public partial interface ISwcBswMapping
    {
        IValue<ISwcInternalBehavior> SwcBehaviorRef { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswBehavior
{
    public partial interface IExternalTriggerOccurredEvent : IRTEEvent
    {
        IValue<IRTriggerInAtomicSwcInstanceRef> TriggerIref { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior
{
    public partial interface ISwcModeManagerErrorEvent : IRTEEvent
    {
        IValue<IPModeGroupInAtomicSwcInstanceRef> ModeGroupIref { get; }
    }

    public static class RunnableSymbolExtensions
    {
        /// <summary>The symbol the RTE uses for a runnable whose symbol is not set: its short name.</summary>
        public static string GetDefaultRunnableSymbol(this IRunnableEntity runnable) => runnable.ShortName.Value;
    }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
    public static class ElementDeletionExtensions
    {
        /// <summary>Whether the element may be deleted: it is part of the model (has an owner) and not deleted yet.</summary>
        public static bool CheckDelete(this IBaseElement element) => element != null && !element.IsDeleted && element.Owner != null;
    }
}
