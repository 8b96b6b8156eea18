/*
 * Flags an identifiable element whose UUID is null or empty, and attaches a solution that assigns
 * it a freshly generated GUID.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;
using System.Diagnostics.CodeAnalysis;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
	[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Use UUID as in scope of the rule")]
	public class MissingUuidDetection : ValidationRuleNormalBase
	{
		public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
		{
			base.Initialize(type, ruleAttribute, iIndex);

			RuleDescription = Resources.RuleDescriptionMissingUuidDetection;
		}

		public override ValidationRuleResult Execute(IBaseElement entity)
		{
			ValidationRuleResult ruleResult = new ValidationRuleResult();

			if (entity is IIdentifiable realEntity)
			{
				// A UUID made only of blanks passes, because IsNullOrEmpty treats it as set.
				if (string.IsNullOrEmpty(realEntity.Uuid.Value))
				{
					ruleResult.AddMessage(
							SoftwareSystemsMessages.MissingUUIDDetectedMessage(realEntity),
							new ResultInfo(
								realEntity,
								this,
								new Solution(
									Resources.SolutionAssignUuid,
									() => { realEntity.Uuid.Set(Guid.NewGuid().ToString()); })));
				}

				return ruleResult;
			}

			// Entities that are not identifiable raise an internal error.
			throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
		}
	}
}
