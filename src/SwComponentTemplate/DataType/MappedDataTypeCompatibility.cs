/*
 * Checks every mapping in a data type mapping set for compatibility of its two referenced types.
 * Execute accepts only a mapping set, then visits its data type maps and afterwards its mode
 * request type maps. Each map goes to an overload of TestCompatibility, and all overloads write
 * into the one shared result. Each overload gathers child messages from a check on the referenced
 * element. If any arise, it wraps them under one parent message attached to the map's owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType
{
	public class MappedDataTypeCompatibility: ValidationRuleNormalBase
	{

		#region Methods

		/// <summary>
		/// Initializes for use
		/// </summary>
		/// <param name="type">the entity type the rule can be applied to</param>
		/// <param name="ruleAttribute">the attributes IValidationRuleAttribute</param>
		/// <param name="iIndex">the 0 based index</param>
		public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
		{
			base.Initialize(type, ruleAttribute, iIndex);
			RuleDescription = Resources2.MappedDataTypeCompatibility;
		}

		/// <summary>
		/// Executes the rule
		/// </summary>
		/// <param name="entity">the entity to check</param>
		/// <returns>the result object</returns>
		public override ValidationRuleResult Execute(IBaseElement entity)
		{
			ValidationRuleResult result = new ValidationRuleResult();
			// Other entity types throw an internal error instead of returning an empty result, so
			// this rule fits only mapping sets.
			if (entity is IDataTypeMappingSet dataTypeMappingSet)
			{
				Execute(dataTypeMappingSet, result);
}
			else
			{
				throw new ValidationRulesInternalErrorException(
					Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
			}

			return result;
		}

		/// <summary>
		/// Both loops append to the same result, so data type map messages come before mode request
		/// map messages.
		/// </summary>
		private void Execute(IDataTypeMappingSet casted, ValidationRuleResult ruleResult)
		{
			foreach (var dataTypeMap in casted.DataTypeMaps)
			{
				TestCompatibility(dataTypeMap, ruleResult);
			}

			foreach (var modeRequestTypeMap in casted.ModeRequestTypeMaps)
			{
				TestCompatibility(modeRequestTypeMap, ruleResult);
			}
		}
		private void TestCompatibility(IModeRequestTypeMap map,  ValidationRuleResult ruleResult)
		{
			// Skipped without a message when the implementation reference is unset or not an
			// implementation data type, or when no mode group is referenced.
			if (!(map.ImplementationDataTypeRef.Value is IImplementationDataType implementation)) return;
			if( map .ModeGroupRef.Value == null) return;
			IList<RawMessage> messages = new List<RawMessage>();
			// The mode group check fills the list; an empty list means the mapping is accepted.
			map.ModeGroupRef.Value.CheckCanBeMapped(implementation, messages);
			if (messages.Count > 0)
			{
				// Every mode group problem goes under this one parent, whatever the children's
				// severity.
				var  msg = SoftwareSystemsMessages.MappedDataTypeCompatibilityMessage(map.Owner, map.ModeGroupRef.Value, map.ImplementationDataTypeRef.Value);
				foreach (var rawMessage in messages)
				{
					msg.AddChild(rawMessage);
				}

				ruleResult.AddMessage(msg, new ResultInfo(map.Owner, this));
			}
		}
		private void TestCompatibility(IDataTypeMap map, ValidationRuleResult ruleResult)
		{
			if (!(map.ImplementationDataTypeRef.Value is IImplementationDataType implementation)) return;
			// Skipped without a message when either referenced type is missing.
			if (map.ApplicationDataTypeRef.Value == null) return;
			IList<RawMessage> messages = new List<RawMessage>();
			map.ApplicationDataTypeRef.Value.CheckIsCompatible(implementation, true, messages, false);

			if (messages.Count > 0)
			{
				RawMessage  msg;
				// Parent severity follows the worst child: e.g. two warnings and one error give
				// the error parent with all three children, while warnings alone give the warning
				// parent.
				if (messages.Any(i => i.Severity == Severity.Error))
				{
					msg = SoftwareSystemsMessages.MappedDataTypeCompatibilityMessage(map.Owner, map.ApplicationDataTypeRef.Value, map.ImplementationDataTypeRef.Value);
				}
				else
				{
					msg = SoftwareSystemsMessages.MappedDataTypeCompatibilityMessageWarning(map.Owner, map.ApplicationDataTypeRef.Value, map.ImplementationDataTypeRef.Value);
				}
				
				foreach (var rawMessage in messages)
				{
					msg.AddChild(rawMessage);
				}

				// At most one parent message is added per map, attached to the map's owner.
				ruleResult.AddMessage(msg, new ResultInfo(map.Owner, this));
			}
		}

		


		#endregion

	}
}
