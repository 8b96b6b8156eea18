/*
 * Checks a runnable entity for wait points that wait on an asynchronous server call returns event
 * while the same runnable is also started by one or more such events of its owner. Initialize sets
 * the rule description after the base setup. Execute builds a fresh result on each call and adds
 * one parent message per offending wait point, with a child message for every event that starts
 * the runnable. Any entity that is not a runnable raises an internal error exception instead of
 * returning an empty result.
 */
using System;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior
{
    /// <summary>
    /// AsynchronousServerCallReturnsEvent (AR-422) and OS parameters (AR-423)
    /// The Runnable mapped to AsynchronousServerCallReturnsEvent shall not be mapped to other AsynchronousServerCallReturnsEvent or any other OsEvents
    /// </summary>
    public class AsynchronousServerCallReturnsEventsAndRunnable : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initializes the rule object
        /// </summary>
        /// <param name="type"></param>
        /// <param name="ruleAttribute">The Rule Attribute</param>
        /// <param name="iIndex"> The Rule Index</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources.RuleDescriptionAsynchronousServerCallReturnsEventsAndRunnable;
        }

        /// <summary>
        /// Executes the AsynchronousServerCallReturnsEventsAndRunnable check
        /// </summary>
        /// <param name="entity">The runnable entity</param>
        /// <returns>The ValidationRuleResult holding the integrity information.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();

            var runnable = entity as IRunnableEntity;
            if (runnable != null)
            {
                // Only events of the owning behavior whose StartOnEventRef points at this runnable
                // are kept. The list is built once, so the count check and the inner loop reuse it
                // for every wait point.
                var asynchronousServerCallReturnsEvents = runnable.Owner.Events.OfType<IAsynchronousServerCallReturnsEvent>().Where(e => e.StartOnEventRef.Value == runnable).ToList();

                foreach (var waitPoint in runnable.WaitPoints)
                {
                    // Both conditions must hold. For example, two wait points triggered by such
                    // events plus one starting event yield two messages, each with one child. With
                    // no starting events, nothing is reported.
                    if (waitPoint.TriggerRef.Value is IAsynchronousServerCallReturnsEvent && asynchronousServerCallReturnsEvents.Count > 0)
                    {
                        var message = SoftwareSystemsMessages.RunnableStartedByDifferentAscrEventsMessage(runnable, waitPoint);
                        foreach (var asynchronousServerCallReturnsEvent in asynchronousServerCallReturnsEvents)
                        {
                            message.AddChild(SoftwareSystemsMessages.AscrEventTriggersRunnableMessage(asynchronousServerCallReturnsEvent));
                        }
                        // The result info names the runnable, not the wait point or the events.
                        result.AddMessage(message, new ResultInfo(runnable, this));
                    }
                }
                return result;
            }
            // Reached for null or for any non-runnable entity.
            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }
    }
}
