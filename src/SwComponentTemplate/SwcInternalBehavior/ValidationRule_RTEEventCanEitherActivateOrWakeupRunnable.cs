/*
 * Reports an RTE event that both starts a runnable through its start reference and triggers a wait
 * point in some runnable of the same internal behavior. The message names the event and the first
 * such wait point.
 */
using System;
using System.Linq;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior
{
    public class RTEEventCanEitherActivateOrWakeupRunnable
        : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Properties.Resources.RuleDescriptionRTEEventCanEitherActivateOrWakeupRunnable;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();

            if (!(entity is IRTEEvent rteEvent))
            {
                throw new ValidationRulesInternalErrorException(
                    Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            // The event's owner is assumed to be an internal behavior; the cast throws otherwise.
            var rteEvent_SwcInternalBehavior = (ISwcInternalBehavior) rteEvent.Owner;

            var doesStartOnEventRefExist = rteEvent.StartOnEventRef.Value != null;
            // Wait point triggers in every runnable of the behavior are compared by reference with
            // this event.
            var isThereARunnableWithAWaitPointsThatUsesThisEventAsTriggerRef =
                rteEvent_SwcInternalBehavior.Runnables.Any(r =>
                    r.WaitPoints.Any(w => w.TriggerRef.Value == rteEvent));

            if (doesStartOnEventRefExist && isThereARunnableWithAWaitPointsThatUsesThisEventAsTriggerRef)
            {
                // First cannot fail here, because the Any check above already found at least one
                // matching wait point. Runnables are scanned in order, and the wait points of each
                // in order, so the earliest match is the one named.
                IWaitPoint runnableWithAWaitPointThatUsesThisEventAsTriggerRef =
                    rteEvent_SwcInternalBehavior.Runnables
                        .SelectMany(r => r.WaitPoints)
                        .First(w => w.TriggerRef.Value == rteEvent);

                result.AddMessage(
                    SoftwareSystemsMessages.RTEEventCanEitherActivateOrWakeupRunnableMessage(
                        rteEvent, runnableWithAWaitPointThatUsesThisEventAsTriggerRef),
                    new ResultInfo(rteEvent, this));
            }

            return result;
        }
    }
}
