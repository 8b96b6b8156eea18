/*
 * Validation rule that reports implementation data type elements flagged as optional whose
 * category is STRUCTURE. The public Execute accepts only implementation data type elements and
 * throws an internal error for anything else. The private overload adds one message without a
 * quick fix.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ImplementationDataTypes
{
    /// <summary>
    ///   <ParametrizedTestName>DR_CategoryOfOptionalDataTypeElement</ParametrizedTestName>
    ///   <ExpectedAnalysisConfigurations>FullAnalysis</ExpectedAnalysisConfigurations>
    ///   <ExpectedResults><Message>..</Message></ExpectedResults>
    /// </summary>
    #region SystemDesk coding rule exceptions 
    //- this code region is maintained by SystemDesk.
    //- modifications done here are overwritten by SystemDesk automatically
    #endregion
    public class CategoryOfOptionalDataTypeElement : ValidationRuleNormalBase
    {
        #region IValidationRule overrides

        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            // The description is read from the second resource class, Resources2, not from
            // Resources.
            this.RuleDescription = Resources2.RuleDescriptionCategoryOfOptionalDataTypeElement;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            #region SystemDesk coding rule exceptions
            //- this code region is maintained by SystemDesk.
            //- modifications done here are overwritten by SystemDesk automatically
            #endregion

            ValidationRuleResult ruleResult = new ValidationRuleResult();
            // The "as" cast yields null for other entity types; the branch below turns that into
            // an internal error instead of a cast exception.
            var casted = entity as IImplementationDataTypeElement;

            if (casted is not null)
            {
                Execute(casted, ruleResult);
                return ruleResult;
            }
            else
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }
        }

        #endregion IValidationRule overrides

        #region Rule Execution

        /// <summary>
        /// Adds at most one message per element.
        /// </summary>
        private void Execute(IImplementationDataTypeElement casted, ValidationRuleResult ruleResult)
        {
            // Comparing with true means only an explicitly true flag counts. The category check is
            // case-sensitive and culture-invariant, so "Structure" or "structure" does not trigger
            // a message.
            if (casted.IsOptional.Value == true &&
                string.Equals(casted.Category.Value, "STRUCTURE", StringComparison.InvariantCulture))
            {
                // ResultInfo is built without a Solution array, so this finding carries no quick
                // fix.
                ruleResult.AddMessage(SoftwareSystemsMessages.InvalidCategoryOfOptionalElementMessage(casted), new ResultInfo(casted, this));
            }
        }

        #endregion Rule Execution

    }
}
