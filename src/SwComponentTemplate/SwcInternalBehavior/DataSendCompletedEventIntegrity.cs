using System.Linq;

using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior
{
    /// <summary>
    /// DataSendCompletedEvent integrity checks (AR-401 Rule 1)
    /// The dataSendPoint referenced by a DataSendCompletedEvent has to belong to a runnable of the same internal behavior
    /// </summary>
    public class DataSendCompletedEventIntegrity : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initializes the rule object
        /// </summary>
        /// <param name="type"></param>
        /// <param name="ruleAttribute">The rule attribute object</param>
        /// <param name="iIndex">The rule index</param>
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources.DataSendCompletedIntegrityRuleDescription;
        }

        /// <summary>
        /// Executes the DataSendCompletedEventIntegrity check
        /// </summary>
        /// <param name="entity">The data send completed event</param>
        /// <returns>The ValidationRuleResult holding the integrity information.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();

            // The cast throws InvalidCastException for any other entity type.
            var casted = (IDataSendCompletedEvent)entity;

            // An event without a source is not reported by this rule.
            if (casted.EventSourceRef.Value != null)
            {
                // The source must be a data send point of some runnable of the event's own owner.
                // Send points of runnables elsewhere do not count.
                var check = casted.Owner.Runnables.Any(i => i.DataSendPoints.Contains(casted.EventSourceRef.Value));

                if (!check)
                {
                    // One message per event, attached to the event itself.
                    result.AddMessage(SoftwareSystemsMessages.DataSendCompletedIntegrityMessage(casted), new ResultInfo(entity, this));
                }
            }

            return result;
        }
    }
}
