/*
 * Builds the diagnostic messages that software-system validation rules report, each a RawMessage
 * tied to the model elements it concerns. Each message kind has a private factory that calls
 * RawMessage.CreateMessage with the category "SoftwareSystems", the constants 101 and 720, its own
 * number, a severity, DialogFormat.Never and null. Most kinds also have an internal wrapper that
 * takes the elements to report. A wrapper gets a message from its factory, asks
 * ElementNameHelper.GetMessageInfos for each element's name, and attaches each element as an
 * Entity-linked parameter in argument order. All methods are static and use only locals, so no
 * state is shared between calls; the only order that matters is the order of the AddParameter
 * calls inside one wrapper.
 */
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages
{
    internal partial class SoftwareSystemsMessages
    {
        /// <summary>
        /// Wraps the invalid-connector message around a single element. The factory fixes the
        /// number and severity, and this method adds the entity as the message's only linked
        /// parameter. The type name that GetMessageInfos also returns is never used, here or in any
        /// other wrapper in this class.
        /// </summary>
        internal static torneTec.SystemDesk.Core.RawMessage SwConnectorInvalidMessage(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement entity)
        {
            // The message has to exist before parameters can be attached, so the factory call
            // comes first; every later step works on this one result object.
            torneTec.SystemDesk.Core.RawMessage result = CreateSwConnectorInvalidMessage();
            string elementName;
            string elementTypeName;
            // C# requires the callee to assign both out arguments, so the two locals need no
            // initial value; only elementName is read afterwards.
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out elementName, out elementTypeName);
            // LinkType.Entity pairs the parameter with the element object itself and uses the name
            // just looked up as its text.
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, entity, elementName);
            return result;
        }

        /// <summary>
        /// Factory for number 3053 with Warning severity. Every factory here passes the same first
        /// three arguments and ends with DialogFormat.Never and null, so only the number and
        /// severity tell one kind from another. In this class no two factories share a number; give
        /// any new kind a number not already used here.
        /// </summary>
        private static torneTec.SystemDesk.Core.RawMessage CreateSwConnectorSelfLoopMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3053, torneTec.SystemDesk.Core.Severity.Warning, torneTec.SystemDesk.Core.DialogFormat.Never, null);
        }

        /// <summary>
        /// Same shape as SwConnectorInvalidMessage. It adds the one entity passed in as the only
        /// parameter, but the message comes from factory 3053 instead.
        /// </summary>
        internal static torneTec.SystemDesk.Core.RawMessage SwConnectorSelfLoopMessage(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement entity)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateSwConnectorSelfLoopMessage();
            string elementName;
            string elementTypeName;
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, entity, elementName);
            return result;
        }

        /// <summary>
        /// Factory 3055 with Severity.Error. From 3055 to 3063 the factories alternate between
        /// Error and Warning. From 3064 onward every factory in this class uses Warning.
        /// </summary>
        private static torneTec.SystemDesk.Core.RawMessage CreateClientServerOperationTypeNotConsistentUsedMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3055, torneTec.SystemDesk.Core.Severity.Error, torneTec.SystemDesk.Core.DialogFormat.Never, null);
        }

        /// <summary>
        /// Adds three entity parameters in the fixed order Element, operation, port. All three are
        /// typed IBaseElement, so the compiler cannot tell if a caller swaps them. A swapped call
        /// still builds a message, just with the parameters in the wrong slots.
        /// </summary>
        internal static torneTec.SystemDesk.Core.RawMessage ClientServerOperationTypeNotConsistentUsedMessage(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement Element, torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement operation, torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement port)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateClientServerOperationTypeNotConsistentUsedMessage();
            string elementName;
            string elementTypeName;
            // The same two out variables serve all three elements. Each GetMessageInfos call
            // overwrites both, so a name from an earlier element never carries over to the next
            // parameter.
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out elementName, out elementTypeName);
            // The first AddParameter call adds Element; operation and port follow in the next two
            // calls, giving three parameters in all.
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Element, elementName);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(operation, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, operation, elementName);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(port, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, port, elementName);
            return result;
        }

        /// <summary>
        /// Factory 3056, Warning. It is one number after the Error factory 3055, and both take the
        /// same three parameters.
        /// </summary>
        private static torneTec.SystemDesk.Core.RawMessage CreateServerCallPointsContainsAmbivalentTimeoutDefinitionMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3056, torneTec.SystemDesk.Core.Severity.Warning, torneTec.SystemDesk.Core.DialogFormat.Never, null);
        }

        /// <summary>
        /// Has the same three-parameter layout and order as
        /// ClientServerOperationTypeNotConsistentUsedMessage, Element then operation then port. It
        /// is backed by factory 3056 with Warning instead of 3055 with Error. Picking the wrong one
        /// of these two wrappers gives identical parameters but a different number and severity.
        /// </summary>
        internal static torneTec.SystemDesk.Core.RawMessage ServerCallPointsContainsAmbivalentTimeoutDefinitionMessage(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement Element, torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement operation, torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement port)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateServerCallPointsContainsAmbivalentTimeoutDefinitionMessage();
            string elementName;
            string elementTypeName;
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Element, elementName);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(operation, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, operation, elementName);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(port, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, port, elementName);
            return result;
        }

        /// <summary>
        /// Factory 3057 with Error severity.
        /// </summary>
        private static torneTec.SystemDesk.Core.RawMessage CreateStaticMemoriesOnlyAllowedWhenSupportMultipleInstantiationFalseMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3057, torneTec.SystemDesk.Core.Severity.Error, torneTec.SystemDesk.Core.DialogFormat.Never, null);
        }

        /// <summary>
        /// Takes one element and adds it as the only parameter, under the name GetMessageInfos
        /// returns for it.
        /// </summary>
        internal static torneTec.SystemDesk.Core.RawMessage StaticMemoriesOnlyAllowedWhenSupportMultipleInstantiationFalseMessage(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement Element)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateStaticMemoriesOnlyAllowedWhenSupportMultipleInstantiationFalseMessage();
            string elementName;
            string elementTypeName;
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Element, elementName);
            return result;
        }

        /// <summary>
        /// Factory 3058 with Warning severity. By name, this factory and 3057 both deal with the
        /// multiple-instantiation setting, yet 3057 is Error and 3058 is Warning. The severity
        /// comes only from the factory, never from the wrapper.
        /// </summary>
        private static torneTec.SystemDesk.Core.RawMessage CreateEnableTakeAddressOfPortApiOptionsOnlyAllowedWhenSupportMultipleInstantiationFalseMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3058, torneTec.SystemDesk.Core.Severity.Warning, torneTec.SystemDesk.Core.DialogFormat.Never, null);
        }

        /// <summary>
        /// Single-element wrapper over factory 3058. The element is looked up and added the same
        /// way as in StaticMemoriesOnlyAllowedWhenSupportMultipleInstantiationFalseMessage.
        /// </summary>
        internal static torneTec.SystemDesk.Core.RawMessage EnableTakeAddressOfPortApiOptionsOnlyAllowedWhenSupportMultipleInstantiationFalseMessage(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement Element)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateEnableTakeAddressOfPortApiOptionsOnlyAllowedWhenSupportMultipleInstantiationFalseMessage();
            string elementName;
            string elementTypeName;
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Element, elementName);
            return result;
        }

        /// <summary>
        /// Factory 3059, Error, the last Error factory before the run of Warnings that starts at
        /// 3064.
        /// </summary>
        private static torneTec.SystemDesk.Core.RawMessage CreateDataSendCompletedEventRequiredMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3059, torneTec.SystemDesk.Core.Severity.Error, torneTec.SystemDesk.Core.DialogFormat.Never, null);
        }

        /// <summary>
        /// Adds four parameters in the order Port, Element, DataElement, InternalBehavior. Unlike
        /// the three-element wrappers, the port comes first here. InternalBehavior is typed
        /// ISwcInternalBehavior rather than IBaseElement, yet it goes through the same
        /// GetMessageInfos and AddParameter calls as the other three.
        /// </summary>
        internal static torneTec.SystemDesk.Core.RawMessage DataSendCompletedEventRequiredMessage(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement Port, torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement Element, torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement DataElement, torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.ISwcInternalBehavior InternalBehavior)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateDataSendCompletedEventRequiredMessage();
            string elementName;
            string elementTypeName;
            // The port is looked up and added before the element. This puts it in the first
            // parameter position, ahead of Element, DataElement and InternalBehavior.
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Port, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Port, elementName);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Element, elementName);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(DataElement, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, DataElement, elementName);
            // InternalBehavior is looked up last, so its name is what elementName holds when the
            // method returns.
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(InternalBehavior, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, InternalBehavior, elementName);
            return result;
        }

        /// <summary>
        /// Factory 3061, Warning.
        /// </summary>
        private static torneTec.SystemDesk.Core.RawMessage CreateVariableDataPrototypeInDataWriteAndSendPointVersusComSpecSenderMultiplicityMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3061, torneTec.SystemDesk.Core.Severity.Warning, torneTec.SystemDesk.Core.DialogFormat.Never, null);
        }

        /// <summary>
        /// Adds four parameters: Element, VariableDataPrototype, ComSpec, Port. Element stays
        /// IBaseElement, while the other three are declared as IVariableDataPrototype,
        /// ISenderComSpec and IAbstractProvidedPortPrototype. Those types state which kind of model
        /// element each slot expects, and each one is still named and linked exactly like a plain
        /// element.
        /// </summary>
        internal static torneTec.SystemDesk.Core.RawMessage VariableDataPrototypeInDataWriteAndSendPointVersusComSpecSenderMultiplicityMessage(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement Element, torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.IVariableDataPrototype VariableDataPrototype, torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication.ISenderComSpec ComSpec, torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.IAbstractProvidedPortPrototype Port)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateVariableDataPrototypeInDataWriteAndSendPointVersusComSpecSenderMultiplicityMessage();
            string elementName;
            string elementTypeName;
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Element, elementName);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(VariableDataPrototype, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, VariableDataPrototype, elementName);
            // The sender com spec gets the same name lookup and Entity link as the other elements,
            // so it too becomes a linked parameter rather than plain text.
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(ComSpec, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, ComSpec, elementName);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Port, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Port, elementName);
            return result;
        }

        /// <summary>
        /// Factory 3062 with Error severity. This factory and its wrapper lack the Message suffix
        /// the other methods carry, so callers must use the names exactly as written.
        /// </summary>
        private static torneTec.SystemDesk.Core.RawMessage CreateModeSwitchSenderComSpecNeedsModeSwitchedAckRequestDefinition()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3062, torneTec.SystemDesk.Core.Severity.Error, torneTec.SystemDesk.Core.DialogFormat.Never, null);
        }

        /// <summary>
        /// Single-element wrapper over factory 3062. The one element is the only parameter added.
        /// </summary>
        internal static torneTec.SystemDesk.Core.RawMessage ModeSwitchSenderComSpecNeedsModeSwitchedAckRequestDefinition(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement Element)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateModeSwitchSenderComSpecNeedsModeSwitchedAckRequestDefinition();
            string elementName;
            string elementTypeName;
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Element, elementName);
            return result;
        }

        /// <summary>
        /// Factory 3063, Warning, the last step of the Error/Warning alternation that began at
        /// 3055.
        /// </summary>
        private static torneTec.SystemDesk.Core.RawMessage CreateUnequalModeSwitchSenderComSpecTimeoutValuesMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3063, torneTec.SystemDesk.Core.Severity.Warning, torneTec.SystemDesk.Core.DialogFormat.Never, null);
        }

        /// <summary>
        /// Two parameters: the element first, then the IModeSwitchSenderComSpec. The com spec goes
        /// through the same name lookup as any element, and the out variables are reused between
        /// the two lookups.
        /// </summary>
        internal static torneTec.SystemDesk.Core.RawMessage UnequalModeSwitchSenderComSpecTimeoutValuesMessage(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement Element, torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication.IModeSwitchSenderComSpec ComSpec)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateUnequalModeSwitchSenderComSpecTimeoutValuesMessage();
            string elementName;
            string elementTypeName;
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Element, elementName);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(ComSpec, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, ComSpec, elementName);
            return result;
        }

        /// <summary>
        /// Factory 3064, Warning. From here to 3076 every factory uses Warning.
        /// </summary>
        private static torneTec.SystemDesk.Core.RawMessage CreateRunnableEntityArgumentsNotAllowedMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3064, torneTec.SystemDesk.Core.Severity.Warning, torneTec.SystemDesk.Core.DialogFormat.Never, null);
        }

        /// <summary>
        /// Single-element wrapper over factory 3064.
        /// </summary>
        internal static torneTec.SystemDesk.Core.RawMessage RunnableEntityArgumentsNotAllowedMessage(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement Element)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateRunnableEntityArgumentsNotAllowedMessage();
            string elementName;
            string elementTypeName;
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Element, elementName);
            return result;
        }

        /// <summary>
        /// Factory 3065, Warning.
        /// </summary>
        private static torneTec.SystemDesk.Core.RawMessage CreateWaitPointReferencingEventTypeNotAllowedMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3065, torneTec.SystemDesk.Core.Severity.Warning, torneTec.SystemDesk.Core.DialogFormat.Never, null);
        }

        /// <summary>
        /// Single-element wrapper over factory 3065. It reports only the element passed in; any
        /// event type it refers to is not added as a parameter.
        /// </summary>
        internal static torneTec.SystemDesk.Core.RawMessage WaitPointReferencingEventTypeNotAllowedMessage(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement Element)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateWaitPointReferencingEventTypeNotAllowedMessage();
            string elementName;
            string elementTypeName;
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Element, elementName);
            return result;
        }

        /// <summary>
        /// Factory 3066, Warning.
        /// </summary>
        private static torneTec.SystemDesk.Core.RawMessage CreateRunnableTriggeredBySwcModeSwitchEventMustNotContainWaitPointsMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3066, torneTec.SystemDesk.Core.Severity.Warning, torneTec.SystemDesk.Core.DialogFormat.Never, null);
        }

        /// <summary>
        /// Adds two entity parameters, Element then runnable. Both are IBaseElement, so the caller
        /// alone keeps them in the right order.
        /// </summary>
        internal static torneTec.SystemDesk.Core.RawMessage RunnableTriggeredBySwcModeSwitchEventMustNotContainWaitPointsMessage(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement Element, torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement runnable)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateRunnableTriggeredBySwcModeSwitchEventMustNotContainWaitPointsMessage();
            string elementName;
            string elementTypeName;
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Element, elementName);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(runnable, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, runnable, elementName);
            return result;
        }

        /// <summary>
        /// Factory 3067, Warning. Its wrapper has the same two-parameter layout as the 3066 wrapper
        /// just above.
        /// </summary>
        private static torneTec.SystemDesk.Core.RawMessage CreateRunnableTriggeredByRTEEventWithDependenciesMustNotContainWaitPointsMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3067, torneTec.SystemDesk.Core.Severity.Warning, torneTec.SystemDesk.Core.DialogFormat.Never, null);
        }

        /// <summary>
        /// Mirrors RunnableTriggeredBySwcModeSwitchEventMustNotContainWaitPointsMessage: Element
        /// first, then RunnableEntity. It differs only in the factory it calls, 3067 instead of
        /// 3066.
        /// </summary>
        internal static torneTec.SystemDesk.Core.RawMessage RunnableTriggeredByRTEEventWithDependenciesMustNotContainWaitPointsMessage(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement Element, torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement RunnableEntity)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateRunnableTriggeredByRTEEventWithDependenciesMustNotContainWaitPointsMessage();
            string elementName;
            string elementTypeName;
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Element, elementName);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(RunnableEntity, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, RunnableEntity, elementName);
            return result;
        }

        /// <summary>
        /// Factory 3068, Warning.
        /// </summary>
        private static torneTec.SystemDesk.Core.RawMessage CreateVariableAccessScopeValueNotAllowedMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3068, torneTec.SystemDesk.Core.Severity.Warning, torneTec.SystemDesk.Core.DialogFormat.Never, null);
        }

        /// <summary>
        /// Single-element wrapper over factory 3068. The value that is not allowed is not passed
        /// in, so only the element appears in the message.
        /// </summary>
        internal static torneTec.SystemDesk.Core.RawMessage VariableAccessScopeValueNotAllowedMessage(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement Element)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateVariableAccessScopeValueNotAllowedMessage();
            string elementName;
            string elementTypeName;
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Element, elementName);
            return result;
        }

        /// <summary>
        /// Factory 3070, Warning.
        /// </summary>
        private static torneTec.SystemDesk.Core.RawMessage CreateSwImplPolicyValueForInternalTriggeringPointsNotAllowedMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3070, torneTec.SystemDesk.Core.Severity.Warning, torneTec.SystemDesk.Core.DialogFormat.Never, null);
        }

        /// <summary>
        /// Reports one element plus a text value, passed in as currestValue. The element becomes an
        /// Entity-linked parameter as usual, and the string is added after it as a second, unlinked
        /// parameter.
        /// </summary>
        internal static torneTec.SystemDesk.Core.RawMessage SwImplPolicyValueForInternalTriggeringPointsNotAllowedMessage(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement Element, string currestValue)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateSwImplPolicyValueForInternalTriggeringPointsNotAllowedMessage();
            string elementName;
            string elementTypeName;
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Element, elementName);
            // This parameter is not a model element. ParameterLinkItem.Create takes LinkType.None,
            // the raw string and a null third argument, so the value skips GetMessageInfos and
            // gets no entity link. Whatever string the caller passes, including null or empty,
            // goes straight to Create without a name lookup.
            result.AddParameter(torneTec.SystemDesk.Core.MessageHelper.ParameterLinkItem.Create(torneTec.SystemDesk.Core.Enumerations.LinkType.None, currestValue, null));
            return result;
        }

        /// <summary>
        /// Factory 3071, Warning.
        /// </summary>
        private static torneTec.SystemDesk.Core.RawMessage CreateRunnableWithCanBeInvokedConcurrentlyDoesNotSupportMinimumStartIntervalGreaterZeroMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3071, torneTec.SystemDesk.Core.Severity.Warning, torneTec.SystemDesk.Core.DialogFormat.Never, null);
        }

        /// <summary>
        /// Single-element wrapper over factory 3071. Only the element is reported; no interval
        /// value is attached.
        /// </summary>
        internal static torneTec.SystemDesk.Core.RawMessage RunnableWithCanBeInvokedConcurrentlyDoesNotSupportMinimumStartIntervalGreaterZeroMessage(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement Element)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateRunnableWithCanBeInvokedConcurrentlyDoesNotSupportMinimumStartIntervalGreaterZeroMessage();
            string elementName;
            string elementTypeName;
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Element, elementName);
            return result;
        }

        /// <summary>
        /// The four PrPortConnectionCombinations factories take the consecutive numbers 3072 to
        /// 3075, but their name suffixes do not match the numbers. No suffix gives 3072, 1 gives
        /// 3073, 2 gives 3074 and 5 gives 3075. Choose a variant by the number it must produce, not
        /// by its suffix.
        /// </summary>
        private static torneTec.SystemDesk.Core.RawMessage CreatePrPortConnectionCombinationsMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3072, torneTec.SystemDesk.Core.Severity.Warning, torneTec.SystemDesk.Core.DialogFormat.Never, null);
        }

        /// <summary>
        /// All four PrPortConnectionCombinations wrappers take one entity and add it the same way.
        /// They differ only in which factory they call, and so in the number the message carries;
        /// here that is 3072.
        /// </summary>
        internal static torneTec.SystemDesk.Core.RawMessage PrPortConnectionCombinationsMessage(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement entity)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreatePrPortConnectionCombinationsMessage();
            string elementName;
            string elementTypeName;
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, entity, elementName);
            return result;
        }

        /// <summary>
        /// Suffix 1 maps to number 3073, Warning.
        /// </summary>
        private static torneTec.SystemDesk.Core.RawMessage CreatePrPortConnectionCombinationsMessage1()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3073, torneTec.SystemDesk.Core.Severity.Warning, torneTec.SystemDesk.Core.DialogFormat.Never, null);
        }

        /// <summary>
        /// Same body as PrPortConnectionCombinationsMessage, but calls
        /// CreatePrPortConnectionCombinationsMessage1 and so yields number 3073.
        /// </summary>
        internal static torneTec.SystemDesk.Core.RawMessage PrPortConnectionCombinationsMessage1(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement entity)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreatePrPortConnectionCombinationsMessage1();
            string elementName;
            string elementTypeName;
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, entity, elementName);
            return result;
        }

        /// <summary>
        /// Suffix 2 maps to number 3074, Warning.
        /// </summary>
        private static torneTec.SystemDesk.Core.RawMessage CreatePrPortConnectionCombinationsMessage2()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3074, torneTec.SystemDesk.Core.Severity.Warning, torneTec.SystemDesk.Core.DialogFormat.Never, null);
        }

        /// <summary>
        /// Same single-entity body, calling CreatePrPortConnectionCombinationsMessage2, so the
        /// message carries number 3074.
        /// </summary>
        internal static torneTec.SystemDesk.Core.RawMessage PrPortConnectionCombinationsMessage2(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement entity)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreatePrPortConnectionCombinationsMessage2();
            string elementName;
            string elementTypeName;
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, entity, elementName);
            return result;
        }

        /// <summary>
        /// Suffix 5 maps to 3075, one number after suffix 2, not three.
        /// </summary>
        private static torneTec.SystemDesk.Core.RawMessage CreatePrPortConnectionCombinationsMessage5()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3075, torneTec.SystemDesk.Core.Severity.Warning, torneTec.SystemDesk.Core.DialogFormat.Never, null);
        }

        /// <summary>
        /// Same single-entity body, calling CreatePrPortConnectionCombinationsMessage5, so the
        /// message carries number 3075.
        /// </summary>
        internal static torneTec.SystemDesk.Core.RawMessage PrPortConnectionCombinationsMessage5(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement entity)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreatePrPortConnectionCombinationsMessage5();
            string elementName;
            string elementTypeName;
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out elementName, out elementTypeName);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, entity, elementName);
            return result;
        }

        /// <summary>
        /// Factory 3076, the highest number in this class, with Warning severity like every factory
        /// from 3064 onward. It takes the same fixed arguments as the other factories.
        /// </summary>
        private static torneTec.SystemDesk.Core.RawMessage CreatePrPortInitvalueConsistencyMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3076, torneTec.SystemDesk.Core.Severity.Warning, torneTec.SystemDesk.Core.DialogFormat.Never, null);
        }
    }
}
