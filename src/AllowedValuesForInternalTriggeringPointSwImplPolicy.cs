/*
 * Checks the software implementation policy of an internal triggering point and reports one
 * message when the value is anything other than UNDEFINED, STANDARD or QUEUED. Initialize sets the
 * rule description after the base setup, and Execute either returns a result with at most one
 * message or throws when the entity is of another type.
 */
using System;

using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// Validation rule of <see cref="IInternalTriggeringPoint">InternalTriggeringPoint</see>.
    /// </summary>
    public class AllowedValuesForInternalTriggeringPointSwImplPolicy : ValidationRuleNormalBase
    {
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type,  ruleAttribute, iIndex);
            // The description is assigned after the base call, so it is the value the rule holds
            // once initialization returns.
            RuleDescription = Resources.RuleDescriptionSwImplPolicyValueForInternalTriggeringPointsNotAllowed;
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult validationRuleResult = new ValidationRuleResult();

            //Validate entity can cast to IInternalTriggeringPoint 
            var internalTriggeringPoint = entity as IInternalTriggeringPoint;

            // A null here means the entity is null or not an internal triggering point, and
            // control falls through to the exception at the end.
            if (internalTriggeringPoint != null)
            {
                // The three listed values are the only ones accepted; any other enum value is
                // reported, and its name is passed into the message through ToString.
                if (internalTriggeringPoint.SwImplPolicy.Value != SwImplPolicyEnum.UNDEFINED
                    && internalTriggeringPoint.SwImplPolicy.Value != SwImplPolicyEnum.STANDARD
                    && internalTriggeringPoint.SwImplPolicy.Value != SwImplPolicyEnum.QUEUED)
                {
                    validationRuleResult.AddMessage(SoftwareSystemsMessages.SwImplPolicyValueForInternalTriggeringPointsNotAllowedMessage(entity, internalTriggeringPoint.SwImplPolicy.Value.ToString()),
                                          new ResultInfo(entity, this));
                }
                // When the policy is one of the accepted values, the result comes back with no
                // messages.
                return validationRuleResult;
            }
            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }
    }
}
