/*
 * Validation rule that reports an operation-invoked event which still has mode-disabling
 * references, and offers a single solution that removes them all. Execute checks one entity and
 * returns a result that stays empty when the event has no such references.
 */
using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    public class NoModeDisablingForOperationInvokedEvents : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources.RuleDescOperationInvokedEventMustNotModeDisablings;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();
            // An entity that is not an operation-invoked event is treated as an internal error
            // rather than a validation finding, so the rule must only be run against that type.
            IOperationInvokedEvent realEntity = entity as IOperationInvokedEvent;
            if (realEntity == null)
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            // Only one message is produced however many references exist; the solution's lambda
            // captures the event and clears the whole collection only when the solution is
            // applied.
            if (realEntity.DisabledModeIrefs.Count > 0)
            {
                result.AddMessage(
                    SoftwareSystemsMessages.OperationInvokedEventMustNotModeDisablingsMessage(realEntity),
                    new ResultInfo(realEntity, this, new Solution[]
                    {
                        new Solution(Resources.SolutionDeleteAllModeDisablingDependencies, () => realEntity.DisabledModeIrefs.Clear())
                    }));
            }
            return result;
        }
    }
}
