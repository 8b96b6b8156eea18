/*
 * Checks a wait point that is triggered by an asynchronous server call returns event whose source
 * is a result point, comparing the wait point's timeout with the timeout of the call point that
 * the result point references. Entities that are not wait points raise an internal error. Other
 * triggers, an unresolved port or operation, or a timeout missing on either side give an empty
 * result. A mismatch adds one message on the wait point, with a solution that copies the call
 * point's timeout onto it.
 */
using torneTec.SystemDesk.Core;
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
    /// Checks if the timeout of a <see cref="IWaitPoint"/> equals the timeout of the <see cref="IAsynchronousServerCallPoint"/> referenced via <see cref="IAsynchronousServerCallResultPoint"/>.
    /// </summary>
    public class WaitPointAndAsynchronousServerCallPointShallHaveIdenticalTimeout : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initialize the validation rule
        /// </summary>
        /// <param name="type">The type of entity</param>
        /// <param name="ruleAttribute">The rule attribute</param>
        /// <param name="iIndex">Can be used for bookmark</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Resources.RuleDescWaitPointCallPointIdenticalTimeout;
        }

        /// <summary>
        /// Executes the validation rule.
        /// </summary>
        /// <param name="entity">The entity to analyze.</param>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var ruleResult = new ValidationRuleResult();
            if (!(entity is IWaitPoint realEntity))
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }
            // The second type test runs only after the first has matched, so the event source is
            // read only from a returns event.
            if (!(realEntity.TriggerRef.Value is IAsynchronousServerCallReturnsEvent asynchronousServerCallReturnsEvent) || asynchronousServerCallReturnsEvent.EventSourceRef.Value is not IAsynchronousServerCallResultPoint asynchronousServerCallResultPoint)
            {
                return ruleResult;
            }
            var asynchronousServerCallPoint = asynchronousServerCallResultPoint.AsynchronousServerCallPointRef.Value;
            var rSubElementInSwcInAtomicSwcInstance = asynchronousServerCallPoint?.OperationIref.Value;
            var rPortPrototype = rSubElementInSwcInAtomicSwcInstance?.ContextRPortRef.Value;
            var clientServerOperation = rSubElementInSwcInAtomicSwcInstance?.TargetRequiredOperationRef.Value;
            // A null call point makes both values null through the null-conditional chain, so past
            // this check the call point is known to be non-null.
            if (rPortPrototype == null || clientServerOperation == null)
            {
                return ruleResult;
            }
            // Either timeout being unset, or both being equal, passes the rule: 0.5 against unset
            // passes, while 0.5 against 1.0 is reported.
            if (!(asynchronousServerCallPoint.Timeout.Value.HasValue && realEntity.Timeout.Value.HasValue) || asynchronousServerCallPoint.Timeout.Value == realEntity.Timeout.Value)
            {
                return ruleResult;
            }
            // The lambda reads the call point's timeout when the solution is applied, not when the
            // message is created.
            ruleResult.AddMessage(SoftwareSystemsMessages.WaitPointCallPointIdenticalTimeoutMessage(realEntity, asynchronousServerCallPoint), new ResultInfo(realEntity, this, new Solution(Resources.SolutionSetWaitPointTimeoutToCallPointTimeout, () => realEntity.Timeout.Set(asynchronousServerCallPoint.Timeout.Value))));
            return ruleResult;
        }
    }
}
