// Stand-in for SystemDesk's API: the members of the domain-model interfaces, the types and the host
// helpers that the rules on NV block components, NV block needs, ECU instances and the system
// call. Helpers compute their answers from the model. Not the real domain model.
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ServiceNeeds;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.NvBlockComponent;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ServiceNeeds
{
    /// <summary>The reliability an NV block needs; 0 (no member) where it is not set.</summary>
    public enum NvBlockNeedsReliabilityEnum
    {
        LOW = 1,
        MEDIUM,
        HIGH,
        ERROR_CORRECTION,
    }

    /// <summary>The writing priority an NV block needs; 0 (no member) where it is not set.</summary>
    public enum NvBlockNeedsWritingPriorityEnum
    {
        MaxPriority = 1,
        MaxPriorityDeferred,
        MaxPriorityImmediate,
    }

    /// <summary>Who controls the status of the RAM block; 0 (no member) where it is not set.</summary>
    public enum RamBlockStatusControlEnum
    {
        Api = 1,
    }

    public partial interface INvBlockNeeds
    {
        IValue<uint?> NDataSets { get; }
        IValue<uint?> NRomBlocks { get; }
        IValue<NvBlockNeedsReliabilityEnum> Reliability { get; }
        IValue<bool?> StoreAtShutdown { get; }
        IValue<RamBlockStatusControlEnum> RamBlockStatusControl { get; }
        IValue<bool?> CheckStaticBlockId { get; }
        IValue<bool?> CalcRamBlockCrc { get; }
        IValue<bool?> WriteVerification { get; }
        IValue<NvBlockNeedsWritingPriorityEnum> WritingPriority { get; }
        IValue<uint?> WritingFrequency { get; }
        IValue<bool?> WriteOnlyOnce { get; }
        IValue<bool?> RestoreAtStart { get; }
        IValue<bool?> ResistantToChangedSw { get; }
        IValue<bool?> Readonly_ { get; }
    }

    public partial interface IEcuStateMgrUserNeeds : IServiceNeeds
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components
{
    public partial interface INvBlockSwComponentType
    {
        IList<INvBlockDescriptor> NvBlockDescriptors { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.NvBlockComponent
{
    public partial interface INvBlockDescriptor
    {
        IList<IRoleBasedPortAssignment> ClientServerPorts { get; }
        IList<INvBlockDataMapping> NvBlockDataMappings { get; }
        IValue<INvBlockNeeds> NvBlockNeeds { get; }
        IValue<ITimingEvent> TimingEventRef { get; }
    }

    public partial interface INvBlockDataMapping
    {
        IValue<IAutosarVariableRef> ReadNvData { get; }
        IValue<IAutosarVariableRef> WrittenNvData { get; }
        IValue<IAutosarVariableRef> WrittenReadNvData { get; }
        IValue<IAutosarVariableRef> NvRamBlockElement { get; }
    }

    public partial interface IArVariableInImplementationDataInstanceRef
    {
        IValue<IVariableDataPrototype> RootVariableDataPrototypeRef { get; }
        IList<IImplementationDataTypeElement> ContextDataPrototypeRefs { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.VariableInAtomicSWCTypeInstanceRefSubtypes
{
    /// <summary>What the target data prototype reference of a variable instance reference may point to.</summary>
    public interface ITargetDataPrototypeRef : IAutosarDataPrototype
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype
{
    public partial interface IVariableDataPrototype : SwcInternalBehavior.VariableInAtomicSWCTypeInstanceRefSubtypes.ITargetDataPrototypeRef
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface
{
    public partial interface INvDataInterface
    {
    }

    public partial interface IClientServerOperation : IIdentifiable
    {
    }

    public static class PortInterfaceElementsHelper
    {
        /// <summary>The elements that the port interface declares: data elements, NV data or operations.</summary>
        public static IEnumerable<IIdentifiable> GetInterfaceElements(this IPortInterface portInterface) => portInterface switch
        {
            ISenderReceiverInterface senderReceiver => senderReceiver.DataElements,
            INvDataInterface nvData => nvData.NvDatas,
            IClientServerInterface clientServer => clientServer.Operations,
            _ => Enumerable.Empty<IIdentifiable>(),
        };
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype
{
    using torneTec.SystemDesk.Core;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
    using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper;
    using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;

    /// <summary>Compatibility of two data prototypes, as the host checks it.</summary>
    public static class DataPrototypeCompatibility
    {
        /// <summary>
        /// Checks that the data prototype can be connected to (hold the data of) the other one: their types
        /// are compatible. Two implementation data types are checked as implementation data types
        /// (<see cref="ImplementationDataTypeCompatibility"/>), an application against an implementation data
        /// type as AUTOSAR maps them (elements included); two application data types must be the same type or
        /// the same kind with the same category. <paramref name="elementMapping"/> (a mapping that relates the
        /// two, e.g. of a port interface mapping) is named in the messages where given, as are the components
        /// that own the prototypes. Adds a host message per incompatibility; true when compatible.
        /// </summary>
        public static bool CheckIsCompatible(this IAutosarDataPrototype prototype, IAutosarDataPrototype other, IList<RawMessage> messages,
            bool strictNames, IBaseElement elementMapping, ISwComponentType context, ISwComponentType otherContext)
        {
            int before = messages.Count;
            IAutosarDataType type = prototype.TypeTref.Value;
            IAutosarDataType otherType = other.TypeTref.Value;
            if (type == null || otherType == null || type == otherType)
            {
                return true;
            }
            switch (type, otherType)
            {
                case (IImplementationDataType implementation, IImplementationDataType otherImplementation):
                    implementation.CheckIsCompatible(otherImplementation, messages, true, strictNames);
                    break;
                case (IApplicationDataType application, IImplementationDataType implementation):
                    application.CheckIsCompatible(implementation, true, messages, strictNames);
                    break;
                case (IImplementationDataType implementation, IApplicationDataType application):
                    application.CheckIsCompatible(implementation, true, messages, strictNames);
                    break;
                default:
                    if (Element.InterfaceOf(type) != Element.InterfaceOf(otherType) || type.Category.Value != otherType.Category.Value)
                    {
                        messages.Add(HostMessages.Create(17, Severity.Error, prototype, other, Element.NameOf(context) ?? string.Empty,
                            Element.NameOf(otherContext) ?? string.Empty, Element.NameOf(elementMapping) ?? string.Empty));
                    }
                    break;
            }
            return messages.Count == before;
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
    /// <summary>Creation of a holder's value as the host offers it.</summary>
    public static class ValueHolderCreateExtensions
    {
        /// <summary>Sets a new element of the holder's type as its value and returns it.</summary>
        public static T SetNew<T>(this IValue<T> holder) where T : IBaseElement => holder.SetNew(false);
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ServiceNeeds;

    /// <summary>The role-based assignments of a service dependency, by role.</summary>
    public static class ServiceDependencyAssignments
    {
        /// <summary>The (first) port assignment with the given role; null where there is none.</summary>
        public static IRoleBasedPortAssignment GetPortAssignment(this ISwcServiceDependency dependency, string role) =>
            dependency.AssignedPorts.FirstOrDefault(assignment => assignment.Role.Value == role);

        /// <summary>The (first) data assignment with the given role; null where there is none.</summary>
        public static IRoleBasedDataAssignment GetDataAssignment(this ISwcServiceDependency dependency, string role) =>
            dependency.AssignedDatas.FirstOrDefault(assignment => assignment.Role.Value == role);
    }
}

namespace torneTec.SystemDesk.DomainModel.SystemHelper.InstanceStructure
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.SWmapping;

    /// <summary>The host's helpers that lead from an ECU configuration to the instances of its system.</summary>
    public static class EcuConfigurationSystemHelper
    {
        /// <summary>The root software composition prototype of the system that the ECU configuration is derived
        /// from: its source system, else its ECU extract; null where it has none.</summary>
        public static IRootSwCompositionPrototype GetSourceSystemRootPrototype(this IEcuConfiguration ecuConfiguration) =>
            (ecuConfiguration.SourceSystemRef.Value ?? ecuConfiguration.EcuExtractSystemRef.Value)?.GetRootSoftwareComposition();
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore
{
    /// <summary>An element of the communication description (FIBEX) of a system: ECU instances, clusters, ...</summary>
    public interface IFibexElement : IIdentifiable
    {
    }

    public partial interface IEcuInstance : IFibexElement
    {
    }

    public partial interface ICommunicationCluster : IFibexElement
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore;

    public partial interface ISystem
    {
        /// <summary>The FIBEX elements (ECU instances, clusters, ...) that the system refers to.</summary>
        IList<IFibexElement> FibexElementRefs { get; }
    }

    public static class SystemExtension
    {
        /// <summary>The FIBEX elements of the system that are of the given type.</summary>
        public static IEnumerable<T> GetFibexElementOfType<T>(this ISystem system) => system.FibexElementRefs.OfType<T>();
    }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;

    public static class AtomicSwComponentSymbolExtension
    {
        /// <summary>The symbol under which the component type's code is generated: its symbol props' symbol, else its short name.</summary>
        public static string GetResultingSymbol(this IAtomicSwComponentType componentType) => componentType.Symbol();
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;

    /// <summary>The mode declaration groups a component type uses and their mapping to implementation data types.</summary>
    public static class ModeDeclarationGroupMappingExtensions
    {
        /// <summary>Adds the mode declaration groups that type the mode groups of the component's mode switch ports.</summary>
        public static void GatherUsedModeDeclarationGroups(this IAtomicSwComponentType componentType, ISet<IModeDeclarationGroup> groups)
        {
            foreach (IPortPrototype port in componentType.Ports)
            {
                if (port.GetInterface() is IModeSwitchInterface modeSwitch && modeSwitch.ModeGroup.Value?.TypeTref.Value is IModeDeclarationGroup group)
                {
                    groups.Add(group);
                }
            }
        }

        /// <summary>The implementation data type that a mode request type map of the component's data type mapping
        /// sets (those its internal behaviors refer to) gives the mode declaration group; null where none does.</summary>
        public static IAbstractImplementationDataType TryGetIdtForModeDeclarationGroup(this IAtomicSwComponentType componentType, IModeDeclarationGroup group) =>
            componentType.InternalBehaviors.SelectMany(behavior => behavior.DataTypeMappingRefs).SelectMany(set => set.ModeRequestTypeMaps)
                .FirstOrDefault(map => map.ModeGroupRef.Value == group && map.ImplementationDataTypeRef.Value != null)?.ImplementationDataTypeRef.Value;
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;

    public partial interface IParameterSwComponentType
    {
        /// <summary>The data type mapping sets that map the component's application data types to implementation data types.</summary>
        IList<IDataTypeMappingSet> DataTypeMappingRefs { get; }
    }

    public static class ApplicationDataTypeMappingExtensions
    {
        /// <summary>The implementation data type that the component's data type mapping sets (those of its internal
        /// behaviors, for a parameter component its own) map the application data type to; null where none does.</summary>
        public static IAbstractImplementationDataType TryGetIdtForAdt(this ISwComponentType componentType, IApplicationDataType adt)
        {
            IEnumerable<IDataTypeMappingSet> sets = componentType switch
            {
                IAtomicSwComponentType atomic => atomic.InternalBehaviors.SelectMany(behavior => behavior.DataTypeMappingRefs),
                IParameterSwComponentType parameter => parameter.DataTypeMappingRefs,
                _ => Enumerable.Empty<IDataTypeMappingSet>(),
            };
            return sets.SelectMany(set => set.DataTypeMaps).Where(map => map.ApplicationDataTypeRef.Value == adt)
                .Select(map => map.ImplementationDataTypeRef.Value).FirstOrDefault(idt => idt != null);
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.SystemHelper.Hierarchies
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
    using torneTec.SystemDesk.SystemAnalysis.InstanceStructure;

    /// <summary>The instance hierarchy of a system.</summary>
    public class SystemInstance
    {
        public SystemInstance(ISystem system)
        {
            var root = system.GetRootSoftwareComposition();
            RootComposition = root?.SoftwareCompositionTref.Value != null ? new ComponentInstance(root) : null;
        }

        /// <summary>The instance of the system's root software composition; null where the system has none.</summary>
        public ComponentInstance RootComposition { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.AutosarDataPrototypeSubtypes
{
    /// <summary>What the type reference of an AUTOSAR data prototype may point to.</summary>
    public interface ITypeTref : IAutosarDataType
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype
{
    public partial interface IApplicationDataType : AutosarDataPrototypeSubtypes.ITypeTref
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes
{
    public partial interface IImplementationDataType : SWComponentTemplate.Datatype.AutosarDataPrototypeSubtypes.ITypeTref
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.SoftwareSystemHelper
{
    public static partial class ApplicationDataTypeInfo
    {
        /// <summary>The categories of application primitive data types that hold more than one value (AUTOSAR's compound primitives).</summary>
        public static readonly string[] CompoundPrimitiveCategories =
        {
            "STRING", "VAL_BLK", "COM_AXIS", "RES_AXIS", "CURVE", "MAP", "CUBOID", "CUBE_4", "CUBE_5"
        };
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants
{
    public partial interface IConstantSpecificationMapping
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;

    public static class ConstantMappingExtensions
    {
        /// <summary>The constant that the component's constant specification mapping sets map the given constant to
        /// (the implementation constant of an application constant, or the other way round); null where none does.</summary>
        public static IConstantSpecification TryGetMappedConstantSpecification(this IParameterSwComponentType componentType, IConstantSpecification constant) =>
            componentType.ConstantMappingRefs.SelectMany(set => set.Mappings)
                .Select(mapping => mapping.ApplConstantRef.Value == constant ? mapping.ImplConstantRef.Value
                    : mapping.ImplConstantRef.Value == constant ? mapping.ApplConstantRef.Value : null)
                .FirstOrDefault(mapped => mapped != null);
    }
}
