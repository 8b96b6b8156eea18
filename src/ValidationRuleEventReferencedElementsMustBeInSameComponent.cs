/*
 * Checks that the element an RTE event names as its source lives in the same internal behavior as
 * the event itself. Execute first takes the event's owning internal behavior, then tests the
 * entity against five event kinds. It passes each matching source to CheckForSameIB, which walks
 * two owners up from the source and reports a mismatch. Other RTE event kinds pass with an empty
 * result, and non-RTE entities throw.
 */
using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// Validation rule - see rule description
    /// </summary>
    public class ValidationRuleEventReferencedElementsMustBeInSameComponent : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initializes the rule
        /// </summary>
        /// <param name="type">Type to be initialized</param>
        /// <param name="ruleAttribute">Rule attribute information</param>
        /// <param name="iIndex">Index of the attribute in the array in the validation rule exporter</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Properties.Resources.RuleDescriptionValidationRuleEventReferencedElementsMustBeInSameComponent;
        }

        /// <summary>
        /// Validation rule execution method
        /// </summary>
        /// <param name="entity">Current entity the rule is executed for</param>
        /// <returns>Result of validation rule</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult retVal = new ValidationRuleResult();

            ISwcInternalBehavior myIb;
            IRTEEvent event1 = entity as IRTEEvent;

            if (event1 != null)
            {
                // The event's owner is cast directly, so a non-null owner must be an internal
                // behavior.
                myIb = (ISwcInternalBehavior)event1.Owner;
            }
            else
            {
                // The type check comes before any source is examined, so a wrong entity type never
                // produces partial messages.
                throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            // The kind tests are separate ifs, not else-ifs, so an entity matching several
            // interfaces is checked once per match and can collect several messages.
            IDataWriteCompletedEvent writeEvent = entity as IDataWriteCompletedEvent;
            if (writeEvent != null)
            {
                // The string only names the source kind in the message; it does not affect the
                // comparison.
                CheckForSameIB(entity, myIb, "VariableAccess", writeEvent.EventSourceRef.Value, retVal);
            }

            IDataSendCompletedEvent sendEvent = entity as IDataSendCompletedEvent;
            if (sendEvent != null)
            {
                CheckForSameIB(entity, myIb, "VariableAccess", sendEvent.EventSourceRef.Value, retVal);
            }

            IAsynchronousServerCallReturnsEvent asyncCallReturnEvent = entity as IAsynchronousServerCallReturnsEvent;
            if (asyncCallReturnEvent != null)
            {
                CheckForSameIB(entity, myIb, "AsynchronousServerCallResultPoint", asyncCallReturnEvent.EventSourceRef.Value, retVal);
            }

            IInternalTriggerOccurredEvent internalTrigger = entity as IInternalTriggerOccurredEvent;
            if (internalTrigger != null)
            {
                CheckForSameIB(entity, myIb, "TriggeringPoint", internalTrigger.EventSourceRef.Value, retVal);
            }

            IModeSwitchedAckEvent modeSwitchAckEvent = entity as IModeSwitchedAckEvent;
            if (modeSwitchAckEvent != null)
            {
                CheckForSameIB(entity, myIb, "ModeSwitchPoint", modeSwitchAckEvent.EventSourceRef.Value, retVal);
            }

            return retVal;
        }

        /// <summary>
        /// Adds one message to ruleResult when the source's internal behavior differs from myIb; a
        /// null source, meaning an unset reference, adds nothing.
        /// </summary>
        internal void CheckForSameIB(IBaseElement entity, ISwcInternalBehavior myIb,
            string eventSourceType, IBaseElement eventSource, ValidationRuleResult ruleResult)
        {
            if (eventSource != null)
            {
                // The source's owner's owner is taken as its internal behavior, for example a
                // variable access owned by a runnable that is owned by the behavior; a source
                // nested at another depth does not fit this cast.
                ISwcInternalBehavior eventSourceIb = (ISwcInternalBehavior)eventSource.Owner.Owner;

                // This is a reference comparison, so two distinct behavior objects count as
                // different even if their contents match.
                if (myIb != eventSourceIb)
                {
                    ruleResult.AddMessage(SoftwareSystemsMessages.ValidationRuleEventReferencedElementsMustBeInSameComponentMessage4(entity, eventSourceType, eventSourceIb, myIb),
                        new ResultInfo(entity, this));
                }
            }
        }
    }
}
