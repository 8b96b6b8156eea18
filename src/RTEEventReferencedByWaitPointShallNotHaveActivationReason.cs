/*
 * Checks a wait point whose trigger is an RTE event and reports when that event references an
 * activation reason representation. The offered solution clears that reference on the event. A
 * non-wait-point entity raises an internal error, and a missing or different trigger gives an
 * empty result.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;


namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    public class RTEEventReferencedByWaitPointShallNotHaveActivationReason : ValidationRuleNormalBase
    {
        #region Public methods

        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources.RuleDescWaitPointRteEventNoActivationReason;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult validationRuleResult = new ValidationRuleResult();

            if (entity is not IWaitPoint checkedEntity)
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            var triggerRef = checkedEntity.TriggerRef.Value;

            // The `as` cast returns null both for an unset trigger and for a trigger that is not
            // an RTE event, so both skip the check.
            IRTEEvent rteEvent = triggerRef as IRTEEvent;

            if (rteEvent != null)
            {
                if (rteEvent.ActivationReasonRepresentationRef.Value != null)
                {
                    validationRuleResult.AddMessage(SoftwareSystemsMessages.WaitPointRteEventMustNotActivationReasonMessage(checkedEntity, rteEvent),
                        new ResultInfo(checkedEntity, this,
                        new Solution(Resources.SolutionClearActivationReasonRepresentationRef, () => { rteEvent.ActivationReasonRepresentationRef.Clear(); })));
                }
            }
            return validationRuleResult;
        }

        #endregion //Public methods
    }
}
