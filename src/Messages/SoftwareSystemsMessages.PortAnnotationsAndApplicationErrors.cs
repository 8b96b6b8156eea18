/*
 * Builds the warning messages that a set of model validation rules report, one message per rule,
 * each identified by a RID number. Each rule pairs a private factory with an internal builder. The
 * factory calls Core.RawMessage.CreateMessage with the rule's RID, Warning severity and an OK-only
 * dialog. The builder takes the model elements involved and asks ElementNameHelper.GetMessageInfos
 * for each element's display text. It then attaches the element and that text as an entity-link
 * parameter, in the order of its arguments. The methods share no state, and each builder works
 * only on the message its own factory call returned.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

using Core = torneTec.SystemDesk.Core;
using DataType = torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using DomainModelCore = torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using DomainModelSoftwareSystems = torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages
{
    /// <summary>
    /// The SoftwareSystems Messages class.
    /// </summary>
    internal partial class SoftwareSystemsMessages
    {
        #region SWC296_ErrorCodeOutOfApplicationErrorRange

        /// <summary>
        /// Creates the message for RID 3202.
        /// </summary>
        private static Core.RawMessage CreateClientServerOperationErrorCodeOutOfRangeMessage()
        {
            // Only the RID changes from one factory to the next in this file. The category string,
            // 101, 720, Warning and OKOnly are passed unchanged by every factory shown, so
            // changing one of them here would make this rule differ from its neighbours.
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3202, Core.Severity.Warning, Core.DialogFormat.OKOnly);
        }

        /// <summary>
        /// Returns an instance of the RID 3202 message.
        /// </summary>
        internal static Core.RawMessage ClientServerOperationErrorCodeOutOfRangeMessage(IApplicationError entity, IClientServerInterface operation)
        {
            // The factory runs on every call, and this class keeps no message object between
            // reports, so each report starts from whatever CreateMessage returns for this call.
            Core.RawMessage message = CreateClientServerOperationErrorCodeOutOfRangeMessage();

            // text and type are reused for both lookups. This works because GetMessageInfos takes
            // them as out parameters, which C# requires the callee to assign before returning, so
            // the second lookup cannot carry over the first element's text.
            string text, type;
            ElementNameHelper.GetMessageInfos(entity, out text, out type);
            // The application error goes in first, together with its display text and the Entity
            // link type, so the element object itself travels with the message and not just its
            // name.
            message.AddParameter(Core.Enumerations.LinkType.Entity, entity, text);

            ElementNameHelper.GetMessageInfos(operation, out text, out type);
            // The interface argument is named operation but is typed IClientServerInterface. It is
            // looked up and linked exactly like the first element, and it becomes the second
            // parameter.
            message.AddParameter(Core.Enumerations.LinkType.Entity, operation, text);

            return message;
        }

        #endregion

        #region SWC357_OnlyApplicationErrorsInPossibleErrorReferences

        /// <summary>
        /// Creates the message for RID 3203.
        /// </summary>
        private static Core.RawMessage CreatePossibleErrorRefReferenceVerificationMessage()
        {
            // RID 3203 uses the same fixed arguments as the other factories, so it also reports as
            // a Warning with an OK-only dialog.
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3203, Core.Severity.Warning, Core.DialogFormat.OKOnly);
        }

        /// <summary>
        /// Returns an instance of the RID 3203 message.
        /// </summary>
        internal static Core.RawMessage PossibleErrorRefReferenceVerificationMessage(IBaseElement entity, IApplicationError applicationError)
        {
            // Builds the 3203 message from two elements: the element being reported and the
            // application error it refers to, added in that order.
            Core.RawMessage message = CreatePossibleErrorRefReferenceVerificationMessage();

            string text, type;
            ElementNameHelper.GetMessageInfos(entity, out text, out type);
            // The reported element is typed only as IBaseElement, so any model element can be
            // passed. Its display text still comes from the same helper as for the more specific
            // types.
            message.AddParameter(Core.Enumerations.LinkType.Entity, entity, text);

            ElementNameHelper.GetMessageInfos(applicationError, out text, out type);
            // The application error is attached second. Swapping the two arguments at a call site
            // would compile because IApplicationError and IBaseElement differ, but only if the
            // caller's types happen to match; keep the argument order in step with the message
            // text.
            message.AddParameter(Core.Enumerations.LinkType.Entity, applicationError, text);

            return message;
        }

        #endregion

        #region SWC367_ApplicationErrorsInClientServerAnnotationAreInScopeOfConnectedPorts

        /// <summary>
        /// Creates the message for RID 3204.
        /// </summary>
        private static Core.RawMessage CreateSwComponentTypeApplicationErrorScopeValidationMessage()
        {
            // RID 3204 factory with the shared category, fixed numbers, Warning severity and
            // OK-only dialog.
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3204, Core.Severity.Warning, Core.DialogFormat.OKOnly);
        }

        /// <summary>
        /// Returns an instance of the RID 3204 message.
        /// </summary>
        internal static Core.RawMessage SwComponentTypeApplicationErrorScopeValidationMessage(IBaseElement entity)
        {
            // This builder carries a single element, so the message has exactly one entity
            // parameter.
            Core.RawMessage message = CreateSwComponentTypeApplicationErrorScopeValidationMessage();

            string text, type;
            ElementNameHelper.GetMessageInfos(entity, out text, out type);
            message.AddParameter(Core.Enumerations.LinkType.Entity, entity, text);

            return message;
        }

        #endregion

        #region SWC144_TriggerSinkShallBeConnectedToASingleTriggerSource

        /// <summary>
        /// Creates the message for RID 3205.
        /// </summary>
        private static Core.RawMessage CreateTriggerSinkMustNotBeConnectedToMultipleTriggerSourcesMessage()
        {
            // RID 3205 factory with the same fixed arguments as its siblings.
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3205, Core.Severity.Warning, Core.DialogFormat.OKOnly);
        }

        /// <summary>
        /// Returns an instance of the RID 3205 message.
        /// </summary>
        internal static Core.RawMessage TriggerSinkMustNotBeConnectedToMultipleTriggerSourcesMessage(IBaseElement entity, IPortPrototype port)
        {
            // The reported element is added first and the port second, so each message links the
            // element under check and the port involved.
            Core.RawMessage message = CreateTriggerSinkMustNotBeConnectedToMultipleTriggerSourcesMessage();

            string text, type;
            ElementNameHelper.GetMessageInfos(entity, out text, out type);
            message.AddParameter(Core.Enumerations.LinkType.Entity, entity, text);

            ElementNameHelper.GetMessageInfos(port, out text, out type);
            // The port is passed as IPortPrototype, and its display text is resolved the same way
            // as for the first element before it is linked.
            message.AddParameter(Core.Enumerations.LinkType.Entity, port, text);

            return message;
        }

        #endregion

        #region SWC163_NoRequestControlForQueuedReceiverCommunication

        /// <summary>
        /// Creates the message for RID 3206.
        /// </summary>
        private static Core.RawMessage CreateMeasurementForQueuedSenderReceiverCommunicationMessage()
        {
            // RID 3206 factory with the common fixed arguments.
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3206, Core.Severity.Warning, Core.DialogFormat.OKOnly);
        }

        /// <summary>
        /// Returns an instance of the RID 3206 message.
        /// </summary>
        internal static Core.RawMessage MeasurementForQueuedSenderReceiverCommunicationMessage(IBaseElement entity, DomainModelSoftwareSystems.Datatype.IDataPrototype dataPrototype)
        {
            // Attaches the reported element first and then the data prototype, so a caller must
            // supply both.
            Core.RawMessage message = CreateMeasurementForQueuedSenderReceiverCommunicationMessage();

            string text, type;
            ElementNameHelper.GetMessageInfos(entity, out text, out type);
            message.AddParameter(Core.Enumerations.LinkType.Entity, entity, text);

            ElementNameHelper.GetMessageInfos(dataPrototype, out text, out type);
            // The data prototype is typed through the DomainModelSoftwareSystems alias. It is
            // linked as an entity just like the first argument.
            message.AddParameter(Core.Enumerations.LinkType.Entity, dataPrototype, text);

            return message;
        }

        #endregion

        #region IDT042_ImplementationDataTypeSymbol

        /// <summary>
        /// Creates the message for RID 3207.
        /// </summary>
        private static Core.RawMessage CreateImplementationDataTypesResultInTheSameImplementationDataTypeSymbolAndTypeDeclarationMessage()
        {
            // RID 3207 factory with the same fixed arguments as the others.
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3207, Core.Severity.Warning, Core.DialogFormat.OKOnly);
        }

        /// <summary>
        /// Returns an instance of the RID 3207 message.
        /// </summary>
        internal static Core.RawMessage ImplementationDataTypesResultInTheSameImplementationDataTypeSymbolAndTypeDeclarationMessage(DomainModelCore.IBaseElement entity)
        {
            // Single-element builder: only the reported element's text and link are attached.
            Core.RawMessage message = CreateImplementationDataTypesResultInTheSameImplementationDataTypeSymbolAndTypeDeclarationMessage();

            string text, type;
            ElementNameHelper.GetMessageInfos(entity, out text, out type);
            message.AddParameter(Core.Enumerations.LinkType.Entity, entity, text);

            return message;
        }

        #endregion

        #region IDT043_SemanticsOfArraySizeHandling

        /// <summary>
        /// Creates the message for RID 3208.
        /// </summary>
        private static Core.RawMessage CreateImplementationDataTypeWithArraySizeSemanticsNeedsSwImplPolicyEqualToQueuedMessage()
        {
            // RID 3208 factory with the shared category, numbers, severity and dialog format.
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3208, Core.Severity.Warning, Core.DialogFormat.OKOnly);
        }

        /// <summary>
        /// Returns an instance of the RID 3208 message.
        /// </summary>
        internal static Core.RawMessage ImplementationDataTypeWithArraySizeSemanticsNeedsSwImplPolicyEqualToQueuedMessage(DomainModelCore.IBaseElement entity, DataType.IImplementationDataType implementationDataType)
        {
            // Attaches the reported element and then the implementation data type named by the
            // DataType alias, in that order.
            Core.RawMessage message = CreateImplementationDataTypeWithArraySizeSemanticsNeedsSwImplPolicyEqualToQueuedMessage();

            string text, type;
            ElementNameHelper.GetMessageInfos(entity, out text, out type);
            message.AddParameter(Core.Enumerations.LinkType.Entity, entity, text);

            ElementNameHelper.GetMessageInfos(implementationDataType, out text, out type);
            // The implementation data type is the second and last parameter of the 3208 message.
            message.AddParameter(Core.Enumerations.LinkType.Entity, implementationDataType, text);

            return message;
        }

        #endregion

        #region IDT044_UsageOfBaseType

        /// <summary>
        /// Creates the message for RID 3209.
        /// </summary>
        private static Core.RawMessage CreateExclusiveUsageOfbaseTypeSwPointerTargetPropsImplementationDataTypeWithinImplementationDataTypeMessage()
        {
            // RID 3209 factory with the shared fixed arguments.
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3209, Core.Severity.Warning, Core.DialogFormat.OKOnly);
        }

        /// <summary>
        /// Returns an instance of the RID 3209 message.
        /// </summary>
        internal static Core.RawMessage ExclusiveUsageOfbaseTypeSwPointerTargetPropsImplementationDataTypeWithinImplementationDataTypeMessage(DomainModelCore.IBaseElement entity)
        {
            // Carries only the reported element, with one entity parameter.
            Core.RawMessage message = CreateExclusiveUsageOfbaseTypeSwPointerTargetPropsImplementationDataTypeWithinImplementationDataTypeMessage();

            string text, type;
            ElementNameHelper.GetMessageInfos(entity, out text, out type);
            message.AddParameter(Core.Enumerations.LinkType.Entity, entity, text);

            return message;
        }

        #endregion

        #region SWC388_ReferenceValidationOfModeTransitions

        /// <summary>
        /// Creates the message for RID 3210.
        /// </summary>
        private static Core.RawMessage CreateModeTransitionsReferenceValidationMessage()
        {
            // RID 3210 factory; the 3210 and 3211 messages share one region but have separate
            // factories.
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3210, Core.Severity.Warning, Core.DialogFormat.OKOnly);
        }

        /// <summary>
        /// Returns an instance of the RID 3210 message.
        /// </summary>
        internal static Core.RawMessage ModeTransitionsReferenceValidationMessage(IBaseElement entity, torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration.IModeDeclaration modeDeclaration)
        {
            // Links the reported element first and then the mode declaration, which is typed by
            // its fully qualified interface name and not through an alias.
            Core.RawMessage message = CreateModeTransitionsReferenceValidationMessage();

            string text, type;
            ElementNameHelper.GetMessageInfos(entity, out text, out type);
            message.AddParameter(Core.Enumerations.LinkType.Entity, entity, text);

            ElementNameHelper.GetMessageInfos(modeDeclaration, out text, out type);
            // The mode declaration is resolved and linked the same way as the first element.
            message.AddParameter(Core.Enumerations.LinkType.Entity, modeDeclaration, text);

            return message;
        }

        /// <summary>
        /// Creates the message for RID 3211.
        /// </summary>
        private static Core.RawMessage CreateWrongModeTransitionsOwnerMessage()
        {
            // RID 3211 factory with the shared fixed arguments.
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3211, Core.Severity.Warning, Core.DialogFormat.OKOnly);
        }

        /// <summary>
        /// Returns an instance of the RID 3211 message.
        /// </summary>
        internal static Core.RawMessage WrongModeTransitionsOwnerMessage(DomainModelCore.IBaseElement entity, DomainModelCore.IBaseElement modeTransition, DomainModelCore.IBaseElement modeDeclaration, DomainModelCore.IBaseElement entity2)
        {
            // This is the largest builder here, with four elements all typed as IBaseElement. The
            // compiler therefore cannot catch a call that passes them in the wrong order. Callers
            // must follow the sequence: entity, modeTransition, modeDeclaration, entity2.
            Core.RawMessage message = CreateWrongModeTransitionsOwnerMessage();

            // The same two locals are reused across all four lookups. Each GetMessageInfos call
            // overwrites both, so text always belongs to the element on the following line.
            string text, type;
            ElementNameHelper.GetMessageInfos(entity, out text, out type);
            message.AddParameter(Core.Enumerations.LinkType.Entity, entity, text);

            ElementNameHelper.GetMessageInfos(modeTransition, out text, out type);
            // The mode transition is the second parameter.
            message.AddParameter(Core.Enumerations.LinkType.Entity, modeTransition, text);

            ElementNameHelper.GetMessageInfos(modeDeclaration, out text, out type);
            // The mode declaration is the third parameter.
            message.AddParameter(Core.Enumerations.LinkType.Entity, modeDeclaration, text);

            ElementNameHelper.GetMessageInfos(entity2, out text, out type);
            // entity2 is attached last, giving the message four entity parameters in total.
            message.AddParameter(Core.Enumerations.LinkType.Entity, entity2, text);

            return message;
        }

        #endregion

        #region SWC400_ApplicationOfDataConstrLevel

        /// <summary>
        /// Creates the message for RID 3212.
        /// </summary>
        private static Core.RawMessage CreateApplicationOfDataConstrLevelIsLimitedTo0And1Message()
        {
            // RID 3212 factory with the shared fixed arguments.
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3212, Core.Severity.Warning, Core.DialogFormat.OKOnly);
        }

        /// <summary>
        /// Returns an instance of the RID 3212 message.
        /// </summary>
        internal static Core.RawMessage ApplicationOfDataConstrLevelIsLimitedTo0And1Message(DomainModelCore.IBaseElement entity)
        {
            // Single-element builder for the 3212 message.
            Core.RawMessage message = CreateApplicationOfDataConstrLevelIsLimitedTo0And1Message();

            string text, type;
            ElementNameHelper.GetMessageInfos(entity, out text, out type);
            message.AddParameter(Core.Enumerations.LinkType.Entity, entity, text);

            return message;
        }

        #endregion

        #region SWC408_DataConstrWhenRuleBasedValueSpec

        /// <summary>
        /// Creates the message for RID 3213.
        /// </summary>
        private static Core.RawMessage CreateSwValueContDefinitionForApplicationRuleBasedValueSpecificationRequiredMessage()
        {
            // RID 3213 factory with the common fixed arguments.
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3213, Core.Severity.Warning, Core.DialogFormat.OKOnly);
        }

        /// <summary>
        /// Returns an instance of the RID 3213 message.
        /// </summary>
        internal static Core.RawMessage SwValueContDefinitionForApplicationRuleBasedValueSpecificationRequiredMessage(DomainModelCore.IBaseElement entity)
        {
            // Attaches just the reported element to the 3213 message.
            Core.RawMessage message = CreateSwValueContDefinitionForApplicationRuleBasedValueSpecificationRequiredMessage();

            string text, type;
            ElementNameHelper.GetMessageInfos(entity, out text, out type);
            message.AddParameter(Core.Enumerations.LinkType.Entity, entity, text);

            return message;
        }

        #endregion

        #region SWC410_ValidationOfSenderReceiverAnnotation

        /// <summary>
        /// Creates the message for RID 3214.
        /// </summary>
        private static Core.RawMessage CreateContextOfSenderReceiverAnnotationMessage()
        {
            // RID 3214 factory; the 3214 to 3218 factories differ only in this number.
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3214, Core.Severity.Warning, Core.DialogFormat.OKOnly);
        }

        /// <summary>
        /// Returns an instance of the RID 3214 message.
        /// </summary>
        internal static Core.RawMessage ContextOfSenderReceiverAnnotationMessage(IBaseElement entity)
        {
            // Single-element builder. Like the next four builders, it takes a plain IBaseElement
            // and adds one entity parameter.
            Core.RawMessage message = CreateContextOfSenderReceiverAnnotationMessage();

            string text, type;
            ElementNameHelper.GetMessageInfos(entity, out text, out type);
            message.AddParameter(Core.Enumerations.LinkType.Entity, entity, text);

            return message;
        }

        #endregion

        #region SWC411_ValidationOfClientServerAnnotation

        /// <summary>
        /// Creates the message for RID 3215.
        /// </summary>
        private static Core.RawMessage CreateContextOfClientServerAnnotationMessage()
        {
            // RID 3215 factory with the shared fixed arguments.
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3215, Core.Severity.Warning, Core.DialogFormat.OKOnly);
        }

        /// <summary>
        /// Returns an instance of the RID 3215 message.
        /// </summary>
        internal static Core.RawMessage ContextOfClientServerAnnotationMessage(IBaseElement entity)
        {
            // Adds only the reported element to the 3215 message.
            Core.RawMessage message = CreateContextOfClientServerAnnotationMessage();

            string text, type;
            ElementNameHelper.GetMessageInfos(entity, out text, out type);
            message.AddParameter(Core.Enumerations.LinkType.Entity, entity, text);

            return message;
        }

        #endregion

        #region SWC412_ValidationOfModePortAnnotation

        /// <summary>
        /// Creates the message for RID 3216.
        /// </summary>
        private static Core.RawMessage CreateContextOfModePortAnnotationMessage()
        {
            // RID 3216 factory with the shared fixed arguments.
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3216, Core.Severity.Warning, Core.DialogFormat.OKOnly);
        }

        /// <summary>
        /// Returns an instance of the RID 3216 message.
        /// </summary>
        internal static Core.RawMessage ContextOfModePortAnnotationMessage(IBaseElement entity)
        {
            // Adds only the reported element to the 3216 message.
            Core.RawMessage message = CreateContextOfModePortAnnotationMessage();

            string text, type;
            ElementNameHelper.GetMessageInfos(entity, out text, out type);
            message.AddParameter(Core.Enumerations.LinkType.Entity, entity, text);

            return message;
        }

        #endregion

        #region SWC413_ValidationOfTriggerPortAnnotation

        /// <summary>
        /// Creates the message for RID 3217.
        /// </summary>
        private static Core.RawMessage CreateContextOfTriggerPortAnnotationMessage()
        {
            // RID 3217 factory with the shared fixed arguments.
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3217, Core.Severity.Warning, Core.DialogFormat.OKOnly);
        }

        /// <summary>
        /// Returns an instance of the RID 3217 message.
        /// </summary>
        internal static Core.RawMessage ContextOfTriggerPortAnnotationMessage(IBaseElement entity)
        {
            // Adds only the reported element to the 3217 message.
            Core.RawMessage message = CreateContextOfTriggerPortAnnotationMessage();

            string text, type;
            ElementNameHelper.GetMessageInfos(entity, out text, out type);
            message.AddParameter(Core.Enumerations.LinkType.Entity, entity, text);

            return message;
        }

        #endregion

        #region SWC414_ValidationOfNvDataPortAnnotation

        /// <summary>
        /// Creates the message for RID 3218.
        /// </summary>
        private static Core.RawMessage CreateContextOfNvDataPortAnnotationMessage()
        {
            // RID 3218 factory with the shared fixed arguments.
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3218, Core.Severity.Warning, Core.DialogFormat.OKOnly);
        }

        /// <summary>
        /// Returns an instance of the RID 3218 message.
        /// </summary>
        internal static Core.RawMessage ContextOfNvDataPortAnnotationMessage(IBaseElement entity)
        {
            // Adds only the reported element to the 3218 message.
            Core.RawMessage message = CreateContextOfNvDataPortAnnotationMessage();

            string text, type;
            ElementNameHelper.GetMessageInfos(entity, out text, out type);
            message.AddParameter(Core.Enumerations.LinkType.Entity, entity, text);

            return message;
        }

        #endregion

        #region SWC416_ValidationOfDelegatePortAnnotation

        /// <summary>
        /// Creates the message for RID 3219.
        /// </summary>
        private static Core.RawMessage CreateContextOfDelegatedPortAnnotationMessage()
        {
            // RID 3219 factory with the shared fixed arguments.
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3219, Core.Severity.Warning, Core.DialogFormat.OKOnly);
        }

        /// <summary>
        /// Returns an instance of the RID 3219 message.
        /// </summary>
        internal static Core.RawMessage ContextOfDelegatedPortAnnotationMessage(DomainModelCore.IBaseElement entity, DomainModelCore.IBaseElement annotation)
        {
            // Unlike the single-element annotation builders above, this one also links the
            // annotation itself. It adds entity first and annotation second, both as IBaseElement.
            Core.RawMessage message = CreateContextOfDelegatedPortAnnotationMessage();

            string text, type;
            ElementNameHelper.GetMessageInfos(entity, out text, out type);
            message.AddParameter(Core.Enumerations.LinkType.Entity, entity, text);

            ElementNameHelper.GetMessageInfos(annotation, out text, out type);
            message.AddParameter(Core.Enumerations.LinkType.Entity, annotation, text);

            return message;
        }

        #endregion

        #region SWC417_ValidationOfParameterPortAnnotation

        /// <summary>
        /// Creates the message for RID 3220.
        /// </summary>
        private static Core.RawMessage CreateContextOfParameterPortAnnotationMessage()
        {
            // RID 3220 factory with the shared fixed arguments.
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3220, Core.Severity.Warning, Core.DialogFormat.OKOnly);
        }

        /// <summary>
        /// Returns an instance of the RID 3220 message.
        /// </summary>
        internal static Core.RawMessage ContextOfParameterPortAnnotationMessage(DomainModelCore.IBaseElement owner, DomainModelCore.IBaseElement entity)
        {
            // Here the owner is attached before the entity, the reverse of most builders in this
            // file, where entity comes first. Both are IBaseElement, so a swapped call compiles
            // and silently exchanges the two links.
            Core.RawMessage message = CreateContextOfParameterPortAnnotationMessage();

            string text, type;
            ElementNameHelper.GetMessageInfos(owner, out text, out type);
            message.AddParameter(Core.Enumerations.LinkType.Entity, owner, text);

            ElementNameHelper.GetMessageInfos(entity, out text, out type);
            message.AddParameter(Core.Enumerations.LinkType.Entity, entity, text);

            return message;
        }

        #endregion

        #region CST032_PhysDimExponentHasToBeEven

        /// <summary>
        /// Creates the message for RID 3222.
        /// </summary>
        private static Core.RawMessage CreatePhysicalDimensionExponentHasToBeEvenMessage()
        {
            // RID 3222 factory with the shared fixed arguments.
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3222, Core.Severity.Warning, Core.DialogFormat.OKOnly);
        }

        /// <summary>
        /// Returns an instance of the RID 3222 message.
        /// </summary>
        internal static Core.RawMessage PhysicalDimensionExponentHasToBeEvenMessage(DomainModelCore.IBaseElement entity)
        {
            // Single-element builder for the 3222 message.
            Core.RawMessage message = CreatePhysicalDimensionExponentHasToBeEvenMessage();

            string text, type;
            ElementNameHelper.GetMessageInfos(entity, out text, out type);
            message.AddParameter(Core.Enumerations.LinkType.Entity, entity, text);

            return message;
        }

        #endregion

        #region IDT055_EnumTypingNotAllowed

        /// <summary>
        /// Creates the message for RID 3223.
        /// </summary>
        private static Core.RawMessage CreateApplicationSoftwareShallNotBeTypedByEnumsMessage()
        {
            // RID 3223 factory with the shared fixed arguments.
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3223, Core.Severity.Warning, Core.DialogFormat.OKOnly);
        }

        /// <summary>
        /// Returns an instance of the RID 3223 message.
        /// </summary>
        internal static Core.RawMessage ApplicationSoftwareShallNotBeTypedByEnumsMessage(DomainModelCore.IBaseElement entity, DomainModelCore.IBaseElement type, DomainModelCore.IBaseElement prototype)
        {
            // Links three IBaseElement arguments in the order entity, type, prototype. Because
            // their static types match, the compiler gives no guard against reordering them.
            Core.RawMessage message = CreateApplicationSoftwareShallNotBeTypedByEnumsMessage();

            // The local is named type1 because the parameter type already uses that name, and C#
            // does not allow a local to reuse a parameter's name in the same method.
            string text, type1;
            ElementNameHelper.GetMessageInfos(entity, out text, out type1);
            message.AddParameter(Core.Enumerations.LinkType.Entity, entity, text);

            ElementNameHelper.GetMessageInfos(type, out text, out type1);
            // Here type is the parameter holding a model element, not the out string. It is
            // attached as the second entity parameter.
            message.AddParameter(Core.Enumerations.LinkType.Entity, type, text);

            ElementNameHelper.GetMessageInfos(prototype, out text, out type1);
            // The prototype is the third and final parameter.
            message.AddParameter(Core.Enumerations.LinkType.Entity, prototype, text);

            return message;
        }

        #endregion

        #region SWC160_CircularDependencyOfWithinCompositionType

        /// <summary>
        /// Creates the message for RID 3224.
        /// </summary>
        private static Core.RawMessage CreateCircularDependencyOfConenctorsWithinSwCompositionTypeMessage()
        {
            // RID 3224 factory with the shared fixed arguments.
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3224, Core.Severity.Warning, Core.DialogFormat.OKOnly);
        }

        /// <summary>
        /// Returns an instance of the RID 3224 message.
        /// </summary>
        internal static Core.RawMessage CircularDependencyOfConenctorsWithinSwCompositionTypeMessage(DomainModelCore.IBaseElement entity, DomainModelSoftwareSystems.Composition.ISwConnector connector, DomainModelCore.IBaseElement composition)
        {
            // Links the reported element, then the connector, then the composition. The connector
            // has its own interface type, while the other two are plain IBaseElement.
            Core.RawMessage message = CreateCircularDependencyOfConenctorsWithinSwCompositionTypeMessage();

            string text, type;
            ElementNameHelper.GetMessageInfos(entity, out text, out type);
            message.AddParameter(Core.Enumerations.LinkType.Entity, entity, text);

            ElementNameHelper.GetMessageInfos(connector, out text, out type);
            // The connector is linked as an entity with the text GetMessageInfos returns for it,
            // in the same way as the element arguments.
            message.AddParameter(Core.Enumerations.LinkType.Entity, connector, text);

            ElementNameHelper.GetMessageInfos(composition, out text, out type);
            // The composition is attached last, making three entity parameters.
            message.AddParameter(Core.Enumerations.LinkType.Entity, composition, text);

            return message;
        }

        #endregion

        #region TMD031_RunnableNameTlValid

        /// <summary>
        /// Creates the message for RID 3225.
        /// </summary>
        private static Core.RawMessage CreateTlValidationRunnableNameNotEqualToComponentNameMessage()
        {
            // RID 3225 factory with the same fixed arguments. It takes no elements, so any
            // parameters must be added to the returned message by whatever calls it.
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3225, Core.Severity.Warning, Core.DialogFormat.OKOnly);
        }

        #endregion
    }
}
