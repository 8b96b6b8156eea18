// Stand-in for SystemDesk's API: the members of the domain-model interfaces and the host helpers that the
// rules on data prototypes call. Helpers compute their answers from the model, following
// AUTOSAR's meaning of their names. Not the real domain model.
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Constraints;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.VariantHandling;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.SwDataDefProps;

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary
{
    public partial interface ISwDataDefPropsContent
    {
        IValue<SwCalibrationAccessEnum> SwCalibrationAccess { get; }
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
    }

    public partial interface IVariableDataPrototype : IAutosarDataPrototype
    {
    }

    public partial interface IParameterDataPrototype : IAutosarDataPrototype
    {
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

        /// <summary>The SwDataDefProps that result for the data prototype: its own over those that result for its type.</summary>
        public static ISwDataDefPropsHelper GetResultingSwDataDefProps(this IAutosarDataPrototype prototype)
        {
            ISwDataDefPropsHelper helper = prototype.TypeTref.Value?.GetResultingSwDataDefProps() ?? Element.Create<ISwDataDefPropsHelper>();
            helper.AddValues(prototype.GetSwDataDefProps(), prototype);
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

    public partial interface INvDataInterface : IPortInterface
    {
    }

    public partial interface IParameterInterface : IPortInterface
    {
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
    }
}


namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Constraints
{
    public partial interface IDataConstrRule
    {
    }

    public static class DataConstrRuleExtensions
    {
        /// <summary>The rule of the lowest constraint level (a rule without a level counts as level 0); null without rules.</summary>
        public static IDataConstrRule GetLowestLevelRule(this IDataConstr constr) =>
            constr.DataConstrRules.OrderBy(rule => rule.ConstrLevel.Value ?? 0).FirstOrDefault();

        /// <summary>The limit's value (no variant binding in the stand-in).</summary>
        public static double? CalculatedValue(this ILimitValueVariationPoint value, IList<RawMessage> messages, object bindingData) => value.CalculatedValue();
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype
{
    public partial interface IAutosarDataType : IHasSwDataDefProps
    {
    }

    public partial interface IVariableDataPrototype
    {
        IValue<IValueSpecification> InitValue { get; }
    }

    public partial interface IParameterDataPrototype
    {
        IValue<IValueSpecification> InitValue { get; }
    }

    public static class DataPrototypeInitValueExtensions
    {
        /// <summary>The init value of a variable or parameter data prototype (null for other prototypes or where none is set).</summary>
        public static IValueSpecification GetInitValue(this IAutosarDataPrototype prototype) => prototype switch
        {
            IVariableDataPrototype variable => variable.InitValue.Value,
            IParameterDataPrototype parameter => parameter.InitValue.Value,
            _ => null
        };
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants
{
    public partial interface IApplicationValueSpecification : IValueSpecification
    {
    }

    public partial interface INvProvideComSpec : SWComponentTemplate.Communication.IPPortComSpec
    {
        IValue<IVariableDataPrototype> VariableRef { get; }
        IValue<IValueSpecification> RamBlockInitValue { get; }
        IValue<IValueSpecification> RomBlockInitValue { get; }
    }

    public partial interface IParameterProvideComSpec : SWComponentTemplate.Communication.IPPortComSpec
    {
        IValue<IParameterDataPrototype> ParameterRef { get; }
        IValue<IValueSpecification> InitValue { get; }
    }

    public static class ValueSpecificationExtensions
    {
        /// <summary>The value that a value specification finally stands for: a constant reference's constant's value (followed); null for a loop.</summary>
        public static IValueSpecification GetResultingValue(this IValueSpecification value)
        {
            var visited = new HashSet<IValueSpecification>();
            while (value is IConstantReference reference)
            {
                if (!visited.Add(value))
                {
                    return null;
                }
                value = reference.ConstantRef.Value?.ValueSpec.Value;
            }
            return value;
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication
{
    public partial interface IPPortComSpec : IPortComSpec
    {
    }

    public partial interface IRPortComSpec : IPortComSpec
    {
    }

    public partial interface ISenderComSpec : IPPortComSpec
    {
    }

    public partial interface INonqueuedSenderComSpec : ISenderComSpec
    {
        IValue<IValueSpecification> InitValue { get; }
    }

    public partial interface IReceiverComSpec : IRPortComSpec
    {
    }

    public partial interface INonqueuedReceiverComSpec : IReceiverComSpec
    {
        IValue<IValueSpecification> InitValue { get; }
    }

    public partial interface IParameterRequireComSpec : IRPortComSpec
    {
        IValue<IParameterDataPrototype> ParameterRef { get; }
        IValue<IValueSpecification> InitValue { get; }
    }

    public partial interface INvRequireComSpec : IRPortComSpec
    {
        IValue<IVariableDataPrototype> VariableRef { get; }
        IValue<IValueSpecification> InitValue { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior
{
    public partial interface IPortDefinedArgumentValue
    {
        IValue<IValueSpecification> Value { get; }
    }
}

namespace torneTec.SystemDesk.Core
{
    public static class RawMessageExtensions
    {
        /// <summary>Adds the messages as children of the message; returns the message.</summary>
        public static RawMessage AddChildren(this RawMessage message, IEnumerable<RawMessage> children)
        {
            message.AddChilds(children);
            return message;
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
    /// <summary>
    /// The host's check that a value specification has the structure of a data type (AUTOSAR's rules for
    /// init values): a primitive type takes a numerical, text or application value, an array (ARRAY) an array
    /// value of at most its size (fewer elements: a warning), a record (STRUCTURE) a record value with one field
    /// per element; elements and fields are checked against their types, constant references and TYPE_REFERENCEs
    /// are followed. Host messages (domain DomainModel): 10 reference to no value, 11 wrong kind of value (found,
    /// expected), 12 more array elements than the size (found, size), 13 fewer array elements than the size (found,
    /// size), 14 wrong number of record fields (found, expected), 15 the errors (children), 16 the warnings (children).
    /// </summary>
    public static class ValueStructureCheck
    {
        /// <summary>Checks the value against the type; the errors in the result, the warnings in <paramref name="warnings"/>.</summary>
        public static ElementCheckResult CheckConstantValueStructure(this IAutosarDataType dataType, IValueSpecification value, out ElementCheckResult warnings,
            ISwDataDefPropsHelper resultingProps = null)
        {
            var errors = new List<RawMessage>();
            var warningMessages = new List<RawMessage>();
            Check(dataType, value, errors, warningMessages);
            warnings = Collect(16, Severity.Warning, dataType, value, warningMessages);
            return Collect(15, Severity.Error, dataType, value, errors);
        }

        internal static ElementCheckResult Collect(int code, Severity severity, IBaseElement dataType, IBaseElement value, List<RawMessage> messages)
        {
            if (messages.Count == 0)
            {
                return default;
            }
            return new ElementCheckResult(messages.Count == 1 && severity == Severity.Error ? messages[0]
                : HostMessages.Create(code, severity, dataType, value).AddChildren(messages));
        }

        internal static void Check(IBaseElement type, IValueSpecification value, List<RawMessage> errors, List<RawMessage> warnings)
        {
            IValueSpecification resolved = value.GetResultingValue();
            if (resolved == null)
            {
                errors.Add(HostMessages.Create(10, Severity.Error, type, value));
                return;
            }
            if (type is IImplementationDataTypeContent content)
            {
                type = content.ResolveTypeReference();
            }
            switch (type)
            {
                case IApplicationArrayDataType array:
                    CheckArray(array, resolved, array.MaxNumberOfElements.CalculatedValue(), array.ElementTypeTRef, errors, warnings);
                    break;
                case IApplicationRecordDataType record:
                    CheckRecord(record, resolved, record.Elements.Select(e => (IBaseElement)e.TypeTref.Value).ToList(), errors, warnings);
                    break;
                case IImplementationDataTypeContent idt when idt.Category.Value == IdtCategoryStrings.Array:
                    IImplementationDataTypeElement element = idt.GetArrayElement();
                    CheckArray(idt, resolved, idt.GetEffectiveArraySize().CalculatedValue(), element, errors, warnings);
                    break;
                case IImplementationDataTypeContent idt when idt.Category.Value == "STRUCTURE":
                    CheckRecord(idt, resolved, idt.SubElements.Cast<IBaseElement>().ToList(), errors, warnings);
                    break;
                case null:
                    break;
                default:
                    if (!(resolved is INumericalValueSpecification || resolved is ITextValueSpecification || resolved is IApplicationValueSpecification))
                    {
                        errors.Add(HostMessages.Create(11, Severity.Error, type, resolved, Kind(resolved), "primitive value"));
                    }
                    break;
            }
        }

        private static void CheckArray(IBaseElement type, IValueSpecification value, uint? size, IBaseElement elementType, List<RawMessage> errors, List<RawMessage> warnings)
        {
            if (!(value is IArrayValueSpecification array))
            {
                errors.Add(HostMessages.Create(11, Severity.Error, type, value, Kind(value), "ArrayValueSpecification"));
                return;
            }
            if (size.HasValue && array.Elements.Count > size.Value)
            {
                errors.Add(HostMessages.Create(12, Severity.Error, type, value, array.Elements.Count.ToString(), size.ToString()));
            }
            else if (size.HasValue && array.Elements.Count < size.Value)
            {
                warnings.Add(HostMessages.Create(13, Severity.Warning, type, value, array.Elements.Count.ToString(), size.ToString()));
            }
            foreach (IValueSpecification element in array.Elements.Where(e => elementType != null))
            {
                Check(elementType, element, errors, warnings);
            }
        }

        private static void CheckRecord(IBaseElement type, IValueSpecification value, List<IBaseElement> elementTypes, List<RawMessage> errors, List<RawMessage> warnings)
        {
            if (!(value is IRecordValueSpecification record))
            {
                errors.Add(HostMessages.Create(11, Severity.Error, type, value, Kind(value), "RecordValueSpecification"));
                return;
            }
            if (record.Fields.Count != elementTypes.Count)
            {
                errors.Add(HostMessages.Create(14, Severity.Error, type, value, record.Fields.Count.ToString(), elementTypes.Count.ToString()));
                return;
            }
            for (int index = 0; index < elementTypes.Count; index++)
            {
                if (elementTypes[index] != null)
                {
                    Check(elementTypes[index], record.Fields[index], errors, warnings);
                }
            }
        }

        private static string Kind(IValueSpecification value) => Element.InterfaceOf(value).Name.Substring(1);
    }
}
