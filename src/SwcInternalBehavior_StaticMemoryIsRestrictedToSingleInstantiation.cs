using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using System;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
	/// <summary>
	/// Implements the validation rule that restricts static memories to behaviors without multiple instantiation.
	/// </summary>
	public class StaticMemoryIsRestrictedToSingleInstantiation : ValidationRuleNormalBase
	{
		/// <summary>
		/// Initializes a instance of the <see cref="StaticMemoryIsRestrictedToSingleInstantiation"/> Rule class.
		/// </summary>
		/// <param name="type"><see cref="Type"/> of the rule class.</param>
		/// <param name="ruleAttribute">Attribute of this rule class.</param>
		/// <param name="iIndex">Index of this rule class.</param>
		public override void Initialize( System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex )
		{
			base.Initialize( type, ruleAttribute, iIndex );
			this.RuleDescription = Resources.RuleDescriptionStaticMemoriesDefinitionWithSupportMultipleInstantiationSpecification;
		}

		/// <summary>
		/// Executes this rule on the given entity.
		/// </summary>
		/// <param name="entity">Entity that should be checked.</param>
		/// <returns>Result of this rule, as <see cref="ValidationRuleResult"/>.</returns>
		public override ValidationRuleResult Execute(IBaseElement entity)
		{
			ValidationRuleResult result = new ValidationRuleResult();

            // Only internal behaviors are valid input; other entity types throw below.
            ISwcInternalBehavior behavior = entity as ISwcInternalBehavior;
            if (behavior != null)
            {
                // A null SupportsMultipleInstantiation is treated like false and passes; only an
                // explicit true combined with at least one static memory raises the message.
                if (behavior.SupportsMultipleInstantiation.Value != null &&
                    behavior.SupportsMultipleInstantiation.Value == true &&
                    behavior.StaticMemorys.Count != 0)
                {
                    // At most one message per behavior, however many static memories it holds.
                    result.AddMessage(SoftwareSystemsMessages.StaticMemoriesOnlyAllowedWhenSupportMultipleInstantiationFalseMessage(entity),
                                      new ResultInfo(entity, this));
                }
            }
            else
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            return result;
		}
	}
}
