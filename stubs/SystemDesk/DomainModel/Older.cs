// Stand-in for SystemDesk's API: the domain-model members and host helpers that the older-version
// message classes and rules call (ValidationRulesBase.Messages.ErrorMessage and its users).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using torneTec.SystemDesk.Core;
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
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CompuMethods;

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
    }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
    /// <summary>
    /// The categories AUTOSAR defines per kind of element. ImplementationDataTypes.cs declares the same helper (returning
    /// IEnumerable&lt;string&gt;); ValidationRuleCategoryNotSet assigns the answer to a string[], so it is one here.
    /// </summary>
    public static class CategoryHelper
    {
        private static readonly string[] ImplementationCategories =
        {
            "VALUE", "TYPE_REFERENCE", "DATA_REFERENCE", "FUNCTION_REFERENCE", "STRUCTURE", "UNION", "ARRAY"
        };

        private static readonly string[] CppOnlyCategories = { "VECTOR", "ASSOCIATIVE_MAP", "STRING", "VARIANT" };

        private static readonly string[] ApplicationPrimitiveCategories =
        {
            "VALUE", "BOOLEAN", "STRING", "VAL_BLK", "CURVE", "MAP", "CUBOID", "CUBE_4", "CUBE_5", "COM_AXIS", "RES_AXIS"
        };

        private static readonly string[] CompuMethodCategories =
        {
            "IDENTICAL", "LINEAR", "SCALE_LINEAR", "TEXTTABLE", "SCALE_LINEAR_AND_TEXTTABLE", "RAT_FUNC", "SCALE_RAT_FUNC",
            "SCALE_RATIONAL_AND_TEXTTABLE", "BITFIELD_TEXTTABLE", "TAB_NOINTP"
        };

        /// <summary>The categories that AUTOSAR defines for the kind of the element (empty where it defines none).</summary>
        public static string[] GetValidCategories(this IIdentifiable element)
        {
            switch (element)
            {
                case IImplementationDataType _:
                    return ImplementationCategories.Concat(CppOnlyCategories).ToArray();
                case IImplementationDataTypeElement _:
                    return ImplementationCategories.ToArray();
                case IApplicationPrimitiveDataType _:
                    return ApplicationPrimitiveCategories.ToArray();
                case IApplicationArrayDataType _:
                    return new[] { "ARRAY" };
                case IApplicationRecordDataType _:
                    return new[] { "STRUCTURE" };
                case ISwBaseType _:
                    return new[] { "FIXED_LENGTH", "VARIABLE_LENGTH", "VOID" };
                case ICompuMethod _:
                    return CompuMethodCategories.ToArray();
                case AUTOSAR.CommonStructure.ModeDeclaration.IModeDeclarationGroup _:
                    return new[] { "ALPHABETIC_ORDER", "EXPLICIT_ORDER" };
                default:
                    return new string[0];
            }
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses
{
    public partial interface IIdentifiable
    {
    }

    public partial interface IApplicationRecordDataType : IApplicationCompositeDataType
    {
    }
}


namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype
{
    public partial interface IAutosarDataType : IIdentifiable, IHasSwDataDefProps
    {
    }

    public partial interface IApplicationDataType : IAutosarDataType
    {
    }

    public partial interface IApplicationPrimitiveDataType : IApplicationDataType
    {
    }

    public partial interface IApplicationCompositeDataType : IApplicationDataType
    {
    }

    public partial interface IApplicationArrayDataType : IApplicationCompositeDataType
    {
    }

    public partial interface IDataPrototype : IIdentifiable, IHasSwDataDefProps
    {
    }

    public partial interface IApplicationCompositeElementDataPrototype : IDataPrototype
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary
{
    public partial interface IHasSwDataDefProps
    {
    }

    public partial interface ISwDataDefProps
    {
    }

    public partial interface ISwDataDefPropsConditional
    {
        IValue<IDataConstr> DataConstrRef { get; }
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

    public partial interface IImplementationDataTypeElement : IIdentifiable
    {
    }

    public partial interface IApplicationArrayElement : IApplicationCompositeElementDataPrototype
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
                        type = type.SwDataDefProps.Value?.GetConditional()?.ImplementationDataTypeRef.Value as IImplementationDataType;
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
    // Shapes as ComputationMethods.cs declares them (computation methods and their conversions).
    public partial interface ICompuMethod : IIdentifiable
    {
        IValue<ICompu> CompuInternalToPhys { get; }
        IValue<ICompu> CompuPhysToInternal { get; }
    }

    public partial interface ICompu
    {
        IList<ICompuScale> CompuScales { get; }
    }

    public partial interface ICompuScale
    {
        IValue<ILimitValueVariationPoint> LowerLimit { get; }
        IValue<ILimitValueVariationPoint> UpperLimit { get; }
    }

    /// <summary>
    /// The view of one direction of a compu method as the conversion its category defines (SystemDesk's
    /// conversion proxy): read through <c>CompuInternalToPhysProxy</c> and <c>CompuPhysToInternalProxy</c>.
    /// </summary>
    public interface IConversion : IBaseElement
    {
    }

    public partial interface IBitfieldTexttableConversion : IConversion
    {
    }

    public partial interface ILinearAndTexttableConversion : IConversion
    {
    }

    public partial interface IRationalAndTexttableConversion : IConversion
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CompuMethods
{
    /// <summary>The conversions of compu methods: which compu a conversion views (as ComputationMethods.cs declares it; ScalesOf internal).</summary>
    public static partial class ConversionExtensions
    {
        private sealed class Source
        {
            public ICompuMethod Method;
            public bool InternalToPhys;

            public IValue<ICompu> Compu => InternalToPhys ? Method.CompuInternalToPhys : Method.CompuPhysToInternal;
        }

        private static readonly ConditionalWeakTable<IConversion, Source> Sources = new ConditionalWeakTable<IConversion, Source>();

        /// <summary>The conversion that the category of the compu method defines for one direction; null for an unknown category.</summary>
        internal static IConversion Of(ICompuMethod method, bool internalToPhys)
        {
            Type type = method.Category.Value switch
            {
                "BITFIELD_TEXTTABLE" => typeof(IBitfieldTexttableConversion),
                "SCALE_LINEAR_AND_TEXTTABLE" => typeof(ILinearAndTexttableConversion),
                "SCALE_RATIONAL_AND_TEXTTABLE" => typeof(IRationalAndTexttableConversion),
                "LINEAR" => typeof(AUTOSAR.GenericStructure.VariantHandling.ILinearConversion),
                "IDENTICAL" or "SCALE_LINEAR" or "RAT_FUNC" or "SCALE_RAT_FUNC" or "TEXTTABLE" or "TAB_NOINTP" => typeof(IConversion),
                _ => null
            };
            if (type == null)
            {
                return null;
            }
            var conversion = (IConversion)Element.Create(type);
            Sources.Add(conversion, new Source { Method = method, InternalToPhys = internalToPhys });
            return conversion;
        }

        private static Source SourceOf(IConversion conversion) => Sources.TryGetValue(conversion, out Source source) ? source : null;

        internal static IList<ICompuScale> ScalesOf(IConversion conversion) => SourceOf(conversion)?.Compu.Value?.CompuScales ?? new List<ICompuScale>();
    }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
    /// <summary>The outcome of a host check of an element: success, or the message (and exception) of the fault.</summary>
    public readonly struct ElementCheckResult
    {
        public ElementCheckResult(RawMessage message, Exception exception = null)
        {
            Message = message;
            Exception = exception;
        }

        public RawMessage Message { get; }
        public Exception Exception { get; }
        public string MessageText => Message?.GetMessageText() ?? Exception?.Message;

        public static implicit operator bool(ElementCheckResult result) => result.Message == null && result.Exception == null;
    }

    public static class CompuMethodConversionExtensions
    {
        extension(ICompuMethod method)
        {
            /// <summary>The internal-to-physical direction as the conversion of the method's category; null for an unknown category.</summary>
            public IConversion CompuInternalToPhysProxy => ConversionExtensions.Of(method, true);

            /// <summary>The physical-to-internal direction as the conversion of the method's category; null for an unknown category.</summary>
            public IConversion CompuPhysToInternalProxy => ConversionExtensions.Of(method, false);
        }
    }


    /// <summary>The host's check of the scales of a conversion (the older rules' CheckLimits).</summary>
    public static class ConversionLimitsExtensions
    {
        /// <summary>
        /// Checks the limits of the conversion's scales: an error for a scale whose lower limit lies above its
        /// upper one and for two scales whose ranges overlap (or hold the same single value), a warning for two
        /// ranges that meet at a limit value they share. The scales of a BITFIELD_TEXTTABLE select by mask and may overlap. Succeeds without a fault;
        /// else its message (of the worst severity) holds one child per fault.
        /// </summary>
        public static ElementCheckResult CheckLimits(this IConversion conversion)
        {
            var ranges = new List<(ICompuScale Scale, double Lower, double Upper)>();
            var faults = new List<RawMessage>();
            foreach (ICompuScale scale in ConversionExtensions.ScalesOf(conversion))
            {
                double? lower = scale.LowerLimit.Value.CalculatedValue();
                double? upper = scale.UpperLimit.Value.CalculatedValue();
                if (lower > upper)
                {
                    faults.Add(Fault(Severity.Error, 1, scale));
                }
                else if (lower != null && upper != null)
                {
                    ranges.Add((scale, lower.Value, upper.Value));
                }
            }
            if (!(conversion is IBitfieldTexttableConversion))
            {
                for (int i = 0; i < ranges.Count; i++)
                {
                    for (int j = i + 1; j < ranges.Count; j++)
                    {
                        double from = Math.Max(ranges[i].Lower, ranges[j].Lower);
                        double to = Math.Min(ranges[i].Upper, ranges[j].Upper);
                        bool point = ranges[i].Lower == ranges[i].Upper || ranges[j].Lower == ranges[j].Upper;
                        if (from < to || (from == to && point))
                        {
                            faults.Add(Fault(Severity.Error, 2, ranges[i].Scale, ranges[j].Scale));
                        }
                        else if (from == to)
                        {
                            faults.Add(Fault(Severity.Warning, 3, ranges[i].Scale, ranges[j].Scale));
                        }
                    }
                }
            }
            if (faults.Count == 0)
            {
                return new ElementCheckResult(null);
            }
            RawMessage message = RawMessage.CreateMessage("DomainModel", 0, 0, 10, faults.Any(f => f.Severity == Severity.Error) ? Severity.Error : Severity.Warning);
            message.AddChilds(faults);
            return new ElementCheckResult(message);
        }

        private static RawMessage Fault(Severity severity, int code, params ICompuScale[] scales)
        {
            RawMessage message = RawMessage.CreateMessage("DomainModel", 0, 0, 10 + code, severity);
            foreach (ICompuScale scale in scales)
            {
                message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, scale);
            }
            return message;
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior
{
    public partial interface IPortDefinedArgumentValue
    {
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
    // Shapes as ComputationMethods.cs declares them.
    public partial interface IAbstractNumericalVariationPoint
    {
    }

    public partial interface IDataConstr : IIdentifiable
    {
    }

    public partial interface IDataConstrRule
    {
    }

    public partial interface IPhysConstrs
    {
    }

    public partial interface IInternalConstrs
    {
    }

    public static class ConstrsExtensions
    {
        /// <summary>True unless both limits are calculated and the lower one lies above the upper one.</summary>
        public static bool HasValidLimits(this IPhysConstrs constrs) => ValidLimits(constrs.LowerLimit.Value, constrs.UpperLimit.Value);

        /// <summary>True unless both limits are calculated and the lower one lies above the upper one.</summary>
        public static bool HasValidLimits(this IInternalConstrs constrs) => ValidLimits(constrs.LowerLimit.Value, constrs.UpperLimit.Value);

        private static bool ValidLimits(ILimitValueVariationPoint lower, ILimitValueVariationPoint upper) =>
            !(lower.CalculatedValue() is double low && upper.CalculatedValue() is double high && low > high);
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.VariantHandling
{
    public partial interface ILimitValueVariationPoint : IAbstractNumericalVariationPoint
    {
    }
}
