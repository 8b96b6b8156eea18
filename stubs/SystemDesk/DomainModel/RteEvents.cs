// Stand-in for SystemDesk's API: the members of the domain-model interfaces, the enums and the host
// helpers that the rules on RTE events call. Not the real domain model.
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.TriggerDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
    /// <summary>The host's clearing of a value holder.</summary>
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration
{
    /// <summary>When a mode switch event fires: on entering a mode, on exiting it, or on a transition.</summary>
    public enum ModeActivationKindEnum
    {
        UNDEFINED = 0,
        NONE = UNDEFINED,
        ENTRY = 1,
        onEntry = ENTRY,
        EXIT = 2,
        onExit = EXIT,
        ON_TRANSITION = 3,
        onTransition = ON_TRANSITION,
        Transit = ON_TRANSITION,
    }

    public partial interface IModeDeclarationGroupPrototype
    {
        IValue<IModeDeclarationGroup> TypeTref { get; }
    }

    public partial interface IPOperationInAtomicSwcInstanceRef
    {
    }

    public partial interface IRTriggerInAtomicSwcInstanceRef
    {
        IPropertyDescriptor<IAbstractRequiredPortPrototype> ContextRPortRef { get; }
        IPropertyDescriptor<ITrigger> TargetTriggerRef { get; }
    }

    /// <summary>A transition of a mode declaration group, from the exited to the entered mode.</summary>
    public partial interface IModeTransition : IBaseElement
    {
        IValue<IModeDeclaration> ExitedModeRef { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.TriggerDeclaration
{
    public partial interface IRModeInAtomicSwcInstanceRef
    {
        IValue<IAbstractRequiredPortPrototype> ContextPortRef { get; }
        IValue<IModeDeclarationGroupPrototype> ContextModeDeclarationGroupPrototypeRef { get; }
        IValue<IModeDeclaration> TargetModeDeclarationRef { get; }
    }

    public partial interface IRVariableInAtomicSwcInstanceRef
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Types
{
    public partial interface ITransformerHardErrorEvent : IRTEEvent
    {
        IValue<IPOperationInAtomicSwcInstanceRef> OperationIref { get; }
        IValue<IRTriggerInAtomicSwcInstanceRef> RequiredTriggerIref { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswBehavior
{
    public partial interface IBswModeSwitchEvent
    {
        IValue<ModeActivationKindEnum> Activation { get; }
        IList<IModeInBswModuleDescriptionInstanceRef> ModeIrefs { get; }
    }

    public partial interface IModeInBswModuleDescriptionInstanceRef
    {
        IValue<IModeDeclarationGroupPrototype> ContextModeDeclarationGroupRef { get; }
        IValue<IModeDeclaration> TargetModeRef { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior
{
    public partial interface IRTEEvent
    {
        IValue<IExecutableEntityActivationReason> ActivationReasonRepresentationRef { get; }
    }

    public partial interface IInitEvent : IRTEEvent
    {
    }

    public partial interface ITimingEvent : IRTEEvent
    {
        IValue<double?> Period { get; }
    }

    public partial interface ISwcModeSwitchEvent : IRTEEvent
    {
        IValue<ModeActivationKindEnum> Activation { get; }
        IList<IRModeInAtomicSwcInstanceRef> ModeIrefs { get; }
    }

    public partial interface ISwcModeManagerErrorEvent : IRTEEvent
    {
    }

    public partial interface IDataReceivedEvent : IRTEEvent
    {
    }

    public partial interface IDataSendCompletedEvent : IRTEEvent
    {
        new ISwcInternalBehavior Owner { get; }
        IValue<IVariableAccess> EventSourceRef { get; }
    }

    public partial interface IDataWriteCompletedEvent : IRTEEvent
    {
        new ISwcInternalBehavior Owner { get; }
        IValue<IVariableAccess> EventSourceRef { get; }
    }

    public partial interface IAsynchronousServerCallReturnsEvent : IRTEEvent
    {
    }

    public partial interface IInternalTriggerOccurredEvent : IRTEEvent
    {
        IValue<IInternalTriggeringPoint> EventSourceRef { get; }
    }

    public partial interface IModeSwitchedAckEvent : IRTEEvent
    {
    }

    public partial interface IWaitPoint
    {
    }

    public partial interface ISwcInternalBehavior
    {
    }

    public partial interface IRunnableEntity
    {
    }

    public partial interface IVariableAccess
    {
    }

    public partial interface IAutosarVariableRef
    {
    }

    public partial interface IVariableInAtomicSWCTypeInstanceRef
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface
{
    /// <summary>What the RTE does with an invalidated data element.</summary>
    public enum HandleInvalidEnum
    {
        UNDEFINED = 0,
        KEEP = 1,
        Keep = KEEP,
        REPLACE = 2,
        UNINIT_OF_DATA_RECEVIED = 3,
    }

    public partial interface IDataReceiveErrorEvent : IRTEEvent
    {
        IValue<IRVariableInAtomicSwcInstanceRef> DataIref { get; }
    }

    /// <summary>A port that can be the context R port of an instance reference: a required port.</summary>
    public partial interface IContextRPortRef
    {
        IList<IRPortComSpec> RequiredComSpecs { get; }
    }

    public partial interface IAbstractRequiredPortPrototype : IPortPrototype, IContextRPortRef
    {
    }

    public partial interface ISenderReceiverInterface : IPortInterface
    {
    }

    public partial interface IInvalidationPolicy
    {
        IValue<HandleInvalidEnum> HandleInvalid { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components
{
    public partial interface IAbstractProvidedPortPrototype : IPortPrototype
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication
{
    public partial interface ISenderComSpec : IPPortComSpec
    {
        IValue<IAutosarDataPrototype> DataElementRef { get; }
        IValue<ITransmissionAcknowledgementRequest> TransmissionAcknowledge { get; }
    }

    /// <summary>The request of a sender com spec for an acknowledgement of the transmission, with its timeout.</summary>
    public partial interface ITransmissionAcknowledgementRequest : IBaseElement
    {
        IValue<double?> Timeout { get; }
    }

    public partial interface INonqueuedReceiverComSpec : IRPortComSpec
    {
        IValue<IAutosarDataPrototype> DataElementRef { get; }
        IValue<double?> AliveTimeout { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype
{
    public partial interface IAutosarDataPrototype : IDataPrototype
    {
    }

    public partial interface IVariableDataPrototype : IAutosarDataPrototype
    {
        IValue<ISwDataDefProps> SwDataDefProps { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary
{
    public partial interface ISwDataDefPropsConditional
    {
        IValue<SwImplPolicyEnum> SwImplPolicy { get; }
    }

}
