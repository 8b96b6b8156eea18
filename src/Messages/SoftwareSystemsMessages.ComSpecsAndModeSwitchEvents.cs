/*
 * Builds the validation messages that the SoftwareSystems domain rules raise for communication
 * specs, mode switch events, internal behaviours, implementations and connectors. Each message
 * comes from a pair of methods. A private factory fixes the message's identity, severity and
 * dialog format. A public builder calls that factory and then appends the parameters it was given,
 * in a fixed order. Element arguments pass through ElementNameHelper.GetMessageInfos to obtain a
 * display name and become entity links. Plain strings become unlinked text parameters. The class
 * keeps no state, so the builders can be called in any order and any number of times.
 */
using System;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using static torneTec.SystemDesk.Core.MessageHelper;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.SystemAnalysis;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages
{
#nullable disable

	/// <summary>
	///  Definitions of validation messages in domain <c>SoftwareSystems</c>.
	/// </summary>
	internal partial class SoftwareSystemsMessages
	{
		//SOM-3029

		private static RawMessage CreateValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage20()
		{
			// Every factory here passes the same domain string, the same two leading numbers and
			// DialogFormat.WithoutDetails. Only the message number and the severity differ between
			// them, so a new message in this file should copy this shape and change just those two
			// values.
			return RawMessage.CreateMessage(
				"SoftwareSystems",
				101,
				720,
				3029,
				Severity.Error,
				DialogFormat.WithoutDetails
				);
		}
		
		static internal RawMessage ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage20(
			IBaseElement Element, IBaseElement ReferencingElement, IBaseElement ReferencedElement)
		{
			// The factory is called again on each build rather than a message being shared, so
			// parameters added for one finding cannot leak into the message for another.
			RawMessage message = CreateValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage20();
			// The name and type locals are reused for every element. Each GetMessageInfos call
			// overwrites them, so it has to come directly before the AddParameter that uses that
			// element's name.
			string name, type;
			ElementNameHelper.GetMessageInfos(Element, out name, out type);
			// Parameters are added in argument order: the element, then the referencing element,
			// then the referenced one. Swapping two of these calls swaps which element appears in
			// which parameter position of the message.
			message.AddParameter(LinkType.Entity, Element, name);
			ElementNameHelper.GetMessageInfos(ReferencingElement, out name, out type);
			message.AddParameter(LinkType.Entity, ReferencingElement, name);
			ElementNameHelper.GetMessageInfos(ReferencedElement, out name, out type);
			message.AddParameter(LinkType.Entity, ReferencedElement, name);
			return message;
		}

		//SOM-3030

		private static RawMessage CreateValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage21()
		{
			// This uses the same identity as the message above, but with the number 3030. It is
			// still reported as an Error.
			return RawMessage.CreateMessage(
				"SoftwareSystems",
				101,
				720,
				3030,
				Severity.Error,
				DialogFormat.WithoutDetails
				);
		}
		
		static internal RawMessage ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage21(
			IBaseElement Element, String ElementType, IBaseElement ReferencingElement)
		{
			RawMessage message = CreateValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage21();
			string name, type;
			// The first parameter links to the element. The second is plain text, and the third
			// links to the referencing element.
			ElementNameHelper.GetMessageInfos(Element, out name, out type);
			message.AddParameter(LinkType.Entity, Element, name);
			// ElementType is a caller-supplied string added with LinkType.None, so it appears as
			// unlinked text rather than a navigable entity. A null or empty string is passed on
			// unchanged.
			message.AddParameter(ParameterLinkItem.Create(LinkType.None, ElementType));
			ElementNameHelper.GetMessageInfos(ReferencingElement, out name, out type);
			message.AddParameter(LinkType.Entity, ReferencingElement, name);
			return message;
		}
		
		//SOM-3031

		private static RawMessage CreateEventInstanceReferenceConsistencyMessage6()
		{
			return RawMessage.CreateMessage(
				"SoftwareSystems",
				101,
				720,
				3031,
				Severity.Error,
				DialogFormat.WithoutDetails
				);
		}
		
		/// <summary>
		/// Takes four elements, which are appended in order: the element, its owner, the component
		/// it currently refers to, and the component it should refer to. The message therefore
		/// carries four entity links.
		/// </summary>
		static internal RawMessage EventInstanceReferenceConsistencyMessage6(
			IBaseElement Element, IBaseElement ElementOwner, IBaseElement CurrentAswc, IBaseElement CorrectAswc)
		{
			RawMessage message = CreateEventInstanceReferenceConsistencyMessage6();
			string name, type;
			ElementNameHelper.GetMessageInfos(Element, out name, out type);
			message.AddParameter(LinkType.Entity, Element, name);
			ElementNameHelper.GetMessageInfos(ElementOwner, out name, out type);
			message.AddParameter(LinkType.Entity, ElementOwner, name);
			ElementNameHelper.GetMessageInfos(CurrentAswc, out name, out type);
			message.AddParameter(LinkType.Entity, CurrentAswc, name);
			ElementNameHelper.GetMessageInfos(CorrectAswc, out name, out type);
			message.AddParameter(LinkType.Entity, CorrectAswc, name);
			return message;
		}

		//SOM-3032

		private static RawMessage CreateComSpecInitValueExistentMessage()
		{
			// This is one of three messages in the file raised with Severity.Warning. The others
			// are 3043 and 3045; every remaining factory uses Severity.Error.
			return RawMessage.CreateMessage(
				"SoftwareSystems",
				101,
				720,
				3032,
				Severity.Warning,
				DialogFormat.WithoutDetails
				);
		}
		
		static internal RawMessage ComSpecInitValueExistentMessage(
			IBaseElement composition, IBaseElement prototype, IBaseElement port, IBaseElement dataElement)
		{
			// The four arguments are appended as entity links in order: composition, prototype,
			// port, then data element. This nesting order is what the message's parameters follow.
			RawMessage message = CreateComSpecInitValueExistentMessage();
			string name, type;
			ElementNameHelper.GetMessageInfos(composition, out name, out type);
			message.AddParameter(LinkType.Entity, composition, name);
			ElementNameHelper.GetMessageInfos(prototype, out name, out type);
			message.AddParameter(LinkType.Entity, prototype, name);
			ElementNameHelper.GetMessageInfos(port, out name, out type);
			message.AddParameter(LinkType.Entity, port, name);
			ElementNameHelper.GetMessageInfos(dataElement, out name, out type);
			message.AddParameter(LinkType.Entity, dataElement, name);
			return message;
		}

		//SOM-3033

		private static RawMessage CreateQueuedComSpecImplPolicyMessage()
		{
			// The queued (3033) and non-queued (3034) implementation-policy messages share
			// identical shapes and severity. Only their numbers keep them apart.
			return RawMessage.CreateMessage(
				"SoftwareSystems",
				101,
				720,
				3033,
				Severity.Error,
				DialogFormat.WithoutDetails
				);
		}
		
		static internal RawMessage QueuedComSpecImplPolicyMessage(IBaseElement Element, IBaseElement dataElement)
		{
			// The communication spec element comes first and the data element second. Both are
			// added as entity links.
			RawMessage message = CreateQueuedComSpecImplPolicyMessage();
			string name, type;
			ElementNameHelper.GetMessageInfos(Element, out name, out type);
			message.AddParameter(LinkType.Entity, Element, name);
			ElementNameHelper.GetMessageInfos(dataElement, out name, out type);
			message.AddParameter(LinkType.Entity, dataElement, name);
			return message;
		}

		//SOM-3034

		private static RawMessage CreateNonQueuedComSpecImplPolicyMessage()
		{
			return RawMessage.CreateMessage(
				"SoftwareSystems",
				101,
				720,
				3034,
				Severity.Error,
				DialogFormat.WithoutDetails
				);
		}
		
		static internal RawMessage NonQueuedComSpecImplPolicyMessage(IBaseElement Element, IBaseElement dataElement)
		{
			// This mirrors QueuedComSpecImplPolicyMessage parameter for parameter. Only the
			// factory differs, so the two must not be swapped when the caller chooses between
			// them.
			RawMessage message = CreateNonQueuedComSpecImplPolicyMessage();
			string name, type;
			ElementNameHelper.GetMessageInfos(Element, out name, out type);
			message.AddParameter(LinkType.Entity, Element, name);
			ElementNameHelper.GetMessageInfos(dataElement, out name, out type);
			message.AddParameter(LinkType.Entity, dataElement, name);
			return message;
		}

		//SOM-3035


		private static RawMessage CreateQueuedCommunicationOnPrPortMessage()
		{
			// The message number jumps from 3035 to 3038. The factory numbers follow the values in
			// this file, not a continuous sequence.
			return RawMessage.CreateMessage(
				"SoftwareSystems",
				101,
				720,
				3035,
				Severity.Error,
				DialogFormat.WithoutDetails
				);
		}
		
		/// <summary>
		/// The port element is the only parameter, added as a single entity link.
		/// </summary>
		static internal RawMessage QueuedCommunicationOnPrPortMessage(IBaseElement Element)
		{
			RawMessage message = CreateQueuedCommunicationOnPrPortMessage();
			string name, type;
			ElementNameHelper.GetMessageInfos(Element, out name, out type);
			message.AddParameter(LinkType.Entity, Element, name);
			return message;
		}

		//SOM-3038

		private static RawMessage CreateReceiverComSpecExternalReplacementMessage()
		{
			return RawMessage.CreateMessage(
				"SoftwareSystems",
				101,
				720,
				3038,
				Severity.Error,
				DialogFormat.WithoutDetails
				);
		}
		
		static internal RawMessage ReceiverComSpecExternalReplacementMessage(IBaseElement Element, IBaseElement dataElement)
		{
			// The element first, then the data element, both as entity links. The shape is the
			// same as the implementation-policy builders.
			RawMessage message = CreateReceiverComSpecExternalReplacementMessage();
			string name, type;
			ElementNameHelper.GetMessageInfos(Element, out name, out type);
			message.AddParameter(LinkType.Entity, Element, name);
			ElementNameHelper.GetMessageInfos(dataElement, out name, out type);
			message.AddParameter(LinkType.Entity, dataElement, name);
			return message;
		}


		//SOM-3039

		private static RawMessage CreateQueuedReceiverComSpecQueueLengthMessage()
		{
			return RawMessage.CreateMessage(
				"SoftwareSystems",
				101,
				720,
				3039,
				Severity.Error,
				DialogFormat.WithoutDetails
				);
		}
		
		static internal RawMessage QueuedReceiverComSpecQueueLengthMessage(IBaseElement Element, IBaseElement dataElement)
		{
			// The queue-length messages for receivers (3039), mode switch senders (3040) and
			// servers (3041) each take the spec element first, then the related data element, mode
			// group or server.
			RawMessage message = CreateQueuedReceiverComSpecQueueLengthMessage();
			string name, type;
			ElementNameHelper.GetMessageInfos(Element, out name, out type);
			message.AddParameter(LinkType.Entity, Element, name);
			ElementNameHelper.GetMessageInfos(dataElement, out name, out type);
			message.AddParameter(LinkType.Entity, dataElement, name);
			return message;
		}


		//SOM-3040

		private static RawMessage CreateModeSwitchSenderComSpecQueueLengthMessage()
		{
			return RawMessage.CreateMessage(
				"SoftwareSystems",
				101,
				720,
				3040,
				Severity.Error,
				DialogFormat.WithoutDetails
				);
		}
		
		static internal RawMessage ModeSwitchSenderComSpecQueueLengthMessage(IBaseElement Element, IBaseElement modeGroup)
		{
			// The second link points to the mode group rather than a data element, so the caller
			// passes the group the sender spec refers to.
			RawMessage message = CreateModeSwitchSenderComSpecQueueLengthMessage();
			string name, type;
			ElementNameHelper.GetMessageInfos(Element, out name, out type);
			message.AddParameter(LinkType.Entity, Element, name);
			ElementNameHelper.GetMessageInfos(modeGroup, out name, out type);
			message.AddParameter(LinkType.Entity, modeGroup, name);
			return message;
		}


		//SOM-3041

		private static RawMessage CreateServerComSpecQueueLengthMessage()
		{
			return RawMessage.CreateMessage(
				"SoftwareSystems",
				101,
				720,
				3041,
				Severity.Error,
				DialogFormat.WithoutDetails
				);
		}
		
		static internal RawMessage ServerComSpecQueueLengthMessage(IBaseElement Element, IBaseElement server)
		{
			// The second argument is the server element, linked as an entity like the spec element
			// before it.
			RawMessage message = CreateServerComSpecQueueLengthMessage();
			string name, type;
			ElementNameHelper.GetMessageInfos(Element, out name, out type);
			message.AddParameter(LinkType.Entity, Element, name);
			ElementNameHelper.GetMessageInfos(server, out name, out type);
			message.AddParameter(LinkType.Entity, server, name);
			return message;
		}



		//SOM-3043

		private static RawMessage CreateInternalBehaviorAutogeneratedNamesMessage()
		{
			// This warning takes the number 3043; 3042 does not occur in this file.
			return RawMessage.CreateMessage(
				"SoftwareSystems",
				101,
				720,
				3043,
				Severity.Warning,
				DialogFormat.WithoutDetails
				);
		}
		
		static internal RawMessage InternalBehaviorAutogeneratedNamesMessage(IBaseElement Element, string ExpectedName)
		{
			RawMessage message = CreateInternalBehaviorAutogeneratedNamesMessage();
			string name, type;
			// Only the element is resolved through GetMessageInfos. The expected name that follows
			// is added as raw text, so it is shown exactly as the caller formatted it.
			ElementNameHelper.GetMessageInfos(Element, out name, out type);
			message.AddParameter(LinkType.Entity, Element, name);
			message.AddParameter(ParameterLinkItem.Create(LinkType.None, ExpectedName));
			return message;
		}

		//SOM-3044

		private static RawMessage CreateAutosarEngineeringObjectAlreadyDefinedMessage()
		{
			return RawMessage.CreateMessage(
				"SoftwareSystems",
				101,
				720,
				3044,
				Severity.Error,
				DialogFormat.WithoutDetails
				);
		}
		
		static internal RawMessage AutosarEngineeringObjectAlreadyDefinedMessage(IBaseElement Implementation,
			IAutosarEngineeringObject AutosarEngineeringObject,
			IAutosarEngineeringObject ConflictAutosarEngineeringObject
			)
		{
			// The implementation comes first, followed by the engineering object and the object it
			// conflicts with.
			RawMessage message = CreateAutosarEngineeringObjectAlreadyDefinedMessage();
			string name, type;
			ElementNameHelper.GetMessageInfos(Implementation, out name, out type);
			message.AddParameter(LinkType.Entity, Implementation, name);
			// IAutosarEngineeringObject is cast to IBaseElement only for the name lookup. The
			// explicit cast throws InvalidCastException if the object does not implement
			// IBaseElement, while a null reference casts to null. AddParameter then receives the
			// uncast object.
			ElementNameHelper.GetMessageInfos((IBaseElement)AutosarEngineeringObject, out name, out type);
			message.AddParameter(LinkType.Entity, AutosarEngineeringObject, name);
			ElementNameHelper.GetMessageInfos((IBaseElement)ConflictAutosarEngineeringObject, out name, out type);
			message.AddParameter(LinkType.Entity, ConflictAutosarEngineeringObject, name);
			return message;
		}

		//SOM-3045

		private static RawMessage CreateLegacyPerInstanceMemoryWarningMessage()
		{
			return RawMessage.CreateMessage(
				"SoftwareSystems",
				101,
				720,
				3045,
				Severity.Warning,
				DialogFormat.WithoutDetails
				);
		}

		static internal RawMessage LegacyPerInstanceMemoryWarningMessage(IBaseElement Element)
		{
			// The element is the only parameter; the message carries no extra text.
			RawMessage message = CreateLegacyPerInstanceMemoryWarningMessage();
			string name, type;
			ElementNameHelper.GetMessageInfos(Element, out name, out type);
			message.AddParameter(LinkType.Entity, Element, name);
			return message;
		}



		//SOM-3046

		private static RawMessage CreateLegacyPerInstanceMemoryTypeDefinitionMustMatchMessage()
		{
			return RawMessage.CreateMessage(
				"SoftwareSystems",
				101,
				720,
				3046,
				Severity.Error,
				DialogFormat.WithoutDetails
				);
		}

		static internal RawMessage LegacyPerInstanceMemoryTypeDefinitionMustMatchMessage(
			IBaseElement Element, String TypeName, String TypeUsers
			)
		{
			// Both strings are added after the element link as unlinked text, in this order: the
			// type name, then the type users. The caller must already have joined any list of
			// users into TypeUsers.
			RawMessage message = CreateLegacyPerInstanceMemoryTypeDefinitionMustMatchMessage();
			string name, type;
			ElementNameHelper.GetMessageInfos(Element, out name, out type);
			message.AddParameter(LinkType.Entity, Element, name);
			message.AddParameter(ParameterLinkItem.Create(LinkType.None, TypeName));
			message.AddParameter(ParameterLinkItem.Create(LinkType.None, TypeUsers));
			return message;
		}

		//SOM-3047

		private static RawMessage CreateModeSwitchEventModeIrefCountMessage1()
		{
			return RawMessage.CreateMessage(
				"SoftwareSystems",
				101,
				720,
				3047,
				Severity.Error,
				DialogFormat.WithoutDetails
				);
		}

		static internal RawMessage ModeSwitchEventModeIrefCountMessage1(IBaseElement Element, String ModeIrefCount)
		{
			// The count arrives as a string, so the caller formats it. For example, passing "3"
			// adds the text 3 as the second parameter, with no conversion in between.
			RawMessage message = CreateModeSwitchEventModeIrefCountMessage1();
			string name, type;
			ElementNameHelper.GetMessageInfos(Element, out name, out type);
			message.AddParameter(LinkType.Entity, Element, name);
			message.AddParameter(ParameterLinkItem.Create(LinkType.None, ModeIrefCount));
			return message;
		}

		//SOM-3048

		private static RawMessage CreateModeSwitchEventModeIrefCountMessage2()
		{
			return RawMessage.CreateMessage(
				"SoftwareSystems",
				101,
				720,
				3048,
				Severity.Error,
				DialogFormat.WithoutDetails
				);
		}

		static internal RawMessage ModeSwitchEventModeIrefCountMessage2(IBaseElement Element, String ModeIrefCount)
		{
			// This has the same shape as ModeSwitchEventModeIrefCountMessage1 but uses its own
			// number. The caller picks which count rule was broken by choosing the builder.
			RawMessage message = CreateModeSwitchEventModeIrefCountMessage2();
			string name, type;
			ElementNameHelper.GetMessageInfos(Element, out name, out type);
			message.AddParameter(LinkType.Entity, Element, name);
			message.AddParameter(ParameterLinkItem.Create(LinkType.None, ModeIrefCount));
			return message;
		}

		//SOM-3049

		private static RawMessage CreateModeSwitchEventModeIrefCountMessage3()
		{
			return RawMessage.CreateMessage(
				"SoftwareSystems",
				101,
				720,
				3049,
				Severity.Error,
				DialogFormat.WithoutDetails
				);
		}

		static internal RawMessage ModeSwitchEventModeIrefCountMessage3(IBaseElement Element)
		{
			// The third count message takes no count text, only the event element.
			RawMessage message = CreateModeSwitchEventModeIrefCountMessage3();
			string name, type;
			ElementNameHelper.GetMessageInfos(Element, out name, out type);
			message.AddParameter(LinkType.Entity, Element, name);
			return message;
		}

		//SOM-3050

		private static RawMessage CreateModeSwitchEventAndDeclarationGroupModeTransitionsMessage()
		{
			return RawMessage.CreateMessage(
				"SoftwareSystems",
				101,
				720,
				3050,
				Severity.Error,
				DialogFormat.WithoutDetails
				);
		}
		
		/// <summary>
		/// This builder is declared internal static rather than static internal. Both modifier
		/// orders mean the same in C#.
		/// </summary>
		internal static RawMessage ModeSwitchEventAndDeclarationGroupModeTransitionsMessage(
			IBaseElement Element, IBaseElement ModeDeclarationGroup, IBaseElement ExitedMode, IBaseElement EnteredMode)
		{
			// Four entity links are added in order: the event, its mode declaration group, the
			// exited mode, then the entered mode. For example, a transition from A to B puts A
			// third and B fourth.
			RawMessage message = CreateModeSwitchEventAndDeclarationGroupModeTransitionsMessage();
			string name, type;
			ElementNameHelper.GetMessageInfos(Element, out name, out type);
			message.AddParameter(LinkType.Entity, Element, name);
			ElementNameHelper.GetMessageInfos(ModeDeclarationGroup, out name, out type);
			message.AddParameter(LinkType.Entity, ModeDeclarationGroup, name);
			ElementNameHelper.GetMessageInfos(ExitedMode, out name, out type);
			message.AddParameter(LinkType.Entity, ExitedMode, name);
			ElementNameHelper.GetMessageInfos(EnteredMode, out name, out type);
			message.AddParameter(LinkType.Entity, EnteredMode, name);
			return message;
		}

		//SOM-3051

		private static RawMessage CreateSwConnectorIncompleteMessage()
		{
			return RawMessage.CreateMessage(
				"SoftwareSystems",
				101,
				720,
				3051,
				Severity.Error,
				DialogFormat.WithoutDetails
				);
		}

		static internal RawMessage SwConnectorIncompleteMessage(IBaseElement entity)
		{
			// The connector entity is the only parameter.
			RawMessage message = CreateSwConnectorIncompleteMessage();
			string name, type;
			ElementNameHelper.GetMessageInfos(entity, out name, out type);
			message.AddParameter(LinkType.Entity, entity, name);
			return message;
		}

		//SOM-3052

		private static RawMessage CreateSwConnectorInvalidMessage()
		{
			// This factory follows the same pattern as the others, with the number 3052 and
			// Severity.Error.
			return RawMessage.CreateMessage(
				"SoftwareSystems",
				101,
				720,
				3052,
				Severity.Error,
				DialogFormat.WithoutDetails
				);
		}

	}
}
