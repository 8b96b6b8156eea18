/*
 * Builds the error messages that SoftwareSystems checks report about port interface mappings, data
 * prototype and trigger mappings, connectors and related model elements. Each message has a
 * private factory that calls RawMessage.CreateMessage with the "SoftwareSystems" category, two
 * fixed numbers and a final number that differs for every factory here. A matching internal method
 * takes that bare message and appends the involved elements and texts as parameters. Elements go
 * through ElementNameHelper.GetMessageInfos to get a display name and are added as entity links,
 * while plain strings are added as items with no link. Some child messages take no parameters and
 * are returned straight from CreateMessage.
 */
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;

using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

internal partial class SoftwareSystemsMessages
{
    /// <summary>
    /// Returned with no parameters. The child variant below carries the three elements involved.
    /// </summary>
    internal static RawMessage InvaliDefinitionPointerToAPointerErrorMsg()
    {
        return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3484, Severity.Error, DialogFormat.None);
    }

    /// <summary>
    /// Bare child message. Only the overload below fills in its parameters.
    /// </summary>
    private static RawMessage CreateInvaliDefinitionPointerToAPointerErrorChildMsg()
    {
        return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3485, Severity.Error, DialogFormat.None);
    }

    /// <summary>
    /// Appends three entity links in the order idt1, swDataDefPropsConditional, idt2. Parameters
    /// are appended in call order, so swapping arguments changes which element appears in which
    /// position of the message.
    /// </summary>
    internal static RawMessage InvaliDefinitionPointerToAPointerErrorChildMsg(IBaseElement idt1, IBaseElement swDataDefPropsConditional, IBaseElement idt2)
    {
        RawMessage message = CreateInvaliDefinitionPointerToAPointerErrorChildMsg();
        string name;
        string referenceInfo;
        // The shared name variable is overwritten by each GetMessageInfos call. Each lookup must
        // therefore come directly before the AddParameter that uses it, or an element would be
        // shown with another element's name.
        ElementNameHelper.GetMessageInfos(idt1, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, idt1, name);
        ElementNameHelper.GetMessageInfos(swDataDefPropsConditional, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, swDataDefPropsConditional, name);
        ElementNameHelper.GetMessageInfos(idt2, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, idt2, name);
        return message;
    }

    /// <summary>
    /// Bare message. LinkToEntityMessage adds its two parameters.
    /// </summary>
    private static RawMessage CreateLinkToEntityMessage()
    {
        return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3486, Severity.Error, DialogFormat.None);
    }

    /// <summary>
    /// Produces two entity links, first entity and then entity1, each labelled with the name
    /// resolved just before it is added.
    /// </summary>
    internal static RawMessage LinkToEntityMessage(IBaseElement entity, IBaseElement entity1)
    {
        RawMessage message = CreateLinkToEntityMessage();
        string name;
        string referenceInfo;
        ElementNameHelper.GetMessageInfos(entity, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, entity, name);
        ElementNameHelper.GetMessageInfos(entity1, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, entity1, name);
        return message;
    }

    /// <summary>
    /// Bare message for the data-send-completed check. Its parameter is added by the overload
    /// below.
    /// </summary>
    private static RawMessage CreateDataSendCompletedIntegrityMessage()
    {
        return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3487, Severity.Error, DialogFormat.None);
    }

    /// <summary>
    /// Adds a single entity link for the element that failed the check.
    /// </summary>
    internal static RawMessage DataSendCompletedIntegrityMessage(IBaseElement entity)
    {
        RawMessage message = CreateDataSendCompletedIntegrityMessage();
        string name;
        string referenceInfo;
        ElementNameHelper.GetMessageInfos(entity, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, entity, name);
        return message;
    }

    /// <summary>
    /// Bare message for the data-write-completed check. It is filled in by the overload below.
    /// </summary>
    private static RawMessage CreateDataWriteCompletedIntegrityMessage()
    {
        return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3488, Severity.Error, DialogFormat.None);
    }

    /// <summary>
    /// Same single-entity shape as DataSendCompletedIntegrityMessage. Only the message number
    /// passed to CreateMessage differs.
    /// </summary>
    internal static RawMessage DataWriteCompletedIntegrityMessage(IBaseElement entity)
    {
        RawMessage message = CreateDataWriteCompletedIntegrityMessage();
        string name;
        string referenceInfo;
        ElementNameHelper.GetMessageInfos(entity, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, entity, name);
        return message;
    }

    /// <summary>
    /// Bare message for the transformer hard-error event check.
    /// </summary>
    private static RawMessage CreateTransformerHardErrorEventIntegrityMessage()
    {
        return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3489, Severity.Error, DialogFormat.None);
    }

    /// <summary>
    /// Adds one entity link naming the element that is reported.
    /// </summary>
    internal static RawMessage TransformerHardErrorEventIntegrityMessage(IBaseElement entity)
    {
        RawMessage message = CreateTransformerHardErrorEventIntegrityMessage();
        string name;
        string referenceInfo;
        ElementNameHelper.GetMessageInfos(entity, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, entity, name);
        return message;
    }

    /// <summary>
    /// Bare child message. The overload below adds the runnable and the call point.
    /// </summary>
    private static RawMessage CreateClientServerOperationTypeNotConsistentUsedChildMessage()
    {
        return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3490, Severity.Error, DialogFormat.None);
    }

    /// <summary>
    /// Appends the runnable first and then the call point, both as entity links.
    /// </summary>
    internal static RawMessage ClientServerOperationTypeNotConsistentUsedChildMessage(
        IBaseElement runnable, IBaseElement callPoint)
    {
        RawMessage message = CreateClientServerOperationTypeNotConsistentUsedChildMessage();
        string name;
        string referenceInfo;
        ElementNameHelper.GetMessageInfos(runnable, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, runnable, name);
        ElementNameHelper.GetMessageInfos(callPoint, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, callPoint, name);
        return message;
    }

    /// <summary>
    /// Bare child message. It is completed with a role element and a free text.
    /// </summary>
    private static RawMessage CreateNvBlockNeedsPortAndDataRolesChildMessage()
    {
        return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3491, Severity.Error, DialogFormat.None);
    }

    /// <summary>
    /// The local is named message1 because the parameter message holds the caller's text. The
    /// result has two parameters: the role as an entity link, then that text.
    /// </summary>
    internal static RawMessage NvBlockNeedsPortAndDataRolesChildMessage(IBaseElement role, string message)
    {
        RawMessage message1 = CreateNvBlockNeedsPortAndDataRolesChildMessage();
        string name;
        string referenceInfo;
        ElementNameHelper.GetMessageInfos(role, out name, out referenceInfo);
        message1.AddParameter(Core.Enumerations.LinkType.Entity, role, name);
        // The caller's string is wrapped in a ParameterLinkItem with LinkType.None, so it is shown
        // as plain text and is not linked to any element.
        message1.AddParameter(MessageHelper.ParameterLinkItem.Create(Core.Enumerations.LinkType.None, message));
        return message1;
    }

    /// <summary>
    /// Bare message. The overload below adds six parameters.
    /// </summary>
    private static RawMessage CreateRelevanceOfSwImplPolicyErrorMsg()
    {
        return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3492, Severity.Error, DialogFormat.None);
    }

    /// <summary>
    /// Mixes entities and texts. The resulting parameter list is entity (portInterfaceMapping),
    /// entity (second), entity (third), text (fourth), text (fifth), entity (sixth), six items in
    /// that order.
    /// </summary>
    internal static RawMessage RelevanceOfSwImplPolicyErrorMsg(IBaseElement portInterfaceMapping,
        IBaseElement second, IBaseElement third, string fourth, string fifth, IBaseElement sixth)
    {
        RawMessage message = CreateRelevanceOfSwImplPolicyErrorMsg();
        string name;
        string referenceInfo;
        ElementNameHelper.GetMessageInfos(portInterfaceMapping, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, portInterfaceMapping, name);
        ElementNameHelper.GetMessageInfos(second, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, second, name);
        ElementNameHelper.GetMessageInfos(third, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, third, name);
        // fourth and fifth are added between the third and sixth entities to keep that position.
        // Moving these lines would shift every later parameter.
        message.AddParameter(MessageHelper.ParameterLinkItem.Create(Core.Enumerations.LinkType.None, fourth));
        message.AddParameter(MessageHelper.ParameterLinkItem.Create(Core.Enumerations.LinkType.None, fifth));
        ElementNameHelper.GetMessageInfos(sixth, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, sixth, name);
        return message;
    }

    /// <summary>
    /// Bare parent message for the text-table mapping applicability check.
    /// </summary>
    private static RawMessage CreateApplicabilityOfTextTableMappingErrorMesage()
    {
        return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3494, Severity.Error, DialogFormat.None);
    }

    /// <summary>
    /// Adds one entity link for the data prototype mapping that is reported.
    /// </summary>
    internal static RawMessage ApplicabilityOfTextTableMappingErrorMesage(IBaseElement dataPrototypeMapping)
    {
        RawMessage message = CreateApplicabilityOfTextTableMappingErrorMesage();
        string name;
        string referenceInfo;
        ElementNameHelper.GetMessageInfos(dataPrototypeMapping, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, dataPrototypeMapping, name);
        return message;
    }

    /// <summary>
    /// Bare first child message. It is completed with a compu method, a category text and a data
    /// prototype.
    /// </summary>
    private static RawMessage CreateApplicabilityOfTextTableMappingErrorChildMesage1()
    {
        return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3495, Severity.Error, DialogFormat.None);
    }

    /// <summary>
    /// Produces three parameters in order: entity (compuMethod), text (category), entity
    /// (firstDataPrototypeRef).
    /// </summary>
    internal static RawMessage ApplicabilityOfTextTableMappingErrorChildMesage1(IBaseElement compuMethod,
        string category, IBaseElement firstDataPrototypeRef)
    {
        RawMessage message = CreateApplicabilityOfTextTableMappingErrorChildMesage1();
        string name;
        string referenceInfo;
        ElementNameHelper.GetMessageInfos(compuMethod, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, compuMethod, name);
        message.AddParameter(MessageHelper.ParameterLinkItem.Create(Core.Enumerations.LinkType.None, category));
        ElementNameHelper.GetMessageInfos(firstDataPrototypeRef, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, firstDataPrototypeRef, name);
        return message;
    }

    /// <summary>
    /// Bare second child message. The overload below fills in seven parameters.
    /// </summary>
    private static RawMessage CreateApplicabilityOfTextTableMappingErrorChildMesage2()
    {
        return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3496, Severity.Error, DialogFormat.None);
    }

    /// <summary>
    /// Produces seven parameters in order: entity (compuMethod2n), text (category2nd), entity
    /// (secondDataPrototype), entity (firstDataPrototype), entity (compuMethod1st), text
    /// (category1st), text (supportedCategories). The second-side items come before the first-side
    /// ones.
    /// </summary>
    internal static RawMessage ApplicabilityOfTextTableMappingErrorChildMesage2(IBaseElement compuMethod2n,
        string category2nd, IBaseElement secondDataPrototype, IBaseElement firstDataPrototype,
        IBaseElement compuMethod1st, string category1st, string supportedCategories)
    {
        RawMessage message = CreateApplicabilityOfTextTableMappingErrorChildMesage2();
        string name;
        string referenceInfo;
        ElementNameHelper.GetMessageInfos(compuMethod2n, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, compuMethod2n, name);
        message.AddParameter(MessageHelper.ParameterLinkItem.Create(Core.Enumerations.LinkType.None, category2nd));
        ElementNameHelper.GetMessageInfos(secondDataPrototype, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, secondDataPrototype, name);
        ElementNameHelper.GetMessageInfos(firstDataPrototype, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, firstDataPrototype, name);
        ElementNameHelper.GetMessageInfos(compuMethod1st, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, compuMethod1st, name);
        message.AddParameter(MessageHelper.ParameterLinkItem.Create(Core.Enumerations.LinkType.None, category1st));
        // supportedCategories is passed through as a single text parameter, so any list formatting
        // must already be done by the caller.
        message.AddParameter(MessageHelper.ParameterLinkItem.Create(Core.Enumerations.LinkType.None,
            supportedCategories));
        return message;
    }

    /// <summary>
    /// Uses the four-argument CreateMessage overload with no Severity or DialogFormat arguments.
    /// Those values come from that overload rather than from the explicit Severity.Error used by
    /// most factories here.
    /// </summary>
    private static RawMessage CreateCompatibilityOfTriggerInterfaceMappingErrorMessage()
    {
        return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3497);
    }

    /// <summary>
    /// Adds one entity link for the trigger mapping whose compatibility is reported.
    /// </summary>
    internal static RawMessage CompatibilityOfTriggerInterfaceMappingErrorMessage(IBaseElement triggerMapping)
    {
        RawMessage message = CreateCompatibilityOfTriggerInterfaceMappingErrorMessage();
        string name;
        string referenceInfo;
        ElementNameHelper.GetMessageInfos(triggerMapping, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, triggerMapping, name);
        return message;
    }

    /// <summary>
    /// Child message with no parameters, built with the short CreateMessage overload like its
    /// parent.
    /// </summary>
    internal static RawMessage CompatibilityOfTriggerInterfaceMappingChildMessage1()
    {
        return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3498);
    }

    /// <summary>
    /// Parameterless child message that uses the short overload.
    /// </summary>
    internal static RawMessage CompatibilityOfTriggerInterfaceMappingChildMessage2()
    {
        return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3499);
    }

    /// <summary>
    /// Parameterless child message. It differs from the two above only in its message number.
    /// </summary>
    internal static RawMessage CompatibilityOfTriggerInterfaceMappingChildMessage3()
    {
        return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3500);
    }

    /// <summary>
    /// Bare parent message for the trigger relationship check on trigger interface mappings.
    /// </summary>
    private static RawMessage CreateTriggerInterfaceMappingTriggerRelationshipErrorMessage()
    {
        return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3501, Severity.Error, DialogFormat.None);
    }

    /// <summary>
    /// Adds one entity link for the trigger interface mapping.
    /// </summary>
    internal static RawMessage TriggerInterfaceMappingTriggerRelationshipErrorMessage(IBaseElement triggerInterfaceMapping)
    {
        RawMessage message = CreateTriggerInterfaceMappingTriggerRelationshipErrorMessage();
        string name;
        string referenceInfo;
        ElementNameHelper.GetMessageInfos(triggerInterfaceMapping, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, triggerInterfaceMapping, name);
        return message;
    }

    /// <summary>
    /// Internal and parameterless, so callers use the result exactly as CreateMessage returns it.
    /// </summary>
    internal static RawMessage TriggerInterfaceMappingTriggerRelationshipChildMessage1()
    {
        return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3502, Severity.Error, DialogFormat.None);
    }

    /// <summary>
    /// Bare child message. The overload below adds three entities.
    /// </summary>
    private static RawMessage CreateTriggerInterfaceMappingTriggerRelationshipChildMessage2()
    {
        return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3503, Severity.Error, DialogFormat.None);
    }

    /// <summary>
    /// Appends three entity links in the order portInterface, triggerMapping, trigger.
    /// </summary>
    internal static RawMessage TriggerInterfaceMappingTriggerRelationshipChildMessage2(
        IBaseElement portInterface, IBaseElement triggerMapping, IBaseElement trigger)
    {
        RawMessage message = CreateTriggerInterfaceMappingTriggerRelationshipChildMessage2();
        string name;
        string referenceInfo;
        ElementNameHelper.GetMessageInfos(portInterface, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, portInterface, name);
        ElementNameHelper.GetMessageInfos(triggerMapping, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, triggerMapping, name);
        ElementNameHelper.GetMessageInfos(trigger, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, trigger, name);
        return message;
    }

    /// <summary>
    /// Parameterless child message, passed explicit Severity.Error and DialogFormat.None.
    /// </summary>
    internal static RawMessage TriggerInterfaceMappingTriggerRelationshipChildMessage3()
    {
        return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3504, Severity.Error, DialogFormat.None);
    }

    /// <summary>
    /// Bare child message. The overload below adds two entities.
    /// </summary>
    private static RawMessage CreateTriggerInterfaceMappingTriggerRelationshipChildMessage4()
    {
        return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3505, Severity.Error, DialogFormat.None);
    }

    /// <summary>
    /// Appends the port interface and then the trigger mapping as entity links. It is the same as
    /// the second child message but without the trigger.
    /// </summary>
    internal static RawMessage TriggerInterfaceMappingTriggerRelationshipChildMessage4(
        IBaseElement portInterface, IBaseElement triggerMapping)
    {
        RawMessage message = CreateTriggerInterfaceMappingTriggerRelationshipChildMessage4();
        string name;
        string referenceInfo;
        ElementNameHelper.GetMessageInfos(portInterface, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, portInterface, name);
        ElementNameHelper.GetMessageInfos(triggerMapping, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, triggerMapping, name);
        return message;
    }

    /// <summary>
    /// Uses the short CreateMessage overload, so severity and dialog format are not set here.
    /// </summary>
    private static RawMessage CreateUnmappedDataElementOnTheReceiverSideInitValueErrorMessage()
    {
        return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3506);
    }

    /// <summary>
    /// Appends five entity links in argument order, starting with the software connector. Each is
    /// named by its own GetMessageInfos lookup just before it is added.
    /// </summary>
    internal static RawMessage UnmappedDataElementOnTheReceiverSideInitValueErrorMessage(
        IBaseElement swConnector, IBaseElement second, IBaseElement third, IBaseElement fourth,
        IBaseElement fifth)
    {
        RawMessage message = CreateUnmappedDataElementOnTheReceiverSideInitValueErrorMessage();
        string name;
        string referenceInfo;
        ElementNameHelper.GetMessageInfos(swConnector, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, swConnector, name);
        ElementNameHelper.GetMessageInfos(second, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, second, name);
        ElementNameHelper.GetMessageInfos(third, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, third, name);
        ElementNameHelper.GetMessageInfos(fourth, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, fourth, name);
        ElementNameHelper.GetMessageInfos(fifth, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, fifth, name);
        return message;
    }

    /// <summary>
    /// Bare message. The overload below adds two entities.
    /// </summary>
    private static RawMessage CreateFirstSubElementMappingReferenceConsistencyMessage()
    {
        return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3511, Severity.Error, DialogFormat.None);
    }

    /// <summary>
    /// Appends first and then second as entity links.
    /// </summary>
    internal static RawMessage FirstSubElementMappingReferenceConsistencyMessage(IBaseElement first,
        IBaseElement second)
    {
        RawMessage message = CreateFirstSubElementMappingReferenceConsistencyMessage();
        string name;
        string referenceInfo;
        ElementNameHelper.GetMessageInfos(first, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, first, name);
        ElementNameHelper.GetMessageInfos(second, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, second, name);
        return message;
    }

    /// <summary>
    /// Bare message. Its number follows that of the first sub-element consistency message.
    /// </summary>
    private static RawMessage CreateSecondSubElementMappingReferenceConsistencyMessage()
    {
        return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3512, Severity.Error, DialogFormat.None);
    }

    /// <summary>
    /// Same two-entity layout as FirstSubElementMappingReferenceConsistencyMessage. Only the
    /// underlying message number differs.
    /// </summary>
    internal static RawMessage SecondSubElementMappingReferenceConsistencyMessage(IBaseElement first,
        IBaseElement second)
    {
        RawMessage message = CreateSecondSubElementMappingReferenceConsistencyMessage();
        string name;
        string referenceInfo;
        ElementNameHelper.GetMessageInfos(first, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, first, name);
        ElementNameHelper.GetMessageInfos(second, out name, out referenceInfo);
        message.AddParameter(Core.Enumerations.LinkType.Entity, second, name);
        return message;
    }
}
