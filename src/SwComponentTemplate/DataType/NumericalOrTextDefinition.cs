using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType
{
    /// <summary>
    /// Verifies the NumericalOrText element.
    /// </summary>
    /// <seealso cref="torneTec.SystemDesk.ValidationRulesBase.ValidationRuleNormalBase" />
    public class NumericalOrTextDefinition : ValidationRuleNormalBase
    {
        /// <summary>
        /// Sets the rule description.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="ruleAttribute">The rule attribute.</param>
        /// <param name="iIndex">Index of the i.</param>
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources.NumericalOrTextDefinitionRuleDescr;
        }

        /// <summary>
        /// The execute rule implementation.
        /// </summary>
        /// <param name="entity">The entity to execute the rule.</param>
        /// <returns>
        /// The validation rule result information.
        /// </returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var ruleResult = new ValidationRuleResult();

            var numericalOrTextVariableElement = entity as INumericalOrText;
            // Entities of other types pass silently with an empty result.
            if (numericalOrTextVariableElement == null)
            {
                // wrong entity type
                return ruleResult;
            }

            // Only a definition that has both a value text and a non-empty formula is flagged. A
            // formula with no mixed content next to a value text is accepted. Vt and Vf themselves
            // are dereferenced without checks.
            if (numericalOrTextVariableElement.Vt.Value != null
                && numericalOrTextVariableElement.Vf.Value != null
                && numericalOrTextVariableElement.Vf.Value.MixedContent.Count() > 0)
            {
                var message = SoftwareSystemsMessages.NumericalOrTextDefinitionErrorMessage(numericalOrTextVariableElement);
                // The result points at the NumericalOrText element itself so the message locates
                // the exact definition.
                ruleResult.AddMessage(message, new ResultInfo(numericalOrTextVariableElement, this));
            }

            return ruleResult;
        }
    }
}
