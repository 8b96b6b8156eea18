// Stand-in for SystemDesk's API: the members of the domain-model interfaces for component types,
// ports, compositions, connectors, the system and its mappings, which the rules and the host's
// instance analysis (SystemAnalysis.InstanceStructure) read. A "...Subtypes.IXRef" interface is the
// union of the element types that a reference may point to: those types derive from it.
using System.Collections.Generic;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.SWmapping;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses
{
    public partial interface IIdentifiable : IReferrable
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components
{
    public partial interface ISwComponentType : IIdentifiable
    {
        IList<IPortPrototype> Ports { get; }
    }

    public partial interface IAtomicSwComponentType : Composition.SwComponentPrototypeSubtypes.ITypeTref
    {
        IList<SwcInternalBehavior.ISwcInternalBehavior> InternalBehaviors { get; }
    }

    public partial interface IParameterSwComponentType : Composition.SwComponentPrototypeSubtypes.ITypeTref
    {
    }

    public partial interface IPortPrototype : IIdentifiable, Composition.DelegationSwConnectorSubtypes.IOuterPortRef
    {
    }

    public partial interface IAbstractProvidedPortPrototype : IPortPrototype
    {
    }

    public partial interface IPPortPrototype : ITargetPPortRef
    {
        IValue<IPortInterface> ProvidedInterfaceTref { get; }
    }

    public partial interface IRPortPrototype : IAbstractRequiredPortPrototype
    {
        IValue<IPortInterface> RequiredInterfaceTref { get; }
    }

    public partial interface IPRPortPrototype : ITargetPPortRef, IAbstractRequiredPortPrototype
    {
        IValue<IPortInterface> ProvidedRequiredInterfaceTref { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface
{
    public partial interface IAbstractRequiredPortPrototype : IPortPrototype
    {
    }

    public partial interface IPortInterface : IIdentifiable
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.SwComponentPrototypeSubtypes
{
    /// <summary>What a component prototype's type reference may point to.</summary>
    public interface ITypeTref : ISwComponentType
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.DelegationSwConnectorSubtypes
{
    /// <summary>What a delegation connector's outer port reference may point to.</summary>
    public interface IOuterPortRef : IBaseElement
    {
    }

    /// <summary>What a delegation connector's inner port instance reference may be.</summary>
    public interface IInnerPortIref : IPortInCompositionTypeInstanceRef
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition
{
    public partial interface ICompositionSwComponentType : SwComponentPrototypeSubtypes.ITypeTref
    {
        IList<ISwComponentPrototype> Components { get; }
        IList<ISwConnector> Connectors { get; }
    }

    public partial interface ISwComponentPrototype : IIdentifiable
    {
        IValue<SwComponentPrototypeSubtypes.ITypeTref> TypeTref { get; }
    }

    /// <summary>What a P-port instance reference's target may point to.</summary>
    public partial interface ITargetPPortRef : IAbstractProvidedPortPrototype
    {
    }

    public partial interface ISwConnector : IIdentifiable
    {
    }

    /// <summary>A port of a component prototype, seen from the composition that holds the prototype.</summary>
    public interface IPortInCompositionTypeInstanceRef : IBaseElement
    {
        IValue<ISwComponentPrototype> ContextComponentRef { get; }
    }

    public partial interface IPPortInCompositionInstanceRef : DelegationSwConnectorSubtypes.IInnerPortIref
    {
        IValue<ITargetPPortRef> TargetPPortRef { get; }
    }

    public partial interface IRPortInCompositionInstanceRef : DelegationSwConnectorSubtypes.IInnerPortIref
    {
        IValue<IAbstractRequiredPortPrototype> TargetRPortRef { get; }
    }

    public partial interface IAssemblySwConnector : ISwConnector
    {
        IValue<IPPortInCompositionInstanceRef> ProviderIref { get; }
        IValue<IRPortInCompositionInstanceRef> RequesterIref { get; }
    }

    public partial interface IDelegationSwConnector : ISwConnector
    {
        IValue<DelegationSwConnectorSubtypes.IInnerPortIref> InnerPortIref { get; }
        IValue<DelegationSwConnectorSubtypes.IOuterPortRef> OuterPortRef { get; }
    }

    public partial interface IPassThroughSwConnector : ISwConnector
    {
        IValue<IAbstractProvidedPortPrototype> ProvidedOuterPortRef { get; }
        IValue<IAbstractRequiredPortPrototype> RequiredOuterPortRef { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate
{
    public partial interface ISystem : IIdentifiable
    {
        IList<IRootSwCompositionPrototype> RootSoftwareCompositions { get; }
        IList<ISystemMapping> Mappings { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.SWmapping
{
    public partial interface IRootSwCompositionPrototype : IIdentifiable
    {
        IValue<ICompositionSwComponentType> SoftwareCompositionTref { get; }
    }

    public partial interface IEcuPartition : IIdentifiable
    {
    }

    /// <summary>The mappings of a system: software components to ECU instances and partitions.</summary>
    public partial interface ISystemMapping : IIdentifiable
    {
        IList<ISwcToEcuMapping> SwMappings { get; }
    }

    /// <summary>Maps component instances of the system to an ECU instance and, optionally, one of its partitions.</summary>
    public interface ISwcToEcuMapping : IIdentifiable
    {
        IList<IComponentInSystemInstanceRef> ComponentIrefs { get; }
        IValue<IEcuInstance> EcuInstanceRef { get; }
        IValue<IEcuPartition> PartitionRef { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore
{
    public partial interface IEcuInstance : IIdentifiable
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
    public partial interface IEcuConfiguration : IIdentifiable
    {
        IValue<IEcuInstance> EcuInstanceRef { get; }

        /// <summary>The ECU extract (a system) that this ECU configuration configures.</summary>
        IValue<ISystem> EcuExtractSystemRef { get; }
    }
}
