/*
 * Reports a port-defined argument value whose value type is an implementation data type that is
 * not simple. Any other entity type makes Execute throw.
 */
using System;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    public class ValidationRulePortDefinedArgumentSimpleType : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources2.RuleDescriptionPortDefinedArgumentSimpleType;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();
            var element = entity as IPortDefinedArgumentValue;

            if (element != null)
            {
                IImplementationDataType type = element.ValueTypeTref.Value;
                // A value with no type set passes. Only a set type that IsSimpleType rejects leads
                // to a message, and there is at most one per value.
                if (type != null && !type.IsSimpleType())
                {
                    result.AddMessage(new ValidationRulePortDefinedArgumentSimpleTypeMessage(RuleName, element));
                }
            }
            else
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }
            return result;
        }
    }
}
