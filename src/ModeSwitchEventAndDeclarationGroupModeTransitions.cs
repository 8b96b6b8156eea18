/*
 * Checks a mode switch event that fires on a mode transition against the transitions its mode
 * declaration group declares. The first mode reference supplies both the group and the exited
 * mode, and the second supplies the entered mode. A message is raised when the group lists
 * transitions but none goes from that exited mode to that entered one.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;
using System.Linq;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
	public class ModeSwitchEventAndDeclarationGroupModeTransitions : ValidationRuleNormalBase
	{
		public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
		{
			base.Initialize(type, ruleAttribute, iIndex);

			RuleDescription = Resources.RuleDescriptionModeSwitchEventAndDeclarationGroupModeTransitions;
		}

		public override ValidationRuleResult Execute(IBaseElement entity)
		{
			ValidationRuleResult ruleResult = new ValidationRuleResult();

			if (entity is ISwcModeSwitchEvent swcModeSwitchEvent)
			{
				// Events with another activation kind, or with fewer than two mode references, are
				// not checked, and any references after the second are ignored.
				if (swcModeSwitchEvent.Activation.Value == torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration.ModeActivationKindEnum.Transit &&
					swcModeSwitchEvent.ModeIrefs.Count >= 2)
				{
					// A missing context prototype makes the group null through the ?. operator.
					var modeGroup = swcModeSwitchEvent.ModeIrefs.ElementAt(0).ContextModeDeclarationGroupPrototypeRef.Value?.TypeTref.Value;

					var exited = swcModeSwitchEvent.ModeIrefs.ElementAt(0).TargetModeDeclarationRef.Value;
					var entered = swcModeSwitchEvent.ModeIrefs.ElementAt(1).TargetModeDeclarationRef.Value;

					// Any missing part skips the check, as does a group with no transitions at
					// all. For example, a group that lists only A to B is reported for an event
					// whose exited mode is B and entered mode is A.
					if (modeGroup != null && exited != null && entered != null &&
						modeGroup.ModeTransitions.Count > 0 &&
						!(modeGroup.ModeTransitions.Any(t => t.ExitedModeRef.Value == exited && t.EnteredModeRef.Value == entered)))
					{
						ruleResult.AddMessage(
							SoftwareSystemsMessages.ModeSwitchEventAndDeclarationGroupModeTransitionsMessage(entity, modeGroup, exited, entered),
							new ResultInfo(
								entity,
								this));
					}
				}
				return ruleResult;
			}
			// Entities that are not mode switch events raise an internal error.
			throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
		}
	}
}
