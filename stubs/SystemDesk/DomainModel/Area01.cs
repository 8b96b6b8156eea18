// Stand-in for SystemDesk's API: the domain-model members, enums and host helpers that the rules of
// area 01 call (implementation data types, base types and SwDataDefProps). Helpers compute their
// answer from the model, with the AUTOSAR meaning of their names. Not the real domain model.
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses
{
    public partial interface IIdentifiable
    {
        IValue<string> Category { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes
{
    public partial interface IBaseType : IIdentifiable
    {
        IValue<string> BaseTypeEncoding { get; }
        IValue<uint?> BaseTypeSize { get; }
        IValue<string> NativeDeclaration { get; }
    }

    public partial interface ISwBaseType : IBaseType
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod
{
    public partial interface ICompuMethod : IIdentifiable
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype
{
    public partial interface IAutosarDataType : IIdentifiable
    {
    }

    public partial interface IApplicationDataType : IAutosarDataType
    {
    }

    public partial interface IApplicationPrimitiveDataType : IApplicationDataType
    {
    }

    public partial interface IApplicationArrayDataType : IApplicationDataType
    {
        IValue<IApplicationArrayElement> Element { get; }
    }

    /// <summary>The semantics of an array's size (ArraySizeSemanticsEnum); EMPTY where not set.</summary>
    public enum ArraySizeSemanticsEnum
    {
        EMPTY,
        NOTSET = EMPTY,
        FIXED_SIZE,
        FIX_SIZE = FIXED_SIZE,
        VARIABLE_SIZE,
        ARRAYSIZESEMANTICS_VARIABLEARRAY = VARIABLE_SIZE,
        ARRAY_SIZE_IS_MAX_SIZE,
        LINEAR
    }

    /// <summary>How the sizes of a variable-size array's dimensions are handled; NONE where not set.</summary>
    public enum ArraySizeHandlingEnum
    {
        NONE,
        ALL_INDICES_SEMANTICS,
        AUTOSAR_FIXED_SIZE,
        INHERITED_FROM_ARRAY_ELEMENT_TYPE,
        LAST_INDEX_ONLY,
        MAXSIZE,
        REFERENCE
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary
{
    /// <summary>An element that owns SwDataDefProps.</summary>
    public partial interface IHasSwDataDefProps
    {
        IValue<ISwDataDefProps> SwDataDefProps { get; }
    }

    public partial interface ISwDataDefProps
    {
        IList<ISwDataDefPropsConditional> SwDataDefPropsVariants { get; }
    }

    public partial interface ISwDataDefPropsConditional : ISwDataDefPropsContent
    {
    }

    public partial interface ISwDataDefPropsContent
    {
        IValue<ISwBaseType> BaseTypeRef { get; }
        IValue<ICompuMethod> CompuMethodRef { get; }
        IValue<IImplementationDataType> ImplementationDataTypeRef { get; }
        IValue<ISwPointerTargetProps> SwPointerTargetProps { get; }
        IValue<SwImplPolicyEnum> SwImplPolicy { get; }
    }

    public partial interface ISwPointerTargetProps : IHasSwDataDefProps
    {
        IValue<string> TargetCategory { get; }
    }

    /// <summary>The implementation policy of a data element (SwImplPolicyEnum); NOTSET where not set.</summary>
    public enum SwImplPolicyEnum
    {
        NOTSET,
        STANDARD,
        CONST,
        FIXED,
        MEASUREMENT_POINT,
        QUEUED,
        Standard,
        Const,
        Fixed,
        Queued,
        queued,
        SwImplPolicy_Queued,
        None,
        NULL,
        UNDEFINED,
        EVENT,
        FIFO
    }

    public static class SwDataDefPropsHelper
    {
        /// <summary>The element's SwDataDefProps in effect: the first of its variants, or null.</summary>
        public static ISwDataDefPropsConditional GetSwDataDefProps<T>(this T element) where T : IHasSwDataDefProps
        {
            return element?.SwDataDefProps.Value?.SwDataDefPropsVariants.FirstOrDefault();
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AUTOSARExplorer
{
    public partial interface ISwServiceArg : IHasSwDataDefProps
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType
{
    /// <summary>What implementation data types and their elements have in common.</summary>
    public partial interface IImplementationDataTypeContent : IIdentifiable, IHasSwDataDefProps
    {
        new IValue<string> ShortName { get; }
        IList<IImplementationDataTypeElement> SubElements { get; }
    }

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
            return content.GetSwDataDefProps()?.ImplementationDataTypeRef.Value;
        }

        /// <summary>The array element (the one sub-element) of an ARRAY data type, else null.</summary>
        public static IImplementationDataTypeElement GetArrayElement(this IImplementationDataTypeContent content)
        {
            return content.Category.Value == "ARRAY" ? content.SubElements.FirstOrDefault() : null;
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
    public partial interface IAbstractImplementationDataType : IAutosarDataType
    {
    }

    public partial interface IImplementationDataType : IImplementationDataTypeContent, IAbstractImplementationDataType
    {
        IValue<string> DynamicArraySizeProfile { get; }
    }

    public partial interface IImplementationDataTypeElement : IImplementationDataTypeContent
    {
        IValue<ArraySizeHandlingEnum> ArraySizeHandling { get; }
        IValue<ArraySizeSemanticsEnum> ArraySizeSemantics { get; }
        IValue<bool?> IsOptional { get; }
    }

    public partial interface IApplicationArrayElement
    {
        IValue<ArraySizeSemanticsEnum> ArraySizeSemantics { get; }
    }

    public static class ImplementationDataTypeHelper
    {
        /// <summary>The categories that only C++ (adaptive) implementation data types have.</summary>
        private static readonly string[] CppOnlyCategories = { "VECTOR", "ASSOCIATIVE_MAP", "STRING", "VARIANT" };

        extension(IImplementationDataType type)
        {
            /// <summary>False for a C++ (adaptive) implementation data type: one with a C++-only category.</summary>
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
            IImplementationDataType referenced = content.GetSwDataDefProps()?.ImplementationDataTypeRef.Value;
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
    public static class ApplicationDataTypeInfo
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

        /// <summary>The categories that AUTOSAR defines for the kind of the element (empty where it defines none).</summary>
        public static IEnumerable<string> GetValidCategories(this IIdentifiable element)
        {
            switch (element)
            {
                case IImplementationDataType _:
                    return ImplementationCategories.Concat(CppOnlyCategories);
                case IImplementationDataTypeElement _:
                    return ImplementationCategories;
                case IApplicationPrimitiveDataType _:
                    return ApplicationPrimitiveCategories;
                default:
                    return Enumerable.Empty<string>();
            }
        }

        /// <summary>True where the element's category is one that AUTOSAR defines for its kind.</summary>
        public static bool IsCategoryValid(this IIdentifiable element)
        {
            return element.GetValidCategories().Contains(element.Category.Value);
        }
    }

    public static class ElementListHelper
    {
        /// <summary>Creates a new element of the list's element type, adds it and returns it.</summary>
        public static T AddNew<T>(this IList<T> list, bool useDefaults) where T : IBaseElement
        {
            var element = (T)Element.Create(typeof(T));
            list.Add(element);
            return element;
        }
    }
}
