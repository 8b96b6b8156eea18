/*
 * Raises a single warning for an internal behavior that holds any per-instance memory at all,
 * without looking at the individual memories.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
	public class LegacyPerInstanceMemoryWarning : ValidationRuleNormalBase
	{
		public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
		{
			base.Initialize(type, ruleAttribute, iIndex);

			RuleDescription = Resources.RuleDescriptionLegacyPerInstanceMemoryWarning;
		}

		public override ValidationRuleResult Execute(IBaseElement entity)
		{
			ValidationRuleResult ruleResult = new ValidationRuleResult();
			if (entity is ISwcInternalBehavior swcIB)
			{
				// One warning covers the whole behavior however many memories it has, and an empty
				// collection gives no message.
				if (swcIB.PerInstanceMemorys.Count > 0)
				{
					ruleResult.AddMessage(
						SoftwareSystemsMessages.LegacyPerInstanceMemoryWarningMessage(entity),
						new ResultInfo(
							entity,
							this));
				}

				return ruleResult;
			}

			// Any entity that is not an internal behavior raises an internal error rather than
			// returning an empty result.
			throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
		}
	}
}
