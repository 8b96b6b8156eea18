// Stand-in for SystemDesk's API: the members of the domain-model interfaces, the enums and the host
// helpers that the rules on communication specifications call. Helpers compute their answer
// from the model, with the AUTOSAR meaning of their names. Not the real domain model.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CompuMethods;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.SwDataDefProps;

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication
{
    /// <summary>What the RTE does with a value out of the data element's range.</summary>
    public enum HandleOutOfRangeEnum
    {
        NOTSET, DEFAULT, ESCAPE, INVALID, NONE, NOT_AVAILABLE, UNINIT_OF_DATA_RECEIVED, ZERO
    }

    /// <summary>Whether the RTE reports that a received value was out of range.</summary>
    public enum HandleOutOfRangeStatusEnum
    {
        NOTSET, INDICATE
    }

    public partial interface IPPortComSpec : IPortComSpec
    {
    }

    public partial interface IRPortComSpec : IPortComSpec
    {
    }

    public partial interface ISenderComSpec : IPPortComSpec
    {
        IValue<HandleOutOfRangeEnum> HandleOutOfRange { get; }
    }

    public partial interface IQueuedSenderComSpec : ISenderComSpec
    {
    }

    public partial interface INonqueuedSenderComSpec : ISenderComSpec
    {
    }

    /// <summary>The request of a sender com spec for an acknowledgement of the transmission, with its timeout.</summary>
    public partial interface ITransmissionAcknowledgementRequest : IBaseElement
    {
    }

    public partial interface IReceiverComSpec : IRPortComSpec
    {
        IValue<HandleOutOfRangeEnum> HandleOutOfRange { get; }
        IValue<IVariableAccess> ReplaceWith { get; }
    }

    public partial interface INonqueuedReceiverComSpec : IReceiverComSpec
    {
        IValue<bool?> EnableUpdate { get; }
    }

    public partial interface IQueuedReceiverComSpec : IReceiverComSpec
    {
        IValue<uint?> QueueLength { get; }
        IValue<HandleOutOfRangeStatusEnum> HandleOutOfRangeStatus { get; }
    }

    public partial interface IServerComSpec : IPPortComSpec
    {
    }

    public partial interface IModeSwitchSenderComSpec : IPPortComSpec
    {
        IValue<uint?> QueueLength { get; }
    }

    public static class PortComSpecExtensions
    {
        /// <summary>
        /// The element of the port's interface that the com spec is for (data element, operation or mode group);
        /// null where it refers to none or to an element of another interface.
        /// </summary>
        public static IBaseElement RelatedInterfaceElement(this IPortComSpec comSpec)
        {
            IBaseElement element = comSpec switch
            {
                ISenderComSpec sender => sender.DataElementRef.Value,
                IReceiverComSpec receiver => receiver.DataElementRef.Value,
                IServerComSpec server => server.OperationRef.Value,
                IModeSwitchSenderComSpec modeSwitch => modeSwitch.ModeGroupRef.Value,
                _ => null
            };
            IPortInterface portInterface = (comSpec.Owner as IPortPrototype)?.GetInterface();
            return element != null && portInterface != null && element.Owner == portInterface ? element : null;
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components
{
    public partial interface IAbstractProvidedPortPrototype : IPortPrototype, IContextPPortRef
    {
    }

    /// <summary>The host's access to the com specs of a port and their conversions.</summary>
    public static class PortComSpecsExtensions
    {
        /// <summary>The provided com specs of the port; null for a port that provides nothing.</summary>
        public static IEnumerable<IPPortComSpec> GetProvidedComSpecs(this IPortPrototype port) => (port as IAbstractProvidedPortPrototype)?.ProvidedComSpecs;

        /// <summary>The required com specs of the port; null for a port that requires nothing.</summary>
        public static IEnumerable<IRPortComSpec> GetRequiredComSpecs(this IPortPrototype port) => (port as IContextRPortRef)?.RequiredComSpecs;

        public static void QueuedToNonQueuedSenderComSpec(this IPortPrototype port, IQueuedSenderComSpec source) =>
            Replace(((IAbstractProvidedPortPrototype)port).ProvidedComSpecs, source, CopySender<INonqueuedSenderComSpec>(source));

        public static void NonqueuedToQueuedSenderComSpec(this IPortPrototype port, INonqueuedSenderComSpec source) =>
            Replace(((IAbstractProvidedPortPrototype)port).ProvidedComSpecs, source, CopySender<IQueuedSenderComSpec>(source));

        public static void QueuedToNonQueuedReceiverComSpec(this IPortPrototype port, IQueuedReceiverComSpec source) =>
            Replace(((IContextRPortRef)port).RequiredComSpecs, source, CopyReceiver<INonqueuedReceiverComSpec>(source));

        public static void NonqueuedToQueuedReceiverComSpec(this IPortPrototype port, INonqueuedReceiverComSpec source) =>
            Replace(((IContextRPortRef)port).RequiredComSpecs, source, CopyReceiver<IQueuedReceiverComSpec>(source));

        // The new com spec takes the data element and the settings that both kinds have.
        private static T CopySender<T>(ISenderComSpec source) where T : ISenderComSpec
        {
            T target = Element.Create<T>();
            target.DataElementRef.Value = source.DataElementRef.Value;
            target.HandleOutOfRange.Value = source.HandleOutOfRange.Value;
            target.TransmissionAcknowledge.Value = source.TransmissionAcknowledge.Value;
            return target;
        }

        private static T CopyReceiver<T>(IReceiverComSpec source) where T : IReceiverComSpec
        {
            T target = Element.Create<T>();
            target.DataElementRef.Value = source.DataElementRef.Value;
            target.HandleOutOfRange.Value = source.HandleOutOfRange.Value;
            target.ReplaceWith.Value = source.ReplaceWith.Value;
            return target;
        }

        private static void Replace<T>(IList<T> comSpecs, T source, T target) where T : IBaseElement
        {
            ((Element)(object)target).ShortName.Value = Element.NameOf(source);
            comSpecs.Insert(comSpecs.IndexOf(source) + 1, target);
            comSpecs.Remove(source);
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface
{
    /// <summary>A port that can be the context R port of an instance reference: a required port.</summary>
    public partial interface IContextRPortRef
    {
    }

    /// <summary>A port that can be the context P port of an instance reference: a provided port.</summary>
    public partial interface IContextPPortRef : IPortPrototype
    {
    }

    public partial interface IAbstractRequiredPortPrototype : IPortPrototype, IContextRPortRef
    {
    }

    public partial interface ISenderReceiverInterface : IPortInterface
    {
    }

    public partial interface IModeSwitchInterface : IPortInterface
    {
    }

    public partial interface IInvalidationPolicy
    {
    }

    public static class PortInterfaceExtensions
    {
        /// <summary>The invalidation policy that the interface sets for the data element; UNDEFINED where it sets none.</summary>
        public static HandleInvalidEnum GetInvalidationPolicy(this ISenderReceiverInterface portInterface, IVariableDataPrototype dataElement) =>
            portInterface.InvalidationPolicys.FirstOrDefault(p => p.DataElementRef.Value == dataElement)?.HandleInvalid.Value ?? HandleInvalidEnum.UNDEFINED;

        /// <summary>True for an interface of the classic platform, false for an adaptive one.</summary>
        public static bool IsClassic(this IPortInterface portInterface) => !(portInterface is IServiceInterface || portInterface is IPersistencyInterface);
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration
{
    public partial interface IPModeGroupInAtomicSwcInstanceRef : IModeGroupInAtomicSwcInstanceRef
    {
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

    public partial interface IApplicationCompositeElementDataPrototype : IDataPrototype
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary
{
    public partial interface ISwDataDefPropsConditional
    {
    }

}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior
{
    public partial interface ISwcInternalBehavior
    {
    }

    public partial interface IDataSendCompletedEvent : IRTEEvent
    {
    }

    public partial interface IDataWriteCompletedEvent : IRTEEvent
    {
    }

    public partial interface IModeSwitchedAckEvent : IRTEEvent
    {
    }

    public partial interface IModeSwitchPoint
    {
    }

    public partial interface IRunnableEntity
    {
    }

    public partial interface IVariableAccess
    {
    }

    public partial interface IAutosarVariableRef
    {
    }

    public partial interface IVariableInAtomicSWCTypeInstanceRef
    {
        IValue<IVariableDataPrototype> RootVariableDataPrototypeRef { get; }
    }

    public static class RunnableDataAccessExtensions
    {
        /// <summary>The runnable's explicit read access (dataReadAccess) to the data prototype; null where it has none.</summary>
        public static IVariableAccess GetDataReadAccessTargetDataPrototypeRef(this IRunnableEntity runnable, IDataPrototype dataPrototype) =>
            runnable.DataReadAccesss.FirstOrDefault(a => a.AccessedVariable.Value?.AutosarVariableIref.Value?.TargetDataPrototypeRef.Value == dataPrototype);
    }
}

namespace torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.SwDataDefProps
{
    /// <summary>The SwDataDefProps that result for a data prototype from all the levels that set them.</summary>
    public partial interface ISwDataDefPropsHelper
    {
        ICompuMethod CompuMethodRef { get; set; }
    }

    public static class ComponentSwDataDefPropsExtensions
    {
        /// <summary>
        /// The SwDataDefProps that result for the data prototype (of the component type's ports): those of its
        /// data type, over those of the implementation data types that its TYPE_REFERENCEs lead to, under the
        /// prototype's own (a nearer level wins).
        /// </summary>
        public static ISwDataDefPropsHelper GetResultingSwDataDefProps(this ISwComponentType componentType, IDataPrototype prototype)
        {
            var levels = new List<ISwDataDefPropsConditional> { prototype.GetSwDataDefProps() };
            var visited = new HashSet<IAutosarDataType>();
            for (IAutosarDataType type = (prototype as IAutosarDataPrototype)?.TypeTref.Value; type != null && visited.Add(type);
                type = type is IImplementationDataType idt && idt.Category.Value == "TYPE_REFERENCE" ? idt.GetSwDataDefProps()?.ImplementationDataTypeRef.Value : null)
            {
                levels.Add(type.GetSwDataDefProps());
            }
            var helper = Element.Create<ISwDataDefPropsHelper>();
            helper.InvalidValue = levels.Select(l => l?.InvalidValue.Value).FirstOrDefault(v => v != null);
            helper.CompuMethodRef = levels.Select(l => l?.CompuMethodRef.Value).FirstOrDefault(c => c != null);
            return helper;
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants
{
    public partial interface ITextValueSpecification : IValueSpecification
    {
    }

    /// <summary>The host's reading of value specifications.</summary>
    public static class ValueSpecificationScalarExtensions
    {
        /// <summary>
        /// The internal (coded) value that the value specification stands for: a number itself (a physical one,
        /// with <paramref name="physical"/>, through the inverse of a LINEAR compu method), a text through the
        /// texttable scale of the compu method that yields it (its lower limit), a constant reference through the
        /// constant's value; null for anything else.
        /// </summary>
        public static double? GetResultingInternalScalar(this IValueSpecification value, ICompuMethod compuMethod, bool physical)
        {
            var visited = new HashSet<IValueSpecification>();
            while (value is IConstantReference reference && visited.Add(value))
            {
                value = reference.ConstantRef.Value?.ValueSpec.Value;
            }
            switch (value)
            {
                case INumericalValueSpecification number when physical && compuMethod?.Category.Value == "LINEAR":
                    IList<ICompuScale> scales = compuMethod.CompuInternalToPhys.Value?.CompuScales;
                    ICompuRationalCoeffs coeffs = scales?.Count == 1 ? scales[0].CompuRationalCoeffs.Value : null;
                    IList<double> numerator = coeffs?.CompuNumerator.Value?.V;
                    IList<double> denominator = coeffs?.CompuDenominator.Value?.V;
                    return numerator?.Count == 2 && numerator[1] != 0 && denominator?.Count == 1 && number.Value.Value is double phys
                        ? (phys * denominator[0] - numerator[0]) / numerator[1] : null;
                case INumericalValueSpecification number:
                    return number.Value.Value;
                case ITextValueSpecification text:
                    return compuMethod?.CompuInternalToPhys.Value?.CompuScales
                        .FirstOrDefault(scale => scale.GetResultingSymbol() == text.Value.Value || scale.CompuConst.Value?.Vt.Value == text.Value.Value)
                        ?.LowerLimit.Value.CalculatedValue();
                default:
                    return null;
            }
        }

        /// <summary>The value specification as a text: a number, a quoted text, a constant's name, {elements} of arrays and records.</summary>
        public static string ReadableString(this IValueSpecification value) => value switch
        {
            INumericalValueSpecification number => number.Value.Value?.ToString(CultureInfo.InvariantCulture) ?? string.Empty,
            ITextValueSpecification text => "\"" + text.Value.Value + "\"",
            IConstantReference reference => reference.ConstantRef.Value == null ? string.Empty : Element.NameOf(reference.ConstantRef.Value),
            IArrayValueSpecification array => "{" + string.Join(", ", array.Elements.Select(ReadableString)) + "}",
            IRecordValueSpecification record => "{" + string.Join(", ", record.Fields.Select(ReadableString)) + "}",
            _ => string.Empty
        };
    }
}
