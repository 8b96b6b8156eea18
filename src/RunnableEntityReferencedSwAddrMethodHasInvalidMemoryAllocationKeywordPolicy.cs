using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// A rule for <see cref="IRunnableEntity"/>.
    /// </summary>
    public class RunnableEntityReferencedSwAddrMethodHasInvalidMemoryAllocationKeywordPolicy : ValidationRuleNormalBase
    {
        /// <summary>
        /// Shared initialization of all validation rule classes.
        /// This method will be called, when a validation rule project
        /// (*.VRP) is opened.
        /// </summary>
        /// <param name="type">Type of entity belonging to
        /// this validation rule.</param>
        /// <param name="ruleAttribute">Validation rule attribute with
        /// additional properties.</param>
        /// <param name="iIndex">Index which can be used to identify this
        /// very rule in the <see cref="IValidationRuleAttributeContainer"/>.</param>
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            RuleDescription = Resources.RuleDescRunnableInvalidMemoryAllocationKeywordPolicy;
        }

        /// <summary>
        /// Executes this validation rule for the given entity.
        /// </summary>
        /// <param name="entity">The entity to validate.</param>
        /// <returns>The result of the validation rule.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult ruleResult = new ValidationRuleResult();

            if (entity is IRunnableEntity realEntity)
            {
                // The reference may be unset. A runnable without an SwAddrMethod passes without a
                // message.
                ISwAddrMethod? swAddrMethod = realEntity.SwAddrMethodRef.Value;
                // Only the ADDR_METHOD_SHORT_NAME_AND_ALIGNMENT policy is reported. Every other
                // policy value passes.
                if ((swAddrMethod != null) && (swAddrMethod.MemoryAllocationKeywordPolicy.Value == MemoryAllocationKeywordPolicyTypeEnum.ADDR_METHOD_SHORT_NAME_AND_ALIGNMENT))
                {
                    // No Solution is attached, so the user gets no automatic fix for this message.
                    ruleResult.AddMessage(SoftwareSystemsMessages.RunnableInvalidMemoryAllocationKeywordPolicyMessage(realEntity),
                        new ResultInfo(realEntity, this));
                }

                return ruleResult;
            }

            // Any entity that is not an IRunnableEntity is treated as an internal error, not
            // reported as a finding.
            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }
    }
}
