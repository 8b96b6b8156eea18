/*
 * Builds the diagnostic messages that the SoftwareSystems rules raise about NV block data
 * mappings, RAM block mappings, field types and NV-data wait points. Each message has two parts. A
 * private factory calls RawMessage.CreateMessage with the fixed "SoftwareSystems" category, the
 * shared codes 101 and 720, a per-message code and a severity. An internal builder takes that
 * message and appends one parameter per argument, in argument order. Model elements pass through
 * ElementNameHelper.GetMessageInfos for a display name and are added as entity links, while plain
 * strings are added as unlinked text. The class holds no fields, so builders share no state and
 * may be called in any order.
 */
using torneTec.SystemDesk.Core;
using static torneTec.SystemDesk.Core.MessageHelper;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages
{
    internal partial class SoftwareSystemsMessages
    {
        /// <summary>
        /// Fills the factory's message with three parameters in a fixed order: the variable
        /// reference and the port prototype as entity links, then portType as text. Reordering the
        /// AddParameter calls would reorder the message's parameters.
        /// </summary>
        internal static RawMessage NvBlockDataMappingPortRolesWrittenReadNvDataMessage(IBaseElement autosarVariableRef, IPortPrototype portPrototype, string portType)
        {
            RawMessage result = CreateNvBlockDataMappingPortRolesWrittenReadNvDataMessage();
            string name, elementType;
            // The local name is overwritten by each GetMessageInfos call, so each call must stay
            // right before the AddParameter that reads it; otherwise the previous element's name
            // would be attached to the next entity. elementType is filled but never read by the
            // builders.
            ElementNameHelper.GetMessageInfos(autosarVariableRef, out name, out elementType);
            result.AddParameter(LinkType.Entity, autosarVariableRef, name);
            ElementNameHelper.GetMessageInfos(portPrototype, out name, out elementType);
            result.AddParameter(LinkType.Entity, portPrototype, name);
            // A string argument has no model element behind it, so it is wrapped with
            // LinkType.None and a null target; it shows as plain text with nothing to navigate to.
            result.AddParameter(ParameterLinkItem.Create(LinkType.None, portType, null));
            return result;
        }
        private static RawMessage CreateNvBlockDataMappingPortRoleReadNvDataMessage()
        {
            // In the factories shown, the last code rises by one per message, from 3345 here to
            // 3364 at the end. Keeping codes unique stops two messages from being mistaken for one
            // another.
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3345, Severity.Error, DialogFormat.Information);
        }
        /// <summary>
        /// Uses the same parameter layout as the written-and-read builder above: variable reference
        /// link, port prototype link, then portType as text. Only the factory, and so the message
        /// code, differs.
        /// </summary>
        internal static RawMessage NvBlockDataMappingPortRoleReadNvDataMessage(IBaseElement autosarVariableRef, IPortPrototype portPrototype, string portType)
        {
            RawMessage result = CreateNvBlockDataMappingPortRoleReadNvDataMessage();
            string name, elementType;
            ElementNameHelper.GetMessageInfos(autosarVariableRef, out name, out elementType);
            result.AddParameter(LinkType.Entity, autosarVariableRef, name);
            ElementNameHelper.GetMessageInfos(portPrototype, out name, out elementType);
            result.AddParameter(LinkType.Entity, portPrototype, name);
            result.AddParameter(ParameterLinkItem.Create(LinkType.None, portType, null));
            return result;
        }
        private static RawMessage CreateMultiInstanceNvServiceNeedsNotAllowedMessage()
        {
            // Error-severity message with code 3346; its builder below supplies two entity
            // parameters.
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3346, Severity.Error, DialogFormat.Information);
        }
        internal static RawMessage MultiInstanceNvServiceNeedsNotAllowedMessage(IBaseElement composition, IBaseElement type)
        {
            // Adds composition first and type second, each as an entity link named through
            // GetMessageInfos. No string parameter is added here.
            RawMessage result = CreateMultiInstanceNvServiceNeedsNotAllowedMessage();
            string name, elementType;
            ElementNameHelper.GetMessageInfos(composition, out name, out elementType);
            result.AddParameter(LinkType.Entity, composition, name);
            ElementNameHelper.GetMessageInfos(type, out name, out elementType);
            result.AddParameter(LinkType.Entity, type, name);
            return result;
        }
        private static RawMessage CreateNvBlockDataMappingPortRoleLocalVariableRefMessage()
        {
            // Error message with code 3347, used by the single-parameter builder below.
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3347, Severity.Error, DialogFormat.Information);
        }
        internal static RawMessage NvBlockDataMappingPortRoleLocalVariableRefMessage(IBaseElement autosarVarRef)
        {
            // Adds one parameter: the variable reference as an entity link under its display name.
            RawMessage result = CreateNvBlockDataMappingPortRoleLocalVariableRefMessage();
            string name, elementType;
            ElementNameHelper.GetMessageInfos(autosarVarRef, out name, out elementType);
            result.AddParameter(LinkType.Entity, autosarVarRef, name);
            return result;
        }
        private static RawMessage CreateNvBlockDataMappingPortRoleRootVdpRefChildMessage()
        {
            // Error message with code 3348.
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3348, Severity.Error, DialogFormat.Information);
        }
        internal static RawMessage NvBlockDataMappingPortRoleRootVdpRefChildMessage(IBaseElement nvRamBlockElement)
        {
            // Adds one parameter: the NV RAM block element as an entity link.
            RawMessage result = CreateNvBlockDataMappingPortRoleRootVdpRefChildMessage();
            string name, elementType;
            ElementNameHelper.GetMessageInfos(nvRamBlockElement, out name, out elementType);
            result.AddParameter(LinkType.Entity, nvRamBlockElement, name);
            return result;
        }
        private static RawMessage CreateRamBlockMappingIdtRelationshipMessage()
        {
            // Error message with code 3349; its builder carries three entity parameters.
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3349, Severity.Error, DialogFormat.Information);
        }
        internal static RawMessage RamBlockMappingIdtRelationshipMessage(IBaseElement instRef, IBaseElement ImplementationDataTypeElementA, IBaseElement ImplementationDataTypeElementB)
        {
            // Adds instRef first, then ImplementationDataTypeElementA and
            // ImplementationDataTypeElementB. Keeping the A and B order matters, because swapping
            // the arguments swaps the parameter positions in the message.
            RawMessage result = CreateRamBlockMappingIdtRelationshipMessage();
            string name, elementType;
            ElementNameHelper.GetMessageInfos(instRef, out name, out elementType);
            result.AddParameter(LinkType.Entity, instRef, name);
            ElementNameHelper.GetMessageInfos(ImplementationDataTypeElementA, out name, out elementType);
            result.AddParameter(LinkType.Entity, ImplementationDataTypeElementA, name);
            ElementNameHelper.GetMessageInfos(ImplementationDataTypeElementB, out name, out elementType);
            result.AddParameter(LinkType.Entity, ImplementationDataTypeElementB, name);
            return result;
        }
        private static RawMessage CreateNvBlockDataMappingPortRoleRootContextDataPrototypeRefChildMessage()
        {
            // Error message with code 3350.
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3350, Severity.Error, DialogFormat.Information);
        }
        internal static RawMessage NvBlockDataMappingPortRoleRootContextDataPrototypeRefChildMessage(IBaseElement instanceRef)
        {
            // Adds one parameter: the instance reference as an entity link.
            RawMessage result = CreateNvBlockDataMappingPortRoleRootContextDataPrototypeRefChildMessage();
            string name, elementType;
            ElementNameHelper.GetMessageInfos(instanceRef, out name, out elementType);
            result.AddParameter(LinkType.Entity, instanceRef, name);
            return result;
        }
        private static RawMessage CreateFieldTypeIncompatibleMessage()
        {
            // Error message with code 3351; its builder has the same three-entity layout as the
            // RAM block mapping message above.
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3351, Severity.Error, DialogFormat.Information);
        }
        internal static RawMessage FieldTypeIncompatibleMessage(IBaseElement instRef, IBaseElement idtA, IBaseElement idtB)
        {
            // Adds instRef, idtA and idtB as entity links, in that order.
            RawMessage result = CreateFieldTypeIncompatibleMessage();
            string name, elementType;
            ElementNameHelper.GetMessageInfos(instRef, out name, out elementType);
            result.AddParameter(LinkType.Entity, instRef, name);
            ElementNameHelper.GetMessageInfos(idtA, out name, out elementType);
            result.AddParameter(LinkType.Entity, idtA, name);
            ElementNameHelper.GetMessageInfos(idtB, out name, out elementType);
            result.AddParameter(LinkType.Entity, idtB, name);
            return result;
        }
        private static RawMessage CreateNvBlockDataMappingPortRoleNotSupportedMessage()
        {
            // Error message with code 3352.
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3352, Severity.Error, DialogFormat.Information);
        }
        internal static RawMessage NvBlockDataMappingPortRoleNotSupportedMessage(IBaseElement autosarVariableRef1, IBaseElement autosarVariableRef2)
        {
            // Adds two variable references as entity links, autosarVariableRef1 first and
            // autosarVariableRef2 second.
            RawMessage result = CreateNvBlockDataMappingPortRoleNotSupportedMessage();
            string name, elementType;
            ElementNameHelper.GetMessageInfos(autosarVariableRef1, out name, out elementType);
            result.AddParameter(LinkType.Entity, autosarVariableRef1, name);
            ElementNameHelper.GetMessageInfos(autosarVariableRef2, out name, out elementType);
            result.AddParameter(LinkType.Entity, autosarVariableRef2, name);
            return result;
        }
        private static RawMessage CreateNvBlockDataMappingPortRoleIllegalPortMessage()
        {
            // Error message with code 3353.
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3353, Severity.Error, DialogFormat.Information);
        }
        internal static RawMessage NvBlockDataMappingPortRoleIllegalPortMessage(IBaseElement port, IBaseElement nvBlockSwc)
        {
            // Adds the port first and the NV block component second, both as entity links.
            RawMessage result = CreateNvBlockDataMappingPortRoleIllegalPortMessage();
            string name, elementType;
            ElementNameHelper.GetMessageInfos(port, out name, out elementType);
            result.AddParameter(LinkType.Entity, port, name);
            ElementNameHelper.GetMessageInfos(nvBlockSwc, out name, out elementType);
            result.AddParameter(LinkType.Entity, nvBlockSwc, name);
            return result;
        }
        private static RawMessage CreateNvBlockDataMappingPortRoleIllegalTargetData()
        {
            // Error message with code 3354. This factory and its builder do not use the Message
            // suffix that the others use, so a search by that suffix will miss them.
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3354, Severity.Error, DialogFormat.Information);
        }
        internal static RawMessage NvBlockDataMappingPortRoleIllegalTargetData(IBaseElement targetDataPrototypeRef1, IBaseElement targetDataPrototypeRef2, IBaseElement targetDataPrototypeRef3)
        {
            // Adds three target data prototype references as entity links, numbered 1 to 3, in
            // order.
            RawMessage result = CreateNvBlockDataMappingPortRoleIllegalTargetData();
            string name, elementType;
            ElementNameHelper.GetMessageInfos(targetDataPrototypeRef1, out name, out elementType);
            result.AddParameter(LinkType.Entity, targetDataPrototypeRef1, name);
            ElementNameHelper.GetMessageInfos(targetDataPrototypeRef2, out name, out elementType);
            result.AddParameter(LinkType.Entity, targetDataPrototypeRef2, name);
            ElementNameHelper.GetMessageInfos(targetDataPrototypeRef3, out name, out elementType);
            result.AddParameter(LinkType.Entity, targetDataPrototypeRef3, name);
            return result;
        }
        private static RawMessage CreateRamBlockIncompatibleMessage()
        {
            // Error message with code 3355.
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3355, Severity.Error, DialogFormat.Information);
        }
        internal static RawMessage RamBlockIncompatibleMessage(IBaseElement instanceRef1, IBaseElement instanceRef2, IBaseElement instanceRef3)
        {
            // Adds three instance references as entity links, numbered 1 to 3, in order.
            RawMessage result = CreateRamBlockIncompatibleMessage();
            string name, elementType;
            ElementNameHelper.GetMessageInfos(instanceRef1, out name, out elementType);
            result.AddParameter(LinkType.Entity, instanceRef1, name);
            ElementNameHelper.GetMessageInfos(instanceRef2, out name, out elementType);
            result.AddParameter(LinkType.Entity, instanceRef2, name);
            ElementNameHelper.GetMessageInfos(instanceRef3, out name, out elementType);
            result.AddParameter(LinkType.Entity, instanceRef3, name);
            return result;
        }
        private static RawMessage CreateNvBlockDataMappingIntegrityMessage()
        {
            // First factory created with Severity.Warning instead of Error. In the shown
            // factories, codes 3356, 3357, 3358, 3360 and 3362 are warnings and all other codes
            // are errors.
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3356, Severity.Warning, DialogFormat.Information);
        }
        internal static RawMessage NvBlockDataMappingIntegrityMessage(IBaseElement nvBlockSwcType)
        {
            // Adds one parameter: the NV block component type as an entity link.
            RawMessage result = CreateNvBlockDataMappingIntegrityMessage();
            string name, elementType;
            ElementNameHelper.GetMessageInfos(nvBlockSwcType, out name, out elementType);
            result.AddParameter(LinkType.Entity, nvBlockSwcType, name);
            return result;
        }
        private static RawMessage CreateNvBlockDataMappingIntegrityChildMessage()
        {
            // Warning message with code 3357, used by the builder below that takes two elements.
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3357, Severity.Warning, DialogFormat.Information);
        }
        internal static RawMessage NvBlockDataMappingIntegrityChildMessage(IBaseElement port, IBaseElement dataElement)
        {
            // Adds the port first and the data element second, both as entity links.
            RawMessage result = CreateNvBlockDataMappingIntegrityChildMessage();
            string name, elementType;
            ElementNameHelper.GetMessageInfos(port, out name, out elementType);
            result.AddParameter(LinkType.Entity, port, name);
            ElementNameHelper.GetMessageInfos(dataElement, out name, out elementType);
            result.AddParameter(LinkType.Entity, dataElement, name);
            return result;
        }
        private static RawMessage CreateNvBlockDataMappingIntegrityNothingMappedMessage()
        {
            // Warning message with code 3358.
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3358, Severity.Warning, DialogFormat.Information);
        }
        internal static RawMessage NvBlockDataMappingIntegrityNothingMappedMessage(IBaseElement nvBlockSwcType)
        {
            // Adds the NV block component type as the single entity parameter.
            RawMessage result = CreateNvBlockDataMappingIntegrityNothingMappedMessage();
            string name, elementType;
            ElementNameHelper.GetMessageInfos(nvBlockSwcType, out name, out elementType);
            result.AddParameter(LinkType.Entity, nvBlockSwcType, name);
            return result;
        }
        private static RawMessage CreateNvBlockDataMappingUniquenessErrorMessage()
        {
            // Error message with code 3359. It pairs with the warning message with code 3360
            // below, and both builders take the same single argument.
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3359, Severity.Error, DialogFormat.Information);
        }
        internal static RawMessage NvBlockDataMappingUniquenessErrorMessage(IBaseElement nvBlockSwcType)
        {
            // Takes the same argument and adds the same single parameter as the uniqueness warning
            // builder. Choosing between the two builders only changes the code and the severity.
            RawMessage result = CreateNvBlockDataMappingUniquenessErrorMessage();
            string name, elementType;
            ElementNameHelper.GetMessageInfos(nvBlockSwcType, out name, out elementType);
            result.AddParameter(LinkType.Entity, nvBlockSwcType, name);
            return result;
        }
        private static RawMessage CreateNvBlockDataMappingUniquenessWarningMessage()
        {
            // Warning message with code 3360, the warning counterpart of code 3359.
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3360, Severity.Warning, DialogFormat.Information);
        }
        internal static RawMessage NvBlockDataMappingUniquenessWarningMessage(IBaseElement nvBlockSwcType)
        {
            // Adds the NV block component type as the single entity parameter.
            RawMessage result = CreateNvBlockDataMappingUniquenessWarningMessage();
            string name, elementType;
            ElementNameHelper.GetMessageInfos(nvBlockSwcType, out name, out elementType);
            result.AddParameter(LinkType.Entity, nvBlockSwcType, name);
            return result;
        }
        private static RawMessage CreateNvBlockDataMappingUniquenessChildErrorMessage()
        {
            // Error message with code 3361, paired with the warning message with code 3362 below.
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3361, Severity.Error, DialogFormat.Information);
        }
        internal static RawMessage NvBlockDataMappingUniquenessChildErrorMessage(IBaseElement dataElement, IBaseElement nvBlockDataMapping, IBaseElement role1, string role2)
        {
            // Adds four parameters. dataElement, nvBlockDataMapping and role1 are entity links, in
            // that order, and role2 comes last as plain text because it is a string.
            RawMessage result = CreateNvBlockDataMappingUniquenessChildErrorMessage();
            string name, elementType;
            ElementNameHelper.GetMessageInfos(dataElement, out name, out elementType);
            result.AddParameter(LinkType.Entity, dataElement, name);
            ElementNameHelper.GetMessageInfos(nvBlockDataMapping, out name, out elementType);
            result.AddParameter(LinkType.Entity, nvBlockDataMapping, name);
            ElementNameHelper.GetMessageInfos(role1, out name, out elementType);
            result.AddParameter(LinkType.Entity, role1, name);
            // role2 becomes an unlinked text parameter, so it appears only as its string value.
            result.AddParameter(ParameterLinkItem.Create(LinkType.None, role2, null));
            return result;
        }
        private static RawMessage CreateNvBlockDataMappingUniquenessChildWarningMessage()
        {
            // Warning message with code 3362, the warning counterpart of code 3361.
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3362, Severity.Warning, DialogFormat.Information);
        }
        internal static RawMessage NvBlockDataMappingUniquenessChildWarningMessage(IBaseElement dataElement, IBaseElement nvBlockDataMapping, IBaseElement role1, string role2)
        {
            // Uses the same four-parameter layout as the child error builder: three entity links
            // followed by role2 as text.
            RawMessage result = CreateNvBlockDataMappingUniquenessChildWarningMessage();
            string name, elementType;
            ElementNameHelper.GetMessageInfos(dataElement, out name, out elementType);
            result.AddParameter(LinkType.Entity, dataElement, name);
            ElementNameHelper.GetMessageInfos(nvBlockDataMapping, out name, out elementType);
            result.AddParameter(LinkType.Entity, nvBlockDataMapping, name);
            ElementNameHelper.GetMessageInfos(role1, out name, out elementType);
            result.AddParameter(LinkType.Entity, role1, name);
            result.AddParameter(ParameterLinkItem.Create(LinkType.None, role2, null));
            return result;
        }
        private static RawMessage CreateDataReceivedEventWaitPointNvDataInterfaceMessage()
        {
            // Error message with code 3363.
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3363, Severity.Error, DialogFormat.Information);
        }
        internal static RawMessage DataReceivedEventWaitPointNvDataInterfaceMessage(IBaseElement dateReceivedEvent, IBaseElement waitPoint)
        {
            // Adds the received event first and the wait point second, both as entity links.
            RawMessage result = CreateDataReceivedEventWaitPointNvDataInterfaceMessage();
            string name, elementType;
            ElementNameHelper.GetMessageInfos(dateReceivedEvent, out name, out elementType);
            result.AddParameter(LinkType.Entity, dateReceivedEvent, name);
            ElementNameHelper.GetMessageInfos(waitPoint, out name, out elementType);
            result.AddParameter(LinkType.Entity, waitPoint, name);
            return result;
        }
        private static RawMessage CreateRunnableTimingEventNvBlockDescriptorMessage()
        {
            // Error message with code 3364, the highest code in this set. It is created without
            // any parameters.
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3364, Severity.Error, DialogFormat.Information);
        }
    }
}
