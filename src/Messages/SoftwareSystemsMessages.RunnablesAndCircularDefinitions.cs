/*
 * Builds the diagnostic messages that the software-system rules report about runnables, events,
 * wait points, variable accesses, limits and circularly defined types and constants. Each message
 * is made by a pair of methods. A private factory calls RawMessage.CreateMessage with the category
 * string, two shared numbers, a per-message number, a severity and a dialog format. An internal
 * builder runs that factory and then attaches the reported elements as parameters. For each
 * element, the builder asks ElementNameHelper for a name path and adds an entity-link parameter
 * holding the element and that path; plain-text values are added as unlinked parameters, and
 * nothing is kept between calls.
 */
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages
{
	internal partial class SoftwareSystemsMessages
    {
		/// <summary>
		/// Every factory in this class passes the same category string, the same two leading
		/// numbers and DialogFormat.Yes2. Only the fourth number (here 1035) and the severity tell
		/// the messages apart, so a new message needs its own fourth number.
		/// </summary>
		private static Core.RawMessage CreateOperationInvokedEventMustNotModeDisablingsMessage()
        {
            // Warning severity; changing it here changes how every rule that calls the matching
            // builder is classified.
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1035, Core.Severity.SevWarn, Core.DialogFormat.Yes2);
        }


		/// <summary>
		/// Single-parameter builder: the element's name path becomes the only parameter, so the
		/// caller passes just the element the rule reports.
		/// </summary>
		internal static Core.RawMessage OperationInvokedEventMustNotModeDisablingsMessage(DomainModel.EntityFoundation.Core.IBaseElement Element)
        {
            // The factory runs on each call and this class keeps no message in a field, so the
            // parameters added below go only onto the object returned from this call.
            var tmp = CreateOperationInvokedEventMustNotModeDisablingsMessage();
            // GetMessageInfos gives back both a name path and an icon through out parameters; only
            // the path is used afterwards, and the icon is ignored.
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out var strNamePath, out var icon);
            // LinkType.Entity makes the parameter carry the element object itself alongside its
            // path text, not just a string.
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, Element, strNamePath);
            return tmp;
        }


		/// <summary>
		/// Factory for number 1036, warning severity, same shared arguments as the other factories.
		/// </summary>
		private static Core.RawMessage CreateRunnableOperationInvokedSameQueueLengthMessage()
        {
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1036, Core.Severity.SevWarn, Core.DialogFormat.Yes2);
        }


		/// <summary>
		/// Two-element builder: Element is added first and component second, so swapping the
		/// arguments swaps their places among the message parameters.
		/// </summary>
		internal static Core.RawMessage RunnableOperationInvokedSameQueueLengthMessage(DomainModel.EntityFoundation.Core.IBaseElement Element, DomainModel.EntityFoundation.Core.IBaseElement component)
        {
            var tmp = CreateRunnableOperationInvokedSameQueueLengthMessage();
            // The first lookup declares strNamePath and icon with out var; the later lookup reuses
            // the same variables.
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out var strNamePath, out var icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, Element, strNamePath);
            // This call overwrites strNamePath before the next AddParameter reads it, so each
            // parameter gets the path of its own element and not the first one's.
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(component, out strNamePath, out icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, component, strNamePath);
            return tmp;
        }


		/// <summary>
		/// Factory for number 1037, warning severity.
		/// </summary>
		private static Core.RawMessage CreateSwcInternalBehaviorRunnablesMustUniqueSymbolsMessage()
        {
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1037, Core.Severity.SevWarn, Core.DialogFormat.Yes2);
        }


		/// <summary>
		/// Besides the element, this builder takes SymbolValues as a ready-made string; the builder
		/// neither splits nor checks it.
		/// </summary>
		internal static Core.RawMessage SwcInternalBehaviorRunnablesMustUniqueSymbolsMessage(DomainModel.EntityFoundation.Core.IBaseElement Element, string SymbolValues)
        {
            var tmp = CreateSwcInternalBehaviorRunnablesMustUniqueSymbolsMessage();
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out var strNamePath, out var icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, Element, strNamePath);
            // Unlike the element parameters, this one is built with ParameterLinkItem.Create and
            // LinkType.None, so it holds only the SymbolValues text and links to no element.
            tmp.AddParameter(Core.MessageHelper.ParameterLinkItem.Create(Core.Enumerations.LinkType.None, SymbolValues));
            return tmp;
        }


		/// <summary>
		/// Factory for number 1038, warning severity.
		/// </summary>
		private static Core.RawMessage CreateRunnableNoReentrancyLevelMessage()
        {
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1038, Core.Severity.SevWarn, Core.DialogFormat.Yes2);
        }


		/// <summary>
		/// Reports a single element, linked by its name path as in the other one-element builders.
		/// </summary>
		internal static Core.RawMessage RunnableNoReentrancyLevelMessage(DomainModel.EntityFoundation.Core.IBaseElement Element)
        {
            var tmp = CreateRunnableNoReentrancyLevelMessage();
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out var strNamePath, out var icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, Element, strNamePath);
            return tmp;
        }


		/// <summary>
		/// Factory for number 1039, warning severity.
		/// </summary>
		private static Core.RawMessage CreateExecutableEntityActivationReasonBitPositionLengthMessage()
        {
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1039, Core.Severity.SevWarn, Core.DialogFormat.Yes2);
        }


		/// <summary>
		/// One-element builder; its only parameter is the element and its path.
		/// </summary>
		internal static Core.RawMessage ExecutableEntityActivationReasonBitPositionLengthMessage(DomainModel.EntityFoundation.Core.IBaseElement Element)
        {
            var tmp = CreateExecutableEntityActivationReasonBitPositionLengthMessage();
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out var strNamePath, out var icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, Element, strNamePath);
            return tmp;
        }


		/// <summary>
		/// Factory for number 1040, warning severity, with the same shared arguments as 1039.
		/// </summary>
		private static Core.RawMessage CreateExecutableEntityActivationReasonBitPositionUniqueMessage()
        {
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1040, Core.Severity.SevWarn, Core.DialogFormat.Yes2);
        }


		/// <summary>
		/// Same single-parameter shape as the 1039 builder; only the factory, and so the message
		/// number, differs.
		/// </summary>
		internal static Core.RawMessage ExecutableEntityActivationReasonBitPositionUniqueMessage(DomainModel.EntityFoundation.Core.IBaseElement Element)
        {
            var tmp = CreateExecutableEntityActivationReasonBitPositionUniqueMessage();
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out var strNamePath, out var icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, Element, strNamePath);
            return tmp;
        }


		/// <summary>
		/// One of four factories in this class that raise an error rather than a warning: 1041,
		/// 1042, 1043 and 1045 pass SevError, all the others pass SevWarn.
		/// </summary>
		private static Core.RawMessage CreateRunnableTriggeredInitEventNoWaitPointsMessage()
        {
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1041, Core.Severity.SevError, Core.DialogFormat.Yes2);
        }


		/// <summary>
		/// Adds Element first and RunnableElement second; rules that call it must keep that
		/// argument order for the parameters to line up with the message.
		/// </summary>
		internal static Core.RawMessage RunnableTriggeredInitEventNoWaitPointsMessage(DomainModel.EntityFoundation.Core.IBaseElement Element, DomainModel.EntityFoundation.Core.IBaseElement RunnableElement)
        {
            var tmp = CreateRunnableTriggeredInitEventNoWaitPointsMessage();
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out var strNamePath, out var icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, Element, strNamePath);
            // Reuses the out variables from the first lookup; the icon is again ignored.
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(RunnableElement, out strNamePath, out icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, RunnableElement, strNamePath);
            return tmp;
        }


		/// <summary>
		/// Factory for number 1042, error severity.
		/// </summary>
		private static Core.RawMessage CreateRunnableMinStartIntervalMustSetZeroMessage()
        {
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1042, Core.Severity.SevError, Core.DialogFormat.Yes2);
        }


		/// <summary>
		/// Two-element builder like the 1041 one, in the same order: Element, then RunnableElement.
		/// </summary>
		internal static Core.RawMessage RunnableMinStartIntervalMustSetZeroMessage(DomainModel.EntityFoundation.Core.IBaseElement Element, DomainModel.EntityFoundation.Core.IBaseElement RunnableElement)
        {
            var tmp = CreateRunnableMinStartIntervalMustSetZeroMessage();
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out var strNamePath, out var icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, Element, strNamePath);
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(RunnableElement, out strNamePath, out icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, RunnableElement, strNamePath);
            return tmp;
        }


		/// <summary>
		/// Factory for number 1043, error severity.
		/// </summary>
		private static Core.RawMessage CreateRunnableTriggeredInitEventNoAsynchronousServerCallResultPointsMessage()
        {
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1043, Core.Severity.SevError, Core.DialogFormat.Yes2);
        }


		/// <summary>
		/// Same two-parameter pattern as the two error builders before it; only the message number
		/// differs.
		/// </summary>
		internal static Core.RawMessage RunnableTriggeredInitEventNoAsynchronousServerCallResultPointsMessage(DomainModel.EntityFoundation.Core.IBaseElement Element, DomainModel.EntityFoundation.Core.IBaseElement RunnableElement)
        {
            var tmp = CreateRunnableTriggeredInitEventNoAsynchronousServerCallResultPointsMessage();
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out var strNamePath, out var icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, Element, strNamePath);
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(RunnableElement, out strNamePath, out icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, RunnableElement, strNamePath);
            return tmp;
        }


		/// <summary>
		/// Factory for number 1044, warning severity.
		/// </summary>
		private static Core.RawMessage CreateRunnableInvalidMemoryAllocationKeywordPolicyMessage()
        {
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1044, Core.Severity.SevWarn, Core.DialogFormat.Yes2);
        }


		/// <summary>
		/// One-element builder that links just the reported element.
		/// </summary>
		internal static Core.RawMessage RunnableInvalidMemoryAllocationKeywordPolicyMessage(DomainModel.EntityFoundation.Core.IBaseElement Element)
        {
            var tmp = CreateRunnableInvalidMemoryAllocationKeywordPolicyMessage();
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out var strNamePath, out var icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, Element, strNamePath);
            return tmp;
        }


		/// <summary>
		/// Factory for number 1045, the last error-severity message in this class.
		/// </summary>
		private static Core.RawMessage CreateNonqueuedReceiverComSpecsReferencingDataElementMessage()
        {
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1045, Core.Severity.SevError, Core.DialogFormat.Yes2);
        }


		/// <summary>
		/// The only three-element builder here: parameters are added in the order Element,
		/// VariableAccess, RunnableEntity. Each lookup overwrites strNamePath before its
		/// AddParameter, so each parameter carries its own element's path.
		/// </summary>
		internal static Core.RawMessage NonqueuedReceiverComSpecsReferencingDataElementMessage(DomainModel.EntityFoundation.Core.IBaseElement Element, DomainModel.EntityFoundation.Core.IBaseElement VariableAccess, DomainModel.EntityFoundation.Core.IBaseElement RunnableEntity)
        {
            var tmp = CreateNonqueuedReceiverComSpecsReferencingDataElementMessage();
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out var strNamePath, out var icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, Element, strNamePath);
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(VariableAccess, out strNamePath, out icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, VariableAccess, strNamePath);
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(RunnableEntity, out strNamePath, out icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, RunnableEntity, strNamePath);
            return tmp;
        }


		/// <summary>
		/// Factory for number 1046, warning severity.
		/// </summary>
		private static Core.RawMessage CreateRunnableWaitPointsNotContainsRunsInsideExclusiveAreasMessage()
        {
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1046, Core.Severity.SevWarn, Core.DialogFormat.Yes2);
        }


		/// <summary>
		/// Links a single element; no second element is attached for this message.
		/// </summary>
		internal static Core.RawMessage RunnableWaitPointsNotContainsRunsInsideExclusiveAreasMessage(DomainModel.EntityFoundation.Core.IBaseElement Element)
        {
            var tmp = CreateRunnableWaitPointsNotContainsRunsInsideExclusiveAreasMessage();
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out var strNamePath, out var icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, Element, strNamePath);
            return tmp;
        }


		/// <summary>
		/// Factory for number 1047, warning severity.
		/// </summary>
		private static Core.RawMessage CreateWaitPointReferencingDataReceivedEventMessage()
        {
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1047, Core.Severity.SevWarn, Core.DialogFormat.Yes2);
        }


		/// <summary>
		/// Element is added before DataElement; both become entity links.
		/// </summary>
		internal static Core.RawMessage WaitPointReferencingDataReceivedEventMessage(DomainModel.EntityFoundation.Core.IBaseElement Element, DomainModel.EntityFoundation.Core.IBaseElement DataElement)
        {
            var tmp = CreateWaitPointReferencingDataReceivedEventMessage();
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out var strNamePath, out var icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, Element, strNamePath);
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(DataElement, out strNamePath, out icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, DataElement, strNamePath);
            return tmp;
        }


		/// <summary>
		/// Factory for number 1048, warning severity; the method name is used as spelled.
		/// </summary>
		private static Core.RawMessage CreateRunnableVaraibleDataInvalidSwImplPolicyMessage()
        {
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1048, Core.Severity.SevWarn, Core.DialogFormat.Yes2);
        }


		/// <summary>
		/// Two entity parameters: the element first, then VariableDataPrototype.
		/// </summary>
		internal static Core.RawMessage RunnableVaraibleDataInvalidSwImplPolicyMessage(DomainModel.EntityFoundation.Core.IBaseElement Element, DomainModel.EntityFoundation.Core.IBaseElement VariableDataPrototype)
        {
            var tmp = CreateRunnableVaraibleDataInvalidSwImplPolicyMessage();
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out var strNamePath, out var icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, Element, strNamePath);
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(VariableDataPrototype, out strNamePath, out icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, VariableDataPrototype, strNamePath);
            return tmp;
        }


		/// <summary>
		/// Factory for number 1049, warning severity; the method name is used as spelled.
		/// </summary>
		private static Core.RawMessage CreateRunnableVaraibleDataInvalidEventSymanticsMessage()
        {
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1049, Core.Severity.SevWarn, Core.DialogFormat.Yes2);
        }


		/// <summary>
		/// Same shape as the 1048 builder, with the same parameter order; only the message number
		/// differs.
		/// </summary>
		internal static Core.RawMessage RunnableVaraibleDataInvalidEventSymanticsMessage(DomainModel.EntityFoundation.Core.IBaseElement Element, DomainModel.EntityFoundation.Core.IBaseElement VariableDataPrototype)
        {
            var tmp = CreateRunnableVaraibleDataInvalidEventSymanticsMessage();
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out var strNamePath, out var icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, Element, strNamePath);
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(VariableDataPrototype, out strNamePath, out icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, VariableDataPrototype, strNamePath);
            return tmp;
        }


		/// <summary>
		/// Factory for number 1050, warning severity.
		/// </summary>
		private static Core.RawMessage CreateVariableAccessesNoMeasurementPointMessage()
        {
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1050, Core.Severity.SevWarn, Core.DialogFormat.Yes2);
        }


		/// <summary>
		/// Single-element builder for the 1050 message.
		/// </summary>
		internal static Core.RawMessage VariableAccessesNoMeasurementPointMessage(DomainModel.EntityFoundation.Core.IBaseElement Element)
        {
            var tmp = CreateVariableAccessesNoMeasurementPointMessage();
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out var strNamePath, out var icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, Element, strNamePath);
            return tmp;
        }


		/// <summary>
		/// Factory for number 1051, warning severity.
		/// </summary>
		private static Core.RawMessage CreateWaitPointTransAckIdenticalTimeoutMessage()
        {
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1051, Core.Severity.SevWarn, Core.DialogFormat.Yes2);
        }


		/// <summary>
		/// Adds Element, then Port, each as an entity link with its own name path.
		/// </summary>
		internal static Core.RawMessage WaitPointTransAckIdenticalTimeoutMessage(DomainModel.EntityFoundation.Core.IBaseElement Element, DomainModel.EntityFoundation.Core.IBaseElement Port)
        {
            var tmp = CreateWaitPointTransAckIdenticalTimeoutMessage();
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out var strNamePath, out var icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, Element, strNamePath);
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Port, out strNamePath, out icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, Port, strNamePath);
            return tmp;
        }


		/// <summary>
		/// Factory for number 1052, warning severity.
		/// </summary>
		private static Core.RawMessage CreateWaitPointCallPointIdenticalTimeoutMessage()
        {
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1052, Core.Severity.SevWarn, Core.DialogFormat.Yes2);
        }


		/// <summary>
		/// Element is added first, ServerCallPoint second; the out variables are reused for the
		/// second lookup.
		/// </summary>
		internal static Core.RawMessage WaitPointCallPointIdenticalTimeoutMessage(DomainModel.EntityFoundation.Core.IBaseElement Element, DomainModel.EntityFoundation.Core.IBaseElement ServerCallPoint)
        {
            var tmp = CreateWaitPointCallPointIdenticalTimeoutMessage();
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out var strNamePath, out var icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, Element, strNamePath);
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(ServerCallPoint, out strNamePath, out icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, ServerCallPoint, strNamePath);
            return tmp;
        }


		/// <summary>
		/// The numbering jumps from 1052 to 1500 here; the messages from 1500 to 1505 still use the
		/// same category, shared numbers, warning severity and dialog format as those above.
		/// </summary>
		private static Core.RawMessage CreateLimitConsistencyMessage()
        {
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1500, Core.Severity.SevWarn, Core.DialogFormat.Yes2);
        }


		/// <summary>
		/// One-element builder for the 1500 message.
		/// </summary>
		internal static Core.RawMessage LimitConsistencyMessage(DomainModel.EntityFoundation.Core.IBaseElement Element)
        {
            var tmp = CreateLimitConsistencyMessage();
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out var strNamePath, out var icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, Element, strNamePath);
            return tmp;
        }


		/// <summary>
		/// Factory for number 1501, warning severity.
		/// </summary>
		private static Core.RawMessage CreateValidationRuleArrayDataTypeCircularDefinedMessage()
        {
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1501, Core.Severity.SevWarn, Core.DialogFormat.Yes2);
        }


		/// <summary>
		/// CircularArrayElement is attached after Element as a second entity link, so the message
		/// names both elements.
		/// </summary>
		internal static Core.RawMessage ValidationRuleArrayDataTypeCircularDefinedMessage(DomainModel.EntityFoundation.Core.IBaseElement Element, DomainModel.EntityFoundation.Core.IBaseElement CircularArrayElement)
        {
            var tmp = CreateValidationRuleArrayDataTypeCircularDefinedMessage();
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out var strNamePath, out var icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, Element, strNamePath);
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(CircularArrayElement, out strNamePath, out icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, CircularArrayElement, strNamePath);
            return tmp;
        }


		/// <summary>
		/// Factory for number 1502, warning severity.
		/// </summary>
		private static Core.RawMessage CreateValidationRuleConstantSpecificationCircularDefinedMessage()
        {
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1502, Core.Severity.SevWarn, Core.DialogFormat.Yes2);
        }


		/// <summary>
		/// Same two-link shape as the 1501 builder, with CircularReference as the second parameter.
		/// </summary>
		internal static Core.RawMessage ValidationRuleConstantSpecificationCircularDefinedMessage(DomainModel.EntityFoundation.Core.IBaseElement Element, DomainModel.EntityFoundation.Core.IBaseElement CircularReference)
        {
            var tmp = CreateValidationRuleConstantSpecificationCircularDefinedMessage();
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out var strNamePath, out var icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, Element, strNamePath);
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(CircularReference, out strNamePath, out icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, CircularReference, strNamePath);
            return tmp;
        }


		/// <summary>
		/// Factory for number 1503, warning severity.
		/// </summary>
		private static Core.RawMessage CreateValidationRuleRecordDataTypeCircularDefinedMessage()
        {
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1503, Core.Severity.SevWarn, Core.DialogFormat.Yes2);
        }


		/// <summary>
		/// Two entity links in the order Element, CircularElement, following the 1501 and 1502
		/// builders.
		/// </summary>
		internal static Core.RawMessage ValidationRuleRecordDataTypeCircularDefinedMessage(DomainModel.EntityFoundation.Core.IBaseElement Element, DomainModel.EntityFoundation.Core.IBaseElement CircularElement)
        {
            var tmp = CreateValidationRuleRecordDataTypeCircularDefinedMessage();
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out var strNamePath, out var icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, Element, strNamePath);
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(CircularElement, out strNamePath, out icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, CircularElement, strNamePath);
            return tmp;
        }


		/// <summary>
		/// Factory for number 1504, warning severity.
		/// </summary>
		private static Core.RawMessage CreateValidationRuleImplementationDataTypeCircularDefinedMessage()
        {
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1504, Core.Severity.SevWarn, Core.DialogFormat.Yes2);
        }


		/// <summary>
		/// Unlike the array, constant and record builders just above, this one links only Element
		/// and attaches no second element.
		/// </summary>
		internal static Core.RawMessage ValidationRuleImplementationDataTypeCircularDefinedMessage(DomainModel.EntityFoundation.Core.IBaseElement Element)
        {
            var tmp = CreateValidationRuleImplementationDataTypeCircularDefinedMessage();
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out var strNamePath, out var icon);
            tmp.AddParameter(Core.Enumerations.LinkType.Entity, Element, strNamePath);
            return tmp;
        }


		/// <summary>
		/// Built like the other factories, with number 1505 and warning severity; it returns the
		/// raw message without any parameters.
		/// </summary>
		private static Core.RawMessage CreateValidationRuleImplementationDataTypeCircularDefinedElementMessage()
        {
            return Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1505, Core.Severity.SevWarn, Core.DialogFormat.Yes2);
        }
    }
}
