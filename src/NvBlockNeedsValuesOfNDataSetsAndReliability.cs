using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ServiceNeeds;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// Rule checks that the NvBlockNeed for a estimated number of datasets in NV memory greater than zero
    /// does not declare its Reliability as ERROR_CORRECTION.
    /// </summary>
    public class NvBlockNeedsValuesOfNDataSetsAndReliability : ValidationRuleNormalBase
    {
        /// <summary>
        /// Hook for initialization. Must be called before building is allowed.
        /// </summary>
        /// <param name="type">Type that was passed to the attribute for RuleClass</param>
        /// <param name="ruleAttribute">Attribute that was configured with the ruleClass attribute.</param>
        /// <param name="iIndex">Rule index.</param>		
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            RuleDescription = Resources.RuleDescriptionNvBlockNeedsReliabilityNotSetToErrorCorrectionIfNDataSetsGreaterZero;
        }

        /// <summary>
        /// Executes the rule validation
        /// </summary>
        /// <param name="entity">Base entity.</param>
        /// <returns>The result of the rule validation</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult ruleResult = new ValidationRuleResult();

            if (entity is INvBlockNeeds nvBlockNeeds)
            {
                // NDataSets is nullable and may be unset.
                uint? nDataSets = nvBlockNeeds.NDataSets.Value;

                // The lifted comparison is false for null, so an unset count is never reported.
                // For example, null or 0 passes, while 1 with ERROR_CORRECTION is reported.
                if (nDataSets > 0 && nvBlockNeeds.Reliability.Value == NvBlockNeedsReliabilityEnum.ERROR_CORRECTION)
                {
                    // Both the message and the result info point at the owner of the needs
                    // element, so the finding is shown on the owner and not on the NvBlockNeeds
                    // itself.
                    ruleResult.AddMessage(SoftwareSystemsMessages.NvBlockNeedsReliabilityNotSetToErrorCorrectionIfNDataSetsGreaterZeroMessage(entity.Owner), new ResultInfo(entity.Owner, this));
                }

                return ruleResult;
            }

            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }
    }
}
