/*
 * Reports a constant specification when it yields a constant reference leading to a circular
 * definition, with at most one message per constant. Entities that are not constant specifications
 * throw an internal error.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    public class ValidationRuleConstantSpecificationCircularDefined : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Properties.Resources2.RuleDescriptionConstantSpecificationCircularDefined; 
        }
        
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();
            IConstantSpecification constSpec = entity as IConstantSpecification;
            if (constSpec != null)
            {
                // returns the dependent IConstantReference that leads to a circular definition
                IConstantReference dependentConstant = constSpec.GetCircularDefinedConstant();

                // A null reference means no cycle was found, and the result is returned without
                // messages.
                if (dependentConstant != null)
                {
                    // The message names both the constant being validated and the dependent
                    // reference, so the user can see where the cycle closes.
                    result.AddMessage(SoftwareSystemsMessages.ValidationRuleConstantSpecificationCircularDefinedMessage(constSpec, dependentConstant)
                                        , new ResultInfo(constSpec, this));
                }
            }
            else
            {
                throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }


            return result;
        }
    }
}
