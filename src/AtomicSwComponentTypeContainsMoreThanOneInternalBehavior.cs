/*
 * Flags an atomic software component type that holds more than one internal behavior. Execute
 * accepts only IAtomicSwComponentType and throws for other entities. At most one message is added,
 * and it is attached to the component itself.
 */
using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
	/// <summary>
	/// AUTOSAR_5-14-0_TPS_SWComponentTemplate_R23-11
	/// [constr_5146]
	/// </summary>
	public class AtomicSwComponentTypeContainsMoreThanOneInternalBehavior : ValidationRuleNormalBase
	{
		public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
		{
			base.Initialize(type, ruleAttribute, iIndex);
			this.RuleDescription = Resources.RuleDescriptionAtomicSwComponentTypeContainsMoreThanOneInternalBehavior;
		}

		public override ValidationRuleResult Execute(IBaseElement entity)
		{
			ValidationRuleResult result = new ValidationRuleResult();
			var atomicSwComponentType = entity as IAtomicSwComponentType;
			if (atomicSwComponentType == null)
			{
				throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
			}

			// Zero or one internal behavior passes. A count of 2 or 5 yields the same single
			// message, because only the threshold is tested.
			if (atomicSwComponentType.InternalBehaviors.Count > 1)
			{
				result.AddMessage(
					SoftwareSystemsMessages.AtomicSwComponentTypeContainsMoreThanOneInternalBehaviorMessage(atomicSwComponentType), 
					new ResultInfo(atomicSwComponentType, this));
			}
			// An empty result means the component passed this rule.
			return result;
		}
	}
}
