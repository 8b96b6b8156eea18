// Stand-in for SystemDesk's API: the domain-model members, enums and host helpers that the rules on
// implementation data types, base types and SwDataDefProps call. Helpers compute their
// answer from the model, with the AUTOSAR meaning of their names. Not the real domain model.
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.VariantHandling;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CompuMethods;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes
{
    public partial interface IBaseType
    {
        IValue<string> NativeDeclaration { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary
{
    public partial interface ISwDataDefPropsContent
    {
        IValue<ISwPointerTargetProps> SwPointerTargetProps { get; }
    }

    public partial interface ISwPointerTargetProps : IHasSwDataDefProps
    {
        IValue<string> TargetCategory { get; }
    }

    /// <summary>A system constant (AUTOSAR SwSystemconst).</summary>
    public interface ISwSystemconst : IIdentifiable
    {
    }

    public static class SwPointerTargetPropsHelper
    {
        /// <summary>The categories a pointer's target may have: those of a (classic) implementation data type.</summary>
        public static string[] GetValidTargetCategories(this ISwPointerTargetProps props)
        {
            return new[] { "VALUE", "TYPE_REFERENCE", "DATA_REFERENCE", "FUNCTION_REFERENCE", "STRUCTURE", "UNION", "ARRAY" };
        }

        /// <summary>True where the target category is one of <see cref="GetValidTargetCategories"/>.</summary>
        public static bool IsTargetCategoryValid(this ISwPointerTargetProps props)
        {
            return props.GetValidTargetCategories().Contains(props.TargetCategory.Value);
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.MeasurementCalibrationSupport
{
    /// <summary>A data instance of the measurement and calibration support data (AUTOSAR McDataInstance).</summary>
    public interface IMcDataInstance : IIdentifiable
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants
{
    public partial interface IApplicationValueSpecification
    {
        IValue<string> Category { get; }
        IValue<AUTOSAR.CommonStructure.Constants.ISwValueCont> SwValueCont { get; }
    }

    public partial interface ISwValueCont
    {
        IList<INumericalOrText> SwValuesPhys { get; }
    }

    public partial interface ITextValueSpecification
    {
        IValue<string> Value { get; }
    }

    /// <summary>What the common base of data types offers (AUTOSAR AutosarDataType): its SwDataDefProps.</summary>
    public partial interface IAutosarDataTypeCommonBase : IHasSwDataDefProps
    {
    }

    public static class ApplicationValueExtensions
    {
        /// <summary>The text of the application value: the first text (VT) of its physical values; null where it has none.</summary>
        public static string TextValue(this IApplicationValueSpecification value)
        {
            return value.SwValueCont.Value?.SwValuesPhys.Select(v => v.Vt.Value).FirstOrDefault(t => !string.IsNullOrEmpty(t));
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype
{
    public partial interface IAutosarDataType : IAutosarDataTypeCommonBase
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.VariantBinding
{
    /// <summary>The binding of the variation points (system constant values) under which values are calculated.</summary>
    public class BindingData
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.VariantHandling
{
    public partial interface ILinearConversion : AUTOSAR.AsamHdo.ComputationMethod.IConversion
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CompuMethods
{
    /// <summary>The kind of conversion that a compu method's direction defines.</summary>
    public enum ConversionKind
    {
        Other,
        LinearConversion
    }

    public static partial class ConversionExtensions
    {
        /// <summary>The kind of the conversion: LinearConversion for a LINEAR compu method's.</summary>
        public static ConversionKind Kind(this IConversion conversion)
        {
            return conversion is ILinearConversion ? ConversionKind.LinearConversion : ConversionKind.Other;
        }

        private static (double Offset, double Factor, double Divisor)? Coefficients(ILinearConversion conversion)
        {
            ICompuRationalCoeffs coeffs = ScalesOf(conversion).FirstOrDefault()?.CompuRationalCoeffs.Value;
            IList<double> numerator = coeffs?.CompuNumerator.Value?.V;
            IList<double> denominator = coeffs?.CompuDenominator.Value?.V;
            return numerator?.Count == 2 && denominator?.Count >= 1 && denominator[0] != 0 ? (numerator[0], numerator[1], denominator[0]) : null;
        }

        /// <summary>Converts the value in the conversion's direction: (offset + factor * value) / divisor of its scale; the value itself without coefficients.</summary>
        public static double Compute(this ILinearConversion conversion, double value)
        {
            return Coefficients(conversion) is var (offset, factor, divisor) ? (offset + factor * value) / divisor : value;
        }

        /// <summary>Converts the value against the conversion's direction (the inverse of <see cref="Compute"/>).</summary>
        public static double ComputeInverse(this ILinearConversion conversion, double value)
        {
            return Coefficients(conversion) is var (offset, factor, divisor) && factor != 0 ? (value * divisor - offset) / factor : value;
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
    public static class InternalLimitExtensions
    {
        extension(AUTOSAR.AsamHdo.Constraints.IDataConstr constr)
        {
            /// <summary>The strongest (greatest) internal lower limit of the constraint's rules; null where none is set.</summary>
            public ILimitValueVariationPoint StrongestInternalMin => constr.DataConstrRules.Select(r => r.InternalConstrs.Value?.LowerLimit.Value)
                .Where(l => l.CalculatedValue().HasValue).OrderByDescending(l => l.CalculatedValue()).FirstOrDefault();

            /// <summary>The strongest (smallest) internal upper limit of the constraint's rules; null where none is set.</summary>
            public ILimitValueVariationPoint StrongestInternalMax => constr.DataConstrRules.Select(r => r.InternalConstrs.Value?.UpperLimit.Value)
                .Where(l => l.CalculatedValue().HasValue).OrderBy(l => l.CalculatedValue()).FirstOrDefault();
        }

        /// <summary>The value of the numerical variation point under the binding (formulas are not evaluated).</summary>
        public static double? CalculatedValue(this AUTOSAR.AsamHdo.Constraints.IAbstractNumericalVariationPoint value, IList<RawMessage> messages, object bindingData) => value.CalculatedValue();

        /// <summary>The value of the numerical value specification under the binding.</summary>
        public static double? CalculatedValue(this INumericalValueSpecification value, object bindingData) => value.CalculatedValue();
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AUTOSARExplorer
{
    public partial interface ISwServiceArg : IIdentifiable, IHasSwDataDefProps
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType
{
    /// <summary>What implementation data types and their elements have in common.</summary>
    public static class ImplementationDataTypeContentHelper
    {
        /// <summary>The computation method of the data type's own SwDataDefProps.</summary>
        public static ICompuMethod GetCompuMethod<T>(this T content) where T : IImplementationDataTypeContent
        {
            return content.GetSwDataDefProps()?.CompuMethodRef.Value;
        }

        /// <summary>The base type of the data type: its own, or for a TYPE_REFERENCE that of the type it finally refers to.</summary>
        public static ISwBaseType GetBaseType(this IImplementationDataTypeContent content)
        {
            return content.ResolveReference()?.GetSwDataDefProps()?.BaseTypeRef.Value;
        }

        /// <summary>The kind of the data type's base type (UNKNOWN where it has none).</summary>
        public static BaseTypeEnum GetBaseTypeEnum(this IImplementationDataTypeContent content)
        {
            return content.GetBaseType()?.GetBaseType() ?? BaseTypeEnum.UNKNOWN;
        }

        /// <summary>The data type that a TYPE_REFERENCE finally refers to (the content itself for any other category); null for a missing reference or a loop.</summary>
        public static IImplementationDataTypeContent ResolveReference(this IImplementationDataTypeContent content)
        {
            return content.ResolveTypeReference();
        }

        /// <summary>The computation method in effect: the data type's own, else that of the type its TYPE_REFERENCEs lead to.</summary>
        public static ICompuMethod GetResultingCompuMethod(this IImplementationDataTypeContent content)
        {
            return content.GetCompuMethod() ?? content.ResolveReference()?.GetCompuMethod();
        }

        /// <summary>True where the data type can have an invalid value to check: any category but a pointer (DATA_REFERENCE, FUNCTION_REFERENCE).</summary>
        public static bool CheckInvalidValue(this IImplementationDataTypeContent content)
        {
            return content.Category.Value != "DATA_REFERENCE" && content.Category.Value != "FUNCTION_REFERENCE";
        }

        /// <summary>
        /// Checks that the value has the structure of the data type (element) with the host's value structure check;
        /// the errors in the result, the warnings in <paramref name="warnings"/>.
        /// </summary>
        public static ElementCheckResult CheckConstantValueStructure<T>(this T content, IValueSpecification value, out ElementCheckResult warnings)
            where T : IImplementationDataTypeContent
        {
            var errors = new List<RawMessage>();
            var warningMessages = new List<RawMessage>();
            ValueStructureCheck.Check(content, value, errors, warningMessages);
            warnings = ValueStructureCheck.Collect(16, Severity.Warning, content, value, warningMessages);
            return ValueStructureCheck.Collect(15, Severity.Error, content, value, errors);
        }

        /// <summary>The smallest value of the data type's base type (2C: signed, NONE: unsigned, IEEE754 and BOOLEAN by size); null where unknown.</summary>
        public static double? GetBaseTypeMinValue(this IImplementationDataTypeContent content) => BaseTypeRange(content)?.Min;

        /// <summary>The greatest value of the data type's base type (see <see cref="GetBaseTypeMinValue"/>).</summary>
        public static double? GetBaseTypeMaxValue(this IImplementationDataTypeContent content) => BaseTypeRange(content)?.Max;

        private static (double Min, double Max)? BaseTypeRange(IImplementationDataTypeContent content)
        {
            ISwBaseType baseType = content.GetBaseType();
            uint? size = baseType?.BaseTypeSize.Value;
            switch (baseType?.BaseTypeEncoding.Value)
            {
                case "2C" when size > 0 && size <= 64:
                    return (-Math.Pow(2, size.Value - 1), Math.Pow(2, size.Value - 1) - 1);
                case "NONE" when size > 0 && size <= 64:
                    return (0, Math.Pow(2, size.Value) - 1);
                case "IEEE754" when size == 32:
                    return (float.MinValue, float.MaxValue);
                case "IEEE754" when size == 64:
                    return (double.MinValue, double.MaxValue);
                case "BOOLEAN":
                    return (0, 1);
                default:
                    return null;
            }
        }

        /// <summary>Makes the content a TYPE_REFERENCE to the data type (creating its SwDataDefProps where needed).</summary>
        public static bool TrySetTypeReference(this IImplementationDataTypeContent content, IImplementationDataType dataType)
        {
            content.Category.Set("TYPE_REFERENCE");
            ISwDataDefProps props = content.SwDataDefProps.Value ?? content.SwDataDefProps.SetNew(false);
            ISwDataDefPropsConditional variant = props.SwDataDefPropsVariants.FirstOrDefault() ?? props.SwDataDefPropsVariants.AddNew(false);
            variant.ImplementationDataTypeRef.Set(dataType);
            return true;
        }

        /// <summary>Sets the category and shapes the sub-elements as it demands: an ARRAY has exactly one (its array element).</summary>
        public static bool TrySetCategory(this IImplementationDataTypeContent content, string category)
        {
            content.Category.Set(category);
            if (category == "ARRAY")
            {
                while (content.SubElements.Count > 1)
                {
                    content.SubElements.RemoveAt(content.SubElements.Count - 1);
                }
                if (content.SubElements.Count == 0)
                {
                    content.SubElements.AddNew(false);
                }
            }
            return true;
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes
{
    public partial interface IImplementationDataType
    {
        IValue<string> DynamicArraySizeProfile { get; }
        IValue<bool?> IsStructWithOptionalElement { get; }
    }

    public partial interface IImplementationDataTypeElement
    {
        IValue<ArraySizeHandlingEnum> ArraySizeHandling { get; }
        IValue<bool?> IsOptional { get; }
    }


    public static class ImplementationDataTypeHelper
    {
        /// <summary>The categories that only C++ implementation data types of the adaptive platform have.</summary>
        private static readonly string[] CppOnlyCategories = { "VECTOR", "ASSOCIATIVE_MAP", "STRING", "VARIANT" };

        extension(IAbstractImplementationDataType type)
        {
            /// <summary>False for a C++ implementation data type of the adaptive platform: one of a C++-only category.</summary>
            public bool IsClassicDataType => !CppOnlyCategories.Contains(type.Category.Value);
        }

        /// <summary>The implementation data type that (directly or through other elements) owns the element.</summary>
        public static IImplementationDataType GetOwnerImplementationDataType(this IImplementationDataTypeElement element)
        {
            IBaseElement owner = element?.Owner;
            while (owner != null && !(owner is IImplementationDataType))
            {
                owner = owner.Owner;
            }
            return (IImplementationDataType)owner;
        }

        /// <summary>The array size semantics in effect for an ARRAY: that of its array element (EMPTY for other categories).</summary>
        public static ArraySizeSemanticsEnum GetEffectiveArraySizeSemantics(this IImplementationDataTypeContent content)
        {
            return content.GetArrayElement()?.ArraySizeSemantics.Value ?? ArraySizeSemanticsEnum.EMPTY;
        }

        /// <summary>True where the data type reaches itself again through the types it is made of (type references of it and its elements).</summary>
        public static bool IsCirculary(this IImplementationDataType type, HashSet<IAutosarDataType> visited)
        {
            if (!visited.Add(type))
            {
                return true;
            }
            bool circular = UsedTypes(type).Any(used => used.IsCirculary(visited));
            visited.Remove(type);
            return circular;
        }

        private static IEnumerable<IImplementationDataType> UsedTypes(IImplementationDataTypeContent content)
        {
            var referenced = content.GetSwDataDefProps()?.ImplementationDataTypeRef.Value as IImplementationDataType;
            if (referenced != null)
            {
                yield return referenced;
            }
            foreach (IImplementationDataType used in content.SubElements.SelectMany(UsedTypes))
            {
                yield return used;
            }
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes
{
    /// <summary>
    /// The host's checks of variable size arrays with a dynamic array size profile: a STRUCTURE of a size indicator
    /// (VALUE or TYPE_REFERENCE) and a payload (ARRAY). Host messages (domain DomainModel): 20 not a STRUCTURE (category),
    /// 21 not two elements (count), 22 size indicator of a wrong category, 23 payload not an ARRAY; and for VSA_LINEAR
    /// 3608..3616 (payload: size semantics not fixed, array size set, size handling not all-indices, no element,
    /// element semantics not linear, element handling not last-index-only; size indicator: semantics not fixed,
    /// handling not all-indices, array size set).
    /// </summary>
    public static class VariableSizeArrayHelper
    {
        /// <summary>Finds the size indicator and the payload of the data type; false (with messages) where its structure does not hold them.</summary>
        public static bool GetSizeIndicatorAndPayload(this IImplementationDataType dataType, out IImplementationDataTypeElement sizeField,
            out IImplementationDataTypeElement payloadField, IList<RawMessage> messages)
        {
            sizeField = dataType.SubElements.ElementAtOrDefault(0);
            payloadField = dataType.SubElements.ElementAtOrDefault(1);
            int before = messages.Count;
            if (dataType.Category.Value != "STRUCTURE")
            {
                messages.Add(HostMessages.Create(20, Severity.Error, dataType, null, dataType.Category.Value ?? string.Empty));
            }
            else if (dataType.SubElements.Count != 2)
            {
                messages.Add(HostMessages.Create(21, Severity.Error, dataType, null, dataType.SubElements.Count.ToString()));
            }
            else
            {
                if (sizeField.Category.Value != "VALUE" && sizeField.Category.Value != "TYPE_REFERENCE")
                {
                    messages.Add(HostMessages.Create(22, Severity.Error, dataType, sizeField, sizeField.Category.Value ?? string.Empty));
                }
                if (payloadField.Category.Value != "ARRAY")
                {
                    messages.Add(HostMessages.Create(23, Severity.Error, dataType, payloadField, payloadField.Category.Value ?? string.Empty));
                }
            }
            return messages.Count == before;
        }

        private static bool IsFixed(ArraySizeSemanticsEnum semantics) => semantics == ArraySizeSemanticsEnum.FIXED_SIZE;

        /// <summary>Checks the size indicator and the payload against the VSA_LINEAR profile; adds a message per deviation.</summary>
        public static void CheckIsVsaLinearProfile(this IImplementationDataType dataType, IList<RawMessage> messages)
        {
            if (!dataType.GetSizeIndicatorAndPayload(out IImplementationDataTypeElement sizeField, out IImplementationDataTypeElement payload, messages))
            {
                return;
            }
            void Check(bool holds, int code, IImplementationDataTypeElement element)
            {
                if (!holds)
                {
                    messages.Add(HostMessages.Create(code, Severity.Error, dataType, element));
                }
            }
            Check(IsFixed(payload.ArraySizeSemantics.Value), 3608, payload);
            Check(payload.ArraySize.Value == null, 3609, payload);
            Check(payload.ArraySizeHandling.Value == ArraySizeHandlingEnum.ALL_INDICES_SEMANTICS, 3610, payload);
            IImplementationDataTypeElement element = payload.SubElements.FirstOrDefault();
            Check(element != null, 3611, payload);
            if (element != null)
            {
                Check(element.ArraySizeSemantics.Value == ArraySizeSemanticsEnum.LINEAR, 3612, element);
                Check(element.ArraySizeHandling.Value == ArraySizeHandlingEnum.LAST_INDEX_ONLY, 3613, element);
            }
            Check(IsFixed(sizeField.ArraySizeSemantics.Value), 3614, sizeField);
            Check(sizeField.ArraySizeHandling.Value == ArraySizeHandlingEnum.ALL_INDICES_SEMANTICS, 3615, sizeField);
            Check(sizeField.ArraySize.Value == null, 3616, sizeField);
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.SoftwareSystemHelper
{
    /// <summary>The kind of a base type, from its encoding and size.</summary>
    public enum BaseTypeEnum
    {
        UNKNOWN,
        VOID,
        Void = VOID,
        BOOLEAN,
        UINT8,
        UINT16,
        UINT32,
        UINT64,
        SINT8,
        SINT16,
        SINT32,
        SINT64,
        FLOAT32,
        FLOAT64
    }

    public static class SwBaseTypeInfo
    {
        /// <summary>The base type encodings that AUTOSAR defines.</summary>
        public static readonly string[] ValidEncodings =
        {
            "1C", "2C", "SM", "NONE", "IEEE754", "BCD-P", "BCD-UP", "DSP-FRACTIONAL", "BOOLEAN", "VOID",
            "ISO-8859-1", "ISO-8859-2", "WINDOWS-1252", "UTF-8", "UTF-16", "UCS-2"
        };

        /// <summary>The kind of the base type: VOID, BOOLEAN, an integer of 8 to 64 bits (NONE: unsigned, 2C: signed) or an IEEE754 float; else UNKNOWN.</summary>
        public static BaseTypeEnum GetBaseType(this ISwBaseType baseType)
        {
            string encoding = baseType.BaseTypeEncoding.Value;
            uint? size = baseType.BaseTypeSize.Value;
            if (encoding == "VOID" || baseType.Category.Value == "VOID")
            {
                return BaseTypeEnum.VOID;
            }
            switch (encoding, size)
            {
                case ("BOOLEAN", _): return BaseTypeEnum.BOOLEAN;
                case ("NONE", 8): return BaseTypeEnum.UINT8;
                case ("NONE", 16): return BaseTypeEnum.UINT16;
                case ("NONE", 32): return BaseTypeEnum.UINT32;
                case ("NONE", 64): return BaseTypeEnum.UINT64;
                case ("2C", 8): return BaseTypeEnum.SINT8;
                case ("2C", 16): return BaseTypeEnum.SINT16;
                case ("2C", 32): return BaseTypeEnum.SINT32;
                case ("2C", 64): return BaseTypeEnum.SINT64;
                case ("IEEE754", 32): return BaseTypeEnum.FLOAT32;
                case ("IEEE754", 64): return BaseTypeEnum.FLOAT64;
                default: return BaseTypeEnum.UNKNOWN;
            }
        }
    }

    public static class ImplementationDataTypeInfo
    {
        /// <summary>The categories of implementation data types that SystemDesk supports (the classic ones).</summary>
        public static readonly string[] SupportedCategories =
        {
            "VALUE", "TYPE_REFERENCE", "DATA_REFERENCE", "FUNCTION_REFERENCE", "STRUCTURE", "UNION", "ARRAY"
        };

        /// <summary>The AUTOSAR platform types (AUTOSAR_Platform/ImplementationDataTypes).</summary>
        private static readonly string[] PlatformTypeNames =
        {
            "boolean", "uint8", "uint16", "uint32", "uint64", "sint8", "sint16", "sint32", "sint64",
            "float32", "float64", "uint8_least", "uint16_least", "uint32_least", "sint8_least", "sint16_least", "sint32_least"
        };

        /// <summary>True for the name of an AUTOSAR platform type.</summary>
        public static bool IsPlatformTypeName(string name) => PlatformTypeNames.Contains(name);
    }
}

namespace torneTec.SystemDesk.DomainModel.SoftwareSystemHelper
{
    public static partial class ApplicationDataTypeInfo
    {
        /// <summary>The categories of application primitive data types that SystemDesk supports.</summary>
        public static readonly string[] SupportedCategories =
        {
            "VALUE", "BOOLEAN", "STRING", "VAL_BLK", "CURVE", "MAP", "CUBOID", "COM_AXIS", "RES_AXIS"
        };
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses
{
    /// <summary>A package of a project (AUTOSAR ARPackage): sub-packages and elements.</summary>
    public interface IARPackage : IIdentifiable
    {
        IList<IARPackage> ArPackages { get; }
        IList<IBaseElement> Elements { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication
{
    public partial interface IProject
    {
        IList<IARPackage> ArPackages { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.SoftwareSystemHelper
{
    public static class NumericalValueHelper
    {
        /// <summary>Sets the value of the numerical variation point.</summary>
        public static bool TrySetValue(this AUTOSAR.AsamHdo.Constraints.IAbstractNumericalVariationPoint point, double value)
        {
            point.Value.Set(value);
            return true;
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
    public static class ProjectHelper
    {
        /// <summary>The elements of the project at the path of short names (e.g. "/Package/Sub/Element"); none without a project.</summary>
        public static IEnumerable<IBaseElement> GetElementsByArPath(this AUTOSAR.SWComponentTemplate.Communication.IProject project, string path, char separator)
        {
            IEnumerable<IBaseElement> current = project == null ? Enumerable.Empty<IBaseElement>() : new IBaseElement[] { project };
            foreach (string name in path.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries))
            {
                current = current.SelectMany(e => ((Element)e).Children()).Where(e => Element.NameOf(e) == name).ToList();
            }
            return current;
        }

        /// <summary>Moves the item of the list to the index.</summary>
        public static bool TryMove<T>(this IList<T> list, T item, int index)
        {
            if (!list.Remove(item))
            {
                return false;
            }
            list.Insert(Math.Min(index, list.Count), item);
            return true;
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
    public static class CategoryValidity
    {
        /// <summary>True where the element's category is one that AUTOSAR defines for its kind.</summary>
        public static bool IsCategoryValid(this IIdentifiable element)
        {
            return element.GetValidCategories().Contains(element.Category.Value);
        }

        /// <summary>The categories of an application value: those of the application data types.</summary>
        public static string[] GetValidCategories(this IApplicationValueSpecification value)
        {
            return new[] { "VALUE", "BOOLEAN", "STRING", "VAL_BLK", "CURVE", "MAP", "CUBOID", "CUBE_4", "CUBE_5", "COM_AXIS", "RES_AXIS", "ARRAY", "STRUCTURE" };
        }

        /// <summary>True where the value's category is one of <see cref="GetValidCategories(IApplicationValueSpecification)"/>.</summary>
        public static bool IsCategoryValid(this IApplicationValueSpecification value)
        {
            return value.GetValidCategories().Contains(value.Category.Value);
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR
{
    /// <summary>How often an attribute of SwDataDefProps may occur (lower and upper bound).</summary>
    public readonly record struct Multiplicity(int Min, int Max);

    /// <summary>
    /// The multiplicities that AUTOSAR allows for the attributes of an element's SwDataDefProps (its first variant),
    /// by the kind and category of the element, and the checks against them. A check gives a host message
    /// (domain DomainModel, 30: attribute set more often than allowed, 31: required attribute missing; parameters:
    /// the element, its SwDataDefProps, the attribute, the allowed multiplicity).
    /// </summary>
    public static class SwDataDefPropsMultiplicities
    {
        private static readonly Multiplicity Optional = new Multiplicity(0, 1);
        private static readonly Multiplicity Forbidden = new Multiplicity(0, 0);
        private static readonly Multiplicity Required = new Multiplicity(1, 1);
        private static readonly string[] AxisCategories = { "COM_AXIS", "RES_AXIS", "CURVE", "MAP", "CUBOID", "CUBE_4", "CUBE_5" };

        /// <summary>The allowed multiplicity of the attribute for the element.</summary>
        private static Multiplicity Of(IHasSwDataDefProps element, string attribute)
        {
            string category = (element as GenericStructure.GeneralTemplateClasses.IIdentifiable)?.Category.Value;
            switch (element)
            {
                case SoftwareSystemHelper.CommonStructure.ImplementationDataType.IImplementationDataTypeContent _:
                    return OfImplementationType(category, attribute);
                case SWComponentTemplate.Datatype.IApplicationPrimitiveDataType _:
                    return attribute switch
                    {
                        "BaseType" or "ImplementationDataType" or "SwPointerTargetProps" or "AdditionalNativeTypeQualifier" => Forbidden,
                        "SwCalprmAxisSet" or "ValueAxisDataType" => AxisCategories.Contains(category) ? Optional : Forbidden,
                        "SwTextProps" => category == "STRING" ? Required : Forbidden,
                        _ => Optional
                    };
                case SWComponentTemplate.Datatype.IApplicationCompositeDataType _:
                    return attribute switch
                    {
                        "BaseType" or "ImplementationDataType" or "SwPointerTargetProps" or "AdditionalNativeTypeQualifier"
                            or "CompuMethod" or "DataConstr" or "InvalidValue" or "Unit" => Forbidden,
                        _ => Optional
                    };
                default:
                    return Optional;
            }
        }

        private static Multiplicity OfImplementationType(string category, string attribute)
        {
            bool composite = category == "STRUCTURE" || category == "UNION" || category == "ARRAY";
            switch (attribute)
            {
                case "BaseType":
                    return category == "VALUE" ? Required : Forbidden;
                case "ImplementationDataType":
                    return category == "TYPE_REFERENCE" ? Required : Forbidden;
                case "SwPointerTargetProps":
                    return category == "DATA_REFERENCE" || category == "FUNCTION_REFERENCE" ? Required : Forbidden;
                case "SwPointerTargetProps_SwDataDefProps":
                    return category == "DATA_REFERENCE" ? Required : Forbidden;
                case "SwPointerTargetProps_FunctionPointerSignature":
                    return category == "FUNCTION_REFERENCE" ? Required : Forbidden;
                case "CompuMethod":
                case "DataConstr":
                case "InvalidValue":
                    return composite || category == "DATA_REFERENCE" || category == "FUNCTION_REFERENCE" ? Forbidden : Optional;
                case "SwCalprmAxisSet":
                case "SwRecordLayout":
                case "ValueAxisDataType":
                case "SwValueBlockSize":
                case "Unit":
                case "SwTextProps":
                    return Forbidden;
                default:
                    return Optional;
            }
        }

        /// <summary>How often the attribute is set in the element's SwDataDefProps (0 or 1).</summary>
        private static int Count(IHasSwDataDefProps element, string attribute)
        {
            ISwDataDefPropsConditional props = element.GetSwDataDefProps();
            object value = attribute switch
            {
                "SwPointerTargetProps_SwDataDefProps" => props?.SwPointerTargetProps.Value?.SwDataDefProps.Value,
                "SwPointerTargetProps_FunctionPointerSignature" => Held(props?.SwPointerTargetProps.Value, "FunctionPointerSignatureRef"),
                _ => Held(props, PropertyNames.TryGetValue(attribute, out string name) ? name : attribute)
            };
            return value == null || value as string == string.Empty || (value is Enum && Convert.ToInt32(value) == 0) ? 0 : 1;
        }

        private static readonly Dictionary<string, string> PropertyNames = new Dictionary<string, string>
        {
            ["BaseType"] = "BaseTypeRef", ["CompuMethod"] = "CompuMethodRef", ["DataConstr"] = "DataConstrRef",
            ["ImplementationDataType"] = "ImplementationDataTypeRef", ["SwAddrMethod"] = "SwAddrMethodRef",
            ["SwRecordLayout"] = "SwRecordLayoutRef", ["Unit"] = "UnitRef", ["ValueAxisDataType"] = "ValueAxisDataTypeRef",
            ["SwComparisonVariable"] = "SwComparisonVariables"
        };

        /// <summary>What the element holds in the named property (null where its interface has no such property).</summary>
        private static object Held(IBaseElement element, string property)
        {
            if (element == null)
            {
                return null;
            }
            Type type = Element.InterfaceOf(element);
            System.Reflection.PropertyInfo info = new[] { type }.Concat(type.GetInterfaces()).Select(t => t.GetProperty(property)).FirstOrDefault(p => p != null);
            object value = info?.GetValue(element);
            return value != null && info.PropertyType.IsGenericType && info.PropertyType.GetGenericTypeDefinition() == typeof(IValue<>)
                ? info.PropertyType.GetProperty(nameof(IValue<object>.Value)).GetValue(value)
                : value is System.Collections.ICollection list && list.Count == 0 ? null : value;
        }

        private static void Check(IHasSwDataDefProps element, string attribute, out RawMessage message)
        {
            Multiplicity allowed = Of(element, attribute);
            int count = Count(element, attribute);
            message = count > allowed.Max || count < allowed.Min
                ? HostMessages.Create(count > allowed.Max ? 30 : 31, Severity.Error, element, element.GetSwDataDefProps(), attribute, allowed.Min + ".." + allowed.Max)
                : null;
        }

        /// <summary>Removes every attribute of the element's SwDataDefProps that may not occur there.</summary>
        public static void FixActiveMultiplicities(this IHasSwDataDefProps element)
        {
            ISwDataDefPropsConditional props = element.GetSwDataDefProps();
            foreach (string attribute in PropertyNames.Keys.Concat(new[] { "AdditionalNativeTypeQualifier", "InvalidValue", "SwPointerTargetProps", "SwCalprmAxisSet", "SwTextProps", "SwImplPolicy", "SwCalibrationAccess", "SwValueBlockSize", "DisplayFormat" }))
            {
                if (props != null && Of(element, attribute).Max == 0 && Count(element, attribute) > 0)
                {
                    Type type = Element.InterfaceOf(props);
                    string name = PropertyNames.TryGetValue(attribute, out string mapped) ? mapped : attribute;
                    System.Reflection.PropertyInfo info = new[] { type }.Concat(type.GetInterfaces()).Select(t => t.GetProperty(name)).First(p => p != null);
                    System.Reflection.PropertyInfo valueProperty = info.PropertyType.GetProperty(nameof(IValue<object>.Value));
                    Type held = valueProperty.PropertyType;
                    valueProperty.SetValue(info.GetValue(props), held.IsValueType ? Activator.CreateInstance(held) : null);
                }
            }
        }

        public static void CheckAdditionalNativeTypeQualifierMultiplicity(this IHasSwDataDefProps e, out RawMessage m) => Check(e, "AdditionalNativeTypeQualifier", out m);
        public static void CheckBaseTypeMultiplicity(this IHasSwDataDefProps e, out RawMessage m) => Check(e, "BaseType", out m);
        public static void CheckCompuMethodMultiplicity(this IHasSwDataDefProps e, out RawMessage m) => Check(e, "CompuMethod", out m);
        public static void CheckDataConstrMultiplicity(this IHasSwDataDefProps e, out RawMessage m) => Check(e, "DataConstr", out m);
        public static void CheckDisplayFormatMultiplicity(this IHasSwDataDefProps e, out RawMessage m) => Check(e, "DisplayFormat", out m);
        public static void CheckImplementationDataTypeMultiplicity(this IHasSwDataDefProps e, out RawMessage m) => Check(e, "ImplementationDataType", out m);
        public static void CheckInvalidValueMultiplicity(this IHasSwDataDefProps e, out RawMessage m) => Check(e, "InvalidValue", out m);
        public static void CheckSwAddrMethodMultiplicity(this IHasSwDataDefProps e, out RawMessage m) => Check(e, "SwAddrMethod", out m);
        public static void CheckSwAlignmentMultiplicity(this IHasSwDataDefProps e, out RawMessage m) => Check(e, "SwAlignment", out m);
        public static void CheckSwBitRepresentationMultiplicity(this IHasSwDataDefProps e, out RawMessage m) => Check(e, "SwBitRepresentation", out m);
        public static void CheckSwCalibrationAccessMultiplicity(this IHasSwDataDefProps e, out RawMessage m) => Check(e, "SwCalibrationAccess", out m);
        public static void CheckSwCalprmAxisSetMultiplicity(this IHasSwDataDefProps e, out RawMessage m) => Check(e, "SwCalprmAxisSet", out m);
        public static void CheckSwComparisonVariableMultiplicity(this IHasSwDataDefProps e, out RawMessage m) => Check(e, "SwComparisonVariable", out m);
        public static void CheckSwDataDependencyMultiplicity(this IHasSwDataDefProps e, out RawMessage m) => Check(e, "SwDataDependency", out m);
        public static void CheckSwHostVariableMultiplicity(this IHasSwDataDefProps e, out RawMessage m) => Check(e, "SwHostVariable", out m);
        public static void CheckSwImplPolicyMultiplicity(this IHasSwDataDefProps e, out RawMessage m) => Check(e, "SwImplPolicy", out m);
        public static void CheckSwIntendedResolutionMultiplicity(this IHasSwDataDefProps e, out RawMessage m) => Check(e, "SwIntendedResolution", out m);
        public static void CheckSwInterpolationMethodMultiplicity(this IHasSwDataDefProps e, out RawMessage m) => Check(e, "SwInterpolationMethod", out m);
        public static void CheckSwIsVirtualMultiplicity(this IHasSwDataDefProps e, out RawMessage m) => Check(e, "SwIsVirtual", out m);
        public static void CheckSwPointerTargetPropsMultiplicity(this IHasSwDataDefProps e, out RawMessage m) => Check(e, "SwPointerTargetProps", out m);
        public static void CheckSwPointerTargetProps_SwDataDefPropsMultiplicity(this IHasSwDataDefProps e, out RawMessage m) => Check(e, "SwPointerTargetProps_SwDataDefProps", out m);
        public static void CheckSwPointerTargetProps_FunctionPointerSignatureMultiplicity(this IHasSwDataDefProps e, out RawMessage m) => Check(e, "SwPointerTargetProps_FunctionPointerSignature", out m);
        public static void CheckSwRecordLayoutMultiplicity(this IHasSwDataDefProps e, out RawMessage m) => Check(e, "SwRecordLayout", out m);
        public static void CheckSwRefreshTimingMultiplicity(this IHasSwDataDefProps e, out RawMessage m) => Check(e, "SwRefreshTiming", out m);
        public static void CheckSwTextPropsMultiplicity(this IHasSwDataDefProps e, out RawMessage m) => Check(e, "SwTextProps", out m);
        public static void CheckSwValueBlockSizeMultiplicity(this IHasSwDataDefProps e, out RawMessage m) => Check(e, "SwValueBlockSize", out m);
        public static void CheckUnitMultiplicity(this IHasSwDataDefProps e, out RawMessage m) => Check(e, "Unit", out m);
        public static void CheckValueAxisDataTypeMultiplicity(this IHasSwDataDefProps e, out RawMessage m) => Check(e, "ValueAxisDataType", out m);

        extension(IHasSwDataDefProps e)
        {
            public Multiplicity AdditionalNativeTypeQualifierMultiplicity => Of(e, "AdditionalNativeTypeQualifier");
            public Multiplicity BaseTypeMultiplicity => Of(e, "BaseType");
            public Multiplicity CompuMethodMultiplicity => Of(e, "CompuMethod");
            public Multiplicity DataConstrMultiplicity => Of(e, "DataConstr");
            public Multiplicity DisplayFormatMultiplicity => Of(e, "DisplayFormat");
            public Multiplicity ImplementationDataTypeMultiplicity => Of(e, "ImplementationDataType");
            public Multiplicity InvalidValueMultiplicity => Of(e, "InvalidValue");
            public Multiplicity SwAddrMethodMultiplicity => Of(e, "SwAddrMethod");
            public Multiplicity SwAlignmentMultiplicity => Of(e, "SwAlignment");
            public Multiplicity SwBitRepresentationMultiplicity => Of(e, "SwBitRepresentation");
            public Multiplicity SwCalibrationAccessMultiplicity => Of(e, "SwCalibrationAccess");
            public Multiplicity SwCalprmAxisSetMultiplicity => Of(e, "SwCalprmAxisSet");
            public Multiplicity SwComparisonVariableMultiplicity => Of(e, "SwComparisonVariable");
            public Multiplicity SwDataDependencyMultiplicity => Of(e, "SwDataDependency");
            public Multiplicity SwHostVariableMultiplicity => Of(e, "SwHostVariable");
            public Multiplicity SwImplPolicyMultiplicity => Of(e, "SwImplPolicy");
            public Multiplicity SwIntendedResolutionMultiplicity => Of(e, "SwIntendedResolution");
            public Multiplicity SwInterpolationMethodMultiplicity => Of(e, "SwInterpolationMethod");
            public Multiplicity SwIsVirtualMultiplicity => Of(e, "SwIsVirtual");
            public Multiplicity SwPointerTargetPropsMultiplicity => Of(e, "SwPointerTargetProps");
            public Multiplicity SwPointerTargetProps_SwDataDefPropsMultiplicity => Of(e, "SwPointerTargetProps_SwDataDefProps");
            public Multiplicity SwPointerTargetProps_FunctionPointerSignatureMultiplicity => Of(e, "SwPointerTargetProps_FunctionPointerSignature");
            public Multiplicity SwRecordLayoutMultiplicity => Of(e, "SwRecordLayout");
            public Multiplicity SwRefreshTimingMultiplicity => Of(e, "SwRefreshTiming");
            public Multiplicity SwTextPropsMultiplicity => Of(e, "SwTextProps");
            public Multiplicity SwValueBlockSizeMultiplicity => Of(e, "SwValueBlockSize");
            public Multiplicity UnitMultiplicity => Of(e, "Unit");
            public Multiplicity ValueAxisDataTypeMultiplicity => Of(e, "ValueAxisDataType");
        }
    }
}

namespace torneTec.SystemDesk.ValidationRulesBase
{
    /// <summary>The ids under which SystemDesk registers rules that serve several rule ids.</summary>
    public static class ValidationRulesIdentifier
    {
        public const int ValidationRuleSwDataDefPropsMultiplicityAdditionalNativeTypeQualifier = 1340;
        public const int ValidationRuleSwDataDefPropsMultiplicityBaseType = 1341;
        public const int ValidationRuleSwDataDefPropsMultiplColocateEqArayElemTypes = 1342;
        public const int ValidationRuleSwDataDefPropsMultiplicityCompuMethod = 1343;
        public const int ValidationRuleSwDataDefPropsMultiplicitySwPointerTargtPr_FPSignat = 1344;
        public const int ValidationRuleSwDataDefPropsMultiplicityDataConstr = 1345;
        public const int ValidationRuleSwDataDefPropsMultiplicitySwRecordLayout = 1346;
        public const int ValidationRuleSwDataDefPropsMultiplicityDisplayFormat = 1347;
        public const int ValidationRuleSwDataDefPropsMultiplicityImplementationDataType = 1348;
        public const int ValidationRuleSwDataDefPropsMultiplicityInvalidValue = 1349;
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants
{
    public partial interface IConstantSpecificationMapping
    {
        IValue<IConstantSpecification> ImplConstantRef { get; }
    }
}

namespace torneTec.SystemDesk.Core.Helper
{
    /// <summary>The host's helpers for collections.</summary>
    public static class CollectionHelper
    {
        /// <summary>Adds the value to the list that the dictionary holds under the key (creating the list where needed).</summary>
        public static void Add<TKey, TValue>(IDictionary<TKey, IList<TValue>> dictionary, TKey key, TValue value)
        {
            if (!dictionary.TryGetValue(key, out IList<TValue> values))
            {
                values = new List<TValue>();
                dictionary.Add(key, values);
            }
            values.Add(value);
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core.InterfaceTable
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;

    /// <summary>A data prototype as an instance: an element of a port's interface (with the port) or a data prototype of an internal behavior (no port).</summary>
    public class DataInstance
    {
        public DataInstance(IPortPrototype port, IAutosarDataPrototype dataPrototype)
        {
            Port = port;
            DataPrototype = dataPrototype;
        }

        public IPortPrototype Port { get; }
        public IAutosarDataPrototype DataPrototype { get; }
    }

    public static class ImplementationDataTypeStructureExtensions
    {
        /// <summary>
        /// Checks that the value has the structure of the implementation data type with the host's value structure check;
        /// the errors in the result, the warnings in <paramref name="warnings"/>.
        /// </summary>
        public static ElementCheckResult CheckConstantValueStructure(this IImplementationDataType idt, IValueSpecification value, ref ElementCheckResult warnings)
        {
            return idt.CheckConstantValueStructure<IImplementationDataType>(value, out warnings);
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.Constant
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;

    /// <summary>What the value of a constant stands for, where it is a special one.</summary>
    public enum ConstantValuePattern
    {
        None,
        MinusInfinityForReals
    }

    public static class ConstantSpecificationExtensions
    {
        /// <summary>The view of the constant's value.</summary>
        public static ValueSpecificationProxy GetValueSpecProxy(this IConstantSpecification constant) => new ValueSpecificationProxy(constant.ValueSpec.Value);

        /// <summary>MinusInfinityForReals where the value finally stands for the real number minus infinity; None otherwise.</summary>
        public static ConstantValuePattern GetPattern(this ValueSpecificationProxy proxy) =>
            proxy.ThisValue()?.GetResultingValue() is INumericalValueSpecification { } numerical && numerical.Value.Value is double value && double.IsNegativeInfinity(value)
                ? ConstantValuePattern.MinusInfinityForReals
                : ConstantValuePattern.None;

        /// <summary>
        /// Sets the internal constant's value to the (numerical) value of the application constant, converted to the
        /// internal value by the compu method (its physical-to-internal direction, else its inverted internal-to-physical one).
        /// </summary>
        public static void ConvertTo(this IConstantSpecification adtConstant, IConstantSpecification idtConstant, IImplementationDataType idt, ICompuMethod compuMethod)
        {
            if (adtConstant.ValueSpec.Value?.GetResultingValue() is not INumericalValueSpecification { Value.Value: double physical })
            {
                return;
            }
            double internalValue = compuMethod.CompuPhysToInternalProxy is ILinearConversion toInternal ? toInternal.Compute(physical)
                : compuMethod.CompuInternalToPhysProxy is ILinearConversion toPhys ? toPhys.ComputeInverse(physical)
                : physical;
            var value = Element.Create<INumericalValueSpecification>();
            value.Value.Set(internalValue);
            idtConstant.ValueSpec.Set(value);
        }
    }
}
