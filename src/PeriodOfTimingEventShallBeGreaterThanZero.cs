/*
 * Checks that a timing event's period, when one is set, is strictly greater than zero, and offers
 * a fix that sets it to 0.01. Execute returns an empty result for a valid or unset period and
 * throws for entities that are not timing events.
 */
using System;

using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// Validation rule of <see cref="ITimingEvent">TimingEvent</see>. 
    /// The rule is to verify whether the period of timing event is greater than zero.
    /// </summary>
    public class PeriodOfTimingEventShallBeGreaterThanZero : ValidationRuleNormalBase
    {
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources.RuleDescTimingEventPeriodMustGreaterZero;
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var validationRuleResult = new ValidationRuleResult();

            //Validate entity can cast to ITimingEvent
            var timingEvent = entity as ITimingEvent;

            if (timingEvent != null)
            {
                // An unset period is not reported; only a set value of zero or below is, so 0 and
                // -0.5 produce a message while 0.001 passes.
                if (timingEvent.Period.Value != null && timingEvent.Period.Value <= 0)
                {
                    // The Solution lambda captures this timing event and runs only when the fix is
                    // applied, writing 0.01 through Period.Set.
                    validationRuleResult.AddMessage(SoftwareSystemsMessages.TimingEventPeriodMustGreaterZeroMessage(timingEvent),
                                      new ResultInfo(timingEvent, this,
                                      new Solution(Resources.SolutionSetPeriodTo0_01Seconds, () => { timingEvent.Period.Set(0.01); })));
                }
                return validationRuleResult;
            }
            // Reached only when the cast above failed.
            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }

    }
}
