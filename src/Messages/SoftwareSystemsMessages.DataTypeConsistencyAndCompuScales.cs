/*
 * Builds the diagnostic messages that software-system validation rules raise about data types,
 * compu scales, calibration and invalidation policies, compiler settings, NV blocks and
 * communication specs. Each message is a pair: a private factory that fixes the message's identity
 * through RawMessage.CreateMessage, and an internal builder that calls it and then appends
 * parameters. Every factory here passes the "SoftwareSystems" area with the same 101 and 720
 * values, so the trailing number, the severity and the dialog format are what tell one message
 * from another. Builders attach model elements as entity links labelled with long name info from
 * ElementNameHelper.GetMessageInfos, and attach strings as plain text through
 * ParameterLinkItem.Create with LinkType.None. No state is kept between calls, and the parameters
 * end up in the same order as the AddParameter calls.
 */
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using static torneTec.SystemDesk.Core.MessageHelper;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages
{
	internal partial class SoftwareSystemsMessages
	{
		/// <summary>
		/// Reports a compatibility warning for a data type mapping inside a set, with three entity
		/// links in the order set, application data type, implementation data type.
		/// </summary>
		internal static RawMessage MappedDataTypeCompatibilityMessageWarning(IBaseElement set, IBaseElement applicationDataType, IBaseElement implementationDataType)
		{
			RawMessage rawMessage = CreateMappedDataTypeCompatibilityMessageWarning();
			// GetMessageInfos fills both a long and a short form for the element, and only the
			// long form is passed on as the link label.
			ElementNameHelper.GetMessageInfos(set, out var longMessageInfo, out var shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, set, longMessageInfo);
			// The out variables are reused, so each element's lookup has to come right before its
			// own AddParameter call, or the next link would carry the previous element's label.
			ElementNameHelper.GetMessageInfos(applicationDataType, out longMessageInfo, out shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, applicationDataType, longMessageInfo);
			ElementNameHelper.GetMessageInfos(implementationDataType, out longMessageInfo, out shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, implementationDataType, longMessageInfo);
			return rawMessage;
		}

		private static RawMessage CreateTlNoVariableSizeArraySupport()
		{
			// Error severity with plain text formatting, identified by 3609 within the shared area
			// and group values.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3609, Severity.Error, DialogFormat.Plain);
		}

		/// <summary>
		/// Single-parameter error that links only the offending entity, so the message carries no
		/// detail about which array or size caused it.
		/// </summary>
		internal static RawMessage TlNoVariableSizeArraySupport(IBaseElement entity)
		{
			RawMessage rawMessage = CreateTlNoVariableSizeArraySupport();
			ElementNameHelper.GetMessageInfos(entity, out var longMessageInfo, out var shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, entity, longMessageInfo);
			return rawMessage;
		}

		private static RawMessage CreateInvalidValueConsistency6()
		{
			// Same area, severity and format as the neighbouring errors, so 3610 alone separates
			// it from them.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3610, Severity.Error, DialogFormat.Plain);
		}

		/// <summary>
		/// Mixes links and text: entity link first, then the category as an unlinked string, then a
		/// link to the element holding the invalid value, giving three parameters in that order.
		/// </summary>
		internal static RawMessage InvalidValueConsistency6(IBaseElement entity, string category, IBaseElement invalidValue)
		{
			RawMessage rawMessage = CreateInvalidValueConsistency6();
			ElementNameHelper.GetMessageInfos(entity, out var longMessageInfo, out var shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, entity, longMessageInfo);
			// The category is a string rather than a model element, so there is no name lookup and
			// it is wrapped as a text item with LinkType.None.
			rawMessage.AddParameter(ParameterLinkItem.Create(LinkType.None, category));
			ElementNameHelper.GetMessageInfos(invalidValue, out longMessageInfo, out shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, invalidValue, longMessageInfo);
			return rawMessage;
		}

		private static RawMessage CreateStringDataTypeConsistency1()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3611, Severity.Error, DialogFormat.Plain);
		}

		/// <summary>
		/// First of three string data type consistency errors that share the same one-link shape
		/// and differ only in their numbers, 3611 to 3613.
		/// </summary>
		internal static RawMessage StringDataTypeConsistency1(IBaseElement entity)
		{
			RawMessage rawMessage = CreateStringDataTypeConsistency1();
			ElementNameHelper.GetMessageInfos(entity, out var longMessageInfo, out var shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, entity, longMessageInfo);
			return rawMessage;
		}

		private static RawMessage CreateStringDataTypeConsistency2()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3612, Severity.Error, DialogFormat.Plain);
		}

		/// <summary>
		/// Same shape as StringDataTypeConsistency1; picking the wrong one of the three changes
		/// only the message number.
		/// </summary>
		internal static RawMessage StringDataTypeConsistency2(IBaseElement entity)
		{
			RawMessage rawMessage = CreateStringDataTypeConsistency2();
			ElementNameHelper.GetMessageInfos(entity, out var longMessageInfo, out var shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, entity, longMessageInfo);
			return rawMessage;
		}

		private static RawMessage CreateStringDataTypeConsistency3()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3613, Severity.Error, DialogFormat.Plain);
		}

		/// <summary>
		/// Third variant of the string consistency check, number 3613, again linking only the
		/// entity.
		/// </summary>
		internal static RawMessage StringDataTypeConsistency3(IBaseElement entity)
		{
			RawMessage rawMessage = CreateStringDataTypeConsistency3();
			ElementNameHelper.GetMessageInfos(entity, out var longMessageInfo, out var shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, entity, longMessageInfo);
			return rawMessage;
		}

		private static RawMessage CreateTlUnsupportedDataTypeCategory()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3614, Severity.Error, DialogFormat.Plain);
		}

		/// <summary>
		/// Links the entity and then appends the category name as text, so the text parameter
		/// always follows the entity link.
		/// </summary>
		internal static RawMessage TlUnsupportedDataTypeCategory(IBaseElement entity, string category)
		{
			RawMessage rawMessage = CreateTlUnsupportedDataTypeCategory();
			ElementNameHelper.GetMessageInfos(entity, out var longMessageInfo, out var shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, entity, longMessageInfo);
			rawMessage.AddParameter(ParameterLinkItem.Create(LinkType.None, category));
			return rawMessage;
		}

		private static RawMessage CreateCompuConstAttributeExclusivity1()
		{
			// Warning rather than Error, as are the other attribute exclusivity and array
			// constraint messages that follow, numbers 3616 to 3619.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3616, Severity.Warning, DialogFormat.Plain);
		}

		/// <summary>
		/// Carries two conflicting attribute names as plain text after the entity link, for example
		/// entity, then firstAttribute, then secondAttribute as parameters one to three.
		/// </summary>
		internal static RawMessage CompuConstAttributeExclusivity1(IBaseElement entity, string firstAttribute, string secondAttribute)
		{
			RawMessage rawMessage = CreateCompuConstAttributeExclusivity1();
			ElementNameHelper.GetMessageInfos(entity, out var longMessageInfo, out var shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, entity, longMessageInfo);
			rawMessage.AddParameter(ParameterLinkItem.Create(LinkType.None, firstAttribute));
			rawMessage.AddParameter(ParameterLinkItem.Create(LinkType.None, secondAttribute));
			return rawMessage;
		}

		private static RawMessage CreateCompuConstAttributeExclusivity2()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3617, Severity.Warning, DialogFormat.Plain);
		}

		/// <summary>
		/// Three-attribute form of the exclusivity warning with its own number 3617, giving four
		/// parameters: the entity link and three text items.
		/// </summary>
		internal static RawMessage CompuConstAttributeExclusivity2(IBaseElement entity, string firstAttribute, string secondAttribute, string thirdAttribute)
		{
			RawMessage rawMessage = CreateCompuConstAttributeExclusivity2();
			ElementNameHelper.GetMessageInfos(entity, out var longMessageInfo, out var shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, entity, longMessageInfo);
			rawMessage.AddParameter(ParameterLinkItem.Create(LinkType.None, firstAttribute));
			rawMessage.AddParameter(ParameterLinkItem.Create(LinkType.None, secondAttribute));
			rawMessage.AddParameter(ParameterLinkItem.Create(LinkType.None, thirdAttribute));
			return rawMessage;
		}

		private static RawMessage CreateCompuScaleAttributeExclusivity()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3618, Severity.Warning, DialogFormat.Plain);
		}

		/// <summary>
		/// Same parameter shape as CompuConstAttributeExclusivity1, entity plus two attribute
		/// strings, but reported under 3618 for a compu scale instead.
		/// </summary>
		internal static RawMessage CompuScaleAttributeExclusivity(IBaseElement entity, string firstAttribute, string secondAttribute)
		{
			RawMessage rawMessage = CreateCompuScaleAttributeExclusivity();
			ElementNameHelper.GetMessageInfos(entity, out var longMessageInfo, out var shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, entity, longMessageInfo);
			rawMessage.AddParameter(ParameterLinkItem.Create(LinkType.None, firstAttribute));
			rawMessage.AddParameter(ParameterLinkItem.Create(LinkType.None, secondAttribute));
			return rawMessage;
		}

		private static RawMessage CreateArrayDataConstrConsistency()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3619, Severity.Warning, DialogFormat.Plain);
		}

		/// <summary>
		/// Four entity links in the order entity, first data constraint, second data constraint,
		/// array element; swapping arguments swaps which constraint lands in which position.
		/// </summary>
		internal static RawMessage ArrayDataConstrConsistency(IBaseElement entity, IBaseElement firstDataConstr, IBaseElement secondDataConstr, IBaseElement arrayElement)
		{
			RawMessage rawMessage = CreateArrayDataConstrConsistency();
			ElementNameHelper.GetMessageInfos(entity, out var longMessageInfo, out var shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, entity, longMessageInfo);
			ElementNameHelper.GetMessageInfos(firstDataConstr, out longMessageInfo, out shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, firstDataConstr, longMessageInfo);
			ElementNameHelper.GetMessageInfos(secondDataConstr, out longMessageInfo, out shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, secondDataConstr, longMessageInfo);
			ElementNameHelper.GetMessageInfos(arrayElement, out longMessageInfo, out shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, arrayElement, longMessageInfo);
			return rawMessage;
		}

		private static RawMessage CreateSwImplPolicyToCalibrationAccessConsistency()
		{
			// Error-level message for a mismatch between an implementation policy and calibration
			// access, number 3620.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3620, Severity.Error, DialogFormat.Plain);
		}

		/// <summary>
		/// Entity link followed by three text parameters: the implementation policy, the
		/// calibration access value and the PossibleCalibration string, kept in that order.
		/// </summary>
		internal static RawMessage SwImplPolicyToCalibrationAccessConsistency(IBaseElement entity, string swImplPolicy, string swCalibrationAccess, string PossibleCalibration)
		{
			RawMessage rawMessage = CreateSwImplPolicyToCalibrationAccessConsistency();
			ElementNameHelper.GetMessageInfos(entity, out var longMessageInfo, out var shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, entity, longMessageInfo);
			rawMessage.AddParameter(ParameterLinkItem.Create(LinkType.None, swImplPolicy));
			rawMessage.AddParameter(ParameterLinkItem.Create(LinkType.None, swCalibrationAccess));
			rawMessage.AddParameter(ParameterLinkItem.Create(LinkType.None, PossibleCalibration));
			return rawMessage;
		}

		private static RawMessage CreateSwImplPolicyToCalibrationAccessConsistency1()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3621, Severity.Error, DialogFormat.Plain);
		}

		/// <summary>
		/// Shorter variant under 3621 that leaves out the possible calibration text, giving the
		/// entity link and two strings.
		/// </summary>
		internal static RawMessage SwImplPolicyToCalibrationAccessConsistency1(IBaseElement entity, string swImplPolicy, string swCalibrationAccess)
		{
			RawMessage rawMessage = CreateSwImplPolicyToCalibrationAccessConsistency1();
			ElementNameHelper.GetMessageInfos(entity, out var longMessageInfo, out var shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, entity, longMessageInfo);
			rawMessage.AddParameter(ParameterLinkItem.Create(LinkType.None, swImplPolicy));
			rawMessage.AddParameter(ParameterLinkItem.Create(LinkType.None, swCalibrationAccess));
			return rawMessage;
		}

		private static RawMessage CreateKeepInvalidationPolicyNeedsInvalidValue()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3622, Severity.Error, DialogFormat.Plain);
		}

		/// <summary>
		/// Links both the entity whose invalidation policy needs an invalid value and the data type
		/// involved, entity first.
		/// </summary>
		internal static RawMessage KeepInvalidationPolicyNeedsInvalidValue(IBaseElement entity, IBaseElement dataType)
		{
			RawMessage rawMessage = CreateKeepInvalidationPolicyNeedsInvalidValue();
			ElementNameHelper.GetMessageInfos(entity, out var longMessageInfo, out var shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, entity, longMessageInfo);
			ElementNameHelper.GetMessageInfos(dataType, out longMessageInfo, out shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, dataType, longMessageInfo);
			return rawMessage;
		}

		private static RawMessage CreateTlNoNestedArraySupport()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3623, Severity.Error, DialogFormat.Plain);
		}

		/// <summary>
		/// Single-link error with the same shape as TlNoVariableSizeArraySupport, told apart only
		/// by number 3623.
		/// </summary>
		internal static RawMessage TlNoNestedArraySupport(IBaseElement entity)
		{
			RawMessage rawMessage = CreateTlNoNestedArraySupport();
			ElementNameHelper.GetMessageInfos(entity, out var longMessageInfo, out var shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, entity, longMessageInfo);
			return rawMessage;
		}

		private static RawMessage CreateToManyCompilerEntriesMessage()
		{
			// Warning, not Error, so a compiler entry count issue is reported at the lower
			// severity.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3624, Severity.Warning, DialogFormat.Plain);
		}

		/// <summary>
		/// Links only the entity, so the message itself carries no count of entries.
		/// </summary>
		internal static RawMessage ToManyCompilerEntriesMessage(IBaseElement entity)
		{
			RawMessage rawMessage = CreateToManyCompilerEntriesMessage();
			ElementNameHelper.GetMessageInfos(entity, out var longMessageInfo, out var shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, entity, longMessageInfo);
			return rawMessage;
		}

		private static RawMessage CreateNotSupportedCompilerOptionDetectedMessage()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3625, Severity.Warning, DialogFormat.Plain);
		}

		/// <summary>
		/// The options string is added as one text parameter, so however many options the caller
		/// puts into it, they appear as a single value.
		/// </summary>
		internal static RawMessage NotSupportedCompilerOptionDetectedMessage(IBaseElement entity, string options)
		{
			RawMessage rawMessage = CreateNotSupportedCompilerOptionDetectedMessage();
			ElementNameHelper.GetMessageInfos(entity, out var longMessageInfo, out var shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, entity, longMessageInfo);
			rawMessage.AddParameter(ParameterLinkItem.Create(LinkType.None, options));
			return rawMessage;
		}

		private static RawMessage CreateRomBlockDefaultValue()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3626, Severity.Error, DialogFormat.Plain);
		}

		/// <summary>
		/// Links the NvBlockNeeds element first and the ServiceDependency element second, each
		/// labelled with its own long name info.
		/// </summary>
		internal static RawMessage RomBlockDefaultValue(IBaseElement NvBlockNeeds, IBaseElement ServiceDependency)
		{
			RawMessage rawMessage = CreateRomBlockDefaultValue();
			ElementNameHelper.GetMessageInfos(NvBlockNeeds, out var longMessageInfo, out var shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, NvBlockNeeds, longMessageInfo);
			ElementNameHelper.GetMessageInfos(ServiceDependency, out longMessageInfo, out shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, ServiceDependency, longMessageInfo);
			return rawMessage;
		}

		private static RawMessage CreateExistenceOfDataReceiveErrorEvent()
		{
			// Error under number 3628, after 3626 in this sequence.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3628, Severity.Error, DialogFormat.Plain);
		}

		/// <summary>
		/// Links the entity and then its owner, so the owning element always shows as the second
		/// parameter.
		/// </summary>
		internal static RawMessage ExistenceOfDataReceiveErrorEvent(IBaseElement entity, IBaseElement entityOwner)
		{
			RawMessage rawMessage = CreateExistenceOfDataReceiveErrorEvent();
			ElementNameHelper.GetMessageInfos(entity, out var longMessageInfo, out var shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, entity, longMessageInfo);
			ElementNameHelper.GetMessageInfos(entityOwner, out longMessageInfo, out shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, entityOwner, longMessageInfo);
			return rawMessage;
		}

		private static RawMessage CreateAssemblySwConnectorForServiceCommunication()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3629, Severity.Error, DialogFormat.Plain);
		}

		/// <summary>
		/// Single-link error for a connector element, number 3629.
		/// </summary>
		internal static RawMessage AssemblySwConnectorForServiceCommunication(IBaseElement entity)
		{
			RawMessage rawMessage = CreateAssemblySwConnectorForServiceCommunication();
			ElementNameHelper.GetMessageInfos(entity, out var longMessageInfo, out var shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, entity, longMessageInfo);
			return rawMessage;
		}

		private static RawMessage CreateComSpecPropagationMessage()
		{
			// Uses DialogFormat.Html instead of Plain while staying at Warning severity, unlike
			// the plain text messages around it.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3630, Severity.Warning, DialogFormat.Html);
		}

		/// <summary>
		/// Only links the entity; per-port details are built separately through
		/// ComSpecPropagationSubMessage, which has its own number.
		/// </summary>
		internal static RawMessage ComSpecPropagationMessage(IBaseElement entity)
		{
			RawMessage rawMessage = CreateComSpecPropagationMessage();
			ElementNameHelper.GetMessageInfos(entity, out var longMessageInfo, out var shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, entity, longMessageInfo);
			return rawMessage;
		}

		private static RawMessage CreateComSpecPropagationSubMessage()
		{
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3631, Severity.Warning, DialogFormat.Plain);
		}

		/// <summary>
		/// Builds six parameters where only the fourth is text: source port, source element, source
		/// com spec, target component name as a string, target port, target element, so each source
		/// link sits three places before its target counterpart.
		/// </summary>
		internal static RawMessage ComSpecPropagationSubMessage(IBaseElement sourcePort, IBaseElement sourceElem, IBaseElement sourceComSpec, string targetSwc, IBaseElement targetPort, IBaseElement targetElem)
		{
			RawMessage rawMessage = CreateComSpecPropagationSubMessage();
			ElementNameHelper.GetMessageInfos(sourcePort, out var longMessageInfo, out var shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, sourcePort, longMessageInfo);
			ElementNameHelper.GetMessageInfos(sourceElem, out longMessageInfo, out shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, sourceElem, longMessageInfo);
			ElementNameHelper.GetMessageInfos(sourceComSpec, out longMessageInfo, out shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, sourceComSpec, longMessageInfo);
			// targetSwc arrives as a string rather than an element, so it gets no name lookup and
			// no entity link, unlike the ports and elements around it.
			rawMessage.AddParameter(ParameterLinkItem.Create(LinkType.None, targetSwc));
			ElementNameHelper.GetMessageInfos(targetPort, out longMessageInfo, out shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, targetPort, longMessageInfo);
			ElementNameHelper.GetMessageInfos(targetElem, out longMessageInfo, out shortMessageInfo);
			rawMessage.AddParameter(LinkType.Entity, targetElem, longMessageInfo);
			return rawMessage;
		}

		private static RawMessage CreateValidationRuleUnknownCategoryMessage8()
		{
			// Html formatted warning under number 3632, built by its private factory in the same
			// way as the others.
			return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3632, Severity.Warning, DialogFormat.Html);
		}
	}
}
