using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
	/// <summary>
	/// Validation rule to check that a mode switch sender com spec has a queue length of at least one.
	/// </summary>
	/// <seealso cref="torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication.IModeSwitchSenderComSpec"/>.
	public class ValidationRuleModeSwitchSenderComSpecQueueLength : ValidationRuleNormalBase
	{
        /// <summary>
        /// Overrides method <see cref="torneTec.SystemDesk.ValidationRulesBase.Initialize(System.Type,IValidationRuleAttribute,System.Int32)"/>.
        /// </summary>
        /// <param name="type">The type of the validation rule.</param>
        /// <param name="ruleAttribute">The attribute of the validation rule.</param>
        /// <param name="iIndex">The index of the validation rule in the dictionary</param>
        /// <seealso cref="torneTec.SystemDesk.ValidationRulesBase.Initialize(System.Type,IValidationRuleAttribute,System.Int32)"/>
		public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
		{
			base.Initialize(type, ruleAttribute, iIndex);

            RuleDescription = SoftwareSystems.Properties.Resources.RuleDescriptionModeSwitchSenderComSpecQueueLength;
		}

        ///<summary>Implements the execution of the validation rule.
        ///<para>Overrides method <see cref="torneTec.SystemDesk.ValidationRulesBase.ValidationRuleNormalBase.Execute(IBaseElement)"/>.</para>
        ///</summary>
        ///<param name="entity">The entity to get checked for validation.</param>
        ///<returns>The validation rule results.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
		{
			// A wrong entity type or null throws before any result is created.
			var mode = entity as IModeSwitchSenderComSpec;

			if (mode == null)
			{
                throw new ValidationRulesInternalErrorException(SoftwareSystems.Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
			}

            var result = new ValidationRuleResult();

            // A com spec without a related interface element is not checked and yields an empty
            // result.
            if (mode.RelatedInterfaceElement() != null)
            {
                // Only a queue length of 1 or more passes. An unset queue length is reported in
                // the same way as 0 or a negative value.
                if (!mode.QueueLength.Value.HasValue || (mode.QueueLength.Value.HasValue && mode.QueueLength.Value < 1))
			    {
                    // The message and the result are attached to the owning element, not to the
                    // com spec.
                    result.AddMessage(SoftwareSystemsMessages.ModeSwitchSenderComSpecQueueLengthMessage(mode.Owner, mode.RelatedInterfaceElement()), new ResultInfo(mode.Owner, this));
			    }
            }
            
			return result;
		}
	}
}
