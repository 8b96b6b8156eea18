// Stand-in for SystemDesk's API: the members of the domain-model interfaces, the types and the host
// helpers that the rules on internal behaviors, service dependencies and variation points
// call. Helpers compute their answers from the model. Not the real domain model.
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.AdminData;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.MeasurementCalibrationSupport;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ServiceNeeds;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.FormulaLanguage;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.AdminData
{
    /// <summary>A string attribute of an element's special data (an SD of its admin data), by name.</summary>
    public class CustomStringAttribute
    {
        public CustomStringAttribute(string name, string stringAttributeValue)
        {
            Name = name;
            StringAttributeValue = stringAttributeValue;
        }

        public string Name { get; }

        public string StringAttributeValue { get; }
    }

    /// <summary>The admin data of an element: its special data groups.</summary>
    public interface IAdminData : IBaseElement
    {
        IList<ISdg> Sdgs { get; }
    }

    /// <summary>A special data group: named special data.</summary>
    public interface ISdg : IBaseElement
    {
        IList<ISd> Sds { get; }
    }

    /// <summary>A special data: a value under a name (its GID).</summary>
    public interface ISd : IBaseElement
    {
        IValue<string> Gid { get; }
        IValue<string> Value { get; }
    }

    /// <summary>The host's access to the admin data and the custom string attributes of an element.</summary>
    public static class AdminDataExtensions
    {
        public static IAdminData GetAdminData(this IIdentifiable element) => element.AdminData.Value;

        extension(IIdentifiable element)
        {
            /// <summary>The special data of the element's admin data, as named string attributes.</summary>
            public IEnumerable<CustomStringAttribute> CustomStringAttributes =>
                (element.AdminData.Value?.Sdgs ?? Enumerable.Empty<ISdg>()).SelectMany(sdg => sdg.Sds)
                    .Select(sd => new CustomStringAttribute(sd.Gid.Value, sd.Value.Value));
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses
{
    public partial interface IIdentifiable
    {
        IValue<IAdminData> AdminData { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Units
{
    public partial interface IUnit : IIdentifiable
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary
{
    public partial interface ISwRecordLayout : IIdentifiable
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.FlatMap
{
    public partial interface IAliasNameSet : IIdentifiable
    {
        IList<IAliasNameAssignment> AliasNames { get; }
    }

    /// <summary>An alias name (short label) of an identifiable element.</summary>
    public interface IAliasNameAssignment : IBaseElement
    {
        IValue<IIdentifiable> IdentifiableRef { get; }
        IValue<string> ShortLabel { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior
{
    public partial interface IExecutableEntityActivationReason
    {
    }

    /// <summary>An order in which exclusive areas of an internal behavior may be nested.</summary>
    public interface IExclusiveAreaNestingOrder : IIdentifiable
    {
    }

    public partial interface IInternalBehavior : IIdentifiable
    {
        IList<IAutosarDataPrototype> StaticMemorys { get; }
        IList<IParameterDataPrototype> ConstantMemorys { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ServiceNeeds
{
    /// <summary>What a service dependency needs from a service (the kinds of needs derive from it).</summary>
    public interface IServiceNeeds : IIdentifiable
    {
    }

    public partial interface IEcuStateMgrUserNeeds : IServiceNeeds
    {
    }

    public partial interface INvBlockNeeds : IServiceNeeds
    {
        IValue<bool?> StoreCyclic { get; }
        IValue<bool?> StoreEmergency { get; }
        IValue<bool?> StoreImmediate { get; }
        IValue<bool?> StoreOnChange { get; }
        IValue<double?> CyclicWritingPeriod { get; }
    }

    public partial interface IRoleBasedDataAssignment
    {
        IValue<string> Role { get; }
        IValue<IPerInstanceMemory> UsedPimRef { get; }
        IValue<IAutosarParameterRef> UsedParameterElement { get; }
        IValue<IAutosarVariableRef> UsedDataElement { get; }
    }

    public partial interface IPortGroup : IIdentifiable
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface
{
    public partial interface ISynchronousServerCallPoint : IServerCallPoint
    {
    }

    public partial interface IROperationInAtomicSwcInstanceRef
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components
{
    public partial interface ISwComponentType
    {
        /// <summary>The port groups of the component (where a service dependency's represented port group lives).</summary>
        IList<IPortGroup> PortGroups { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition
{
    public partial interface IInstantiationTimingEventProps
    {
        IValue<IRTEEventInAtomicSwcInstanceRef> RefinedEventIref { get; }
    }

    /// <summary>The RTE event that instantiation properties refine, in the context of a component prototype.</summary>
    public interface IRTEEventInAtomicSwcInstanceRef : IBaseElement
    {
        IValue<IRTEEvent> TargetEventRef { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype
{
    public partial interface IDataPrototype : IIdentifiable
    {
    }

    public partial interface IParameterDataPrototype : IAutosarDataPrototype
    {
    }

    public partial interface IAutosarDataType : IIdentifiable
    {
    }

    /// <summary>A data type that an included data type set may name: an application or implementation data type.</summary>
    public partial interface IDataTypeRefs : IAutosarDataType
    {
    }

    public partial interface IApplicationDataType : IDataTypeRefs
    {
    }

    public partial interface IIncludedDataTypeSet
    {
        IList<IDataTypeRefs> DataTypeRefs { get; }
        IValue<string> LiteralPrefix { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes
{
    public partial interface IImplementationDataType : IDataTypeRefs
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior
{
    public partial interface ISwcInternalBehavior : IInternalBehavior
    {
        IList<IPerInstanceMemory> PerInstanceMemorys { get; }
        IList<IIncludedDataTypeSet> IncludedDataTypeSets { get; }
        IList<IVariableDataPrototype> ArTypedPerInstanceMemorys { get; }
        IList<IDataTypeMappingSet> DataTypeMappingRefs { get; }
        IList<IExclusiveAreaNestingOrder> ExclusiveAreaNestingOrders { get; }
        IList<IExclusiveArea> ExclusiveAreas { get; }
        IList<IIncludedModeDeclarationGroupSet> IncludedModeDeclarationGroupSets { get; }
        IList<IInstantiationDataDefProps> InstantiationDataDefPropss { get; }
    }

    /// <summary>A set of mode declaration groups whose modes an internal behavior includes, with a prefix.</summary>
    public interface IIncludedModeDeclarationGroupSet : IBaseElement
    {
    }

    public partial interface IRunnableEntity
    {
        IList<IExclusiveAreaNestingOrder> ExclusiveAreaNestingOrderRefs { get; }
        IList<IInternalTriggeringPoint> InternalTriggeringPoints { get; }
    }

    public partial interface IServerCallPoint : IIdentifiable
    {
        IValue<double?> Timeout { get; }
    }

    public partial interface IAsynchronousServerCallPoint : IServerCallPoint
    {
    }

    public partial interface IPortAPIOption
    {
    }

    public partial interface IPerInstanceMemory : IIdentifiable
    {
        IValue<string> Type { get; }
        IValue<string> TypeDefinition { get; }
    }

    public partial interface ISwcServiceDependency : IIdentifiable
    {
        IValue<IServiceNeeds> ServiceNeeds { get; }
        IList<IRoleBasedDataAssignment> AssignedDatas { get; }
        IList<IRoleBasedDataTypeAssignment> AssignedDataTypes { get; }
        IValue<IPortGroup> RepresentedPortGroupRef { get; }
    }

    public partial interface IRoleBasedPortAssignment
    {
        IValue<IPortPrototype> PortPrototypeRef { get; }
    }

    /// <summary>A data type that a service dependency assigns to a role of the service.</summary>
    public interface IRoleBasedDataTypeAssignment : IBaseElement
    {
        IValue<string> Role { get; }
    }

    public partial interface IAutosarVariableRef
    {
    }

    public partial interface IAutosarParameterRef
    {
    }

    public partial interface IParameterInAtomicSWCTypeInstanceRef
    {
        IValue<IDataPrototype> RootParameterDataPrototypeRef { get; }
    }

    public partial interface IVariableInAtomicSWCTypeInstanceRef
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
    /// <summary>The host's setting of a reference by its target or by the target's destination type and path.</summary>
    public static class ReferenceSetExtensions
    {
        /// <summary>Sets the reference to <paramref name="target"/> (the stand-in keeps references resolved: the path is not kept).</summary>
        public static void Set<T>(this IValue<T> reference, T target, string destinationType, string referencePath) => reference.Value = target;
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.FormulaLanguage
{
    /// <summary>A boolean that may be given by a formula (AUTOSAR BooleanValueVariationPoint).</summary>
    public interface IBooleanValueVariationPoint : IAttributeValueVariationPoint
    {
        IValue<bool?> Value { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface
{
    public partial interface IPortInterface : IIdentifiable
    {
        IValue<IBooleanValueVariationPoint> IsService { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition
{
    public static class BooleanValueVariationPointExtensions
    {
        public static bool? CalculatedValue(this IBooleanValueVariationPoint value) => value?.Value.Value;
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary
{
    public partial interface ISwAxisGrouped
    {
        IValue<IApplicationPrimitiveDataType> SharedAxisTypeRef { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses
{
    /// <summary>
    /// The mapping of a CURVE or MAP parameter of an internal behavior to the parameters that provide its shared
    /// X and Y axes, each given by its port (none for a local parameter) and its parameter data prototype.
    /// </summary>
    public partial interface ISharedAxisMapping
    {
        IValue<IPortPrototype> ParameterPortRef { get; }
        IValue<IParameterDataPrototype> ParameterRef { get; }
        IValue<IPortPrototype> SharedXAxisPortRef { get; }
        IValue<IParameterDataPrototype> SharedXAxisParameterRef { get; }
        IValue<IPortPrototype> SharedYAxisPortRef { get; }
        IValue<IParameterDataPrototype> SharedYAxisParameterRef { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior
{
    /// <summary>A parameter as an internal behavior sees it: the parameter data prototype and the port it comes through.</summary>
    public readonly struct ParameterInstance
    {
        public ParameterInstance(IPortPrototype port, IParameterDataPrototype parameter)
        {
            Port = port;
            Parameter = parameter;
        }

        public IPortPrototype Port { get; }

        public IParameterDataPrototype Parameter { get; }
    }

    public partial interface ISwcInternalBehavior
    {
        IList<ISharedAxisMapping> SharedAxisMappings { get; }
    }

    /// <summary>The host's view of shared axis mappings and of the shared axes of CURVE and MAP data types.</summary>
    public static class SharedAxisExtensions
    {
        extension(ISharedAxisMapping mapping)
        {
            public ParameterInstance Parameter => new ParameterInstance(mapping.ParameterPortRef.Value, mapping.ParameterRef.Value);

            public ParameterInstance? SharedXAxisParameter => Instance(mapping.SharedXAxisPortRef.Value, mapping.SharedXAxisParameterRef.Value);

            public ParameterInstance? SharedYAxisParameter => Instance(mapping.SharedYAxisPortRef.Value, mapping.SharedYAxisParameterRef.Value);
        }

        extension(IApplicationPrimitiveDataType dataType)
        {
            /// <summary>The COM_AXIS data type shared by the X axis (swAxisIndex 1) of the data type, null where the axis is not shared.</summary>
            public IApplicationPrimitiveDataType SharedXInputAxis => SharedAxisType(dataType, 1);

            /// <summary>The COM_AXIS data type shared by the Y axis (swAxisIndex 2) of the data type, null where the axis is not shared.</summary>
            public IApplicationPrimitiveDataType SharedYInputAxis => SharedAxisType(dataType, 2);
        }

        private static ParameterInstance? Instance(IPortPrototype port, IParameterDataPrototype parameter) =>
            parameter == null ? null : new ParameterInstance(port, parameter);

        private static IApplicationPrimitiveDataType SharedAxisType(IApplicationPrimitiveDataType dataType, uint index)
        {
            IList<ISwCalprmAxis> axes = dataType.GetSwDataDefProps()?.SwCalprmAxisSet.Value?.SwCalprmAxis;
            ISwCalprmAxis axis = axes?.Where((a, i) => (a.SwAxisIndex.Value ?? (uint)(i + 1)) == index).FirstOrDefault();
            return (axis?.SwAxisGrouped.Value as ISwAxisGrouped)?.SharedAxisTypeRef.Value;
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior
{
    public partial interface IVariationPointProxy
    {
        IValue<IImplementationDataType> ImplementationDataTypeRef { get; }
    }

    public static class VariationPointProxyExtensions
    {
        /// <summary>The implementation data type of the proxy on the classic platform: the one it references.</summary>
        public static SoftwareSystemHelper.CommonStructure.ImplementationDataType.IImplementationDataTypeContent GetClassicImplementationDataType(this IVariationPointProxy proxy) =>
            proxy.ImplementationDataTypeRef.Value;
    }
}
