/*
 * Builds the warning and info messages that the software-system validation rules report, one pair
 * of methods per message kind. A private factory calls RawMessage.CreateMessage with the same
 * category string and leading numbers, a fixed severity and format, and a fourth number that
 * differs per factory; the matching internal builder then fills that message. For each model
 * element argument the builder asks ElementNameHelper.GetMessageInfos for a title prefix and hands
 * the element and prefix to AddParameter, so parameters land in argument order. Plain strings such
 * as type names are appended as unlinked items. The methods keep no fields and share only the
 * helpers they call.
 */
using torneTec.SystemDesk.Core;
using static torneTec.SystemDesk.Core.MessageHelper;
using torneTec.SystemDesk.DomainModel;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages
{
    partial class SoftwareSystemsMessages
    {
        #region 0409_UnsupportedCompuMethodsRule_1

        /// <summary>
        /// Wraps a single element into the message made by CreateTlUnsupportedCompuMethodsMessage1,
        /// whose factory sits elsewhere in this partial class; the result carries exactly one
        /// linked parameter.
        /// </summary>
        internal static RawMessage TlUnsupportedCompuMethodsMessage1(IBaseElement entity)
        {
            // The factory must run first because every AddParameter call below appends to the
            // instance it returns.
            RawMessage rawMessage = CreateTlUnsupportedCompuMethodsMessage1();
            string titlePrefix;
            string parameterText;
            // GetMessageInfos fills the two out variables for this element; only titlePrefix is
            // passed on, as the label shown with the entity link.
            ElementNameHelper.GetMessageInfos(entity, out titlePrefix, out parameterText);
            // LinkType.Entity turns the parameter into a link to the element itself rather than
            // plain text, and the prefix from the call above labels it.
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, entity, titlePrefix);
            return rawMessage;
        }

        #endregion

        #region 0452_QueuedReceiverComSpecHandleOutOfRangeConsistency_1

        /// <summary>
        /// Every factory in this class passes the same category string and the same second and
        /// third numbers. Only the fourth number changes, running 3565 for this one up to 3582 for
        /// the last, one higher per factory in file order.
        /// </summary>
        private static RawMessage CreateQueuedReceiverComSpecHandleOutOfRangeConsistencyMessage()
        {
            // The trailing null is passed identically by every factory here, and no factory fills
            // that slot.
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3565,
                Severity.Warning,
                DialogFormat.HtmlEncode,
                null);
        }

        /// <summary>
        /// The message gets three linked parameters in this order: port first, entity second, data
        /// element third. Swapping two pairs of lines below would swap which element fills which
        /// position.
        /// </summary>
        internal static RawMessage QueuedReceiverComSpecHandleOutOfRangeConsistencyMessage(
            IBaseElement port,
            IBaseElement entity,
            IBaseElement dataElement)
        {
            RawMessage rawMessage = CreateQueuedReceiverComSpecHandleOutOfRangeConsistencyMessage();
            string titlePrefix;
            string parameterText;
            // titlePrefix and parameterText are reused for every element, so each AddParameter
            // must directly follow its own GetMessageInfos call. Moving a call would attach the
            // previous element's prefix to the wrong link.
            ElementNameHelper.GetMessageInfos(port, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, port, titlePrefix);
            // Overwrites the prefix taken for the port with the one for the entity before the
            // second parameter is added.
            ElementNameHelper.GetMessageInfos(entity, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, entity, titlePrefix);
            ElementNameHelper.GetMessageInfos(dataElement, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, dataElement, titlePrefix);
            return rawMessage;
        }

        #endregion

        #region 0465_ValidationRuleComSpecRelationship_3

        /// <summary>
        /// Same fixed arguments as the other factories, with its own fourth number, 3566.
        /// </summary>
        private static RawMessage CreateValidationRuleComSpecRelationshipMessage3()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3566,
                Severity.Warning,
                DialogFormat.HtmlEncode,
                null);
        }

        /// <summary>
        /// Mixes one linked parameter and one text parameter. The port comes first as an entity
        /// link, and the com spec type name comes second as plain text.
        /// </summary>
        internal static RawMessage ValidationRuleComSpecRelationshipMessage3(
            IBaseElement port,
            string comSpecTypeName)
        {
            RawMessage rawMessage = CreateValidationRuleComSpecRelationshipMessage3();
            string titlePrefix;
            string parameterText;
            ElementNameHelper.GetMessageInfos(port, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, port, titlePrefix);
            // A string has no element to link or prefix, so it goes through
            // ParameterLinkItem.Create with LinkType.None and a null third argument. It appears as
            // text after the port parameter.
            rawMessage.AddParameter(ParameterLinkItem.Create(Core.Enumerations.LinkType.None, comSpecTypeName, null));
            return rawMessage;
        }

        #endregion

        #region 0426_NoAdaptiveInterfacesInEcuConfiguration_1

        /// <summary>
        /// Factory for the message about ECU configurations that reference adaptive interfaces.
        /// Like the others it is a warning with HTML encoding.
        /// </summary>
        private static RawMessage CreateNoAdaptiveInterfacesInEcuConfigurationMessage()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3567,
                Severity.Warning,
                DialogFormat.HtmlEncode,
                null);
        }

        /// <summary>
        /// Adds three linked parameters in order: the ECU configuration, then the port, then the
        /// interface. A caller must pass them in this order, because all three share the
        /// IBaseElement type and the compiler cannot catch a swap.
        /// </summary>
        internal static RawMessage NoAdaptiveInterfacesInEcuConfigurationMessage(
            IBaseElement ecuConfiguration,
            IBaseElement port,
            IBaseElement iface)
        {
            RawMessage rawMessage = CreateNoAdaptiveInterfacesInEcuConfigurationMessage();
            string titlePrefix;
            string parameterText;
            // The prefix for each of the three elements is looked up right before its parameter is
            // appended, following the same pattern as the other builders.
            ElementNameHelper.GetMessageInfos(ecuConfiguration, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, ecuConfiguration, titlePrefix);
            ElementNameHelper.GetMessageInfos(port, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, port, titlePrefix);
            ElementNameHelper.GetMessageInfos(iface, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, iface, titlePrefix);
            return rawMessage;
        }

        #endregion

        #region 0427_NoAdaptiveDataTypesInEcuConfiguration_1

        /// <summary>
        /// Warning factory for the adaptive data type check, using its own fourth number, 3568.
        /// </summary>
        private static RawMessage CreateNoAdaptiveDataTypesInEcuConfigurationMessage()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3568,
                Severity.Warning,
                DialogFormat.HtmlEncode,
                null);
        }

        /// <summary>
        /// Two linked parameters, owner first and data type second. Both are typed IBaseElement, so
        /// the argument order at the call site alone decides which shows as which.
        /// </summary>
        internal static RawMessage NoAdaptiveDataTypesInEcuConfigurationMessage(
            IBaseElement owner,
            IBaseElement dataType)
        {
            RawMessage rawMessage = CreateNoAdaptiveDataTypesInEcuConfigurationMessage();
            string titlePrefix;
            string parameterText;
            ElementNameHelper.GetMessageInfos(owner, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, owner, titlePrefix);
            ElementNameHelper.GetMessageInfos(dataType, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, dataType, titlePrefix);
            return rawMessage;
        }

        #endregion

        #region 0456_NvBlockDataMappingPortReferenceMissing_1

        /// <summary>
        /// Factory for the message about a missing port reference in an NvBlock data mapping. It is
        /// a warning with HTML encoding.
        /// </summary>
        private static RawMessage CreateNvBlockDataMappingPortReferenceMissingMessage()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3569,
                Severity.Warning,
                DialogFormat.HtmlEncode,
                null);
        }

        /// <summary>
        /// Builds a one-parameter message whose only link is the variable reference element handed
        /// in. Callers pass the reference element itself, not the mapping that owns it.
        /// </summary>
        internal static RawMessage NvBlockDataMappingPortReferenceMissingMessage(IBaseElement autosarVariableRef)
        {
            RawMessage rawMessage = CreateNvBlockDataMappingPortReferenceMissingMessage();
            string titlePrefix;
            string parameterText;
            ElementNameHelper.GetMessageInfos(autosarVariableRef, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, autosarVariableRef, titlePrefix);
            return rawMessage;
        }

        #endregion

        #region 0463_ValidationRuleComSpecRelationship_4

        /// <summary>
        /// This factory and the next differ only in their fourth number, 3570 here and 3571 there.
        /// Their builders take identical parameter lists.
        /// </summary>
        private static RawMessage CreateValidationRuleComSpecRelationshipMessage4()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3570,
                Severity.Warning,
                DialogFormat.HtmlEncode,
                null);
        }

        /// <summary>
        /// Appends four linked parameters in a fixed order: port, com spec, operation and
        /// client-server interface. With four elements the message ends up with positions one to
        /// four in exactly that sequence.
        /// </summary>
        internal static RawMessage ValidationRuleComSpecRelationshipMessage4(
            IBaseElement port,
            IBaseElement comSpec,
            IBaseElement operation,
            IBaseElement clientServerInterface)
        {
            RawMessage rawMessage = CreateValidationRuleComSpecRelationshipMessage4();
            string titlePrefix;
            string parameterText;
            ElementNameHelper.GetMessageInfos(port, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, port, titlePrefix);
            ElementNameHelper.GetMessageInfos(comSpec, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, comSpec, titlePrefix);
            ElementNameHelper.GetMessageInfos(operation, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, operation, titlePrefix);
            ElementNameHelper.GetMessageInfos(clientServerInterface, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, clientServerInterface, titlePrefix);
            return rawMessage;
        }

        #endregion

        #region 0464_ValidationRuleComSpecRelationship_5

        /// <summary>
        /// Twin of the factory above with fourth number 3571. It keeps the same severity and
        /// format, so only that number tells the two messages apart.
        /// </summary>
        private static RawMessage CreateValidationRuleComSpecRelationshipMessage5()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3571,
                Severity.Warning,
                DialogFormat.HtmlEncode,
                null);
        }

        /// <summary>
        /// Same four-element layout as ValidationRuleComSpecRelationshipMessage4; a rule picks one
        /// or the other to report a different case. The parameters must still arrive as port, com
        /// spec, operation, interface.
        /// </summary>
        internal static RawMessage ValidationRuleComSpecRelationshipMessage5(
            IBaseElement port,
            IBaseElement comSpec,
            IBaseElement operation,
            IBaseElement clientServerInterface)
        {
            RawMessage rawMessage = CreateValidationRuleComSpecRelationshipMessage5();
            string titlePrefix;
            string parameterText;
            ElementNameHelper.GetMessageInfos(port, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, port, titlePrefix);
            ElementNameHelper.GetMessageInfos(comSpec, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, comSpec, titlePrefix);
            ElementNameHelper.GetMessageInfos(operation, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, operation, titlePrefix);
            ElementNameHelper.GetMessageInfos(clientServerInterface, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, clientServerInterface, titlePrefix);
            return rawMessage;
        }

        #endregion

        #region 0422_AsynchronousServerCallResultPointUniqueReferenceRoot_1

        /// <summary>
        /// Factory for the root-level variant of the asynchronous server call result point
        /// uniqueness message, fourth number 3572.
        /// </summary>
        private static RawMessage CreateAsynchronousServerCallResultPointUniqueReferenceRootMessage()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3572,
                Severity.Warning,
                DialogFormat.HtmlEncode,
                null);
        }

        /// <summary>
        /// Two linked parameters, the runnable first and the result point second. This root variant
        /// names both, while the child variant below names only an event.
        /// </summary>
        internal static RawMessage AsynchronousServerCallResultPointUniqueReferenceRootMessage(
            IBaseElement runnable,
            IBaseElement asynchronousServerCallResultPoint)
        {
            RawMessage rawMessage = CreateAsynchronousServerCallResultPointUniqueReferenceRootMessage();
            string titlePrefix;
            string parameterText;
            ElementNameHelper.GetMessageInfos(runnable, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, runnable, titlePrefix);
            ElementNameHelper.GetMessageInfos(asynchronousServerCallResultPoint, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, asynchronousServerCallResultPoint, titlePrefix);
            return rawMessage;
        }

        #endregion

        #region 0422_AsynchronousServerCallResultPointUniqueReferenceChild_1

        /// <summary>
        /// Factory for the child-level variant sharing the 0422 region prefix with the root message
        /// above. It uses the next fourth number, 3573.
        /// </summary>
        private static RawMessage CreateAsynchronousServerCallResultPointUniqueReferenceChildMessage()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3573,
                Severity.Warning,
                DialogFormat.HtmlEncode,
                null);
        }

        /// <summary>
        /// Links only the RTE event passed in, so the message has a single parameter.
        /// </summary>
        internal static RawMessage AsynchronousServerCallResultPointUniqueReferenceChildMessage(
            IBaseElement rteEvent)
        {
            RawMessage rawMessage = CreateAsynchronousServerCallResultPointUniqueReferenceChildMessage();
            string titlePrefix;
            string parameterText;
            ElementNameHelper.GetMessageInfos(rteEvent, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, rteEvent, titlePrefix);
            return rawMessage;
        }

        #endregion

        #region 0386_Tl44SupportedPrPorts_1

        /// <summary>
        /// Factory for the message about port kinds on P/R ports, fourth number 3574, raised as a
        /// warning.
        /// </summary>
        private static RawMessage CreateTl44SupportedPrPortsMessage()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3574,
                Severity.Warning,
                DialogFormat.HtmlEncode,
                null);
        }

        internal static RawMessage Tl44SupportedPrPortsMessage(
            IBaseElement port,
            IBaseElement portInterface,
            string typeName)
        {
            RawMessage rawMessage = CreateTl44SupportedPrPortsMessage();
            string titlePrefix;
            string parameterText;
            ElementNameHelper.GetMessageInfos(port, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, port, titlePrefix);
            ElementNameHelper.GetMessageInfos(portInterface, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, portInterface, titlePrefix);
            // The type name is added last and unlinked, so message text that refers to the third
            // position receives a bare string rather than an element link.
            rawMessage.AddParameter(ParameterLinkItem.Create(Core.Enumerations.LinkType.None, typeName, null));
            return rawMessage;
        }

        #endregion

        #region 0451_ValidationRuleSwcServiceDependencyReferencedElementsNotInComponentMessage_TlService_3

        /// <summary>
        /// First of three factories for the service dependency check on elements outside the
        /// component, using fourth numbers 3575 to 3577 in turn.
        /// </summary>
        private static RawMessage CreateValidationRuleSwcServiceDependencyReferencedElementsNotInComponentMessage1()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3575,
                Severity.Warning,
                DialogFormat.HtmlEncode,
                null);
        }

        /// <summary>
        /// Adds five linked parameters in order: service dependency, component, component port,
        /// port and port role. The capitalised parameter names are ordinary identifiers, and only
        /// their position counts for the message.
        /// </summary>
        internal static RawMessage ValidationRuleSwcServiceDependencyReferencedElementsNotInComponentMessage1(
            IBaseElement ServiceDependency,
            IBaseElement Component,
            IBaseElement ComponentPort,
            IBaseElement Port,
            IBaseElement PortRole)
        {
            RawMessage rawMessage = CreateValidationRuleSwcServiceDependencyReferencedElementsNotInComponentMessage1();
            string titlePrefix;
            string parameterText;
            ElementNameHelper.GetMessageInfos(ServiceDependency, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, ServiceDependency, titlePrefix);
            ElementNameHelper.GetMessageInfos(Component, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, Component, titlePrefix);
            ElementNameHelper.GetMessageInfos(ComponentPort, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, ComponentPort, titlePrefix);
            ElementNameHelper.GetMessageInfos(Port, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, Port, titlePrefix);
            ElementNameHelper.GetMessageInfos(PortRole, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, PortRole, titlePrefix);
            return rawMessage;
        }

        #endregion

        #region 0451_ValidationRuleSwcServiceDependencyReferencedElementsNotInComponentMessage_TlService_4

        /// <summary>
        /// Second service dependency factory, fourth number 3576, with the same severity and format
        /// as the first.
        /// </summary>
        private static RawMessage CreateValidationRuleSwcServiceDependencyReferencedElementsNotInComponentMessage2()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3576,
                Severity.Warning,
                DialogFormat.HtmlEncode,
                null);
        }

        /// <summary>
        /// Five linked parameters again, but the middle ones are an element together with its owner
        /// and the internal behavior, and the port role comes last. Order: service dependency,
        /// element owner, element, internal behavior, port role.
        /// </summary>
        internal static RawMessage ValidationRuleSwcServiceDependencyReferencedElementsNotInComponentMessage2(
            IBaseElement ServiceDependency,
            IBaseElement elementOwner,
            IBaseElement element,
            IBaseElement InternalBehavior,
            IBaseElement PortRole)
        {
            RawMessage rawMessage = CreateValidationRuleSwcServiceDependencyReferencedElementsNotInComponentMessage2();
            string titlePrefix;
            string parameterText;
            ElementNameHelper.GetMessageInfos(ServiceDependency, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, ServiceDependency, titlePrefix);
            ElementNameHelper.GetMessageInfos(elementOwner, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, elementOwner, titlePrefix);
            ElementNameHelper.GetMessageInfos(element, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, element, titlePrefix);
            ElementNameHelper.GetMessageInfos(InternalBehavior, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, InternalBehavior, titlePrefix);
            ElementNameHelper.GetMessageInfos(PortRole, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, PortRole, titlePrefix);
            return rawMessage;
        }

        #endregion

        #region 0451_ValidationRuleSwcServiceDependencyReferencedElementsNotInComponentMessage_TlService_5

        /// <summary>
        /// Third service dependency factory, fourth number 3577.
        /// </summary>
        private static RawMessage CreateValidationRuleSwcServiceDependencyReferencedElementsNotInComponentMessage3()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3577,
                Severity.Warning,
                DialogFormat.HtmlEncode,
                null);
        }

        /// <summary>
        /// Same as the previous builder without the port role, so it yields four parameters:
        /// service dependency, element owner, element and internal behavior.
        /// </summary>
        internal static RawMessage ValidationRuleSwcServiceDependencyReferencedElementsNotInComponentMessage3(
            IBaseElement ServiceDependency,
            IBaseElement elementOwner,
            IBaseElement element,
            IBaseElement InternalBehavior)
        {
            RawMessage rawMessage = CreateValidationRuleSwcServiceDependencyReferencedElementsNotInComponentMessage3();
            string titlePrefix;
            string parameterText;
            ElementNameHelper.GetMessageInfos(ServiceDependency, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, ServiceDependency, titlePrefix);
            ElementNameHelper.GetMessageInfos(elementOwner, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, elementOwner, titlePrefix);
            ElementNameHelper.GetMessageInfos(element, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, element, titlePrefix);
            ElementNameHelper.GetMessageInfos(InternalBehavior, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, InternalBehavior, titlePrefix);
            return rawMessage;
        }

        #endregion

        #region 0438_ExternalReplacementReferenceTargetsMessage_2

        /// <summary>
        /// Factory for the external replacement reference target message, fourth number 3578.
        /// </summary>
        private static RawMessage CreateExternalReplacementReferenceTargetsMessage2()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3578,
                Severity.Warning,
                DialogFormat.HtmlEncode,
                null);
        }

        /// <summary>
        /// Five linked parameters in argument order: entity, dataElement, dataElement1, wrongOwner
        /// and port. The two data element arguments are distinct positions, so passing them in
        /// swapped order changes the message's meaning.
        /// </summary>
        internal static RawMessage ExternalReplacementReferenceTargetsMessage2(
            IBaseElement entity,
            IBaseElement dataElement,
            IBaseElement dataElement1,
            IBaseElement wrongOwner,
            IBaseElement port)
        {
            RawMessage rawMessage = CreateExternalReplacementReferenceTargetsMessage2();
            string titlePrefix;
            string parameterText;
            ElementNameHelper.GetMessageInfos(entity, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, entity, titlePrefix);
            ElementNameHelper.GetMessageInfos(dataElement, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, dataElement, titlePrefix);
            // The second data element gets its own prefix lookup, even when it has the same kind
            // as the first, because the prefix is taken fresh from each element.
            ElementNameHelper.GetMessageInfos(dataElement1, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, dataElement1, titlePrefix);
            ElementNameHelper.GetMessageInfos(wrongOwner, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, wrongOwner, titlePrefix);
            ElementNameHelper.GetMessageInfos(port, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, port, titlePrefix);
            return rawMessage;
        }

        #endregion

        #region 0192_InvalidSwConnector_1

        /// <summary>
        /// Unlike the factories above, the two connector factories pass DialogFormat.NoFormat
        /// instead of HtmlEncode. This one is a warning with fourth number 3579.
        /// </summary>
        private static RawMessage CreateInvalidSwConnectorMessage1()
        {
            // NoFormat is the only point where this factory's call differs from the HTML-encoded
            // ones apart from its number.
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3579,
                Severity.Warning,
                DialogFormat.NoFormat,
                null);
        }

        /// <summary>
        /// Links the single element passed in as the only parameter of the warning-level connector
        /// message.
        /// </summary>
        internal static RawMessage InvalidSwConnectorMessage1(IBaseElement entity)
        {
            RawMessage rawMessage = CreateInvalidSwConnectorMessage1();
            string titlePrefix;
            string parameterText;
            ElementNameHelper.GetMessageInfos(entity, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, entity, titlePrefix);
            return rawMessage;
        }

        #endregion

        #region 0192_InvalidSwConnector_2

        /// <summary>
        /// The only factory here with Severity.Info instead of Warning. It also uses NoFormat, and
        /// its fourth number is 3580.
        /// </summary>
        private static RawMessage CreateInvalidSwConnectorMessage2()
        {
            // Because the severity is set in the factory, any message built through
            // InvalidSwConnectorMessage2 is info level no matter which rule calls it.
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3580,
                Severity.Info,
                DialogFormat.NoFormat,
                null);
        }

        /// <summary>
        /// Same body as InvalidSwConnectorMessage1 and differs only in the factory it calls, so the
        /// choice between the two decides severity alone.
        /// </summary>
        internal static RawMessage InvalidSwConnectorMessage2(IBaseElement entity)
        {
            RawMessage rawMessage = CreateInvalidSwConnectorMessage2();
            string titlePrefix;
            string parameterText;
            ElementNameHelper.GetMessageInfos(entity, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, entity, titlePrefix);
            return rawMessage;
        }

        #endregion

        #region 0481_ImplementationDataTypeRefCppImplementationDataType_1

        /// <summary>
        /// Factory for the message about an implementation data type that references a C++
        /// implementation data type, fourth number 3581.
        /// </summary>
        private static RawMessage CreateImplementationDataTypeRefCppImplementationDataTypeMessage()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3581,
                Severity.Warning,
                DialogFormat.HtmlEncode,
                null);
        }

        /// <summary>
        /// Two linked parameters: the implementation data type first, then the C++ implementation
        /// data type it relates to.
        /// </summary>
        internal static RawMessage ImplementationDataTypeRefCppImplementationDataTypeMessage(
            IBaseElement implementationDataType,
            IBaseElement cppImplementationDataType)
        {
            RawMessage rawMessage = CreateImplementationDataTypeRefCppImplementationDataTypeMessage();
            string titlePrefix;
            string parameterText;
            ElementNameHelper.GetMessageInfos(implementationDataType, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, implementationDataType, titlePrefix);
            ElementNameHelper.GetMessageInfos(cppImplementationDataType, out titlePrefix, out parameterText);
            rawMessage.AddParameter(Core.Enumerations.LinkType.Entity, cppImplementationDataType, titlePrefix);
            return rawMessage;
        }

        #endregion

        #region 0482_InvalidBitfieldNameForOptionalElements_1

        /// <summary>
        /// Factory for the bitfield name message on optional elements, using the last fourth number
        /// in the sequence, 3582.
        /// </summary>
        private static RawMessage CreateInvalidBitfieldNameForOptionalElementsMessage()
        {
            // Built like the other HTML-encoded warnings. The returned message starts with no
            // parameters, so a caller must add the elements to be named.
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3582,
                Severity.Warning,
                DialogFormat.HtmlEncode,
                null);
        }

        #endregion
    }
}
