/*
 * Checks that an identifiable element has a category. When it has none, the rule reports it with
 * the list of categories valid for that element, or without a list when there are none. An entity
 * that is not IIdentifiable makes Execute throw instead of returning a result.
 */
using System;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    public class ValidationRuleCategoryNotSet : ValidationRuleNormalBase
    {
        // setting the rule description
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources.RuleDescriptionValidationRuleCategoryNotSet;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();
            var element = entity as IIdentifiable;

            if (element != null)
            {
                // check if the category is set
                if (String.IsNullOrEmpty(element.Category.Value))
                {
                    // if not check if there are valid categories for this element
                    string[] validCategories = element.GetValidCategories();

                    // The message is chosen by the list: with, say, two valid categories the code
                    // 1026 message lists them, and with an empty array the code 1002 message is
                    // used.
                    if (validCategories.Length > 0)
                    {
                        result.AddMessage(new ValidationRuleCategoryNotSetMessage2(RuleName, element, validCategories));
                    }
                    else
                    {
                        result.AddMessage(new ValidationRuleCategoryNotSetMessage1(RuleName, element));
                    }
                }
            }
            else
            {
                // Execute handles only IIdentifiable entities, and any other type is raised as an
                // internal error rather than reported as a validation finding.
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            return result;
        }
    }
}
