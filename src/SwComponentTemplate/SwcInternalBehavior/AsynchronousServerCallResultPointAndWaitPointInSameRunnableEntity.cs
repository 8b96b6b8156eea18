/*
 * Requires a wait point and the asynchronous server call result point that triggers it to belong
 * to the same runnable entity. The rule handles only wait points whose trigger is an
 * asynchronous-server-call-returns event with a result point as its source. It compares the owner
 * of the wait point with the owner of that result point. When the owners differ it adds one
 * message naming both runnables, with no automatic solution.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;


namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior
{
    public class AsynchronousServerCallResultPointAndWaitPointInSameRunnableEntity : ValidationRuleNormalBase
    {
        #region Public methods

        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources.RuleDescriptionAsynchronousServerCallResultPointAndWaitPointInSameRunnableEntity;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();

            if (entity is not IWaitPoint checkedEntity)
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            if (checkedEntity.TriggerRef.Value is IAsynchronousServerCallReturnsEvent asynchronousServerCallReturnsEvent)
            {
                // An event source that is missing or is not a result point leaves nothing to
                // compare.
                if (asynchronousServerCallReturnsEvent.EventSourceRef.Value is IAsynchronousServerCallResultPoint asynchronousServerCallResultPoint)
                {
                    // Both owners are cast directly, so an owner that is not a runnable entity
                    // throws instead of being skipped.
                    IRunnableEntity runnableUsingWaitPoint = (IRunnableEntity)((IBaseElement)checkedEntity).Owner;
                    IRunnableEntity runnableUsingResultPoint = (IRunnableEntity)((IBaseElement)asynchronousServerCallResultPoint).Owner;

                    // This is a reference comparison: the wait point and the result point must
                    // hang under the very same runnable object.
                    if (runnableUsingWaitPoint != runnableUsingResultPoint)
                    {
                        result.AddMessage(SoftwareSystemsMessages.AsynchronousServerCallResultPointAndWaitPointInSameRunnableEntityMessage(checkedEntity, runnableUsingWaitPoint, runnableUsingResultPoint),
                            new ResultInfo((IBaseElement)checkedEntity, (ValidationRuleBase)this));
                    }
                }
            }

            return result;
        }
        #endregion //Public methods
    }
}
