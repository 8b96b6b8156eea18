#if NET
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Communication
{
    using System;

    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
    using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
    using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
    using torneTec.SystemDesk.ValidationRulesBase;
    using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

    /*
    ** TransmissionAcknowledge
    ** Timeout: >= 0 
    */

    /// <summary>
    /// Evaluates if the TransmissionAcknowledgementTimeout is greater or equal to 0.
    /// </summary>
    public class TransmissionAcknowledgementTimeoutPositive : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initializes an instance.
        /// </summary>
        /// <param name="type">Type.</param>
        /// <param name="ruleAttribute">Rule attribute.</param>
        /// <param name="iIndex">Index.</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Resources2.TransmissionAcknowledgementTimeoutPositive;
        }

        /// <summary>
        /// Executes a list of provided rules.
        /// </summary>
        /// <param name="entity">Entity.</param>
        /// <returns>Result of the check.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var ruleResult = new ValidationRuleResult();

            var senderComspec = entity as ISenderComSpec;
            if (senderComspec != null)
            {
                if (senderComspec.TransmissionAcknowledge.Value != null)
                {
                    if (!senderComspec.TransmissionAcknowledge.Value.Timeout.Value.HasValue
                        || senderComspec.TransmissionAcknowledge.Value.Timeout.Value.Value < 0)
                    {
                        if (senderComspec.RelatedInterfaceElement() != null)
                        {
                            ruleResult.AddMessage(
                                SoftwareSystemsMessages.TransmissionAcknowledgementTimeoutPositiveMessage(senderComspec, senderComspec.RelatedInterfaceElement()),
                                new ResultInfo(senderComspec, this));
                        }
                    }
                }

                return ruleResult;
            }

            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }
   }
}
#endif
