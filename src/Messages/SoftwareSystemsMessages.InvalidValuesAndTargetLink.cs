/*
 * Builds the diagnostic messages that software-system validation rules report, as one factory pair
 * per message kind. Each private Create method asks RawMessage.CreateMessage for a template
 * identified by the fixed "SoftwareSystems" category, the numbers 101 and 720, and a per-message
 * id (3438 through 3454 here), plus a severity and DialogFormat.Long. The matching internal method
 * takes that message and attaches its parameters in argument order. Model elements become entity
 * links labelled with the type text from ElementNameHelper.GetMessageInfos, and strings become
 * plain text items. The class keeps no fields, so no state is shared between calls.
 */
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages {
    
    
    internal partial class SoftwareSystemsMessages {
        
        #region TlNoArrayInvalidationMessage
        /// <summary>
        /// Builds the single-parameter variant of the no-array-invalidation message. The flagged
        /// entity is its only parameter. It draws on CreateTlNoArrayInvalidationMessage, not on the
        /// suffixed CreateTlNoArrayInvalidationMessage1, so the two variants use different
        /// templates.
        /// </summary>
        internal static RawMessage TlNoArrayInvalidationMessage(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement entity) {
            RawMessage msg = CreateTlNoArrayInvalidationMessage();
            string elementTypeText;
            string elementTypeName;
            // GetMessageInfos fills both out variables, but only elementTypeText is used, as the
            // visible label of the entity link. elementTypeName is declared only so the call has
            // somewhere to write and is never read in this class.
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, entity, elementTypeText);
            return msg;
        }
        #endregion

        #region TlNoArrayInvalidationMessage1
        /// <summary>
        /// Template 3438, Fatal severity, long dialog. This is the four-parameter variant of the
        /// no-array-invalidation message.
        /// </summary>
        private static RawMessage CreateTlNoArrayInvalidationMessage1() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3438, torneTec.SystemDesk.Core.Severity.Fatal, DialogFormat.Long, null);
        }

        /// <summary>
        /// Attaches four parameters in this order: entity, de and idt as entity links, then policy
        /// as text. A template placeholder that expects the policy string in fourth place depends
        /// on this call order.
        /// </summary>
        internal static RawMessage TlNoArrayInvalidationMessage1(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement entity, torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement de, torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement idt, string policy) {
            RawMessage msg = CreateTlNoArrayInvalidationMessage1();
            string elementTypeText;
            string elementTypeName;
            // The two locals are shared by every lookup in this method, and each GetMessageInfos
            // call overwrites them. Each AddParameter must therefore stay directly after the
            // lookup for the same element, or a link would carry another element's type text.
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, entity, elementTypeText);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(de, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, de, elementTypeText);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(idt, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, idt, elementTypeText);
            // Strings go through ParameterLinkItem.Create with LinkType.None and a null target, so
            // policy appears as plain text with nothing to navigate to.
            msg.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, policy, null));
            return msg;
        }
        #endregion

        #region TlGlobalConstantsOnlyMessage
        /// <summary>
        /// Template 3439, Fatal. This is the two-element form of the global-constants-only message.
        /// Its three-element sibling uses template 3447.
        /// </summary>
        private static RawMessage CreateTlGlobalConstantsOnlyMessage() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3439, torneTec.SystemDesk.Core.Severity.Fatal, DialogFormat.Long, null);
        }

        /// <summary>
        /// Adds entity first and owner second, both as entity links, each labelled with its own
        /// type text from GetMessageInfos.
        /// </summary>
        internal static RawMessage TlGlobalConstantsOnlyMessage(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement entity, torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement owner) {
            RawMessage msg = CreateTlGlobalConstantsOnlyMessage();
            string elementTypeText;
            string elementTypeName;
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, entity, elementTypeText);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(owner, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, owner, elementTypeText);
            return msg;
        }
        #endregion

        #region InvalidValueConsistency1
        /// <summary>
        /// Template 3440, Fatal.
        /// </summary>
        private static RawMessage CreateInvalidValueConsistency1() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3440, torneTec.SystemDesk.Core.Severity.Fatal, DialogFormat.Long, null);
        }

        /// <summary>
        /// Takes the same (entity, invalidValue) pair as InvalidValueConsistency3 and
        /// InvalidValueConsistency4, and fills the message the same way. Only the template id
        /// differs (3440, 3442, 3443), so which builder a rule calls decides the message the user
        /// sees.
        /// </summary>
        internal static RawMessage InvalidValueConsistency1(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement entity, torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement invalidValue) {
            RawMessage msg = CreateInvalidValueConsistency1();
            string elementTypeText;
            string elementTypeName;
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, entity, elementTypeText);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(invalidValue, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, invalidValue, elementTypeText);
            return msg;
        }
        #endregion

        #region InvalidValueConsistency2
        /// <summary>
        /// Template 3441, Fatal.
        /// </summary>
        private static RawMessage CreateInvalidValueConsistency2() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3441, torneTec.SystemDesk.Core.Severity.Fatal, DialogFormat.Long, null);
        }

        /// <summary>
        /// Mixes links and text in a fixed order. For example, a call with entity E, current "5",
        /// compuMethod C and list "0, 1, 2" yields four parameters: link to E, text "5", link to C,
        /// text "0, 1, 2". The strings are passed as given and are not formatted here.
        /// </summary>
        internal static RawMessage InvalidValueConsistency2(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement entity, string current, torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement compuMethod, string list) {
            RawMessage msg = CreateInvalidValueConsistency2();
            string elementTypeText;
            string elementTypeName;
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, entity, elementTypeText);
            // The current value is inserted between the two entity links, so it occupies the
            // second parameter position rather than coming last.
            msg.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, current, null));
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(compuMethod, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, compuMethod, elementTypeText);
            msg.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, list, null));
            return msg;
        }
        #endregion

        #region InvalidValueConsistency3
        /// <summary>
        /// Template 3442, Fatal.
        /// </summary>
        private static RawMessage CreateInvalidValueConsistency3() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3442, torneTec.SystemDesk.Core.Severity.Fatal, DialogFormat.Long, null);
        }

        /// <summary>
        /// Same parameter layout as InvalidValueConsistency1: entity link, then invalidValue link,
        /// but tied to template 3442.
        /// </summary>
        internal static RawMessage InvalidValueConsistency3(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement entity, torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement invalidValue) {
            RawMessage msg = CreateInvalidValueConsistency3();
            string elementTypeText;
            string elementTypeName;
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, entity, elementTypeText);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(invalidValue, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, invalidValue, elementTypeText);
            return msg;
        }
        #endregion

        #region InvalidValueConsistency4
        /// <summary>
        /// Template 3443, Fatal.
        /// </summary>
        private static RawMessage CreateInvalidValueConsistency4() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3443, torneTec.SystemDesk.Core.Severity.Fatal, DialogFormat.Long, null);
        }

        /// <summary>
        /// Same entity and invalidValue layout as the other consistency builders, bound to template
        /// 3443.
        /// </summary>
        internal static RawMessage InvalidValueConsistency4(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement entity, torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement invalidValue) {
            RawMessage msg = CreateInvalidValueConsistency4();
            string elementTypeText;
            string elementTypeName;
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, entity, elementTypeText);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(invalidValue, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, invalidValue, elementTypeText);
            return msg;
        }
        #endregion

        #region ModeSwitchInterEcuConnectionsMessage
        /// <summary>
        /// Template 3444, Fatal.
        /// </summary>
        private static RawMessage CreateModeSwitchInterEcuConnectionsMessage() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3444, torneTec.SystemDesk.Core.Severity.Fatal, DialogFormat.Long, null);
        }

        /// <summary>
        /// Reports an entity together with one port. Both go in as entity links, entity first.
        /// </summary>
        internal static RawMessage ModeSwitchInterEcuConnectionsMessage(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement entity, torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement port) {
            RawMessage msg = CreateModeSwitchInterEcuConnectionsMessage();
            string elementTypeText;
            string elementTypeName;
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(entity, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, entity, elementTypeText);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(port, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, port, elementTypeText);
            return msg;
        }
        #endregion

        #region VariableArraySizeSemanticsMessage
        /// <summary>
        /// Template 3445, Fatal.
        /// </summary>
        private static RawMessage CreateVariableArraySizeSemanticsMessage() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3445, torneTec.SystemDesk.Core.Severity.Fatal, DialogFormat.Long, null);
        }

        /// <summary>
        /// Single-parameter message: only the data type is attached, as an entity link labelled
        /// with its type text.
        /// </summary>
        internal static RawMessage VariableArraySizeSemanticsMessage(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement dataType) {
            RawMessage msg = CreateVariableArraySizeSemanticsMessage();
            string elementTypeText;
            string elementTypeName;
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(dataType, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, dataType, elementTypeText);
            return msg;
        }
        #endregion

        #region LegacyPerInstanceMemoryTypeDefinitionInfoMessage
        /// <summary>
        /// Template 3446 with Severity.Information. It is the only template in this class below
        /// Error level, so this builder yields a notice, not a failure.
        /// </summary>
        private static RawMessage CreateLegacyPerInstanceMemoryTypeDefinitionInfoMessage() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3446, torneTec.SystemDesk.Core.Severity.Information, DialogFormat.Long, null);
        }

        /// <summary>
        /// The per-instance memory goes in as an entity link, followed by the type definition
        /// string as unlinked text.
        /// </summary>
        internal static RawMessage LegacyPerInstanceMemoryTypeDefinitionInfoMessage(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement perInstanceMemory, string typeDefinition) {
            RawMessage msg = CreateLegacyPerInstanceMemoryTypeDefinitionInfoMessage();
            string elementTypeText;
            string elementTypeName;
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(perInstanceMemory, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, perInstanceMemory, elementTypeText);
            msg.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, typeDefinition, null));
            return msg;
        }
        #endregion

        #region TlGlobalConstantsOnlyMessage1
        /// <summary>
        /// Template 3447, Fatal. This is the three-element variant of the global-constants-only
        /// message.
        /// </summary>
        private static RawMessage CreateTlGlobalConstantsOnlyMessage1() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3447, torneTec.SystemDesk.Core.Severity.Fatal, DialogFormat.Long, null);
        }

        /// <summary>
        /// Attaches port, spec and value as three entity links in that order. This order differs
        /// from TlGlobalConstantsOnlyMessage, which starts with entity and owner.
        /// </summary>
        internal static RawMessage TlGlobalConstantsOnlyMessage1(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement port, torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement spec, torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement value) {
            RawMessage msg = CreateTlGlobalConstantsOnlyMessage1();
            string elementTypeText;
            string elementTypeName;
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(port, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, port, elementTypeText);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(spec, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, spec, elementTypeText);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(value, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, value, elementTypeText);
            return msg;
        }
        #endregion

        #region InvalidValeStructIncompatibleToTypeMessage
        /// <summary>
        /// Template 3448, Fatal.
        /// </summary>
        private static RawMessage CreateInvalidValeStructIncompatibleToTypeMessage() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3448, torneTec.SystemDesk.Core.Severity.Fatal, DialogFormat.Long, null);
        }

        /// <summary>
        /// Two entity links: the port first, then the value judged incompatible with the type.
        /// </summary>
        internal static RawMessage InvalidValeStructIncompatibleToTypeMessage(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement port, torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement value) {
            RawMessage msg = CreateInvalidValeStructIncompatibleToTypeMessage();
            string elementTypeText;
            string elementTypeName;
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(port, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, port, elementTypeText);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(value, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, value, elementTypeText);
            return msg;
        }
        #endregion

        #region QueuedCommunicationOnPrPortMessage2
        /// <summary>
        /// Template 3449, Fatal.
        /// </summary>
        private static RawMessage CreateQueuedCommunicationOnPrPortMessage2() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3449, torneTec.SystemDesk.Core.Severity.Fatal, DialogFormat.Long, null);
        }

        /// <summary>
        /// The widest builder here, with nine parameters in argument order: ecuConfig, swc and port
        /// links, then for each of two port instances a path as text followed by parent and port
        /// links. Each instance thus produces one text item and two links, repeated once per
        /// instance.
        /// </summary>
        internal static RawMessage QueuedCommunicationOnPrPortMessage2(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IEcuConfiguration ecuConfig, IIdentifiable swc, torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.IPortPrototype port, string portInst1Path, IIdentifiable portInst1Parent, IIdentifiable portInst1Port, string portInst2Path, IIdentifiable portInst2Parent, IIdentifiable portInst2Port) {
            RawMessage msg = CreateQueuedCommunicationOnPrPortMessage2();
            string elementTypeText;
            string elementTypeName;
            // These arguments are typed as other interfaces, so they are cast to IBaseElement for
            // GetMessageInfos. A non-null argument whose object does not implement IBaseElement
            // throws InvalidCastException here. A null argument passes through the cast as null.
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos((IBaseElement)ecuConfig, out elementTypeText, out elementTypeName);
            // The link itself receives the uncast argument. The cast only serves the type-text
            // lookup.
            msg.AddParameter(LinkType.Entity, ecuConfig, elementTypeText);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos((IBaseElement)swc, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, swc, elementTypeText);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos((IBaseElement)port, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, port, elementTypeText);
            // The first instance path is plain text placed before that instance's parent and port
            // links. The second path, added further down, follows the same rule.
            msg.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, portInst1Path, null));
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos((IBaseElement)portInst1Parent, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, portInst1Parent, elementTypeText);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos((IBaseElement)portInst1Port, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, portInst1Port, elementTypeText);
            msg.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, portInst2Path, null));
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos((IBaseElement)portInst2Parent, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, portInst2Parent, elementTypeText);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos((IBaseElement)portInst2Port, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, portInst2Port, elementTypeText);
            return msg;
        }
        #endregion

        #region DataReferenceTypeUsageAtApplSwcMessage
        /// <summary>
        /// Template 3450 with Severity.Error. It is the only Error-level template in this class, so
        /// it ranks below the Fatal messages.
        /// </summary>
        private static RawMessage CreateDataReferenceTypeUsageAtApplSwcMessage() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3450, torneTec.SystemDesk.Core.Severity.Error, DialogFormat.Long, null);
        }

        /// <summary>
        /// Six entity links in argument order: composition, connector, data type, component, port
        /// and data element. Each argument is cast to IBaseElement before its type-text lookup. The
        /// cast throws InvalidCastException for a non-null object that does not implement
        /// IBaseElement.
        /// </summary>
        internal static RawMessage DataReferenceTypeUsageAtApplSwcMessage(torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses.IIdentifiable composition, torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.IAssemblySwConnector connector, torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses.IIdentifiable dataType, torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.ISwComponentType swc, torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.IPortPrototype port, torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.IAutosarDataPrototype element) {
            RawMessage msg = CreateDataReferenceTypeUsageAtApplSwcMessage();
            string elementTypeText;
            string elementTypeName;
            // As in QueuedCommunicationOnPrPortMessage2, the cast applies only to the lookup.
            // AddParameter gets the original reference.
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos((IBaseElement)composition, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, composition, elementTypeText);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos((IBaseElement)connector, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, connector, elementTypeText);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos((IBaseElement)dataType, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, dataType, elementTypeText);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos((IBaseElement)swc, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, swc, elementTypeText);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos((IBaseElement)port, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, port, elementTypeText);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos((IBaseElement)element, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, element, elementTypeText);
            return msg;
        }
        #endregion

        #region InvalidValueSpecifiedForDataPrototypeTypedByApplicationPrimitiveDataTypeMessage
        /// <summary>
        /// Template 3451, Fatal.
        /// </summary>
        private static RawMessage CreateInvalidValueSpecifiedForDataPrototypeTypedByApplicationPrimitiveDataTypeMessage() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3451, torneTec.SystemDesk.Core.Severity.Fatal, DialogFormat.Long, null);
        }

        /// <summary>
        /// Takes only the port and attaches it as one entity link. The data prototype and value
        /// named by the method do not become parameters.
        /// </summary>
        internal static RawMessage InvalidValueSpecifiedForDataPrototypeTypedByApplicationPrimitiveDataTypeMessage(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement port) {
            RawMessage msg = CreateInvalidValueSpecifiedForDataPrototypeTypedByApplicationPrimitiveDataTypeMessage();
            string elementTypeText;
            string elementTypeName;
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(port, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, port, elementTypeText);
            return msg;
        }
        #endregion

        #region ValidationRuleMultipleOptionalReferenceMessage5
        /// <summary>
        /// Template 3452, Fatal.
        /// </summary>
        private static RawMessage CreateValidationRuleMultipleOptionalReferenceMessage5() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3452, torneTec.SystemDesk.Core.Severity.Fatal, DialogFormat.Long, null);
        }

        /// <summary>
        /// Three entity links (context, context1, element), then ReferenceList as text.
        /// ReferenceList is passed as one string, so joining multiple references is the caller's
        /// job.
        /// </summary>
        internal static RawMessage ValidationRuleMultipleOptionalReferenceMessage5(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement context, torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement context1, torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement element, string ReferenceList) {
            RawMessage msg = CreateValidationRuleMultipleOptionalReferenceMessage5();
            string elementTypeText;
            string elementTypeName;
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(context, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, context, elementTypeText);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(context1, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, context1, elementTypeText);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(element, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, element, elementTypeText);
            // ReferenceList goes in last, as a single unlinked text item after the three links.
            msg.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, ReferenceList, null));
            return msg;
        }
        #endregion

        #region ValidationRuleMultipleOptionalReferenceMessage6
        /// <summary>
        /// Template 3453, Fatal.
        /// </summary>
        private static RawMessage CreateValidationRuleMultipleOptionalReferenceMessage6() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3453, torneTec.SystemDesk.Core.Severity.Fatal, DialogFormat.Long, null);
        }

        /// <summary>
        /// Same three links as ValidationRuleMultipleOptionalReferenceMessage5 but without the
        /// reference-list text, so this template carries three parameters instead of four.
        /// </summary>
        internal static RawMessage ValidationRuleMultipleOptionalReferenceMessage6(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement context, torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement context1, torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement Element) {
            RawMessage msg = CreateValidationRuleMultipleOptionalReferenceMessage6();
            string elementTypeText;
            string elementTypeName;
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(context, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, context, elementTypeText);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(context1, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, context1, elementTypeText);
            torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out elementTypeText, out elementTypeName);
            msg.AddParameter(LinkType.Entity, Element, elementTypeText);
            return msg;
        }
        #endregion

        #region ValidationRuleMultipleOptionalReferenceMessage7
        /// <summary>
        /// Template 3454, Fatal. No internal builder in this class calls it, so in this class
        /// nothing attaches parameters to it.
        /// </summary>
        private static RawMessage CreateValidationRuleMultipleOptionalReferenceMessage7() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3454, torneTec.SystemDesk.Core.Severity.Fatal, DialogFormat.Long, null);
        }
        #endregion
    }
}
