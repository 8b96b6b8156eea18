// Stand-in for SystemDesk's API: the members of the domain-model interfaces, the enums and the host
// helpers that the rules on ports, port interfaces, operations, mode groups and interface
// mappings call. Helpers compute their answers from the model, following AUTOSAR's meaning of their names.
using System;
using System.Collections.Generic;
using torneTec.SystemDesk.Core;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary
{
    public enum SwImplPolicyEnum
    {
        NOTSET, STANDARD, QUEUED, FIXED, CONST, MEASUREMENT_POINT, FIFO, EVENT,
        None = NOTSET, NULL = NOTSET, UNDEFINED = NOTSET,
        Standard = STANDARD, Queued = QUEUED, queued = QUEUED, SwImplPolicy_Queued = QUEUED, Fixed = FIXED, Const = CONST
    }

    public enum SwCalibrationAccessEnum
    {
        NOTSET, NO_ACCESS, READ_ONLY, READ_WRITE
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses
{
    /// <summary>Direction of an operation argument; INVALID while it is not set.</summary>
    public enum ArgumentDirectionEnum
    {
        INVALID, IN, INOUT, OUT
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration
{
    public partial interface IModeDeclarationGroup : IIdentifiable
    {
        IValue<IModeDeclaration> InitialModeRef { get; }
        IList<IModeTransition> ModeTransitions { get; }
    }

    public partial interface IModeTransition : IBaseElement
    {
        IValue<IModeDeclaration> EnteredModeRef { get; }
    }

    public partial interface IModeDeclarationGroupPrototype
    {
        IValue<SwCalibrationAccessEnum> SwCalibrationAccess { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.TriggerDeclaration
{
    public partial interface ITrigger
    {
        IValue<SwImplPolicyEnum> SwImplPolicy { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface
{
    public partial interface ISenderReceiverInterface
    {
        IList<IVariableDataPrototype> DataElements { get; }
        IList<IInvalidationPolicy> InvalidationPolicys { get; }
    }

    public partial interface IInvalidationPolicy
    {
        IValue<IVariableDataPrototype> DataElementRef { get; }
    }

    public partial interface IClientServerInterface : IPortInterface
    {
        IList<IClientServerOperation> Operations { get; }
        IList<IApplicationError> PossibleErrors { get; }
    }

    public partial interface IClientServerOperation
    {
        IList<IArgumentDataPrototype> Arguments { get; }
        IList<IApplicationError> PossibleErrorRefs { get; }
    }

    public partial interface IApplicationError
    {
        IValue<int?> ErrorCode { get; }
    }

    public partial interface IArgumentDataPrototype
    {
        IValue<ArgumentDirectionEnum> Direction { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
    public static class ElementListExtensions
    {
        /// <summary>Creates a new element of the list's element type and adds it as a child; with
        /// <paramref name="withName"/> it gets a short name unique among the list's elements.</summary>
        public static T AddNew<T>(this IList<T> list, bool withName = true) where T : IBaseElement
        {
            var element = (T)Element.Create(typeof(T));
            if (withName)
            {
                string stem = typeof(T).Name.Substring(1);
                string name = stem;
                for (int i = 1; list.Any(e => Element.NameOf(e) == name); i++)
                {
                    name = stem + "_" + i;
                }
                ((Element)(object)element).ShortName.Value = name;
            }
            list.Add(element);
            return element;
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.ApplicationAttributes
{
    public partial interface ISenderReceiverAnnotation : IBaseElement { }
    public partial interface IClientServerAnnotation : IBaseElement { }
    public partial interface IModePortAnnotation : IBaseElement { }
    public partial interface INvDataPortAnnotation : IBaseElement { }
    public partial interface ITriggerPortAnnotation : IBaseElement { }
    public partial interface IDelegatedPortAnnotation : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.ApplicationAttributes;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;

    public partial interface IPortPrototype
    {
        IList<ISenderReceiverAnnotation> SenderReceiverAnnotations { get; }
        IList<IClientServerAnnotation> ClientServerAnnotations { get; }
        IList<IModePortAnnotation> ModePortAnnotations { get; }
        IList<INvDataPortAnnotation> NvDataPortAnnotations { get; }
        IList<IParameterPortAnnotation> ParameterPortAnnotations { get; }
        IList<ITriggerPortAnnotation> TriggerPortAnnotations { get; }
        IValue<IDelegatedPortAnnotation> DelegatedPortAnnotation { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;

    public partial interface IDataInterface : IPortInterface
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;

    public partial interface ISenderReceiverInterface : IDataInterface
    {
    }

    public partial interface INvDataInterface : IDataInterface
    {
    }

    public partial interface IParameterInterface : IDataInterface
    {
    }

    public partial interface IModeSwitchInterface : IPortInterface
    {
    }

    public partial interface ITriggerInterface : IPortInterface
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.PortInterface
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;

    public partial interface IPersistencyInterface : IPortInterface
    {
    }

    public partial interface IServiceInterface : IPortInterface
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.ApplicationStructure
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;

    public partial interface IAdaptiveApplicationSwComponentType : ISwComponentType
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

    public partial interface IParameterDataPrototype : IAutosarDataPrototype
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;

    public partial interface IArgumentDataPrototype : IAutosarDataPrototype
    {
    }

    public partial interface IPortInterfaceMapping : IIdentifiable
    {
    }

    public partial interface IDataPrototypeMapping
    {
        IValue<IAutosarDataPrototype> FirstDataPrototypeRef { get; }
        IValue<IAutosarDataPrototype> SecondDataPrototypeRef { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;

    public partial interface IVariableAndParameterInterfaceMapping : IPortInterfaceMapping
    {
        IList<IDataPrototypeMapping> DataMappings { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Types
{
    /// <summary>What the root data prototype of an instance reference into a port interface may point to:
    /// an AUTOSAR data prototype.</summary>
    public partial interface IRootDataPrototypeRef
    {
    }

    public partial interface IApplicationCompositeElementInPortInterfaceInstanceRef
    {
        IValue<IRootDataPrototypeRef> RootDataPrototypeRef { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype
{
    public partial interface IAutosarDataPrototype : CommonStructure.Types.IRootDataPrototypeRef
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface
{
    public partial interface IParameterInterface
    {
        IList<IParameterDataPrototype> Parameters { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface
{
    /// <summary>Maps the values of a text table of one data prototype to those of another.</summary>
    public partial interface ITextTableMapping : IBaseElement
    {
    }

    public partial interface IDataPrototypeMapping
    {
        IList<ITextTableMapping> TextTableMappings { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
    public static class DataPrototypeCompuMethodHelper
    {
        /// <summary>The computation method of a data prototype's type: the one its type's SwDataDefProps name,
        /// following type references of implementation data types; null where there is none.</summary>
        public static ICompuMethod GetDataTypeCompuMethod(this IAutosarDataPrototype prototype)
        {
            var seen = new HashSet<IAutosarDataType>();
            for (IAutosarDataType type = prototype.TypeTref.Value; type != null && seen.Add(type);)
            {
                ISwDataDefPropsConditional props = type.SwDataDefProps.Value?.GetConditional();
                if (props?.CompuMethodRef.Value != null)
                {
                    return props.CompuMethodRef.Value;
                }
                type = props?.ImplementationDataTypeRef.Value;
            }
            return null;
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.Exceptions
{
    /// <summary>The host's report of a port that breaks [constr_1200]: a port of a parameter software component
    /// type must be a P port typed by a parameter interface.</summary>
    public class Constr1200Exception : Exception
    {
        public Constr1200Exception(string message) : base(message)
        {
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.ApplicationStructure;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
    using torneTec.SystemDesk.DomainModel.Exceptions;
    using AdaptiveInterfaces = torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.PortInterface;

    /// <summary>
    /// The host's own check of a port: is its port interface allowed for the kind of software component type
    /// that owns it? The messages are the host's (domain DomainModel): 801 an NV block software component type
    /// may only have ports typed by NV data, client/server or mode switch interfaces; 802 a classic software
    /// component type must not have ports typed by adaptive service or persistency interfaces. A port of a
    /// parameter software component type that is not a P port typed by a parameter interface fails with a
    /// <see cref="Constr1200Exception"/>.
    /// </summary>
    public static class PortPrototypeCheck
    {
        public static ElementCheckResult CheckThis(this IPortPrototype port)
        {
            IPortInterface portInterface = port.GetInterface();
            if (portInterface == null)
            {
                return default;
            }
            switch (port.Owner)
            {
                case IParameterSwComponentType _ when !(port is IPPortPrototype && portInterface is IParameterInterface):
                    ElementNameHelper.GetMessageInfos(port, out string name, out string type);
                    return new ElementCheckResult(null, new Constr1200Exception($"[constr_1200] {type} {name} of a parameter software component type must be a P port typed by a parameter interface."));
                case INvBlockSwComponentType _ when !(portInterface is INvDataInterface || portInterface is IClientServerInterface || portInterface is IModeSwitchInterface):
                    return new ElementCheckResult(HostMessages.Create(801, Core.Severity.Error, port, portInterface, portInterface.ElementType));
                case ISwComponentType _ when !(port.Owner is IAdaptiveApplicationSwComponentType)
                        && (portInterface is AdaptiveInterfaces.IServiceInterface || portInterface is AdaptiveInterfaces.IPersistencyInterface):
                    return new ElementCheckResult(HostMessages.Create(802, Core.Severity.Error, port, portInterface, portInterface.ElementType));
                default:
                    return default;
            }
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Types
{
    public partial interface IApplicationCompositeElementInPortInterfaceInstanceRef
    {
        IList<IApplicationCompositeElementDataPrototype> ContextDataPrototypeRefs { get; }
        IValue<IApplicationCompositeElementDataPrototype> TargetDataPrototypeRef { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Types;

    public partial interface IDataPrototypeMapping
    {
        IList<ISubElementMapping> SubElementMappings { get; }
    }

    public partial interface ISubElementMapping
    {
        IList<ISubElementRef> FirstElements { get; }
        IList<ISubElementRef> SecondElements { get; }
    }

    /// <summary>A sub-element reference into an application composite data type: an instance reference from the
    /// root data prototype through context elements to the target element.</summary>
    public partial interface IApplicationCompositeDataTypeSubElementRef : ISubElementRef
    {
        IValue<IApplicationCompositeElementInPortInterfaceInstanceRef> ApplicationCompositeElementIref { get; }
    }

    /// <summary>
    /// The host's check of a sub-element reference against the data prototype it must lie in. Its messages
    /// (domain DomainModel): 803 the reference does not reach a target element; 804 its root is another data
    /// prototype; 805 an element on its path is not an element of the type reached so far.
    /// </summary>
    public static class SubElementRefHelper
    {
        public static RawMessage CheckConsistency(this ISubElementRef subElementRef, IAutosarDataPrototype dataPrototype)
        {
            IApplicationCompositeElementInPortInterfaceInstanceRef iref = (subElementRef as IApplicationCompositeDataTypeSubElementRef)?.ApplicationCompositeElementIref.Value;
            if (iref?.TargetDataPrototypeRef.Value == null)
            {
                return HostMessages.Create(803, Severity.Error, subElementRef, dataPrototype);
            }
            IRootDataPrototypeRef root = iref.RootDataPrototypeRef.Value;
            if (root != null && root != dataPrototype)
            {
                return HostMessages.Create(804, Severity.Error, subElementRef, dataPrototype, Element.NameOf(root));
            }
            IAutosarDataType type = dataPrototype?.TypeTref.Value;
            foreach (IApplicationCompositeElementDataPrototype element in iref.ContextDataPrototypeRefs.Append(iref.TargetDataPrototypeRef.Value))
            {
                bool isElement = type is IApplicationRecordDataType record ? record.Elements.Contains(element)
                    : type is IApplicationArrayDataType array && array.Element.Value == element;
                if (!isElement)
                {
                    return HostMessages.Create(805, Severity.Error, element, type);
                }
                type = element.TypeTref.Value;
            }
            return null;
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;

    public partial interface IEcuConfiguration
    {
        /// <summary>The port interface mappings that the ECU configuration applies.</summary>
        IValue<IPortInterfaceMappingSet> PortInterfaceMappingSetRef { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;

    public partial interface IPortInterfaceMappingSet : IIdentifiable
    {
        IList<IPortInterfaceMapping> PortInterfaceMappings { get; }
    }

    /// <summary>
    /// The host's check of a port interface mapping on its own, without the ports it is used for. Its messages
    /// (domain DomainModel): 806 a data prototype mapping lacks its first or second data prototype; 807 the
    /// first (or second) data prototypes of the mapping belong to more than one port interface; 808 a data
    /// prototype is mapped more than once on the same side.
    /// </summary>
    public static class PortInterfaceMappingCheck
    {
        public static void CheckStandaloneConsistency(this IPortInterfaceMapping mapping, IList<RawMessage> results)
        {
            if (!(mapping is IVariableAndParameterInterfaceMapping dataMapping))
            {
                return;
            }
            foreach (IDataPrototypeMapping incomplete in dataMapping.DataMappings.Where(m => m.FirstDataPrototypeRef.Value == null || m.SecondDataPrototypeRef.Value == null))
            {
                results.Add(HostMessages.Create(806, Severity.Error, mapping, incomplete));
            }
            CheckSide(mapping, dataMapping.DataMappings.Select(m => m.FirstDataPrototypeRef.Value), "first", results);
            CheckSide(mapping, dataMapping.DataMappings.Select(m => m.SecondDataPrototypeRef.Value), "second", results);
        }

        private static void CheckSide(IPortInterfaceMapping mapping, IEnumerable<IAutosarDataPrototype> prototypes, string side, IList<RawMessage> results)
        {
            List<IAutosarDataPrototype> mapped = prototypes.Where(p => p != null).ToList();
            List<IBaseElement> interfaces = mapped.Select(p => p.Owner).Distinct().ToList();
            if (interfaces.Count > 1)
            {
                results.Add(HostMessages.Create(807, Severity.Error, interfaces[0], interfaces[1], side));
            }
            foreach (IAutosarDataPrototype twice in mapped.GroupBy(p => p).Where(g => g.Count() > 1).Select(g => g.Key))
            {
                results.Add(HostMessages.Create(808, Severity.Error, mapping, twice, side));
            }
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;

    public partial interface IQueuedSenderComSpec : ISenderComSpec
    {
    }

    public partial interface INonqueuedSenderComSpec : ISenderComSpec
    {
    }

    public partial interface IReceiverComSpec : IRPortComSpec
    {
        IValue<IAutosarDataPrototype> DataElementRef { get; }
    }

    public partial interface INonqueuedReceiverComSpec : IReceiverComSpec
    {
    }

    public partial interface IQueuedReceiverComSpec : IReceiverComSpec
    {
    }

    public partial interface IClientComSpec : IRPortComSpec
    {
        IValue<IClientServerOperation> OperationRef { get; }
    }

    public partial interface IModeSwitchSenderComSpec : IPPortComSpec
    {
        IValue<IModeDeclarationGroupPrototype> ModeGroupRef { get; }
    }

    public partial interface IModeSwitchReceiverComSpec : IRPortComSpec
    {
        IValue<IModeDeclarationGroupPrototype> ModeGroupRef { get; }
    }

    public partial interface IParameterRequireComSpec : IRPortComSpec
    {
    }

    public partial interface INvRequireComSpec : IRPortComSpec
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;

    public partial interface IParameterProvideComSpec : IPPortComSpec
    {
    }

    public partial interface INvProvideComSpec : IPPortComSpec
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface
{
    public partial interface IModeSwitchInterface : IPortInterface
    {
        IValue<IModeDeclarationGroupPrototype> ModeGroup { get; }
    }

    public partial interface INvDataInterface : IPortInterface
    {
        IList<IVariableDataPrototype> NvDatas { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;

    /// <summary>
    /// The host's check of the com specs of a port against its port interface, and its clean-up. Its messages
    /// (domain DomainModel): 809 the kind of a com spec does not fit the kind of the port interface; 810 a com
    /// spec names no element of the port interface; 811 a second com spec for the same element.
    /// </summary>
    public static class PortComSpecHelper
    {
        /// <summary>Adds a message for each com spec of the port that does not fit its interface; true where there is one.</summary>
        public static bool ContainsInvalidComSpecs(this IPortPrototype port, List<RawMessage> messages)
        {
            List<KeyValuePair<IBaseElement, RawMessage>> invalid = InvalidComSpecs(port);
            messages.AddRange(invalid.Select(i => i.Value));
            return invalid.Count > 0;
        }

        /// <summary>Deletes the com specs of the port that do not fit its interface; true where it deleted one.</summary>
        public static bool TryCleanupComSpecs(this IPortPrototype port)
        {
            List<KeyValuePair<IBaseElement, RawMessage>> invalid = InvalidComSpecs(port);
            foreach (IBaseElement comSpec in invalid.Select(i => i.Key))
            {
                comSpec.Delete();
            }
            return invalid.Count > 0;
        }

        private static List<KeyValuePair<IBaseElement, RawMessage>> InvalidComSpecs(IPortPrototype port)
        {
            var invalid = new List<KeyValuePair<IBaseElement, RawMessage>>();
            IPortInterface portInterface = port.GetInterface();
            if (portInterface == null)
            {
                return invalid;
            }
            var sides = new List<IEnumerable<IBaseElement>>();
            if (port is IAbstractProvidedPortPrototype provided)
            {
                sides.Add(provided.ProvidedComSpecs.Cast<IBaseElement>());
            }
            if (port is IAbstractRequiredPortPrototype required)
            {
                sides.Add(required.RequiredComSpecs.Cast<IBaseElement>());
            }
            foreach (IEnumerable<IBaseElement> side in sides)
            {
                var seen = new HashSet<IBaseElement>();
                foreach (IBaseElement comSpec in side.ToList())
                {
                    RawMessage message;
                    IBaseElement element = ElementOf(comSpec, portInterface, out bool fits, out bool named);
                    if (!fits)
                    {
                        message = HostMessages.Create(809, Severity.Error, comSpec, portInterface, portInterface.ElementType);
                    }
                    else if (named && (element == null || !ElementsOf(portInterface).Contains(element)))
                    {
                        message = HostMessages.Create(810, Severity.Error, comSpec, portInterface);
                    }
                    else if (named && !seen.Add(element))
                    {
                        message = HostMessages.Create(811, Severity.Error, comSpec, element);
                    }
                    else
                    {
                        continue;
                    }
                    invalid.Add(new KeyValuePair<IBaseElement, RawMessage>(comSpec, message));
                }
            }
            return invalid;
        }

        /// <summary>The interface element that a com spec is for; <paramref name="fits"/> tells whether the kind of
        /// the com spec fits the kind of the interface, <paramref name="named"/> whether the com spec names its element
        /// (parameter and NV com specs are checked by kind only).</summary>
        private static IBaseElement ElementOf(IBaseElement comSpec, IPortInterface portInterface, out bool fits, out bool named)
        {
            named = true;
            bool dataInterface = portInterface is ISenderReceiverInterface || portInterface is INvDataInterface;
            switch (comSpec)
            {
                case ISenderComSpec sender:
                    fits = dataInterface;
                    return sender.DataElementRef.Value;
                case IReceiverComSpec receiver:
                    fits = dataInterface;
                    return receiver.DataElementRef.Value;
                case IServerComSpec server:
                    fits = portInterface is IClientServerInterface;
                    return server.OperationRef.Value;
                case IClientComSpec client:
                    fits = portInterface is IClientServerInterface;
                    return client.OperationRef.Value;
                case IModeSwitchSenderComSpec modeSender:
                    fits = portInterface is IModeSwitchInterface;
                    return modeSender.ModeGroupRef.Value;
                case IModeSwitchReceiverComSpec modeReceiver:
                    fits = portInterface is IModeSwitchInterface;
                    return modeReceiver.ModeGroupRef.Value;
                case IParameterProvideComSpec _:
                case IParameterRequireComSpec _:
                    fits = portInterface is IParameterInterface;
                    named = false;
                    return null;
                case INvProvideComSpec _:
                case INvRequireComSpec _:
                    fits = portInterface is INvDataInterface;
                    named = false;
                    return null;
                default:
                    fits = false;
                    return null;
            }
        }

        private static IEnumerable<IBaseElement> ElementsOf(IPortInterface portInterface) => portInterface switch
        {
            ISenderReceiverInterface sr => sr.DataElements,
            INvDataInterface nv => nv.NvDatas,
            IParameterInterface parameter => parameter.Parameters,
            IClientServerInterface cs => cs.Operations,
            IModeSwitchInterface ms => new IBaseElement[] { ms.ModeGroup.Value }.Where(g => g != null),
            _ => Enumerable.Empty<IBaseElement>(),
        };
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;

    public static class DataInterfaceExtensions
    {
        /// <summary>The data elements of a data interface: the data elements of a sender/receiver interface, the NV
        /// data of an NV data interface, the parameters of a parameter interface.</summary>
        public static IEnumerable<IAutosarDataPrototype> GetDataInterfaceElements(this IDataInterface dataInterface) => dataInterface switch
        {
            ISenderReceiverInterface senderReceiver => senderReceiver.DataElements,
            INvDataInterface nvData => nvData.NvDatas,
            IParameterInterface parameters => parameters.Parameters,
            _ => Enumerable.Empty<IAutosarDataPrototype>(),
        };
    }

    /// <summary>The two ends of a connector. Left: provider (assembly), outer port (delegation), provided outer port
    /// (pass-through); right: requester, inner port, required outer port. An outer port has no component prototype.</summary>
    public static partial class SwConnectorExtensions
    {
        public static ISwComponentPrototype GetLeftComponentPrototype(this ISwConnector connector) =>
            connector is IAssemblySwConnector a ? a.ProviderIref.Value?.ContextComponentRef.Value : null;

        public static ISwComponentPrototype GetRightComponentPrototype(this ISwConnector connector) => connector switch
        {
            IAssemblySwConnector a => a.RequesterIref.Value?.ContextComponentRef.Value,
            IDelegationSwConnector d => d.InnerPortIref.Value?.ContextComponentRef.Value,
            _ => null,
        };

        public static IPortPrototype GetLeftPortPrototype(this ISwConnector connector) => connector switch
        {
            IAssemblySwConnector a => a.ProviderIref.Value?.TargetPPortRef.Value,
            IDelegationSwConnector d => d.OuterPortRef.Value as IPortPrototype,
            IPassThroughSwConnector p => p.ProvidedOuterPortRef.Value,
            _ => null,
        };

        public static IPortPrototype GetRightPortPrototype(this ISwConnector connector) => connector switch
        {
            IAssemblySwConnector a => a.RequesterIref.Value?.TargetRPortRef.Value,
            IDelegationSwConnector d => d.InnerPortIref.Value?.GetPortPrototype(),
            IPassThroughSwConnector p => p.RequiredOuterPortRef.Value,
            _ => null,
        };

        /// <summary>The host's structural check of a connector: both ends set, inside the connector's composition,
        /// on ports of the right direction, and not a component connected to itself.</summary>
        public static ElementCheckResult CheckThisBasicProperties(this ISwConnector connector)
        {
            var composition = connector.Owner as ICompositionSwComponentType;
            bool OnComponent(ISwComponentPrototype component, IPortPrototype port) =>
                composition != null && composition.Components.Contains(component) && component.TypeTref.Value != null && component.TypeTref.Value.Ports.Contains(port);
            bool OnComposition(IPortPrototype port) => composition != null && composition.Ports.Contains(port);
            switch (connector)
            {
                case IAssemblySwConnector a:
                    ISwComponentPrototype provider = a.GetLeftComponentPrototype(), requester = a.GetRightComponentPrototype();
                    IPortPrototype pPort = a.GetLeftPortPrototype(), rPort = a.GetRightPortPrototype();
                    if (provider == null || requester == null || pPort == null || rPort == null)
                    {
                        return Fault(SmCodes.SwConnectorIncomplete);
                    }
                    if (provider == requester)
                    {
                        return Fault(SmCodes.SwConnectorSelfLoop);
                    }
                    return OnComponent(provider, pPort) && OnComponent(requester, rPort) ? default : Fault(SmCodes.SwConnectorInvalid);
                case IDelegationSwConnector d:
                    IPortInCompositionTypeInstanceRef inner = d.InnerPortIref.Value;
                    var outer = d.OuterPortRef.Value as IPortPrototype;
                    if (inner?.GetComponentPrototype() == null || inner.GetPortPrototype() == null || outer == null)
                    {
                        return Fault(SmCodes.SwConnectorIncomplete);
                    }
                    if (outer is IPPortPrototype && inner is IRPortInCompositionInstanceRef && inner.GetPortPrototype() is IPRPortPrototype)
                    {
                        return Fault(SmCodes.PrPortDelegationWithRequiredInnerReference);
                    }
                    bool directionFits = !(outer is IPPortPrototype && inner is IRPortInCompositionInstanceRef) && !(outer is IRPortPrototype && inner is IPPortInCompositionInstanceRef);
                    return directionFits && OnComposition(outer) && OnComponent(inner.GetComponentPrototype(), inner.GetPortPrototype()) ? default : Fault(SmCodes.SwConnectorInvalid);
                case IPassThroughSwConnector p:
                    IPortPrototype left = p.GetLeftPortPrototype(), right = p.GetRightPortPrototype();
                    if (left == null || right == null)
                    {
                        return Fault(SmCodes.SwConnectorIncomplete);
                    }
                    if (left == right)
                    {
                        return Fault(SmCodes.SwConnectorSelfLoop);
                    }
                    return OnComposition(left) && OnComposition(right) ? default : Fault(SmCodes.SwConnectorInvalid);
                default:
                    return Fault(SmCodes.SwConnectorInvalid);
            }
        }

        private static ElementCheckResult Fault(int code) => new ElementCheckResult(RawMessage.CreateMessage("SoftwareSystems", 101, 720, code, Severity.Error));
    }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.SWmapping;

    public partial interface IEcuConfiguration : IIdentifiable
    {
        /// <summary>The system that the ECU extract was made from.</summary>
        IValue<ISystem> SourceSystemRef { get; }
    }

    /// <summary>Where a port of the ECU flat view comes from: the path of the original component instance, its parent and the port.</summary>
    public class InstanceRefTuple : Tuple<string, IIdentifiable, IIdentifiable>
    {
        public InstanceRefTuple(string path, IIdentifiable parent, IIdentifiable port)
            : base(path, parent, port)
        {
        }
    }

    /// <summary>The codes of the host's structural checks of connectors.</summary>
    public static class SmCodes
    {
        public const int SwConnectorIncomplete = 3051;
        public const int SwConnectorInvalid = 3052;
        public const int SwConnectorSelfLoop = 3053;
        public const int SwIrefInvalidModeGroupPrototype = 3054;

        /// <summary>A delegation connector from a P port whose inner reference is an R reference to a PR port.</summary>
        public const int PrPortDelegationWithRequiredInnerReference = 1770;
    }

}
