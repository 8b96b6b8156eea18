/*
 * Reports an executable entity activation reason whose bit position lies outside 0 to 31.
 * Initialize sets up the base class and the description first. Execute checks only a bit position
 * that is set and adds at most one message, attached to the reason itself. Other entity types make
 * it throw.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// The rule 'ExecutableEntityActivationReasonBitPositionRange' implements the checks defined by [SWS_RTE_00514].
    /// </summary>
    /// <remarks>
    /// The rule 'ExecutableEntityActivationReasonBitPositionRange' is to be used to evaluate torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior.IExecutableEntityActivationReason objects.
    /// </remarks>
    public class ExecutableEntityActivationReasonBitPositionRange
        :
        ValidationRuleNormalBase
    {
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            RuleDescription = Properties.Resources.RuleDescExecutableEntityActivationReasonBitPositionLength;
        }

        /// <summary>
        /// Executes the rule.
        /// </summary>
        /// <param name="entity">The entity to evaluate.</param>
        /// <returns>The result of evaluating the rule.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult retVal = new ValidationRuleResult();
            IExecutableEntityActivationReason reason = entity as IExecutableEntityActivationReason;
            if (reason != null)
            {
                // An unset bit position is not checked. Both bounds are inclusive: 0 and 31 pass,
                // while 32 is out of range and reported.
                if (reason.BitPosition.Value != null && (reason.BitPosition.Value < 0 || reason.BitPosition.Value > 31))
                {
                    retVal.AddMessage(Messages.SoftwareSystemsMessages.ExecutableEntityActivationReasonBitPositionLengthMessage(reason), new ResultInfo(reason, this));
                }
                // The result is empty when the position is unset or within range.
                return retVal;
            }
            // Thrown when the rule is applied to something that is not an activation reason.
            throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }
    }
}
