using System;
using System.Collections.Generic;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.FormulaLanguage;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.VariantHandling;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// Validation rule - see rule description
    /// </summary>
    public class ValidationRuleFormulaExpressionNotRecognized : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initializes the rule
        /// </summary>
        /// <param name="type">Type to be initialized</param>
        /// <param name="ruleAttribute">Rule attribute information</param>
        /// <param name="iIndex">Index of the attribute in the array in the validation rule exporter</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Properties.Resources.RuleDescriptionValidationRuleFormulaExpressionNotRecognized;
        }

        /// <summary>
        /// Validation rule execution method
        /// </summary>
        /// <param name="entity">Current entity the rule is executed for</param>
        /// <returns>Result of validation rule</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult retVal = new ValidationRuleResult();

            IFormulaExpression formulaExpression = entity as IFormulaExpression;
            if (formulaExpression != null)
            {
                // Ignore Formulas in VariationPointProxy with calculationTime = startup.
                // These formulas will only be calculated after startup during CalculateBinding.
                if (formulaExpression.Owner is IVariationPointProxy)
                {
                    // Only an entity that is itself a variation point attribute or a formula
                    // condition with startup binding time is skipped. Other formulas owned by a
                    // proxy are still checked.
                    IAttributeValueVariationPoint variationPointAttribute = entity as IAttributeValueVariationPoint;
                    if (variationPointAttribute != null && variationPointAttribute.BindingTime.Value == BindingTimeEnum.StartupTime)
                    {
                        return retVal;
                    }

                    IConditionByFormula formulaCondition = entity as IConditionByFormula;
                    if (formulaCondition != null && formulaCondition.BindingTime.Value == BindingTimeEnum.StartupTime)
                    {
                        return retVal;
                    }
                }

                // Check if object can be calculated
                List<RawMessage> messages = new List<RawMessage>();
                // Any message added to the list counts as a failure, whatever it says.
                formulaExpression.CheckCalculate(messages, null);

                if (messages.Count > 0)
                {
                    // All calculation messages are nested under one parent, so each expression
                    // produces a single result entry.
                    RawMessage rawMessage = SoftwareSystemsMessages.ValidationRuleFormulaExpressionNotRecognized1Message(formulaExpression);
                    foreach (RawMessage msg in messages)
                    {
                        rawMessage.AddChild(msg);
                    }

                    retVal.AddMessage(rawMessage, new ResultInfo(formulaExpression, this));
                }
            }
            else
            {
                // Entities that are not formula expressions are an internal error rather than a
                // validation finding.
                throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            return retVal;
        }
    }
}
