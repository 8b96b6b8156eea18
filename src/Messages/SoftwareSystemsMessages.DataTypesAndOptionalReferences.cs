/*
 * Builds the validation messages that the software-systems rules report about data types,
 * interfaces, ports, compositions, computation methods and optional references. Most messages come
 * as a pair of methods: a private factory passes RawMessage.CreateMessage the fixed category
 * "SoftwareSystems", the same two leading numbers, a message number of its own, Severity.Message,
 * DialogFormat.None and null, and an internal builder takes that message and appends its
 * parameters. Model elements are added as Entity links labelled with the name that
 * ElementNameHelper.GetMessageInfos returns for them. Plain text, such as limits or reference
 * lists, is added as LinkType.None items with no target. The builders keep only local variables
 * and share no state, so callers may use them in any order.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages
{
	/// <summary>
	/// helper class for message handling. Do not use outside of this package
	/// </summary>
	internal partial class SoftwareSystemsMessages
	{
		/// <summary>
		/// Reports one element as circularly defined, taking its message from the matching factory
		/// and appending the element as its only Entity parameter.
		/// </summary>
		internal static RawMessage ValidationRuleImplementationDataTypeCircularDefinedElementMessage(IBaseElement Element)
		{
			RawMessage message = CreateValidationRuleImplementationDataTypeCircularDefinedElementMessage();
			string iconPath;
			string elementName;

			// GetMessageInfos fills both out variables, and only the name is passed on. It labels
			// the link that AddParameter attaches to the element.
			ElementNameHelper.GetMessageInfos(Element, out elementName, out iconPath);

			// The element itself becomes the link target, so the reported entry points at the
			// model object, not only at its name.
			message.AddParameter(LinkType.Entity, Element, elementName);

			return message;
		}

		/// <summary>
		/// The message number 1506 here must differ from the numbers of the other factories in this
		/// file. They all share the same two leading arguments, so this number alone tells the
		/// messages apart.
		/// </summary>
		private static RawMessage CreateValidationRuleParamSwcOnlyProvidedParamInterfacesMessage()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1506, torneTec.SystemDesk.Core.Severity.Message, torneTec.SystemDesk.Core.DialogFormat.None, null);
		}

		/// <summary>
		/// Takes two elements: the element under check first, then the port. Parameters are
		/// appended in call order, so swapping the two AddParameter calls swaps their positions in
		/// the message.
		/// </summary>
		internal static RawMessage ValidationRuleParamSwcOnlyProvidedParamInterfacesMessage(IBaseElement Element, IBaseElement port)
		{
			RawMessage message = CreateValidationRuleParamSwcOnlyProvidedParamInterfacesMessage();
			string iconPath;
			string elementName;

			// elementName is reused for every element in this method. Each GetMessageInfos call
			// overwrites it right before the AddParameter that consumes it, so this order keeps
			// each name paired with its own element.
			ElementNameHelper.GetMessageInfos(Element, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, Element, elementName);

			// This call writes over the name of the first element. It is safe because that name
			// was already passed to the previous AddParameter.
			ElementNameHelper.GetMessageInfos(port, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, port, elementName);

			return message;
		}

		private static RawMessage CreateValidationRuleSenderReceiverInterfaceWithoutDataElementsMessage()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1507, torneTec.SystemDesk.Core.Severity.Message, torneTec.SystemDesk.Core.DialogFormat.None, null);
		}

		/// <summary>
		/// Single-parameter builder: the interface element is the only Entity link.
		/// </summary>
		internal static RawMessage ValidationRuleSenderReceiverInterfaceWithoutDataElementsMessage(IBaseElement Element)
		{
			RawMessage message = CreateValidationRuleSenderReceiverInterfaceWithoutDataElementsMessage();
			string iconPath;
			string elementName;

			ElementNameHelper.GetMessageInfos(Element, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, Element, elementName);

			return message;
		}

		/// <summary>
		/// Uses message number 1509, following 1506 and 1507 above.
		/// </summary>
		private static RawMessage CreateValidationRuleSwcServiceDependencyReferencedElementsNotInComponentMessage()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1509, torneTec.SystemDesk.Core.Severity.Message, torneTec.SystemDesk.Core.DialogFormat.None, null);
		}

		/// <summary>
		/// Appends five Entity parameters in a fixed order: service dependency, port, component,
		/// component port, port role. Every argument goes through the same lookup-then-add step, so
		/// a caller must pass them in exactly this order for each one to land in its intended
		/// position.
		/// </summary>
		internal static RawMessage ValidationRuleSwcServiceDependencyReferencedElementsNotInComponentMessage(IBaseElement ServiceDependency, IBaseElement Port, IBaseElement Component, IBaseElement ComponentPort, IBaseElement PortRole)
		{
			RawMessage message = CreateValidationRuleSwcServiceDependencyReferencedElementsNotInComponentMessage();
			string iconPath;
			string elementName;

			// Each of the five lookups overwrites elementName in turn. Inserting a new parameter
			// therefore needs its own GetMessageInfos call directly before its AddParameter.
			ElementNameHelper.GetMessageInfos(ServiceDependency, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, ServiceDependency, elementName);

			ElementNameHelper.GetMessageInfos(Port, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, Port, elementName);

			ElementNameHelper.GetMessageInfos(Component, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, Component, elementName);

			ElementNameHelper.GetMessageInfos(ComponentPort, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, ComponentPort, elementName);

			ElementNameHelper.GetMessageInfos(PortRole, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, PortRole, elementName);

			return message;
		}

		/// <summary>
		/// Factories 2002 to 2005 all cover multiple optional references. They differ only in the
		/// message number, and that number decides which message text is shown.
		/// </summary>
		private static RawMessage CreateValidationRuleMultipleOptionalReferenceMessage1()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 2002, torneTec.SystemDesk.Core.Severity.Message, torneTec.SystemDesk.Core.DialogFormat.None, null);
		}

		/// <summary>
		/// Mixes two Entity links with one text parameter. The context comes first, then the
		/// element, then ReferenceList as unlinked text.
		/// </summary>
		internal static RawMessage ValidationRuleMultipleOptionalReferenceMessage1(IBaseElement context, IBaseElement element, string ReferenceList)
		{
			RawMessage message = CreateValidationRuleMultipleOptionalReferenceMessage1();
			string iconPath;
			string elementName;

			ElementNameHelper.GetMessageInfos(context, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, context, elementName);

			ElementNameHelper.GetMessageInfos(element, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, element, elementName);

			// ReferenceList is passed through exactly as given, with LinkType.None and a null
			// target, so the caller must format it into its final text first.
			message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, ReferenceList, null));

			return message;
		}

		private static RawMessage CreateValidationRuleMultipleOptionalReferenceMessage2()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 2003, torneTec.SystemDesk.Core.Severity.Message, torneTec.SystemDesk.Core.DialogFormat.None, null);
		}

		/// <summary>
		/// Same shape as ValidationRuleMultipleOptionalReferenceMessage3 and
		/// ValidationRuleMultipleOptionalReferenceMessage4: context, then element. Only the
		/// factory, and with it the message number, is different.
		/// </summary>
		internal static RawMessage ValidationRuleMultipleOptionalReferenceMessage2(IBaseElement context, IBaseElement Element)
		{
			RawMessage message = CreateValidationRuleMultipleOptionalReferenceMessage2();
			string iconPath;
			string elementName;

			ElementNameHelper.GetMessageInfos(context, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, context, elementName);

			ElementNameHelper.GetMessageInfos(Element, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, Element, elementName);

			return message;
		}

		private static RawMessage CreateValidationRuleMultipleOptionalReferenceMessage3()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 2004, torneTec.SystemDesk.Core.Severity.Message, torneTec.SystemDesk.Core.DialogFormat.None, null);
		}

		/// <summary>
		/// Two Entity parameters, context before element, on message number 2004.
		/// </summary>
		internal static RawMessage ValidationRuleMultipleOptionalReferenceMessage3(IBaseElement context, IBaseElement Element)
		{
			RawMessage message = CreateValidationRuleMultipleOptionalReferenceMessage3();
			string iconPath;
			string elementName;

			ElementNameHelper.GetMessageInfos(context, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, context, elementName);

			ElementNameHelper.GetMessageInfos(Element, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, Element, elementName);

			return message;
		}

		private static RawMessage CreateValidationRuleMultipleOptionalReferenceMessage4()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 2005, torneTec.SystemDesk.Core.Severity.Message, torneTec.SystemDesk.Core.DialogFormat.None, null);
		}

		/// <summary>
		/// Two Entity parameters, context before element, on message number 2005.
		/// </summary>
		internal static RawMessage ValidationRuleMultipleOptionalReferenceMessage4(IBaseElement context, IBaseElement Element)
		{
			RawMessage message = CreateValidationRuleMultipleOptionalReferenceMessage4();
			string iconPath;
			string elementName;

			ElementNameHelper.GetMessageInfos(context, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, context, elementName);

			ElementNameHelper.GetMessageInfos(Element, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, Element, elementName);

			return message;
		}

		private static RawMessage CreateValidationRuleSwDataDefPropsRedefinitionMessage1()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 2006, torneTec.SystemDesk.Core.Severity.Message, torneTec.SystemDesk.Core.DialogFormat.None, null);
		}

		/// <summary>
		/// Four Entity parameters in this order: the element, the owner of the offending rule, the
		/// restricting rule, then that rule's owner.
		/// </summary>
		internal static RawMessage ValidationRuleSwDataDefPropsRedefinitionMessage1(IBaseElement Element, IBaseElement OffendingRuleOwner, IBaseElement RestrictingRule, IBaseElement RestrictingRuleOwner)
		{
			RawMessage message = CreateValidationRuleSwDataDefPropsRedefinitionMessage1();
			string iconPath;
			string elementName;

			ElementNameHelper.GetMessageInfos(Element, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, Element, elementName);

			ElementNameHelper.GetMessageInfos(OffendingRuleOwner, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, OffendingRuleOwner, elementName);

			ElementNameHelper.GetMessageInfos(RestrictingRule, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, RestrictingRule, elementName);

			ElementNameHelper.GetMessageInfos(RestrictingRuleOwner, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, RestrictingRuleOwner, elementName);

			return message;
		}

		private static RawMessage CreateValidationRuleSwDataDefPropsRedefinitionMessage2()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 2007, torneTec.SystemDesk.Core.Severity.Message, torneTec.SystemDesk.Core.DialogFormat.None, null);
		}

		/// <summary>
		/// Appends the element, then IDT, then ADT as Entity links. The argument order sets their
		/// positions, so passing IDT and ADT the wrong way round would swap the two in the message.
		/// </summary>
		internal static RawMessage ValidationRuleSwDataDefPropsRedefinitionMessage2(IBaseElement Element, IBaseElement IDT, IBaseElement ADT)
		{
			RawMessage message = CreateValidationRuleSwDataDefPropsRedefinitionMessage2();
			string iconPath;
			string elementName;

			ElementNameHelper.GetMessageInfos(Element, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, Element, elementName);

			ElementNameHelper.GetMessageInfos(IDT, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, IDT, elementName);

			ElementNameHelper.GetMessageInfos(ADT, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, ADT, elementName);

			return message;
		}

		private static RawMessage CreateValidationRuleUniqueDataConstrLevelsMessage()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 2008, torneTec.SystemDesk.Core.Severity.Message, torneTec.SystemDesk.Core.DialogFormat.None, null);
		}

		/// <summary>
		/// The element is linked, and ConstrLevel follows as plain text with no link target.
		/// </summary>
		internal static RawMessage ValidationRuleUniqueDataConstrLevelsMessage(IBaseElement Element, string ConstrLevel)
		{
			RawMessage message = CreateValidationRuleUniqueDataConstrLevelsMessage();
			string iconPath;
			string elementName;

			ElementNameHelper.GetMessageInfos(Element, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, Element, elementName);

			message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, ConstrLevel, null));

			return message;
		}

		private static RawMessage CreateValidationRuleArrayWidthZeroMessage2()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 2009, torneTec.SystemDesk.Core.Severity.Message, torneTec.SystemDesk.Core.DialogFormat.None, null);
		}

		/// <summary>
		/// Takes only the element whose width is reported. The message carries no width value, so
		/// any detail must come from the fixed text of number 2009.
		/// </summary>
		internal static RawMessage ValidationRuleArrayWidthZeroMessage2(IBaseElement Element)
		{
			RawMessage message = CreateValidationRuleArrayWidthZeroMessage2();
			string iconPath;
			string elementName;

			ElementNameHelper.GetMessageInfos(Element, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, Element, elementName);

			return message;
		}

		private static RawMessage CreateValidationRuleDataTypeInvalidValueFitsBaseTypeMessage1()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 2010, torneTec.SystemDesk.Core.Severity.Message, torneTec.SystemDesk.Core.DialogFormat.None, null);
		}

		/// <summary>
		/// The offending value and both limits arrive as strings and are appended as text in this
		/// order: value, left limit, right limit. Numeric formatting is the caller's job; for
		/// example, passing "300", "0" and "255" adds them as three text items after the element
		/// link.
		/// </summary>
		internal static RawMessage ValidationRuleDataTypeInvalidValueFitsBaseTypeMessage1(IBaseElement Element, string invalidValue, string leftLimit, string rightLimit)
		{
			RawMessage message = CreateValidationRuleDataTypeInvalidValueFitsBaseTypeMessage1();
			string iconPath;
			string elementName;

			ElementNameHelper.GetMessageInfos(Element, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, Element, elementName);

			// The three LinkType.None items follow the Entity link, so they take positions two to
			// four.
			message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, invalidValue, null));

			message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, leftLimit, null));

			message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, rightLimit, null));

			return message;
		}

		private static RawMessage CreateValidationRuleInitValueStructureFitsToDataTypeMessage()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 2012, torneTec.SystemDesk.Core.Severity.Message, torneTec.SystemDesk.Core.DialogFormat.None, null);
		}

		/// <summary>
		/// One Entity parameter naming the element whose init value was checked.
		/// </summary>
		internal static RawMessage ValidationRuleInitValueStructureFitsToDataTypeMessage(IBaseElement Element)
		{
			RawMessage message = CreateValidationRuleInitValueStructureFitsToDataTypeMessage();
			string iconPath;
			string elementName;

			ElementNameHelper.GetMessageInfos(Element, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, Element, elementName);

			return message;
		}

		private static RawMessage CreateValidationRuleUnknownBaseTypeMessage()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 2013, torneTec.SystemDesk.Core.Severity.Message, torneTec.SystemDesk.Core.DialogFormat.None, null);
		}

		/// <summary>
		/// One Entity parameter for the element whose base type is reported.
		/// </summary>
		internal static RawMessage ValidationRuleUnknownBaseTypeMessage(IBaseElement Element)
		{
			RawMessage message = CreateValidationRuleUnknownBaseTypeMessage();
			string iconPath;
			string elementName;

			ElementNameHelper.GetMessageInfos(Element, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, Element, elementName);

			return message;
		}

		private static RawMessage CreateValidationRuleDataTypeMinMaxBaseTypeLimitsMessage()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 2014, torneTec.SystemDesk.Core.Severity.Message, torneTec.SystemDesk.Core.DialogFormat.None, null);
		}

		/// <summary>
		/// Appends the element, then four text limits as min1, max1, min2, max2. Each min is
		/// followed by its own max, so the caller must keep the two pairs together in this order.
		/// </summary>
		internal static RawMessage ValidationRuleDataTypeMinMaxBaseTypeLimitsMessage(IBaseElement Element, string min1, string max1, string min2, string max2)
		{
			RawMessage message = CreateValidationRuleDataTypeMinMaxBaseTypeLimitsMessage();
			string iconPath;
			string elementName;

			ElementNameHelper.GetMessageInfos(Element, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, Element, elementName);

			// Each limit is a separate item with no link target, in the same order as the method
			// parameters.
			message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, min1, null));

			message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, max1, null));

			message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, min2, null));

			message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, max2, null));

			return message;
		}

		private static RawMessage CreateCircularCompositionMessage()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 2015, torneTec.SystemDesk.Core.Severity.Message, torneTec.SystemDesk.Core.DialogFormat.None, null);
		}

		/// <summary>
		/// Uses var for the message; it is still the RawMessage returned by the factory. The
		/// composition is the only parameter.
		/// </summary>
		internal static RawMessage CircularCompositionMessage(IBaseElement composition)
		{
			var message = CreateCircularCompositionMessage();
			string iconPath;
			string elementName;

			ElementNameHelper.GetMessageInfos(composition, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, composition, elementName);

			return message;
		}

		/// <summary>
		/// Uses message number 2999, which stands apart from the 2000-series numbers around it.
		/// </summary>
		private static RawMessage CreateAtomicSwComponentTypeContainsMoreThanOneInternalBehaviorMessage()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 2999, torneTec.SystemDesk.Core.Severity.Message, torneTec.SystemDesk.Core.DialogFormat.None, null);
		}

		/// <summary>
		/// Links the one component type that is reported.
		/// </summary>
		internal static RawMessage AtomicSwComponentTypeContainsMoreThanOneInternalBehaviorMessage(IBaseElement entity)
		{
			var message = CreateAtomicSwComponentTypeContainsMoreThanOneInternalBehaviorMessage();
			string iconPath;
			string elementName;

			ElementNameHelper.GetMessageInfos(entity, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, entity, elementName);

			return message;
		}

		private static RawMessage CreateImplementationDataTypeSubElementCountMatchCategoryMessage()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3000, torneTec.SystemDesk.Core.Severity.Message, torneTec.SystemDesk.Core.DialogFormat.None, null);
		}

		/// <summary>
		/// Links the implementation data type whose sub-element count is reported as the only
		/// parameter.
		/// </summary>
		internal static RawMessage ImplementationDataTypeSubElementCountMatchCategoryMessage(IBaseElement implementationDataType)
		{
			var message = CreateImplementationDataTypeSubElementCountMatchCategoryMessage();
			string iconPath;
			string elementName;

			ElementNameHelper.GetMessageInfos(implementationDataType, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, implementationDataType, elementName);

			return message;
		}

		private static RawMessage CreateValidationRuleCompuMethodStructureMatchCategoryMessage1()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3001, torneTec.SystemDesk.Core.Severity.Message, torneTec.SystemDesk.Core.DialogFormat.None, null);
		}

		/// <summary>
		/// Element is typed as ICompuMethod, not IBaseElement, so it needs an explicit cast before
		/// the name lookup.
		/// </summary>
		internal static RawMessage ValidationRuleCompuMethodStructureMatchCategoryMessage1(ICompuMethod Element, string Message)
		{
			RawMessage message = CreateValidationRuleCompuMethodStructureMatchCategoryMessage1();
			string iconPath;
			string elementName;

			// The explicit cast throws InvalidCastException at run time if the ICompuMethod object
			// does not also implement IBaseElement.
			ElementNameHelper.GetMessageInfos((IBaseElement)Element, out elementName, out iconPath);

			// Element is passed to AddParameter without the cast, so this overload's target
			// parameter accepts the ICompuMethod reference as it is.
			message.AddParameter(LinkType.Entity, Element, elementName);

			// The caller's Message text is appended after the link, with no target.
			message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, Message, null));

			return message;
		}

		private static RawMessage CreateValidationRuleCompuMethodStructureMatchCategoryMessage2()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3002, torneTec.SystemDesk.Core.Severity.Message, torneTec.SystemDesk.Core.DialogFormat.None, null);
		}

		/// <summary>
		/// Same cast-then-link steps as ValidationRuleCompuMethodStructureMatchCategoryMessage1,
		/// but with no text parameter, on message number 3002.
		/// </summary>
		internal static RawMessage ValidationRuleCompuMethodStructureMatchCategoryMessage2(ICompuMethod Element)
		{
			RawMessage message = CreateValidationRuleCompuMethodStructureMatchCategoryMessage2();
			string iconPath;
			string elementName;

			ElementNameHelper.GetMessageInfos((IBaseElement)Element, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, Element, elementName);

			return message;
		}

		private static RawMessage CreateValidationRuleCompuMethodScalesErrorMessage()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3003, torneTec.SystemDesk.Core.Severity.Message, torneTec.SystemDesk.Core.DialogFormat.None, null);
		}

		/// <summary>
		/// Unlike the two methods above, this one takes an IBaseElement, so no cast is needed
		/// before GetMessageInfos.
		/// </summary>
		internal static RawMessage ValidationRuleCompuMethodScalesErrorMessage(IBaseElement Element)
		{
			RawMessage message = CreateValidationRuleCompuMethodScalesErrorMessage();
			string iconPath;
			string elementName;

			ElementNameHelper.GetMessageInfos(Element, out elementName, out iconPath);

			message.AddParameter(LinkType.Entity, Element, elementName);

			return message;
		}
	}
}
