/*
 * Validates the mode instance references of a BSW mode switch event against its activation kind.
 * onEntry and onExit require exactly one reference. onTransition requires exactly two, and
 * CheckOnTransition checks that both share one context mode declaration group and point to
 * different target modes. The enum's default value produces no message, and any value not listed
 * throws.
 */
using System;
using System.Globalization;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
	/// <summary>
	/// AUTOSAR_5-14-0_TPS_BSWModuleTemplate_R23-11
	/// [constr_1346]
	/// [constr_1347]
	/// [constr_1348]
	/// </summary>
	public class BswModeSwitchEventModeIrefCount : ValidationRuleNormalBase
	{
		public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
		{
			base.Initialize(type, ruleAttribute, iIndex);
			this.RuleDescription = Resources.RuleDescriptionBswModeSwitchEventModeIrefCount;
		}

		public override ValidationRuleResult Execute(IBaseElement entity)
		{
			ValidationRuleResult result = new ValidationRuleResult();
			var bswModeSwitchEvent = entity as IBswModeSwitchEvent;
			if (bswModeSwitchEvent == null)
			{
				throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
			}

			// Dispatches on activation kind. Each branch adds its own message variant to the
			// shared result.
			switch (bswModeSwitchEvent.Activation.Value)
			{
				// The enum's default value skips every check and returns the still-empty result.
				case default(ModeActivationKindEnum):
					return result;
				case ModeActivationKindEnum.onEntry:
				case ModeActivationKindEnum.onExit:
					// 'modeIrefs' has to specify exactly one ModeDeclaration element in exactly one contextModeDeclarationGroup for a BswModeSwitchEvent with activation 'activation'
					if (bswModeSwitchEvent.ModeIrefs.Count != 1)
					{
						// The actual count is formatted with the invariant culture, so 0 or 3
						// references appear in the message as "0" or "3".
						result.AddMessage(
							SoftwareSystemsMessages.BswModeSwitchEventModeIrefCountMessage1(entity, bswModeSwitchEvent.ModeIrefs.Count.ToString(CultureInfo.InvariantCulture)),
							new ResultInfo(entity, this));
					}
					break;
				case ModeActivationKindEnum.onTransition:
					CheckOnTransition(bswModeSwitchEvent, result);
					break;
				default:
					// Any enum value without a case here throws, so a new activation kind needs
					// its own branch.
					throw new ArgumentOutOfRangeException();
			}
			return result;
		}

		/// <summary>
		/// Writes into the caller's result instead of returning one, and adds at most one message.
		/// </summary>
		private void CheckOnTransition(IBswModeSwitchEvent bse, ValidationRuleResult ruleResult)
		{
			// 'modeIrefs' should specify exactly two ModeDeclaration elements for a BswModeSwitchEvent with activation 'onTransition'
			if (bse.ModeIrefs.Count != 2)
			{
				ruleResult.AddMessage(
					SoftwareSystemsMessages.BswModeSwitchEventModeIrefCountMessage2(bse, bse.ModeIrefs.Count.ToString(CultureInfo.InvariantCulture)),
					new ResultInfo(bse, this));
				// Returns early because the ElementAt(0) and ElementAt(1) calls below rely on
				// there being exactly two references.
				return;
			}

			var firstModeInBswModuleDescriptionInstanceRef = bse.ModeIrefs.ElementAt(0);
			var secondModeInBswModuleDescriptionInstanceRef = bse.ModeIrefs.ElementAt(1);

			// For example, two references in the same group with different target modes pass. The
			// same group with the same target mode fails, and different groups fail whatever their
			// targets are.
			if (firstModeInBswModuleDescriptionInstanceRef.ContextModeDeclarationGroupRef.Value != secondModeInBswModuleDescriptionInstanceRef.ContextModeDeclarationGroupRef.Value
				|| firstModeInBswModuleDescriptionInstanceRef.TargetModeRef.Value == secondModeInBswModuleDescriptionInstanceRef.TargetModeRef.Value)
			{
				ruleResult.AddMessage(
					SoftwareSystemsMessages.BswModeSwitchEventModeIrefCountMessage3(bse),
					new ResultInfo(bse, this));
			}
		}
	}
}
