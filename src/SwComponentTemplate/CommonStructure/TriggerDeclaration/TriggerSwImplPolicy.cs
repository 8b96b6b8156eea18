/*
 * Checks that a trigger's software implementation policy is standard, FIFO or queued, and adds one
 * message otherwise. The public Execute only casts the entity and passes the shared result to the
 * private overload. Entities that are not triggers raise an internal error.
 */
using System;

using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.TriggerDeclaration;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.TriggerDeclaration
{
/// Set swImplPolicy of the Trigger object to standard, queued or fifo.
    public class TriggerSwImplPolicy : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Properties.Resources2.TriggerSwImplPolicy;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult vrResult = new ValidationRuleResult();            

            ITrigger casted = entity as ITrigger;
            if (casted != null) {
                Execute(casted, vrResult);
                return vrResult;
            } 

            throw new ValidationRulesBase.Exceptions.ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }
        
        private void Execute(ITrigger casted, ValidationRuleResult ruleResult){
            // Written as three inequalities, so every other member of the enumeration is reported;
            // the message carries no solutions.
            if (casted.SwImplPolicy.Value != DomainModel.AUTOSAR.DataDictionary.SwImplPolicyEnum.STANDARD
                && casted.SwImplPolicy.Value != DomainModel.AUTOSAR.DataDictionary.SwImplPolicyEnum.FIFO
                && casted.SwImplPolicy.Value != DomainModel.AUTOSAR.DataDictionary.SwImplPolicyEnum.QUEUED)
            {
                ruleResult.AddMessage(SoftwareSystemsMessages.TriggerSwImplPolicyMessage(casted), 
                    new ResultInfo(casted, this));
            }
        }
    }
}
