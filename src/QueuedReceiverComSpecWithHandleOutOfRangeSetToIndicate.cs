/*
 * Reports a queued receiver com spec whose handle-out-of-range status is INDICATE, when the com
 * spec is linked to an interface element. A com spec without a related interface element produces
 * an empty result. An entity that is not a queued receiver com spec raises an internal error.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using System;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// RuleDescription is in the resource and depends on the current culture
    /// </summary>
    public class QueuedReceiverComSpecWithHandleOutOfRangeSetToIndicate : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            // Loading RuleDescription from resource depending on the current culture
            this.RuleDescription = Properties.Resources.RuleDescriptionQueuedReceiverComSpec;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult oValidationResult = new ValidationRuleResult();

            // The pattern match tests the type and binds it in one step, so the else branch
            // handles every other entity type, including null.
            if (entity is IQueuedReceiverComSpec receiverComSpec)
            {
                // The message takes the related interface element as an argument, and the status
                // is checked only when that element exists.
                if (receiverComSpec.RelatedInterfaceElement() is not null)
                {
                    // Only INDICATE is reported, and every other status value passes.
                    if (receiverComSpec.HandleOutOfRangeStatus.Value == HandleOutOfRangeStatusEnum.INDICATE)
                    {
                        // RelatedInterfaceElement is called a second time here. The null-forgiving
                        // operator depends on it returning the same non-null result as the check
                        // above.
                        oValidationResult.AddMessage(SoftwareSystemsMessages.QueuedReceiverComSpecWithHandleOutOfRangeSetToIndicateMessage(receiverComSpec.Owner, receiverComSpec, receiverComSpec.RelatedInterfaceElement()!),
                                                        new ResultInfo(receiverComSpec, this));
                    }
                }

                return oValidationResult;
            }
            else
            {
                throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }
        }
    }
}
