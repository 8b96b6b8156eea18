using System;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
	/// <summary>
	/// Rule checks that the ModeSwitchEvent has the right number of
	/// references to ModeInAtomicSwcInstanceRef elements in the ModeIrefs attribute
	/// and that for an OnTransition event the two modes set are one source and one target mode.
	/// </summary>
	public class ModeSwitchEventModeIrefCount : ValidationRuleNormalBase
	{
		/// <summary>
		/// Hook for initialization. Must be called before building is allowed.
		/// </summary>
		/// <param name="type">Type that was passed to the attribute for RuleClass</param>
		/// <param name="ruleAttribute">Attribute that was configured with the ruleClass attribute.</param>
		/// <param name="iIndex">Rule index.</param>

		public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
		{
			base.Initialize(type, ruleAttribute, iIndex);

			RuleDescription = Resources.RuleDescriptionModeSwitchEventModeIrefCount;
		}

		/// <summary>
		/// Executes the rule validation
		/// </summary>
		/// <param name="entity">Base entity.</param>
		/// <returns>The result of the rule validation</returns>
		public override ValidationRuleResult Execute(IBaseElement entity)
		{
			var ruleResult = new ValidationRuleResult();

			// Any entity that is not a mode switch event falls through to the internal error
			// exception below.
			if (entity is ISwcModeSwitchEvent mse)
			{
				// ENTRY and EXIT need exactly one mode iref and ON_TRANSITION needs two. UNDEFINED
				// is never checked, and any other enum value throws.
				switch (mse.Activation.Value)
				{
					case ModeActivationKindEnum.ENTRY:
					case ModeActivationKindEnum.EXIT:
						if (mse.ModeIrefs.Count != 1)
						{
							// The count is formatted with the invariant culture so the message
							// text does not depend on the machine locale.
							ruleResult.AddMessage(SoftwareSystemsMessages.ModeSwitchEventModeIrefCountMessage1(entity, Convert.ToString(mse.ModeIrefs.Count, System.Globalization.CultureInfo.InvariantCulture)), new ResultInfo(entity, this));
						}
						break;

					case ModeActivationKindEnum.ON_TRANSITION:
						CheckOnTransition(mse, ruleResult);
						break;
					case ModeActivationKindEnum.UNDEFINED:
						return ruleResult;
						
					default:
						throw new ArgumentOutOfRangeException();
				}

				return ruleResult;
			}

			throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
		}

		private void CheckOnTransition(ISwcModeSwitchEvent mse, ValidationRuleResult ruleResult)
		{
			if (mse.ModeIrefs.Count != 2)
			{
				ruleResult.AddMessage(SoftwareSystemsMessages.ModeSwitchEventModeIrefCountMessage2(mse, Convert.ToString(mse.ModeIrefs.Count, System.Globalization.CultureInfo.InvariantCulture)), new ResultInfo(mse, this));

				// This return is needed because ElementAt(1) below throws when fewer than two
				// irefs exist.
				return;
			}
			{
				// The first iref is taken as the source and the second as the target, so the order
				// of ModeIrefs matters.
				var source = mse.ModeIrefs.ElementAt(0);
				var target = mse.ModeIrefs.ElementAt(1);

				// check same prototypes for source and target
				if (source.ContextModeDeclarationGroupPrototypeRef.Value != target.ContextModeDeclarationGroupPrototypeRef.Value ||
					source.ContextPortRef.Value != target.ContextPortRef.Value ||
					source.TargetModeDeclarationRef.Value == target.TargetModeDeclarationRef.Value)
				{
					// Both irefs must share the mode group prototype and the port, and must name
					// different modes. Any one mismatch, or an identical target mode, yields this
					// single message.
					ruleResult.AddMessage(SoftwareSystemsMessages.ModeSwitchEventModeIrefCountMessage3(mse), new ResultInfo(mse, this));
				}
			}
		}
	}
}
