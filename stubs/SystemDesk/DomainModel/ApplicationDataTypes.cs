// Stand-in for SystemDesk's API: the members of the domain-model interfaces and the host helpers that the
// rules on application data types, data type mappings and constants call. Not the real domain model.
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Constraints;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AUTOSARExplorer;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.VariantHandling;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses
{
    public partial interface IIdentifiable
    {
        IValue<string> Category { get; }
    }

    public partial interface IApplicationRecordDataType : IApplicationCompositeDataType
    {
        IList<IApplicationCompositeElementDataPrototype> Elements { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.VariantHandling
{
    public partial interface ILimitValueVariationPoint : IAbstractNumericalVariationPoint
    {
    }

    /// <summary>A positive integer that may be given by a formula (AUTOSAR PositiveIntegerValueVariationPoint).</summary>
    public interface IPositiveIntegerValueVariationPoint : IAbstractNumericalVariationPoint
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Constraints
{
    public partial interface IAbstractNumericalVariationPoint
    {
        IValue<double?> Value { get; }
    }

    public partial interface IDataConstr : IIdentifiable
    {
        IList<IDataConstrRule> DataConstrRules { get; }
    }

    public partial interface IDataConstrRule
    {
        IValue<IPhysConstrs> PhysConstrs { get; }
        IValue<IInternalConstrs> InternalConstrs { get; }
    }

    public partial interface IInternalConstrs
    {
        IValue<ILimitValueVariationPoint> LowerLimit { get; }
        IValue<ILimitValueVariationPoint> UpperLimit { get; }
    }

    public partial interface IPhysConstrs
    {
        IValue<ILimitValueVariationPoint> LowerLimit { get; }
        IValue<ILimitValueVariationPoint> UpperLimit { get; }
    }

    public partial interface ISwCalprmAxisSet
    {
        IList<ISwCalprmAxis> SwCalprmAxis { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes
{
    public partial interface IBaseType : IIdentifiable
    {
        IValue<uint?> BaseTypeSize { get; }
    }

    public partial interface ISwBaseType : IBaseType
    {
    }

    public partial interface ISwRecordLayoutV
    {
        IValue<uint?> SwRecordLayoutVAxis { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod
{
    public partial interface ICompuMethod : IIdentifiable
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AUTOSARExplorer
{
    public partial interface ISwTextProps
    {
        IValue<ArraySizeSemanticsEnum> ArraySizeSemantics { get; }
        IValue<int?> SwMaxTextSize { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary
{
    public partial interface IHasSwDataDefProps
    {
        IValue<ISwDataDefProps> SwDataDefProps { get; }
    }

    public partial interface ISwDataDefProps
    {
        IList<ISwDataDefPropsConditional> SwDataDefPropsVariants { get; }
    }

    public partial interface ISwDataDefPropsContent
    {
        IValue<ICompuMethod> CompuMethodRef { get; }
        IValue<IDataConstr> DataConstrRef { get; }
        IValue<ISwTextProps> SwTextProps { get; }
        IValue<ISwCalprmAxisSet> SwCalprmAxisSet { get; }
        IValue<IValueSpecification> InvalidValue { get; }
        IValue<ISwBaseType> BaseTypeRef { get; }
        IValue<IAbstractImplementationDataType> ImplementationDataTypeRef { get; }
        IValue<ISwRecordLayout> SwRecordLayoutRef { get; }
        IValue<IApplicationPrimitiveDataType> ValueAxisDataTypeRef { get; }
    }

    public partial interface ISwDataDefPropsConditional : ISwDataDefPropsContent
    {
    }

    public partial interface ISwRecordLayout : IIdentifiable
    {
        IValue<ISwRecordLayoutGroup> SwRecordLayoutGroup { get; }
    }

    /// <summary>A group of a record layout: its values and subgroups, iterating over an axis where it names one.</summary>
    public interface ISwRecordLayoutGroup : IBaseElement
    {
        IValue<uint?> SwRecordLayoutGroupAxis { get; }
        IList<ISwRecordLayoutGroup> SwRecordLayoutGroups { get; }
        IList<ISwRecordLayoutV> SwRecordLayoutVs { get; }
    }

    /// <summary>The properties of an axis, an individual or a grouped (shared) one (AUTOSAR SwCalprmAxisTypeProps).</summary>
    public interface ISwCalprmAxisTypeProps : IBaseElement
    {
    }

    public partial interface ISwAxisIndividual : ISwCalprmAxisTypeProps
    {
        IValue<IDataConstr> DataConstrRef { get; }
        IValue<IApplicationPrimitiveDataType> InputVariableTypeRef { get; }
    }

    public partial interface ISwAxisGrouped : ISwCalprmAxisTypeProps
    {
    }

    public partial interface ISwCalprmAxis
    {
        IValue<uint?> SwAxisIndex { get; }
        IValue<CalprmAxisCategoryEnum> Category { get; }
        IValue<ISwCalprmAxisTypeProps> SwAxisGrouped { get; }
    }

    public enum CalprmAxisCategoryEnum
    {
        STD_AXIS, COM_AXIS, FIX_AXIS, RES_AXIS, VALUE_AXIS
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes
{
    public enum ArraySizeSemanticsEnum
    {
        NOTSET, FIXED_SIZE, VARIABLE_SIZE, LINEAR,
        EMPTY = NOTSET, FIX_SIZE = FIXED_SIZE, ARRAY_SIZE_IS_MAX_SIZE = VARIABLE_SIZE, ARRAYSIZESEMANTICS_VARIABLEARRAY = VARIABLE_SIZE
    }

    public partial interface IAbstractImplementationDataType : IAutosarDataType
    {
    }

    public partial interface IImplementationDataType : IAbstractImplementationDataType, IImplementationDataTypeContent
    {
    }

    public partial interface IImplementationDataTypeElement : IImplementationDataTypeContent
    {
        IValue<ArraySizeSemanticsEnum> ArraySizeSemantics { get; }
        IValue<IPositiveIntegerValueVariationPoint> ArraySize { get; }
    }

    public partial interface IApplicationArrayElement : IApplicationCompositeElementDataPrototype
    {
        IValue<ArraySizeSemanticsEnum> ArraySizeSemantics { get; }
        IValue<ArraySizeHandlingEnum> ArraySizeHandling { get; }
        IValue<IPositiveIntegerValueVariationPoint> MaxNumberOfElements { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType
{
    public partial interface IImplementationDataTypeContent : IIdentifiable, IHasSwDataDefProps
    {
        IList<IImplementationDataTypeElement> SubElements { get; }
    }

    /// <summary>The categories of implementation data types.</summary>
    public static class IdtCategoryStrings
    {
        public const string Array = "ARRAY";
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype
{
    public enum ArraySizeHandlingEnum
    {
        NONE, REFERENCE, MAXSIZE, ALL_INDICES_SEMANTICS, AUTOSAR_FIXED_SIZE, INHERITED_FROM_ARRAY_ELEMENT_TYPE, LAST_INDEX_ONLY
    }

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
        IValue<IApplicationArrayElement> Element { get; }
        IValue<string> DynamicArraySizeProfile { get; }
    }

    public partial interface IDataPrototype : IIdentifiable, IHasSwDataDefProps
    {
    }

    public partial interface IApplicationCompositeElementDataPrototype : IDataPrototype
    {
        IValue<IApplicationDataType> TypeTref { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration
{
    public partial interface IDataTypeMappingSet : IIdentifiable
    {
        IList<IDataTypeMap> DataTypeMaps { get; }
        IList<IModeRequestTypeMap> ModeRequestTypeMaps { get; }
    }

    public partial interface IDataTypeMap
    {
        IValue<IApplicationDataType> ApplicationDataTypeRef { get; }
        IValue<IAbstractImplementationDataType> ImplementationDataTypeRef { get; }
    }

    public partial interface IModeRequestTypeMap
    {
        IValue<IModeDeclarationGroup> ModeGroupRef { get; }
        IValue<IAbstractImplementationDataType> ImplementationDataTypeRef { get; }
    }

    public partial interface IModeDeclarationGroup : IIdentifiable
    {
        IList<IModeDeclaration> ModeDeclarations { get; }
        IValue<uint?> OnTransitionValue { get; }
    }

    public partial interface IModeDeclaration : IIdentifiable
    {
        IValue<uint?> Value { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior
{
    public partial interface IInternalBehavior : IIdentifiable
    {
        IARListDescriptor<IConstantSpecificationMappingSet> ConstantValueMappingRefs { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components
{
    public partial interface ISwComponentType : IIdentifiable
    {
    }

    public partial interface IParameterSwComponentType : ISwComponentType
    {
        IARListDescriptor<IConstantSpecificationMappingSet> ConstantMappingRefs { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition
{
    public partial interface ICompositionSwComponentType : SWComponentTemplate.Components.ISwComponentType
    {
        IARListDescriptor<IConstantSpecificationMappingSet> ConstantValueMappingRefs { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.NvBlockComponent
{
    public partial interface INvBlockDescriptor : IIdentifiable
    {
        IARListDescriptor<IConstantSpecificationMappingSet> ConstantValueMappingRefs { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants
{
    public partial interface IConstantSpecificationMappingSet : IIdentifiable
    {
        IList<IConstantSpecificationMapping> Mappings { get; }
    }

    public partial interface IConstantSpecificationMapping
    {
        IValue<IConstantSpecification> ApplConstantRef { get; }
    }

    public partial interface IConstantSpecification : IIdentifiable
    {
        IValue<IValueSpecification> ValueSpec { get; }
    }

    public partial interface IConstantReference : IValueSpecification
    {
        IValue<IConstantSpecification> ConstantRef { get; }
    }

    public partial interface INumericalValueSpecification : IValueSpecification
    {
        IValue<double?> Value { get; }
    }

    public partial interface ITextValueSpecification : IValueSpecification
    {
    }

    public partial interface IArrayValueSpecification : IValueSpecification
    {
        IList<IValueSpecification> Elements { get; }
    }

    public partial interface IRecordValueSpecification : IValueSpecification
    {
        IList<IValueSpecification> Fields { get; }
    }

    public partial interface IApplicationRuleBasedValueSpecification : IValueSpecification
    {
        IValue<string> Category { get; }
        IValue<ISwValueCont> SwValueCont { get; }
    }

    /// <summary>The values of an application value specification (AUTOSAR SwValueCont).</summary>
    public partial interface ISwValueCont : IBaseElement
    {
        IValue<IValueList> SwArraysize { get; }
    }

    /// <summary>A list of numbers, e.g. the size of each dimension of an array (AUTOSAR ValueList).</summary>
    public interface IValueList : IBaseElement
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.SoftwareSystemHelper
{
    /// <summary>Names of application data type features (SystemDesk's ApplicationDataTypeInfo).</summary>
    public static partial class ApplicationDataTypeInfo
    {
        /// <summary>The dynamic array size profiles that AUTOSAR defines for variable size arrays.</summary>
        public static readonly string[] VsaProfiles = { "VSA_LINEAR", "VSA_SQUARE", "VSA_RECTANGULAR", "VSA_FULLY_FLEXIBLE" };

        private static readonly string[] AxisNames = { "VALUE", "X", "Y", "Z", "Z4", "Z5" };

        /// <summary>The name of a record layout axis index: 0 the value axis, then X, Y, Z, Z4, Z5.</summary>
        public static string GetAxisName(uint index) => index < AxisNames.Length ? AxisNames[index] : "AXIS" + index;
    }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
    /// <summary>
    /// The messages that the host's own checks give (domain DomainModel; the text lives in SystemDesk's catalog):
    /// 1 wrong category (found, expected), 2 array size differs (found, expected), 3 number of elements differs
    /// (found, expected), 4 element name differs (found, expected), 5 base type too small (size in bits, greatest value),
    /// 6 data constraint outside the base type (internal limits, base type range).
    /// </summary>
    public static class HostMessages
    {
        public static RawMessage Create(int code, Severity severity, IBaseElement first, IBaseElement second, params string[] texts)
        {
            RawMessage message = RawMessage.CreateMessage("DomainModel", 0, 0, code, severity);
            message.AddParameter(global::torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, first);
            message.AddParameter(global::torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, second);
            foreach (string text in texts)
            {
                message.AddParameter(text);
            }
            return message;
        }
    }

    /// <summary>Setters of value holders as the host offers them.</summary>
    public static class ValueHolderExtensions
    {
        /// <summary>Sets a new element of the holder's type as its value and returns it.</summary>
        public static T SetNew<T>(this IValue<T> holder, bool undoable) where T : IBaseElement
        {
            holder.Value = (T)Element.Create(typeof(T));
            return holder.Value;
        }
    }

    /// <summary>The host's helpers on data types, data prototypes and SwDataDefProps, computed from the model.</summary>
    public static class DataTypeExtensions
    {
        /// <summary>The SwDataDefProps in effect: the first variant of the element's SwDataDefProps.</summary>
        public static ISwDataDefPropsConditional GetSwDataDefProps(this IHasSwDataDefProps element) =>
            element.SwDataDefProps.Value?.SwDataDefPropsVariants.FirstOrDefault();

        /// <summary>True for an array whose element's size is variable.</summary>
        public static bool IsVariableSizeArray(this IAutosarDataType dataType) => dataType switch
        {
            IApplicationArrayDataType array => array.ArraySizeSemantics == ArraySizeSemanticsEnum.VARIABLE_SIZE,
            IImplementationDataType idt => idt.Category.Value == IdtCategoryStrings.Array
                && idt.GetArrayElement()?.ArraySizeSemantics.Value == ArraySizeSemanticsEnum.VARIABLE_SIZE,
            _ => false
        };

        /// <summary>Sets the array size handling of the array's element; false when it has none.</summary>
        public static bool TrySetArraySizeHandling(this IApplicationArrayDataType array, ArraySizeHandlingEnum value) =>
            array.Element.Value != null && array.Element.Value.ArraySizeHandling.TrySet(value);

        /// <summary>The element of an ARRAY implementation data type (element): its first sub-element.</summary>
        public static IImplementationDataTypeElement GetArrayElement(this IImplementationDataTypeContent content) =>
            content.Category.Value == IdtCategoryStrings.Array ? content.SubElements.FirstOrDefault() : null;

        /// <summary>The array size: an ARRAY's from its array element, else an element's own.</summary>
        public static IPositiveIntegerValueVariationPoint GetEffectiveArraySize(this IImplementationDataTypeContent content) =>
            content.GetArrayElement()?.ArraySize.Value ?? (content as IImplementationDataTypeElement)?.ArraySize.Value;

        public static double? CalculatedValue(this IAbstractNumericalVariationPoint value) => value?.Value.Value;

        public static uint? CalculatedValue(this IPositiveIntegerValueVariationPoint value) =>
            value?.Value.Value is double number && number >= 0 ? (uint)number : null;

        /// <summary>
        /// The constant reference in the value of the constant specification (at any depth) that leads back
        /// to it through the referenced constants; null when its value is not circularly defined.
        /// </summary>
        public static IConstantReference GetCircularDefinedConstant(this IConstantSpecification constant)
        {
            foreach (IConstantReference reference in ConstantReferences(constant.ValueSpec.Value))
            {
                var visited = new HashSet<IConstantSpecification>();
                var pending = new Stack<IConstantSpecification>();
                pending.Push(reference.ConstantRef.Value);
                while (pending.Count > 0)
                {
                    IConstantSpecification current = pending.Pop();
                    if (current == constant)
                    {
                        return reference;
                    }
                    if (current != null && visited.Add(current))
                    {
                        foreach (IConstantReference next in ConstantReferences(current.ValueSpec.Value))
                        {
                            pending.Push(next.ConstantRef.Value);
                        }
                    }
                }
            }
            return null;
        }

        private static IEnumerable<IConstantReference> ConstantReferences(IValueSpecification value) => value switch
        {
            IConstantReference reference => new[] { reference },
            IArrayValueSpecification array => array.Elements.SelectMany(ConstantReferences),
            IRecordValueSpecification record => record.Fields.SelectMany(ConstantReferences),
            _ => Enumerable.Empty<IConstantReference>()
        };

        /// <summary>
        /// The element of the composite data type (at any depth) whose type leads back to the data type
        /// through the elements of the composite types it uses; null when it is not circularly defined.
        /// </summary>
        public static IApplicationCompositeElementDataPrototype GetCircularDefinedElement(this IApplicationCompositeDataType dataType)
        {
            foreach (IApplicationCompositeElementDataPrototype element in CompositeElements(dataType))
            {
                var visited = new HashSet<IApplicationDataType>();
                var pending = new Stack<IApplicationDataType>();
                pending.Push(element.TypeTref.Value);
                while (pending.Count > 0)
                {
                    IApplicationDataType current = pending.Pop();
                    if (current == dataType)
                    {
                        return element;
                    }
                    if (current is IApplicationCompositeDataType composite && visited.Add(current))
                    {
                        foreach (IApplicationCompositeElementDataPrototype next in CompositeElements(composite))
                        {
                            pending.Push(next.TypeTref.Value);
                        }
                    }
                }
            }
            return null;
        }

        private static IEnumerable<IApplicationCompositeElementDataPrototype> CompositeElements(IApplicationCompositeDataType dataType) => dataType switch
        {
            IApplicationArrayDataType array when array.Element.Value != null => new[] { array.Element.Value },
            IApplicationRecordDataType record => record.Elements,
            _ => Enumerable.Empty<IApplicationCompositeElementDataPrototype>()
        };

        public static double? CalculatedValue(this INumericalValueSpecification value) => value?.Value.Value;

        public static ICompuMethod GetCompuMethod(this IHasSwDataDefProps dataType) => dataType.GetSwDataDefProps()?.CompuMethodRef.Value;

        public static IDataConstr GetDataConstr(this IHasSwDataDefProps dataType) => dataType.GetSwDataDefProps()?.DataConstrRef.Value;

        public static IValueSpecification GetInvalidValue(this IHasSwDataDefProps dataType) => dataType.GetSwDataDefProps()?.InvalidValue.Value;

        /// <summary>
        /// The strongest internal lower limit of the constraint: the greatest of its internal lower limits
        /// and of its physical lower limits where the compu method maps physical values one to one
        /// (none or IDENTICAL); null when it has none.
        /// </summary>
        public static double? ResultingStrongestInternalMin(this IDataConstr constr, ICompuMethod compuMethod) =>
            ResultingInternalLimits(constr, compuMethod, c => c?.LowerLimit.Value, p => p?.LowerLimit.Value).Max();

        /// <summary>The strongest internal upper limit of the constraint (see <see cref="ResultingStrongestInternalMin"/>).</summary>
        public static double? ResultingStrongestInternalMax(this IDataConstr constr, ICompuMethod compuMethod) =>
            ResultingInternalLimits(constr, compuMethod, c => c?.UpperLimit.Value, p => p?.UpperLimit.Value).Min();

        /// <summary>True when the value lies within the strongest internal limits of the constraint (both known).</summary>
        public static bool IsInsideResultingStrongestInternal(this IDataConstr constr, double value, ICompuMethod compuMethod) =>
            constr.ResultingStrongestInternalMin(compuMethod) is double min && constr.ResultingStrongestInternalMax(compuMethod) is double max
            && min <= value && value <= max;

        private static IEnumerable<double?> ResultingInternalLimits(IDataConstr constr, ICompuMethod compuMethod,
            System.Func<IInternalConstrs, ILimitValueVariationPoint> internalLimit, System.Func<IPhysConstrs, ILimitValueVariationPoint> physicalLimit)
        {
            bool identical = compuMethod == null || compuMethod.Category.Value == "IDENTICAL";
            return constr.DataConstrRules
                .SelectMany(rule => new[] { internalLimit(rule.InternalConstrs.Value), identical ? physicalLimit(rule.PhysConstrs.Value) : null })
                .Select(limit => limit.CalculatedValue()).Where(limit => limit.HasValue);
        }

        private static ILimitValueVariationPoint Strongest(IDataConstr constr, System.Func<IPhysConstrs, ILimitValueVariationPoint> limit, bool upper)
        {
            var limits = constr.DataConstrRules.Select(rule => limit(rule.PhysConstrs.Value)).Where(l => l.CalculatedValue().HasValue);
            return (upper ? limits.OrderBy(l => l.CalculatedValue()) : limits.OrderByDescending(l => l.CalculatedValue())).FirstOrDefault();
        }

        /// <summary>
        /// Checks that the implementation data type can implement the application data type (AUTOSAR's
        /// compatibility of application and implementation data types): a scalar maps to a VALUE, a STRING
        /// to an ARRAY, a calibration category (curve, map, axis, ...) to a STRUCTURE or an ARRAY, an
        /// array to an ARRAY of the same size, a record to a STRUCTURE with as many elements; with
        /// <paramref name="checkElements"/> the elements are checked too, pairwise, and differing element
        /// names are reported (warnings, errors when <paramref name="strictNames"/>). TYPE_REFERENCEs are
        /// followed. Adds a host message per incompatibility.
        /// </summary>
        public static void CheckIsCompatible(this IApplicationDataType applicationType, IImplementationDataType implementationType,
            bool checkElements, IList<RawMessage> messages, bool strictNames)
        {
            CheckIsCompatible(applicationType, (IImplementationDataTypeContent)implementationType, checkElements, messages, strictNames);
        }

        private static readonly string[] CalibrationCategories = { "CURVE", "MAP", "COM_AXIS", "RES_AXIS", "VAL_BLK", "CUBOID", "CUBE_4", "CUBE_5" };

        private static void CheckIsCompatible(IApplicationDataType applicationType, IImplementationDataTypeContent implementation,
            bool checkElements, IList<RawMessage> messages, bool strictNames)
        {
            IImplementationDataTypeContent resolved = implementation.ResolveTypeReference();
            string category = resolved?.Category.Value;
            string[] expected = applicationType switch
            {
                IApplicationArrayDataType => new[] { IdtCategoryStrings.Array },
                IApplicationRecordDataType => new[] { "STRUCTURE" },
                _ when applicationType.Category.Value == "STRING" => new[] { IdtCategoryStrings.Array },
                _ when CalibrationCategories.Contains(applicationType.Category.Value) => new[] { "STRUCTURE", IdtCategoryStrings.Array },
                _ => new[] { "VALUE" }
            };
            if (!expected.Contains(category))
            {
                messages.Add(HostMessages.Create(1, Severity.Error, applicationType, implementation, category ?? string.Empty, string.Join(", ", expected)));
                return;
            }
            if (applicationType is IApplicationArrayDataType array)
            {
                uint? size = array.MaxNumberOfElements.CalculatedValue();
                uint? implementationSize = resolved.GetEffectiveArraySize().CalculatedValue();
                if (size.HasValue && implementationSize.HasValue && size != implementationSize)
                {
                    messages.Add(HostMessages.Create(2, Severity.Error, applicationType, implementation, implementationSize.ToString(), size.ToString()));
                }
                IImplementationDataTypeElement element = resolved.GetArrayElement();
                if (checkElements && array.ElementTypeTRef != null && element != null)
                {
                    CheckIsCompatible(array.ElementTypeTRef, element, checkElements, messages, strictNames);
                }
            }
            else if (applicationType is IApplicationRecordDataType record)
            {
                if (record.Elements.Count != resolved.SubElements.Count)
                {
                    messages.Add(HostMessages.Create(3, Severity.Error, applicationType, implementation, resolved.SubElements.Count.ToString(), record.Elements.Count.ToString()));
                    return;
                }
                for (int index = 0; checkElements && index < record.Elements.Count; index++)
                {
                    IApplicationCompositeElementDataPrototype element = record.Elements[index];
                    IImplementationDataTypeElement subElement = resolved.SubElements[index];
                    if (element.ShortName.Value != subElement.ShortName.Value)
                    {
                        messages.Add(HostMessages.Create(4, strictNames ? Severity.Error : Severity.Warning, element, subElement, subElement.ShortName.Value, element.ShortName.Value));
                    }
                    if (element.TypeTref.Value != null)
                    {
                        CheckIsCompatible(element.TypeTref.Value, subElement, checkElements, messages, strictNames);
                    }
                }
            }
        }

        /// <summary>The data type (element) that a TYPE_REFERENCE leads to (itself for any other category); null for a loop.</summary>
        public static IImplementationDataTypeContent ResolveTypeReference(this IImplementationDataTypeContent content)
        {
            var visited = new HashSet<IImplementationDataTypeContent>();
            while (content != null && content.Category.Value == "TYPE_REFERENCE")
            {
                if (!visited.Add(content))
                {
                    return null;
                }
                content = content.GetSwDataDefProps()?.ImplementationDataTypeRef.Value as IImplementationDataTypeContent;
            }
            return content;
        }

        /// <summary>
        /// Checks that a mode request of the mode declaration group can be held by the implementation data
        /// type: a VALUE (TYPE_REFERENCEs followed) whose base type, where its size is known, holds the
        /// greatest mode value (a mode's value, or its position where it has none, and the on-transition value).
        /// </summary>
        public static void CheckCanBeMapped(this IModeDeclarationGroup group, IImplementationDataType implementationType, IList<RawMessage> messages)
        {
            IImplementationDataTypeContent resolved = implementationType.ResolveTypeReference();
            if (resolved?.Category.Value != "VALUE")
            {
                messages.Add(HostMessages.Create(1, Severity.Error, group, implementationType, resolved?.Category.Value ?? string.Empty, "VALUE"));
                return;
            }
            uint? size = resolved.GetSwDataDefProps()?.BaseTypeRef.Value?.BaseTypeSize.Value;
            var values = group.ModeDeclarations.Select((mode, index) => (double)(mode.Value.Value ?? (uint)index))
                .Concat(group.OnTransitionValue.Value.HasValue ? new[] { (double)group.OnTransitionValue.Value.Value } : new double[0]);
            double greatest = values.DefaultIfEmpty(0).Max();
            if (size.HasValue && size.Value < 64 && greatest >= System.Math.Pow(2, size.Value))
            {
                messages.Add(HostMessages.Create(5, Severity.Error, group, implementationType, size.ToString(), greatest.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>Every value (SwRecordLayoutV) of the record layout, in all its groups.</summary>
        public static IEnumerable<ISwRecordLayoutV> GetAllVs(this ISwRecordLayout layout)
        {
            IEnumerable<ISwRecordLayoutV> Vs(ISwRecordLayoutGroup group) => group == null ? Enumerable.Empty<ISwRecordLayoutV>()
                : group.SwRecordLayoutVs.Concat(group.SwRecordLayoutGroups.SelectMany(Vs));
            return Vs(layout.SwRecordLayoutGroup.Value);
        }

        /// <summary>The record layout groups that hold the value, innermost first.</summary>
        public static IEnumerable<ISwRecordLayoutGroup> GetAncestorGroups(this ISwRecordLayoutV value)
        {
            for (IBaseElement owner = value.Owner; owner is ISwRecordLayoutGroup group; owner = owner.Owner)
            {
                yield return group;
            }
        }

        /// <summary>True for a group that iterates over an axis.</summary>
        public static bool IsIterator(this ISwRecordLayoutGroup group) => group.SwRecordLayoutGroupAxis.Value.HasValue;

        /// <summary>The number of input axes that the category of the data type has; -1 for a category without axes.</summary>
        public static int? GetNumberOfInputAxes(this IApplicationPrimitiveDataType dataType) => dataType.Category.Value switch
        {
            "COM_AXIS" or "CURVE" => 1,
            "MAP" => 2,
            "CUBOID" => 3,
            "CUBE_4" => 4,
            "CUBE_5" => 5,
            _ => -1
        };

        /// <summary>
        /// Checks that the internal limits of the data type's constraint lie within the range of the base type
        /// (BaseTypeEncoding 2C: signed, IEEE754: floating point, other: unsigned; where its size is known).
        /// </summary>
        public static void CheckDataConstrFitsBaseType(this IApplicationPrimitiveDataType dataType, ISwBaseType baseType, IList<RawMessage> messages)
        {
            IDataConstr constr = dataType.GetDataConstr();
            uint? size = baseType.BaseTypeSize.Value;
            if (constr == null || !size.HasValue || size.Value == 0 || size.Value > 64 || baseType.BaseTypeEncoding.Value == "IEEE754")
            {
                return;
            }
            bool signed = baseType.BaseTypeEncoding.Value == "2C";
            double min = signed ? -System.Math.Pow(2, size.Value - 1) : 0;
            double max = signed ? System.Math.Pow(2, size.Value - 1) - 1 : System.Math.Pow(2, size.Value) - 1;
            double? lower = constr.ResultingStrongestInternalMin(dataType.GetCompuMethod());
            double? upper = constr.ResultingStrongestInternalMax(dataType.GetCompuMethod());
            if (lower < min || upper > max)
            {
                var culture = System.Globalization.CultureInfo.InvariantCulture;
                messages.Add(HostMessages.Create(6, Severity.Error, dataType, baseType, (lower?.ToString(culture) ?? "-INF") + ".." + (upper?.ToString(culture) ?? "INF"),
                    min.ToString(culture) + ".." + max.ToString(culture)));
            }
        }

        extension(IDataConstr constr)
        {
            /// <summary>The strongest (greatest) physical lower limit of the constraint's rules.</summary>
            public ILimitValueVariationPoint StrongestPhysMin => Strongest(constr, p => p?.LowerLimit.Value, false);

            /// <summary>The strongest (smallest) physical upper limit of the constraint's rules.</summary>
            public ILimitValueVariationPoint StrongestPhysMax => Strongest(constr, p => p?.UpperLimit.Value, true);
        }

        extension(IApplicationPrimitiveDataType dataType)
        {
            /// <summary>The compu method of the data type's SwDataDefProps.</summary>
            public ICompuMethod CompuMethod => dataType.GetCompuMethod();

            /// <summary>The data constraint of the data type's SwDataDefProps.</summary>
            public IDataConstr DataConstr => dataType.GetDataConstr();

            /// <summary>The record layout of the data type's SwDataDefProps.</summary>
            public ISwRecordLayout RecordLayout => dataType.GetSwDataDefProps()?.SwRecordLayoutRef.Value;

            /// <summary>The data type of the values of the data type's value axis (SwDataDefProps valueAxisDataType).</summary>
            public IApplicationPrimitiveDataType ValueAxisDataType => dataType.GetSwDataDefProps()?.ValueAxisDataTypeRef.Value;
        }

        extension(IApplicationArrayDataType array)
        {
            /// <summary>The array size semantics of the array's element.</summary>
            public ArraySizeSemanticsEnum ArraySizeSemantics => array.Element.Value?.ArraySizeSemantics.Value ?? ArraySizeSemanticsEnum.NOTSET;

            /// <summary>The array size handling of the array's element.</summary>
            public ArraySizeHandlingEnum ArraySizeHandling => array.Element.Value?.ArraySizeHandling.Value ?? ArraySizeHandlingEnum.NONE;

            /// <summary>The maximum number of elements of the array's element.</summary>
            public IPositiveIntegerValueVariationPoint MaxNumberOfElements => array.Element.Value?.MaxNumberOfElements.Value;

            /// <summary>The type of the array's element.</summary>
            public IApplicationDataType ElementTypeTRef => array.Element.Value?.TypeTref.Value;
        }
    }
}
