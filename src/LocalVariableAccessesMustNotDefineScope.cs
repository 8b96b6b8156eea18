/*
 * Flags variable accesses whose scope is set to something other than UNSPECIFIED although their
 * owning runnable entity lists them as read or written local variables. Initialize sets the rule
 * description, and Execute returns an empty result for other entity types and owners. Each flagged
 * access gets one message with a solution that resets the scope.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;
using System.Linq;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
	/// <summary>
	/// This class tests if the entity is assigned to a local variable and also has scope value. If yes, it reports a message offering to clear the scope value.
	/// </summary>
	public class LocalVariableAccessesMustNotDefineScope : ValidationRuleNormalBase
	{
		/// <summary>
		/// Runs the base initialization first and then replaces the rule description with this
		/// rule's resource text.
		/// </summary>
		public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
		{
			base.Initialize(type, ruleAttribute, iIndex);

			this.RuleDescription = Resources.RuleDescriptionVariableAccessesMustNotDefineScope;
		}

		#region Overrides of ValidationRuleBase

		public override ValidationRuleResult Execute(IBaseElement entity)
		{
			ValidationRuleResult ret = new ValidationRuleResult();

			// Entities that are not variable accesses produce an empty result, not an exception.
			if (entity is IVariableAccess realEntity)
			{
				IRunnableEntity runnableEntity = realEntity.Owner as IRunnableEntity;

				// Accesses without a runnable entity as owner cannot be in its local variable
				// lists, so nothing is reported.
				if (runnableEntity == null)
				{
					return ret;
				}

				// Local function capturing realEntity and handed to the Solution as a delegate, so
				// validation itself leaves the scope unchanged.
				void ClearScopeValue() => realEntity.Scope.Set(VariableAccessScopeEnum.UNSPECIFIED);
				
				// Both conditions must hold: a scope set to UNSPECIFIED passes even for a local
				// variable access.
				if (realEntity.Scope.Value != VariableAccessScopeEnum.UNSPECIFIED &&
					(runnableEntity.ReadLocalVariables.Contains(realEntity) || runnableEntity.WrittenLocalVariables.Contains(realEntity)))
				{
					ret.AddMessage(
						SoftwareSystemsMessages.VariableAccessScopeValueNotAllowedMessage(entity), 
						new ResultInfo(entity, this, new Solution(Resources.SolutionClearScopeValue, ClearScopeValue)));
				}
			}

			return ret;
		}
		#endregion
	}
	
}
