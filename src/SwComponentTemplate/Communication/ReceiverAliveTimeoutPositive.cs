#if NET
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Communication
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
    using Messages;
    using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
    using torneTec.SystemDesk.ValidationRulesBase;
    using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
    using System;

    /*
    ** AliveTimeout
    ** Value: >= 0 
    */

    /// <summary>
    /// Evaluates if Receivercomspec AliveTimeout is greater or equal to 0.
    /// </summary>
    public class ReceiverAliveTimeoutPositive : ValidationRuleNormalBase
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
            this.RuleDescription = Resources2.ReceiverAliveTimeoutPositive;
        }

        /// <summary>
        /// Executes a list of provided rules.
        /// </summary>
        /// <param name="entity">Entity.</param>
        /// <returns>Result of the check.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var ruleResult = new ValidationRuleResult();

            var receiver = entity as INonqueuedReceiverComSpec;
            if (receiver != null)
            {
                if (receiver.AliveTimeout.Value.HasValue && receiver.AliveTimeout.Value < 0 && ((IPortComSpec)receiver).RelatedInterfaceElement() != null)
                {
                    ruleResult.AddMessage(
                        SoftwareSystemsMessages.ReceiverAliveTimeoutPositiveMessage(receiver.Owner, receiver, ((IPortComSpec)receiver).RelatedInterfaceElement()),
                        new ResultInfo(receiver.Owner, this, new Solution[] { new Solution(Resources.SetAliveTimeToZeroSolution, () => { receiver.AliveTimeout.Set(0.0); }) }));
                }

                return ruleResult;
            }

            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }
   }
}
#endif
