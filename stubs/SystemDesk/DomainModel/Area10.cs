// Stand-in for SystemDesk's API: the members of the domain-model interfaces and the host helpers that the
// rules of area 10 (data prototypes) call. Helpers compute their answers from the model, following
// AUTOSAR's meaning of their names. Not the real domain model.
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.SwDataDefProps;

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary
{
    public partial interface ISwDataDefPropsContent
    {
        IValue<SwImplPolicyEnum> SwImplPolicy { get; }
        IValue<SwCalibrationAccessEnum> SwCalibrationAccess { get; }
    }

    public static class SwImplPolicyHelper
    {
        /// <summary>The implementation policy of a data prototype: the one its SwDataDefProps set, else
        /// AUTOSAR's default, STANDARD.</summary>
        public static SwImplPolicyEnum GetSwImplPolicy(this IAutosarDataPrototype prototype)
        {
            SwImplPolicyEnum policy = prototype.GetSwDataDefProps()?.SwImplPolicy.Value ?? SwImplPolicyEnum.NOTSET;
            return policy == SwImplPolicyEnum.NOTSET ? SwImplPolicyEnum.STANDARD : policy;
        }

        /// <summary>Sets the implementation policy in the prototype's SwDataDefProps, creating them where missing.</summary>
        public static bool TrySetSwImplPolicy(this IAutosarDataPrototype prototype, SwImplPolicyEnum policy)
        {
            if (prototype.SwDataDefProps.Value == null)
            {
                prototype.SwDataDefProps.Value = Element.Create<ISwDataDefProps>();
            }
            if (prototype.GetSwDataDefProps() == null)
            {
                prototype.SwDataDefProps.Value.SwDataDefPropsVariants.Add(Element.Create<ISwDataDefPropsConditional>());
            }
            prototype.GetSwDataDefProps().SwImplPolicy.Value = policy;
            return true;
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.SwDataDefProps
{
    /// <summary>The SwDataDefProps that result for a data type (and a data prototype of it) from all the levels that set them.</summary>
    public partial interface ISwDataDefPropsHelper
    {
        SwImplPolicyEnum SwImplPolicy { get; set; }
        SwCalibrationAccessEnum SwCalibrationAccess { get; set; }
        IValueSpecification InvalidValue { get; set; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype
{
    public partial interface IAutosarDataPrototype : IDataPrototype
    {
        IValue<IAutosarDataType> TypeTref { get; }
    }

    public partial interface IVariableDataPrototype : IAutosarDataPrototype
    {
    }

    public partial interface IParameterDataPrototype : IAutosarDataPrototype
    {
    }

    public static class DataPrototypeTypeExtensions
    {
        /// <summary>The data type of a data prototype (its type reference); null where it has none.</summary>
        public static IAutosarDataType GetPrototypeType(this IDataPrototype prototype) => (prototype as IAutosarDataPrototype)?.TypeTref.Value;

        /// <summary>True for a primitive data type: an application primitive data type, or an implementation
        /// data type that is (or refers to) a VALUE or DATA_REFERENCE.</summary>
        public static bool IsPrimitive(this IAutosarDataType dataType)
        {
            if (dataType is IApplicationPrimitiveDataType)
            {
                return true;
            }
            string category = ((dataType as IImplementationDataType) as IImplementationDataTypeContent)?.ResolveTypeReference()?.Category.Value;
            return category == "VALUE" || category == "DATA_REFERENCE";
        }
    }

    public static class ResultingSwDataDefPropsExtensions
    {
        /// <summary>
        /// The SwDataDefProps that result for the data type: its own, over those of the implementation data
        /// types that its TYPE_REFERENCEs lead to (a nearer level wins); null for a type reference loop.
        /// </summary>
        public static ISwDataDefPropsHelper GetResultingSwDataDefProps(this IAutosarDataType dataType)
        {
            var levels = new List<ISwDataDefPropsConditional>();
            var visited = new HashSet<IAutosarDataType>();
            for (IAutosarDataType current = dataType; current != null; current = current is IImplementationDataType idt && idt.Category.Value == "TYPE_REFERENCE"
                ? idt.GetSwDataDefProps()?.ImplementationDataTypeRef.Value : null)
            {
                if (!visited.Add(current))
                {
                    return null;
                }
                levels.Add(current.GetSwDataDefProps());
            }
            var helper = Element.Create<ISwDataDefPropsHelper>();
            for (int index = levels.Count - 1; index >= 0; index--)
            {
                helper.AddValues(levels[index], null);
            }
            return helper;
        }

        /// <summary>Lays the values that the SwDataDefProps (of the data prototype) set over the resulting ones.</summary>
        public static void AddValues(this ISwDataDefPropsHelper helper, ISwDataDefPropsConditional props, IDataPrototype prototype)
        {
            if (props == null)
            {
                return;
            }
            if (props.SwImplPolicy.Value != SwImplPolicyEnum.NOTSET)
            {
                helper.SwImplPolicy = props.SwImplPolicy.Value;
            }
            if (props.SwCalibrationAccess.Value != SwCalibrationAccessEnum.NOTSET)
            {
                helper.SwCalibrationAccess = props.SwCalibrationAccess.Value;
            }
            if (props.InvalidValue.Value != null)
            {
                helper.InvalidValue = props.InvalidValue.Value;
            }
        }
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

    public partial interface IInvalidationPolicy
    {
        IValue<HandleInvalidEnum> HandleInvalid { get; }
    }

    public partial interface INvDataInterface : IPortInterface
    {
        IList<IVariableDataPrototype> NvDatas { get; }
    }

    public partial interface IParameterInterface : IPortInterface
    {
        IList<IParameterDataPrototype> Parameters { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.SWComponentTemplate.Datatype
{
    public static class InvalidationPolicyExtensions
    {
        /// <summary>How the sender-receiver interface's invalidation policy for the data element handles an invalid value (UNDEFINED without one).</summary>
        public static HandleInvalidEnum GetInvalidationPolicy(this ISenderReceiverInterface senderReceiverInterface, IVariableDataPrototype dataElement) =>
            senderReceiverInterface.InvalidationPolicys.FirstOrDefault(policy => policy.DataElementRef.Value == dataElement)?.HandleInvalid.Value ?? HandleInvalidEnum.UNDEFINED;
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.NvBlockComponent
{
    public partial interface INvBlockDescriptor
    {
        IValue<IVariableDataPrototype> RamBlock { get; }
        IValue<IParameterDataPrototype> RomBlock { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior
{
    public partial interface ISwcInternalBehavior
    {
        IList<IVariableDataPrototype> ExplicitInterRunnableVariables { get; }
        IList<IVariableDataPrototype> ImplicitInterRunnableVariables { get; }
        IList<IParameterDataPrototype> PerInstanceParameters { get; }
        IList<IParameterDataPrototype> SharedParameters { get; }
        IList<IParameterDataPrototype> ConstantMemorys { get; }
        IList<IAutosarDataPrototype> StaticMemorys { get; }
        IList<IVariableDataPrototype> ArTypedPerInstanceMemorys { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration
{
    public partial interface IModeDeclarationGroupPrototype
    {
        IValue<IModeDeclarationGroup> TypeTref { get; }
    }
}
