/*
 * Requires a wait point triggered by a data-received event to refer to a queued data element. It
 * follows the event's data instance reference to the target data element. It reads that element's
 * implementation policy from its software data definition properties. It adds a message when those
 * properties are missing or the policy is anything other than queued.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;


namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    public class WaitPointReferencingDataReceivedEventCannotBeUsedForNonQueuedCommunication : ValidationRuleNormalBase
    {
        #region Public methods

        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources.RuleDescWaitPointReferencingDataReceivedEvent;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult validationRuleResult = new ValidationRuleResult();

            if (entity is not IWaitPoint checkedEntity)
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            if (checkedEntity.TriggerRef.Value is IDataReceivedEvent dataReceivedEvent)
            {
                // A missing instance reference or target element leaves nothing to judge, so no
                // message is added.
                if (dataReceivedEvent.DataIref.Value != null)
                {
                    if (dataReceivedEvent.DataIref.Value.TargetDataElementRef.Value != null)
                    {
                        var targetDataElement = dataReceivedEvent.DataIref.Value.TargetDataElementRef.Value;

                        // The element's software data definition properties hold the
                        // implementation policy that decides whether the data is queued.
                        ISwDataDefPropsConditional swDataDefProps = targetDataElement.GetSwDataDefProps();

                        // Missing properties count as non-queued, so such an element is reported;
                        // an element whose policy is set to a value other than QUEUED is reported
                        // the same way.
                        if (swDataDefProps == null || swDataDefProps.SwImplPolicy.Value != SwImplPolicyEnum.QUEUED)
                        {
                            // Only a message is produced; no solution is offered for changing the
                            // policy.
                            validationRuleResult.AddMessage(SoftwareSystemsMessages.WaitPointReferencingDataReceivedEventMessage(checkedEntity, targetDataElement), new ResultInfo(checkedEntity, this));
                        }
                    }
                }
            }
            return validationRuleResult;
        }

    }
    #endregion // Public methods
}
