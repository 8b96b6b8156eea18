// Stand-in for SystemDesk's API: the domain-model members and host helpers that the older-version
// message classes and rules call (ValidationRulesBase.Messages.ErrorMessage and its users).
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Constraints;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.VariantHandling;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.SWmapping;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
    /// <summary>Host helpers of the older API on any element.</summary>
    public static class OlderBaseElementExtensions
    {
        /// <summary>The element's text for a message ("Type Name"), its type name and its name (the path of short names).</summary>
        public static void GetMessageInfos(this IBaseElement element, out string message, out string entityTypeAsString, out string entityName)
        {
            ElementNameHelper.GetMessageInfos(element, out entityName, out entityTypeAsString);
            message = entityTypeAsString + " " + entityName;
        }

        extension(IBaseElement element)
        {
            /// <summary>The name of the element's type (its interface without the leading I).</summary>
            public string ElementType => element == null ? string.Empty : Element.InterfaceOf(element).Name.Substring(1);
        }

        /// <summary>The categories AUTOSAR defines for elements of this kind (none for a kind without categories).</summary>
        public static string[] GetValidCategories(this IBaseElement element)
        {
            return ValidCategories.FirstOrDefault(entry => entry.Key.IsInstanceOfType(element)).Value?.ToArray() ?? new string[0];
        }

        // Most specific kinds first.
        private static readonly KeyValuePair<Type, string[]>[] ValidCategories =
        {
            new KeyValuePair<Type, string[]>(typeof(IImplementationDataType), new[] { "VALUE", "ARRAY", "STRUCTURE", "UNION", "DATA_REFERENCE", "FUNCTION_REFERENCE", "TYPE_REFERENCE" }),
            new KeyValuePair<Type, string[]>(typeof(IImplementationDataTypeElement), new[] { "VALUE", "ARRAY", "STRUCTURE", "UNION", "DATA_REFERENCE", "TYPE_REFERENCE" }),
            new KeyValuePair<Type, string[]>(typeof(IApplicationPrimitiveDataType), new[] { "VALUE", "BOOLEAN", "STRING", "VAL_BLK", "COM_AXIS", "RES_AXIS", "CURVE", "MAP", "CUBOID", "CUBE_4", "CUBE_5" }),
            new KeyValuePair<Type, string[]>(typeof(IApplicationArrayDataType), new[] { "ARRAY" }),
            new KeyValuePair<Type, string[]>(typeof(IApplicationRecordDataType), new[] { "STRUCTURE" }),
            new KeyValuePair<Type, string[]>(typeof(ISwBaseType), new[] { "FIXED_LENGTH", "VARIABLE_LENGTH" }),
            new KeyValuePair<Type, string[]>(typeof(ICompuMethod), new[] { "IDENTICAL", "LINEAR", "SCALE_LINEAR", "TEXTTABLE", "SCALE_LINEAR_AND_TEXTTABLE", "RAT_FUNC", "SCALE_RAT_FUNC", "SCALE_RATIONAL_AND_TEXTTABLE", "BITFIELD_TEXTTABLE", "TAB_NOINTP" }),
        };

        /// <summary>
        /// What an <see cref="IValue{T}"/> holds, as <typeparamref name="T"/> (default when it holds none or another
        /// kind). On object because C# cannot infer the holder's type argument beside an explicit <typeparamref name="T"/>.
        /// </summary>
        public static T ValueAs<T>(this object holder) => holder is Element.IHolder h && h.Held is T value ? value : default;

    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses
{
    public partial interface IIdentifiable
    {
    }

}


namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype
{
    public partial interface IAutosarDataType : IIdentifiable
    {
        IValue<ISwDataDefProps> SwDataDefProps { get; }
    }

    public partial interface IApplicationDataType : IAutosarDataType
    {
    }

    public partial interface IApplicationPrimitiveDataType : IApplicationDataType
    {
    }

    public partial interface IApplicationArrayDataType : IApplicationDataType
    {
    }

}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary
{
    public partial interface ISwDataDefProps
    {
    }

    public partial interface ISwDataDefPropsConditional
    {
        IValue<IDataConstr> DataConstrRef { get; }
        IValue<IImplementationDataType> ImplementationDataTypeRef { get; }
    }

    public static class SwDataDefPropsConditionalHelper
    {
        /// <summary>The properties that hold when no variant is bound: the first (only) variant.</summary>
        public static ISwDataDefPropsConditional GetConditional(this ISwDataDefProps swDataDefProps) => swDataDefProps.SwDataDefPropsVariants.FirstOrDefault();
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes
{
    public partial interface IImplementationDataType : IAutosarDataType
    {
    }


    /// <summary>The host's view of a positive integer attribute: its value, calculated from the model.</summary>
    public class PositiveIntegerValueProxy
    {
        public PositiveIntegerValueProxy(IPositiveIntegerValueVariationPoint variationPoint)
        {
            CalculatedValue = variationPoint?.CalculatedValue();
        }

        public uint? CalculatedValue { get; }
    }

    public static class ImplementationDataTypeOlderHelper
    {
        extension(IImplementationDataTypeElement element)
        {
            /// <summary>The element's array size as the host calculates it (null where none is set).</summary>
            public PositiveIntegerValueProxy ArraySizeProxy => new PositiveIntegerValueProxy(element.ArraySize.Value);
        }

        /// <summary>
        /// True for a type of a plain value: category VALUE, or TYPE_REFERENCE to a simple type. A missing
        /// type is not one.
        /// </summary>
        public static bool IsSimpleType(this IImplementationDataType type)
        {
            var seen = new HashSet<IImplementationDataType>();
            while (type != null && seen.Add(type))
            {
                switch (type.Category.Value)
                {
                    case "VALUE":
                        return true;
                    case "TYPE_REFERENCE":
                        type = type.SwDataDefProps.Value?.GetConditional()?.ImplementationDataTypeRef.Value;
                        break;
                    default:
                        return false;
                }
            }
            return false;
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes
{
    public partial interface IBaseType : IIdentifiable
    {
        IValue<string> BaseTypeEncoding { get; }
    }

    public partial interface ISwBaseType : IBaseType
    {
    }

    public static class SwBaseTypeEncodingSupport
    {
        // AUTOSAR encodings that SystemDesk's code generation has no C representation for.
        private static readonly string[] NotSupportedEncodings = { "1C", "SM", "BCD-P", "BCD-UP", "DSP-FRACTIONAL" };

        /// <summary>The base type encodings that SystemDesk does not support.</summary>
        public static string[] GetNotSupportedEncodings(this ISwBaseType baseType) => NotSupportedEncodings.ToArray();

        /// <summary>True when the base type's encoding is one that SystemDesk does not support.</summary>
        public static bool IsEncodingNotSupported(this ISwBaseType baseType) => NotSupportedEncodings.Contains(baseType.BaseTypeEncoding.Value);
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod
{
    public partial interface ICompuMethod : IIdentifiable
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior
{
    public partial interface IPortDefinedArgumentValue
    {
        IValue<IImplementationDataType> ValueTypeTref { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components
{

    public partial interface IParameterSwComponentType : ISwComponentType
    {
    }

    public partial interface IPortPrototype : IIdentifiable
    {
    }

    public partial interface IRPortPrototype : IPortPrototype
    {
    }

}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface
{
    public partial interface IParameterInterface : IPortInterface
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate
{

    /// <summary>A software component prototype in the system, with the composition prototypes that lead to it.</summary>
    public partial interface IComponentInSystemInstanceRef : IBaseElement
    {
        IList<ISwComponentPrototype> ContextComponentRef { get; }
        IValue<ISwComponentPrototype> TargetComponentRef { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.SWmapping
{
    public partial interface ISystemMapping : IBaseElement
    {
        IList<IMappingConstraint> MappingConstraints { get; }
    }

    public partial interface IMappingConstraint : IBaseElement
    {
    }

    public partial interface IComponentClustering : IMappingConstraint
    {
        IList<IComponentInSystemInstanceRef> ClusteredComponentIrefs { get; }
    }

    public partial interface IComponentSeparation : IMappingConstraint
    {
        IList<IComponentInSystemInstanceRef> SeparatedComponentIrefs { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Constraints
{
    public partial interface IDataConstr : IIdentifiable
    {
    }

    public partial interface IDataConstrRule
    {
    }

    public partial interface IInternalConstrs
    {
    }

    public partial interface IPhysConstrs
    {
    }

    public static class ConstrsLimitsHelper
    {
        /// <summary>False when both limits are given and the lower one lies above the upper one.</summary>
        public static bool HasValidLimits(this IPhysConstrs constrs) => LimitsValid(constrs.LowerLimit.Value, constrs.UpperLimit.Value);

        /// <summary>False when both limits are given and the lower one lies above the upper one.</summary>
        public static bool HasValidLimits(this IInternalConstrs constrs) => LimitsValid(constrs.LowerLimit.Value, constrs.UpperLimit.Value);

        private static bool LimitsValid(ILimitValueVariationPoint lower, ILimitValueVariationPoint upper)
        {
            return lower?.Value.Value == null || upper?.Value.Value == null || lower.Value.Value <= upper.Value.Value;
        }
    }
}

