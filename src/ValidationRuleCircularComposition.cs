using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// Validation rule to check if there is a circular composition.
    /// </summary>
    public class ValidationRuleCircularComposition : ValidationRuleNormalBase
    {
        /// <summary>
        /// Method to initialize the rule
        /// </summary>
        /// <param name="type">Type of rule</param>
        /// <param name="ruleAttribute">An attribute of validation rule</param>
        /// <param name="iIndex">An index of rule</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            RuleDescription = Resources.RuleDescriptionValidationRuleCircularComposition;
        }

        /// <summary>
        /// Method to execute the rule
        /// </summary>
        /// <param name="entity">An entity on which the rule is executed</param>
        /// <returns>Rule validation status</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();

            // The rule applies only to composition component types. Anything else is a binding
            // error and throws below.
            ICompositionSwComponentType compositionSwComponentType = entity as ICompositionSwComponentType;

            if (compositionSwComponentType != null)
            {
                // A composition gets at most one message per run, however it takes part in the
                // circularity found by CheckIsCirculary.
                if (compositionSwComponentType.CheckIsCirculary())
                {
                    result.AddMessage(SoftwareSystemsMessages.CircularCompositionMessage(compositionSwComponentType), new ResultInfo(compositionSwComponentType, this));
                }
            }
            else
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }
            
            // An empty result means the composition passed.
            return result;
        }
    }
}
