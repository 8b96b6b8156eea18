/*
 * Validates a single runnable entity: when it is flagged as concurrently invocable and also has a
 * positive minimum start interval, it records one message with two fixes, either clearing the
 * concurrency flag or setting the interval to zero. The validation framework is expected to call
 * Initialize before Execute, since Initialize sets the rule description and passes the type,
 * attribute and index on to the base class.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// A concurrently invoked <see cref="torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IRunnableEntity"/> must have zero minimum start interval.
    /// </summary>
    /// <remarks>
    /// <para>An <see cref="IRunnableEntity"/> with <see cref="IRunnableEntity.CanBeInvokedConcurrently"/> = <c>true</c> and <see cref="IExecutableEntity.MinimumStartInterval"/> &gt; 0 is not allowed.</para>
    /// </remarks>
    public class ConcurrentlyInvokedRunnableEntityMustHaveZeroMinimumStartInterval : ValidationRuleNormalBase
    {
        /// <inheritdoc/>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Properties.Resources.RuleDescriptionRunnableWithCanBeInvokedConcurrentlyDoesNotSupportMinimumStartIntervalGreaterZero;
        }

        /// <returns>Return the Validation Result</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var validationResult = new ValidationRuleResult();
            if (entity is IRunnableEntity runnableEntity)
            {
                // Both values must be set, so an unset flag or an unset interval never raises a
                // message. Example: flag true and interval 0.5 gives a message, while interval 0.0
                // or a false flag gives none.
                if (runnableEntity.CanBeInvokedConcurrently.Value != null && runnableEntity.CanBeInvokedConcurrently.Value == true &&
                    runnableEntity.MinimumStartInterval.Value != null && runnableEntity.MinimumStartInterval.Value > 0.0)
                {
                    // The two solutions hold delegates over the captured runnable, so nothing
                    // changes here; each one sets its property only when that solution is run.
                    validationResult.AddMessage(SoftwareSystemsMessages.RunnableWithCanBeInvokedConcurrentlyDoesNotSupportMinimumStartIntervalGreaterZeroMessage(entity),
                        new ResultInfo(entity, this,
                            new Solution(Resources.SolutionSetCanBeInvokedConcurrentlyToFalse, () => { runnableEntity.CanBeInvokedConcurrently.Set(false); }),
                            new Solution(Resources.SolutionSetMinimumStartIntervalTo0, () => { runnableEntity.MinimumStartInterval.Set(0.0); })));
                }
                return validationResult;
            }
            // Any entity that is not a runnable entity is treated as an internal error for this
            // rule rather than giving an empty result.
            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }
    }
}
