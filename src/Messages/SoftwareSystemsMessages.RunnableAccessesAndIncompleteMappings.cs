/*
 * Builds the validation messages that the SoftwareSystems rules report, mostly as pairs of
 * methods. A private Create factory returns a RawMessage from RawMessage.CreateMessage with the
 * "SoftwareSystems" category, the codes 101 and 720, a number of its own, a severity,
 * DialogFormat.ValidationResult and null. The matching internal method takes that message and
 * appends its parameters. Model elements are added as LinkType.Entity parameters, labelled with
 * the name that ElementNameHelper.GetMessageInfos returns. Plain strings are added as
 * LinkType.None link items with no element. No fields are shared, so each result depends only on
 * the arguments of that call.
 */
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages
{
    /// <summary>
    /// This class provides methods for the validation rules messages.
    /// </summary>
    internal partial class SoftwareSystemsMessages
    {
        /// <summary>
        /// Adds three linked elements in a fixed order: the validated entity first, then Port, then
        /// Mode. Each element goes through GetMessageInfos before it is added, so its link shows
        /// the resolved name instead of being added bare. The info output is fetched but not read
        /// here.
        /// </summary>
        internal static RawMessage SwcModeSwitchEventAndModeDisablingMessage(IBaseElement entity, IBaseElement Port, IBaseElement Mode)
        {
            RawMessage message = CreateSwcModeSwitchEventAndModeDisablingMessage();
            string name, info;
            // The name and info locals are reused for every element. Each GetMessageInfos call
            // overwrites name just before the AddParameter that reads it. If another
            // GetMessageInfos call were moved in between, an element would be added with another
            // element's label.
            ElementNameHelper.GetMessageInfos(entity, out name, out info);
            message.AddParameter(LinkType.Entity, entity, name);
            ElementNameHelper.GetMessageInfos(Port, out name, out info);
            message.AddParameter(LinkType.Entity, Port, name);
            ElementNameHelper.GetMessageInfos(Mode, out name, out info);
            message.AddParameter(LinkType.Entity, Mode, name);
            return message;
        }

        #region LimitationOfNvBlockSwcInternalBehaviors

        /// <summary>
        /// The factory for the NvBlock internal behavior limitation message uses number 3245 and
        /// Severity.Error. The 101 and 720 codes and the "SoftwareSystems" category are the same in
        /// every factory in this file, so only the third number and the severity tell the messages
        /// apart.
        /// </summary>
        private static RawMessage CreateLimitationOfNvBlockSwcInternalBehaviorsMessage()
        {
            return RawMessage.CreateMessage(
               "SoftwareSystems",
               101, // Validation
               720, // SoftwareSystems
               3245, // LimitationOfNvBlockSwcInternalBehaviorsMessage
               Severity.Error,
               DialogFormat.ValidationResult,
               null
            );
        }

        /// <summary>
        /// This message has one parameter: the offending entity, linked under the name
        /// GetMessageInfos resolves for it. The result is returned with that single parameter
        /// already added, so callers do not add anything to it first.
        /// </summary>
        internal static RawMessage LimitationOfNvBlockSwcInternalBehaviorsMessage(IBaseElement entity)
        {
            RawMessage message = CreateLimitationOfNvBlockSwcInternalBehaviorsMessage();
            string name, info;
            ElementNameHelper.GetMessageInfos(entity, out name, out info);
            message.AddParameter(LinkType.Entity, entity, name);
            return message;
        }

        #endregion // LimitationOfNvBlockSwcInternalBehaviors

        #region DataReadAccessNotForMeasurementPointDataElement
        /// <summary>
        /// The factory for the data read access error uses number 3246. Apart from that number it
        /// passes the same arguments as the other Error factories in this file.
        /// </summary>
        private static RawMessage CreateDataReadAccessNotForMeasurementPointDataElementMessage()
        {
            return RawMessage.CreateMessage(
               "SoftwareSystems",
               101, // Validation
               720, // SoftwareSystems
               3246, // DataReadAccessNotForMeasurementPointDataElementMessage
               Severity.Error,
               DialogFormat.ValidationResult,
               null
            );
        }
        /// <summary>
        /// The same single-entity pattern as the NvBlock limitation message: resolve the entity's
        /// name, then add the entity as an Entity link under that name.
        /// </summary>
        internal static RawMessage DataReadAccessNotForMeasurementPointDataElementMessage(IBaseElement entity)
        {
            RawMessage message = CreateDataReadAccessNotForMeasurementPointDataElementMessage();
            string name, info;
            ElementNameHelper.GetMessageInfos(entity, out name, out info);
            message.AddParameter(LinkType.Entity, entity, name);
            return message;
        }
        #endregion

        #region DataReceiveByValueAccessNotForQueuedDataElement
        /// <summary>
        /// The factory for the queued data element by-value receive error uses number 3247 and
        /// Severity.Error.
        /// </summary>
        private static RawMessage CreateDataReceiveByValueAccessNotForQueuedDataElementMessage()
        {
            return RawMessage.CreateMessage(
               "SoftwareSystems",
               101, // Validation
               720, // SoftwareSystems
               3247, // DataReceiveByValueAccessNotForQueuedDataElementMessage
               Severity.Error,
               DialogFormat.ValidationResult,
               null
            );
        }
        /// <summary>
        /// Links only the entity that failed the check. No text parameter is added, so nothing else
        /// from the caller ends up in this message.
        /// </summary>
        internal static RawMessage DataReceiveByValueAccessNotForQueuedDataElementMessage(IBaseElement entity)
        {
            RawMessage message = CreateDataReceiveByValueAccessNotForQueuedDataElementMessage();
            string name, info;
            ElementNameHelper.GetMessageInfos(entity, out name, out info);
            message.AddParameter(LinkType.Entity, entity, name);
            return message;
        }

        #endregion

        #region AsynchronousServerCallResultPointAndWaitPointInSameRunnableEntity
        /// <summary>
        /// Create message: Please make sure that your asynchronous ServerCallResultPoint and ServerCallWaitPoint are in different RunnableEntities.
        /// </summary>
        /// <returns>message</returns>
        private static RawMessage CreateAsynchronousServerCallResultPointAndWaitPointInSameRunnableEntityMessage()
        {
            // Number 3248, Error. The result of CreateMessage is returned directly, so nothing is
            // added to it here and the public method below adds all of its parameters.
            return RawMessage.CreateMessage(
               "SoftwareSystems",
               101, // Validation
               720, // SoftwareSystems
               3248, // AsynchronousServerCallResultPointAndWaitPointInSameRunnableEntityMessage
               Severity.Error,
               DialogFormat.ValidationResult,
               null
            );
        }
        /// <summary>
        /// Create message: Please make sure that your asynchronous ServerCallResultPoint and ServerCallWaitPoint are in different RunnableEntities.
        /// </summary>
        /// <returns>message</returns>
        internal static RawMessage AsynchronousServerCallResultPointAndWaitPointInSameRunnableEntityMessage(IBaseElement entity,
           IBaseElement WaitPointRunnable, IBaseElement ResultPointRunnable)
        {
            // Adds three Entity links in this order: the validated entity, WaitPointRunnable, then
            // ResultPointRunnable. The method does not check which runnable is which, so a caller
            // that swaps the two arguments gets the two links in swapped positions.
            RawMessage message = CreateAsynchronousServerCallResultPointAndWaitPointInSameRunnableEntityMessage();
            string name, info;
            ElementNameHelper.GetMessageInfos(entity, out name, out info);
            message.AddParameter(LinkType.Entity, entity, name);
            ElementNameHelper.GetMessageInfos(WaitPointRunnable, out name, out info);
            message.AddParameter(LinkType.Entity, WaitPointRunnable, name);
            ElementNameHelper.GetMessageInfos(ResultPointRunnable, out name, out info);
            message.AddParameter(LinkType.Entity, ResultPointRunnable, name);
            return message;
        }
        #endregion

        #region NvBlockSwcRunnableEntitiesMustUseNvmAPINames
        private static RawMessage CreateNvBlockSwcRunnableEntitiesMustUseNvmAPINamesMessage()
        {
            // The factory for the NvBlock runnable API-name error uses number 3249 and
            // Severity.Error.
            return RawMessage.CreateMessage(
               "SoftwareSystems",
               101, // Validation
               720, // SoftwareSystems
               3249, // NvBlockSwcRunnableEntitiesMustUseNvmAPINamesMessage
               Severity.Error,
               DialogFormat.ValidationResult,
               null
            );
        }
        /// <summary>
        /// Mixes the two kinds of parameter: the entity becomes an Entity link under its resolved
        /// name, and CodeSymbol is added after it as a LinkType.None item with a null third
        /// argument, so the symbol text is not tied to any model element.
        /// </summary>
        internal static RawMessage NvBlockSwcRunnableEntitiesMustUseNvmAPINamesMessage(IBaseElement entity, string CodeSymbol)
        {
            RawMessage message = CreateNvBlockSwcRunnableEntitiesMustUseNvmAPINamesMessage();
            string name, info;
            ElementNameHelper.GetMessageInfos(entity, out name, out info);
            message.AddParameter(LinkType.Entity, entity, name);
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, CodeSymbol, null));
            return message;
        }
        #endregion

        #region GenericInfoMessage
        /// <summary>
        /// Create message: Info
        /// </summary>
        /// <returns>message</returns>
        private static RawMessage CreateGenericInfoMessage()
        {
            // This is the only factory in the file with Severity.Information. All the others use
            // Error, except the ModeSwitchInterEcuConnection warning factory, which uses Warning.
            // Its number is 3250.
            return RawMessage.CreateMessage(
               "SoftwareSystems",
               101, // Validation
               720, // SoftwareSystems
               3250, // GenericInfoMessage
               Severity.Information,
               DialogFormat.ValidationResult,
               null
            );
        }
        /// <summary>
        /// Create message: Info
        /// </summary>
        /// <returns>message</returns>
        internal static RawMessage GenericInfoMessage(string Message)
        {
            // No element is involved. The text passed as Message becomes the sole LinkType.None
            // parameter, so one message number can carry any informational text the caller
            // supplies.
            var msg = CreateGenericInfoMessage();
            msg.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, Message, null));
            return msg;
        }
        #endregion

        #region IncludedDataTypeSetPrefixRedefinition

        /// <summary>
        /// This region has two separate Error messages, 3255 and 3256. This factory is for the
        /// variant that reports only the software component.
        /// </summary>
        private static RawMessage CreateIncludedDataTypeSetPrefixRedefinitionMessage()
        {
            return RawMessage.CreateMessage(
               "SoftwareSystems",
               101, // Validation
               720, // SoftwareSystems
               3255, // IncludedDataTypeSetPrefixRedefinition
               Severity.Error,
               DialogFormat.ValidationResult,
               null
            );
        }
        /// <summary>
        /// Links the software component under its resolved name. The method adds no other
        /// parameter.
        /// </summary>
        internal static RawMessage IncludedDataTypeSetPrefixRedefinitionMessage(IBaseElement softwareComponent)
        {
            RawMessage message = CreateIncludedDataTypeSetPrefixRedefinitionMessage();
            string name, info;
            ElementNameHelper.GetMessageInfos(softwareComponent, out name, out info);
            message.AddParameter(LinkType.Entity, softwareComponent, name);
            return message;
        }
        /// <summary>
        /// The second message of the region, number 3256. Its public builder carries the data type
        /// together with a symbols string.
        /// </summary>
        private static RawMessage CreateIncludedDataTypeSetPrefixRedefinitionMessage1()
        {
            return RawMessage.CreateMessage(
               "SoftwareSystems",
               101, // Validation
               720, // SoftwareSystems
               3256, // IncludedDataTypeSetPrefixRedefinition
               Severity.Error,
               DialogFormat.ValidationResult,
               null
            );
        }
        /// <summary>
        /// The dataType is added as an Entity link first, then symbols as free text with
        /// LinkType.None. For example, a data type and the string "A,B" produce two parameters: the
        /// linked data type, then the unlinked text "A,B".
        /// </summary>
        internal static RawMessage IncludedDataTypeSetPrefixRedefinitionMessage1(IBaseElement dataType,string symbols)
        {
            RawMessage message = CreateIncludedDataTypeSetPrefixRedefinitionMessage1();
            string name, info;
            ElementNameHelper.GetMessageInfos(dataType, out name, out info);
            message.AddParameter(LinkType.Entity, dataType, name);
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, symbols, null));
            return message;
        }

        #endregion

        #region EcuStateMgrUserNeedsPortRolesMessage
        /// <summary>
        /// Create message: EcuStateMgrUserNeedsPortRolesMessage
        /// </summary>
        private static RawMessage CreateEcuStateMgrUserNeedsPortRolesMessage()
        {
            // Number 3257 with Severity.Error. This factory carries no name comment on its number,
            // unlike the factories above it.
            return RawMessage.CreateMessage(
               "SoftwareSystems",
               101, // Validation
               720, // SoftwareSystems
               3257,
               Severity.Error,
               DialogFormat.ValidationResult,
               null
            );
        }
        /// <summary>
        /// Create message: EcuStateMgrUserNeedsPortRolesMessage
        /// </summary>
        internal static RawMessage EcuStateMgrUserNeedsPortRolesMessage(IBaseElement entity, IBaseElement ParentElement, string Role, string supportedRoles)
        {
            // Adds four parameters in a fixed order: entity and ParentElement as Entity links,
            // then Role and supportedRoles as unlinked text. The two strings go in as given, with
            // no check that Role appears in supportedRoles.
            RawMessage message = CreateEcuStateMgrUserNeedsPortRolesMessage();
            string name, info;
            ElementNameHelper.GetMessageInfos(entity, out name, out info);
            message.AddParameter(LinkType.Entity, entity, name);
            ElementNameHelper.GetMessageInfos(ParentElement, out name, out info);
            message.AddParameter(LinkType.Entity, ParentElement, name);
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, Role, null));
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, supportedRoles, null));
            return message;
        }
        #endregion

        #region AtomicSwComponentSymbolCollision
        /// <summary>
        /// The Root message of the symbol-collision pair uses number 3258. It is a separate message
        /// from the Child message, 3259, so a caller that wants both must build them both.
        /// </summary>
        private static RawMessage CreateAtomicSwComponentSymbolCollisionRoot()
        {
            return RawMessage.CreateMessage(
               "SoftwareSystems",
               101, // Validation
               720, // SoftwareSystems
               3258,
               Severity.Error,
               DialogFormat.ValidationResult,
               null
            );
        }
        /// <summary>
        /// Links the entity and then the ecu element, each under the name GetMessageInfos resolves
        /// for it.
        /// </summary>
        internal static RawMessage AtomicSwComponentSymbolCollisionRoot(IBaseElement entity, IBaseElement ecu)
        {
            RawMessage message = CreateAtomicSwComponentSymbolCollisionRoot();
            string name, info;
            ElementNameHelper.GetMessageInfos(entity, out name, out info);
            message.AddParameter(LinkType.Entity, entity, name);
            ElementNameHelper.GetMessageInfos(ecu, out name, out info);
            message.AddParameter(LinkType.Entity, ecu, name);
            return message;
        }

        /// <summary>
        /// The Child message of the pair uses number 3259 and Severity.Error.
        /// </summary>
        private static RawMessage CreateAtomicSwComponentSymbolCollisionChild()
        {
            return RawMessage.CreateMessage(
               "SoftwareSystems",
               101, // Validation
               720, // SoftwareSystems
               3259,
               Severity.Error,
               DialogFormat.ValidationResult,
               null
            );
        }
        /// <summary>
        /// Links one atomic component and adds the colliding symbol as LinkType.None text, so a
        /// single call carries one component and one symbol.
        /// </summary>
        internal static RawMessage AtomicSwComponentSymbolCollisionChild(IBaseElement atomic, string symbol)
        {
            RawMessage message = CreateAtomicSwComponentSymbolCollisionChild();
            string name, info;
            ElementNameHelper.GetMessageInfos(atomic, out name, out info);
            message.AddParameter(LinkType.Entity, atomic, name);
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, symbol, null));
            return message;
        }
        #endregion // AtomicSwComponentSymbolCollision

        #region ModeSwitchInterEcuConnection
        /// <summary>
        /// The inter-ECU mode switch error uses number 3260 and Severity.Error. The Warning variant
        /// below uses a different number.
        /// </summary>
        private static RawMessage CreateModeSwitchInterEcuConnectionError()
        {
            return RawMessage.CreateMessage(
               "SoftwareSystems",
               101, // Validation
               720, // SoftwareSystems
               3260,
               Severity.Error,
               DialogFormat.ValidationResult,
               null
            );
        }
        /// <summary>
        /// Builds nine parameters, one side of the connection after the other. First comes the
        /// system link. Then path1 as text, followed by prototype1, port1 and ecu1 as links. Then
        /// path2 as text, followed by prototype2, port2 and ecu2 as links. The two sides are
        /// handled in the same way, so swapping the argument groups swaps the halves of the
        /// message.
        /// </summary>
        internal static RawMessage ModeSwitchInterEcuConnectionError(IBaseElement system, string path1, IBaseElement prototype1, IBaseElement port1, IBaseElement ecu1,
           string path2, IBaseElement prototype2, IBaseElement port2, IBaseElement ecu2)
        {
            RawMessage message = CreateModeSwitchInterEcuConnectionError();
            string name, info;
            ElementNameHelper.GetMessageInfos(system, out name, out info);
            message.AddParameter(LinkType.Entity, system, name);
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, path1, null));
            ElementNameHelper.GetMessageInfos(prototype1, out name, out info);
            message.AddParameter(LinkType.Entity, prototype1, name);
            ElementNameHelper.GetMessageInfos(port1, out name, out info);
            message.AddParameter(LinkType.Entity, port1, name);
            ElementNameHelper.GetMessageInfos(ecu1, out name, out info);
            message.AddParameter(LinkType.Entity, ecu1, name);

            // The second side starts here and repeats the first side's order exactly: the path as
            // text, then the prototype, port and ECU as links.
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, path2, null));
            ElementNameHelper.GetMessageInfos(prototype2, out name, out info);
            message.AddParameter(LinkType.Entity, prototype2, name);
            ElementNameHelper.GetMessageInfos(port2, out name, out info);
            message.AddParameter(LinkType.Entity, port2, name);
            ElementNameHelper.GetMessageInfos(ecu2, out name, out info);
            message.AddParameter(LinkType.Entity, ecu2, name);
            return message;
        }

        /// <summary>
        /// Number 3261. It is the only Warning factory in this file, so this connection case is
        /// reported with a lower severity than the 3260 error.
        /// </summary>
        private static RawMessage CreateModeSwitchInterEcuConnectionWarning()
        {
            return RawMessage.CreateMessage(
               "SoftwareSystems",
               101, // Validation
               720, // SoftwareSystems
               3261,
               Severity.Warning,
               DialogFormat.ValidationResult,
               null
            );
        }
        /// <summary>
        /// The warning carries only two links, the system and the port, and none of the path or ECU
        /// details that the error variant adds.
        /// </summary>
        internal static RawMessage ModeSwitchInterEcuConnectionWarning(IBaseElement system, IBaseElement port)
        {
            RawMessage message = CreateModeSwitchInterEcuConnectionWarning();
            string name, info;
            ElementNameHelper.GetMessageInfos(system, out name, out info);
            message.AddParameter(LinkType.Entity, system, name);
            ElementNameHelper.GetMessageInfos(port, out name, out info);
            message.AddParameter(LinkType.Entity, port, name);
            return message;
        }
        #endregion

        #region IncompleteModeDeclarationGroupMapping
        /// <summary>
        /// The Root message for an incomplete mode declaration group mapping uses number 3262 and
        /// Severity.Error.
        /// </summary>
        private static RawMessage CreateIncompleteModeDeclarationGroupMappingRoot()
        {
            return RawMessage.CreateMessage(
               "SoftwareSystems",
               101, // Validation
               720, // SoftwareSystems
               3262,
               Severity.Error,
               DialogFormat.ValidationResult,
               null
            );
        }
        /// <summary>
        /// Links the system and then the ecu element, in the same shape as the other Root builders
        /// in this file.
        /// </summary>
        internal static RawMessage IncompleteModeDeclarationGroupMappingRoot(IBaseElement system, IBaseElement ecu)
        {
            RawMessage message = CreateIncompleteModeDeclarationGroupMappingRoot();
            string name, info;
            ElementNameHelper.GetMessageInfos(system, out name, out info);
            message.AddParameter(LinkType.Entity, system, name);
            ElementNameHelper.GetMessageInfos(ecu, out name, out info);
            message.AddParameter(LinkType.Entity, ecu, name);
            return message;
        }

        /// <summary>
        /// The Child message of the mode declaration group pair uses number 3263 and
        /// Severity.Error.
        /// </summary>
        private static RawMessage CreateIncompleteModeDeclarationGroupMappingChild()
        {
            return RawMessage.CreateMessage(
               "SoftwareSystems",
               101, // Validation
               720, // SoftwareSystems
               3263,
               Severity.Error,
               DialogFormat.ValidationResult,
               null
            );
        }
        /// <summary>
        /// Links the atomic component first and the modeDeclarationGroup second, each under its
        /// resolved name.
        /// </summary>
        internal static RawMessage IncompleteModeDeclarationGroupMappingChild(IBaseElement atomic, IBaseElement modeDeclarationGroup)
        {
            RawMessage message = CreateIncompleteModeDeclarationGroupMappingChild();
            string name, info;
            ElementNameHelper.GetMessageInfos(atomic, out name, out info);
            message.AddParameter(LinkType.Entity, atomic, name);
            ElementNameHelper.GetMessageInfos(modeDeclarationGroup, out name, out info);
            message.AddParameter(LinkType.Entity, modeDeclarationGroup, name);
            return message;
        }
        #endregion

        #region IncompleteApplicationDataTypeMapping
        /// <summary>
        /// The Root message for an incomplete application data type mapping uses number 3264 and
        /// Severity.Error.
        /// </summary>
        private static RawMessage CreateIncompleteApplicationDataTypeMappingRoot()
        {
            return RawMessage.CreateMessage(
               "SoftwareSystems",
               101, // Validation
               720, // SoftwareSystems
               3264,
               Severity.Error,
               DialogFormat.ValidationResult,
               null
            );
        }
        /// <summary>
        /// Links the system first and then the ecu element.
        /// </summary>
        internal static RawMessage IncompleteApplicationDataTypeMappingRoot(IBaseElement system, IBaseElement ecu)
        {
            RawMessage message = CreateIncompleteApplicationDataTypeMappingRoot();
            string name, info;
            ElementNameHelper.GetMessageInfos(system, out name, out info);
            message.AddParameter(LinkType.Entity, system, name);
            ElementNameHelper.GetMessageInfos(ecu, out name, out info);
            message.AddParameter(LinkType.Entity, ecu, name);
            return message;
        }

        /// <summary>
        /// The Child message of the application data type pair uses number 3265 and Severity.Error.
        /// </summary>
        private static RawMessage CreateIncompleteApplicationDataTypeMappingChild()
        {
            return RawMessage.CreateMessage(
               "SoftwareSystems",
               101, // Validation
               720, // SoftwareSystems
               3265,
               Severity.Error,
               DialogFormat.ValidationResult,
               null
            );
        }
        /// <summary>
        /// Has the same two-link shape as the mode declaration group Child builder: the atomic
        /// component first, then the element passed as modeDeclarationGroup. Both arguments are
        /// added under the names GetMessageInfos resolves.
        /// </summary>
        internal static RawMessage IncompleteApplicationDataTypeMappingChild(IBaseElement atomic, IBaseElement modeDeclarationGroup)
        {
            RawMessage message = CreateIncompleteApplicationDataTypeMappingChild();
            string name, info;
            ElementNameHelper.GetMessageInfos(atomic, out name, out info);
            message.AddParameter(LinkType.Entity, atomic, name);
            ElementNameHelper.GetMessageInfos(modeDeclarationGroup, out name, out info);
            message.AddParameter(LinkType.Entity, modeDeclarationGroup, name);
            return message;
        }
        #endregion

        #region RunnableEntityExclusiveAreaReferencesAreNotUnique

        /// <summary>
        /// The first duplicate exclusive-area reference message uses number 3266 and
        /// Severity.Error. Its builder names the list where the duplicate occurs.
        /// </summary>
        private static RawMessage CreateRunnableEntityDuplicateExclusiveAreaReferencesMessage()
        {
            return RawMessage.CreateMessage(
               "SoftwareSystems",
               101, // Validation
               720, // SoftwareSystems
               3266,
               Severity.Error,
               DialogFormat.ValidationResult,
               null
            );
        }
        /// <summary>
        /// Links the entity and the ExclusiveArea, then adds ListName as unlinked text. This is how
        /// it differs from the second variant, which has no list name.
        /// </summary>
        internal static RawMessage RunnableEntityDuplicateExclusiveAreaReferencesMessage(IBaseElement entity, IBaseElement ExclusiveArea, string ListName)
        {
            RawMessage message = CreateRunnableEntityDuplicateExclusiveAreaReferencesMessage();
            string name, info;
            ElementNameHelper.GetMessageInfos(entity, out name, out info);
            message.AddParameter(LinkType.Entity, entity, name);
            ElementNameHelper.GetMessageInfos(ExclusiveArea, out name, out info);
            message.AddParameter(LinkType.Entity, ExclusiveArea, name);
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, ListName, null));
            return message;
        }

        /// <summary>
        /// The second duplicate exclusive-area message uses number 3267 and Severity.Error.
        /// </summary>
        private static RawMessage CreateRunnableEntityDuplicateExclusiveAreaReferencesMessage2()
        {
            return RawMessage.CreateMessage(
               "SoftwareSystems",
               101, // Validation
               720, // SoftwareSystems
               3267,
               Severity.Error,
               DialogFormat.ValidationResult,
               null
            );
        }
        /// <summary>
        /// Adds only the entity and ExclusiveArea links, with no list name.
        /// </summary>
        internal static RawMessage RunnableEntityDuplicateExclusiveAreaReferencesMessage2(IBaseElement entity, IBaseElement ExclusiveArea)
        {
            RawMessage message = CreateRunnableEntityDuplicateExclusiveAreaReferencesMessage2();
            string name, info;
            ElementNameHelper.GetMessageInfos(entity, out name, out info);
            message.AddParameter(LinkType.Entity, entity, name);
            ElementNameHelper.GetMessageInfos(ExclusiveArea, out name, out info);
            message.AddParameter(LinkType.Entity, ExclusiveArea, name);
            return message;
        }
        #endregion


        #region RunnableEntityMayNotHaveDuplicatePointsAndAccesses

        /// <summary>
        /// The factory for duplicate points and accesses uses number 3268 and Severity.Error, with
        /// the same fixed category, codes and dialog format as the rest.
        /// </summary>
        private static RawMessage CreateRunnableEntityDuplicatePointsAndAccessesMessage()
        {
            return RawMessage.CreateMessage(
               "SoftwareSystems",
               101, // Validation
               720, // SoftwareSystems
               3268,
               Severity.Error,
               DialogFormat.ValidationResult,
               null
            );
        }
        #endregion
    }
}
