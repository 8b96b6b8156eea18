// Stand-in for SystemDesk's API: the domain-model members, enums and host helpers that the rules of
// area 01 call (implementation data types, base types and SwDataDefProps). Helpers compute their
// answer from the model, with the AUTOSAR meaning of their names. Not the real domain model.
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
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
        IValue<SwImplPolicyEnum> SwImplPolicy { get; }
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
        public static ICompuMethod GetCompuMethod(this IImplementationDataTypeContent content)
        {
            return content.GetSwDataDefProps()?.CompuMethodRef.Value;
        }

        /// <summary>The base type of the data type: its own, or for a TYPE_REFERENCE that of the referenced type.</summary>
        public static ISwBaseType GetBaseType(this IImplementationDataTypeContent content)
        {
            var visited = new HashSet<IImplementationDataTypeContent>();
            for (IImplementationDataTypeContent current = content; current != null && visited.Add(current); current = current.ResolveReference())
            {
                ISwBaseType baseType = current.GetSwDataDefProps()?.BaseTypeRef.Value;
                if (baseType != null || current.Category.Value != "TYPE_REFERENCE")
                {
                    return baseType;
                }
            }
            return null;
        }

        /// <summary>The kind of the data type's base type (UNKNOWN where it has none).</summary>
        public static BaseTypeEnum GetBaseTypeEnum(this IImplementationDataTypeContent content)
        {
            return content.GetBaseType()?.GetBaseType() ?? BaseTypeEnum.UNKNOWN;
        }

        /// <summary>The implementation data type that the content's SwDataDefProps reference (type reference).</summary>
        public static IImplementationDataTypeContent ResolveReference(this IImplementationDataTypeContent content)
        {
            return content.GetSwDataDefProps()?.ImplementationDataTypeRef.Value as IImplementationDataTypeContent;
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
