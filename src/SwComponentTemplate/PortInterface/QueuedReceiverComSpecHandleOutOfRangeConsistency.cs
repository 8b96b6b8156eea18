using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;

#pragma warning disable

#pragma warning restore

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.PortInterface
{
    /// <summary>
    /// Class QueuedReceiverComSpecHandleOutOfRangeConsistency which implements the rule for checking queued receiver ComSpec handle out of range consistency
    /// </summary>
    /// <superClass><see cref="ValidationRuleNormalBase"/></superClass>
    public class QueuedReceiverComSpecHandleOutOfRangeConsistency : ValidationRuleNormalBase
    {

        #region Public methods

        /// <summary>
        /// Initialize rule
        /// </summary>
        /// <param name="type">Type of menu object for rule targets</param>
        /// <param name="ruleAttribute">Rule attribute from rule module or rule set</param>
        /// <param name="iIndex">Rule index according to 'ValidationRuleInfoResult' from 'OnValidationRuleList' method</param>
        /// <include file='..\Documentation\dox_ValidationRules.xml' path='//method[@name="Initialize"]/*' />
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            RuleDescription = torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties.Resources.QueuedReceiverCompSpecHandleOutOfRangeConsistencyDescription;
        }

        /// <summary>
        /// Execute rule
        /// </summary>
        /// <param name="entity">Target object of the rule</param>
        /// <returns>Validation result of running the rule</returns>
        /// <include file='..\Documentation\dox_ValidationRules.xml' path='//method[@name="Execute_Entity"]/*' />
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();

            // A com spec with no related interface element is skipped. The message below also
            // names that element, so it needs to exist.
            if (((IPortComSpec)entity).RelatedInterfaceElement() == null)
            {
                return result;
            }

            // The entity must implement IQueuedReceiverComSpec or the cast throws.
            // HandleOutOfRange is then read through IReceiverComSpec.
            HandleOutOfRangeEnum handleOutOfRange = ((IReceiverComSpec)(IQueuedReceiverComSpec)entity).HandleOutOfRange.Value;

            // These three handling modes are reported for a queued receiver. Any other value
            // passes.
            if ((handleOutOfRange == HandleOutOfRangeEnum.ESCAPE) ||
                (handleOutOfRange == HandleOutOfRangeEnum.NOT_AVAILABLE) ||
                (handleOutOfRange == HandleOutOfRangeEnum.ZERO))
            {
                result.AddMessage(torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages.SoftwareSystemsMessages.QueuedReceiverComSpecHandleOutOfRangeConsistencyMessage(entity.Owner, entity, ((IPortComSpec)entity).RelatedInterfaceElement()),
                    new ResultInfo(entity, this));
            }

            return result;
        }

        #endregion
    }
}
