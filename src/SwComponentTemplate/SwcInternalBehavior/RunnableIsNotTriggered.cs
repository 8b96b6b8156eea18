using System;
using System.Linq;

using torneTec.SystemDesk;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;

using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ServiceNeeds;


namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior
{
    [ValidationRule(ValidationRuleCategory.Software | ValidationRuleCategory.ConsistencyError,
                    EntityType = typeof(IRunnableEntity),
                    ValidationRuleTag = RuleTags.Consistency13_3_2)]
    public class RunnableIsNotTriggered : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Resources.RuleDescriptionRunnableIsNotTriggered;
        }
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult vrs = new ValidationRuleResult();
            IRunnableEntity item = entity as IRunnableEntity;
            if (item == null)
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);

            if (item.Owner.Owner is INvBlockSwComponentType) //Check for NV Block -> These might not have any event
                return vrs;

            ISwcInternalBehavior behavior = (ISwcInternalBehavior)item.Owner;
            bool isTriggered = behavior.Events.Any(evt => evt.StartOnEventRef.Value == item);
            bool isInServiceComponent = behavior.Owner is IServiceSwComponentType; //Ignore the Service Component itself
            if (!isTriggered && !isInServiceComponent)
            {
                vrs.AddMessage(SoftwareSystemsMessages.RunnableIsNotTriggeredMessage(item), new ResultInfo(item, this));
            }
            return vrs;
        }
    }
}
