/*
 * Limits the event types that may trigger a wait point to four kinds: data-received,
 * data-send-completed, mode-switched-acknowledgement and asynchronous-server-call-returns. Any
 * other non-null trigger adds one message without a solution. A wait point with no trigger passes
 * this rule. An entity that is not a wait point ends in an internal error thrown after the checks.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    public class WaitPointUnblockedByWrongEventType : ValidationRuleNormalBase
    {
        #region Public methods

        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources.RuleDescriptionWaitPointReferencingEventTypeNotAllowed;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            // The `as` cast lets a non-wait-point entity, including null, fall through to the
            // throw at the end of the method.
            var waitPoint = entity as IWaitPoint;
            ValidationRuleResult validationRuleResult = new ValidationRuleResult();

            if (waitPoint != null)
            {
                // An unset trigger is not reported by this rule.
                if (waitPoint.TriggerRef.Value != null)
                {
                    var dataReceivedEvent = waitPoint.TriggerRef.Value as IDataReceivedEvent;
                    var dataSendCompletedEvent = waitPoint.TriggerRef.Value as IDataSendCompletedEvent;
                    var modeSwitchedAckEvent = waitPoint.TriggerRef.Value as IModeSwitchedAckEvent;


                    // A trigger is accepted as soon as any one of the four casts succeeds; a
                    // trigger of any other event type makes all four casts null and is reported.
                    if (dataReceivedEvent == null && dataSendCompletedEvent == null && modeSwitchedAckEvent == null && (waitPoint.TriggerRef.Value as IAsynchronousServerCallReturnsEvent) == null)
                    {
                        // The message and result info use the original entity, which is the same
                        // object as the wait point.
                        validationRuleResult.AddMessage(SoftwareSystemsMessages.WaitPointReferencingEventTypeNotAllowedMessage(entity), new ResultInfo(entity, this));
                    }
                }
                return validationRuleResult;
            }
            // Reached only when the entity is not a wait point.
            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }
        #endregion //Public Methods
    }
}
