/*
 * Flags a sender com spec that requests transmission acknowledgement when an internal behavior of
 * its atomic component has no event reporting completion for that data element on that port.
 * Execute resolves the port, the component and the data element from the com spec, then calls
 * CompletedEventExists once per internal behavior. That method scans the behavior's events and
 * passes each event's variable access to IsMatchingVariableAccess, which checks for an exact port
 * and element match. Each behavior that lacks such an event gets its own message.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using System;
using System.Linq;
using System.Collections.Generic;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
	/// <summary>
	/// Implements the validation rule that requires a send or write completed event for sender com specs with transmission acknowledgement.
	/// </summary>
	public class SenderComSpecWithTransmissionAcknowledgeNeedsDataSendOrWriteCompletedEvent : ValidationRuleNormalBase
	{
		/// <summary>
		/// Initializes a instance of the <see cref="SenderComSpecWithTransmissionAcknowledgeNeedsDataSendOrWriteCompletedEvent"/> Rule class.
		/// </summary>
		/// <param name="type"><see cref="Type"/> of the rule class.</param>
		/// <param name="ruleAttribute">Attribute of this rule class.</param>
		/// <param name="iIndex">Index of this rule class.</param>
		public override void Initialize( System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex )
		{
			base.Initialize( type, ruleAttribute, iIndex );
			this.RuleDescription = Resources.RuleDescriptionSenderComSpecWithTransmissionAcknowledgeNeedsDataSendCompletedEvent;
		}

		/// <summary>
		/// Executes this rule on the given entity.
		/// </summary>
		/// <param name="entity">Entity that should be checked.</param>
		/// <returns>Result of this rule, as <see cref="ValidationRuleResult"/>.</returns>
		public override ValidationRuleResult Execute(IBaseElement entity)
		{
			ValidationRuleResult result = new ValidationRuleResult();

            // Only sender com specs are valid input; any other entity, including null, reaches the
            // else branch and throws instead of returning an empty result.
            ISenderComSpec senderComSpec = entity as ISenderComSpec;
            if (senderComSpec != null)
            {
                // Without an acknowledgement request no completed event is needed, so the result
                // stays empty.
                if (senderComSpec.TransmissionAcknowledge.Value != null)
                {
                    // The com spec's owner is treated as the port and the port's owner as the
                    // component; com specs whose port does not belong to an atomic component are
                    // not checked.
                    IAtomicSwComponentType atomic = senderComSpec.Owner.Owner as IAtomicSwComponentType;
                    if (atomic != null)
                    {
                        // An unset data element reference, or one that is not a variable data
                        // prototype, skips the check without a message.
                        IVariableDataPrototype var = senderComSpec.DataElementRef.Value as IVariableDataPrototype;
                        if (var != null)
                        {
                            IBaseElement port = senderComSpec.Owner;
                            // A queued element is matched only by data send completed events; see
                            // CompletedEventExists.
                            bool swImpPolicyDataQueued = var.GetSwImplPolicy() == SwImplPolicyEnum.Queued;

                            // Each behavior is checked on its own, so a component with two
                            // behaviors that both lack the event gets two messages, and a
                            // component without behaviors gets none.
                            foreach (ISwcInternalBehavior behavior in atomic.InternalBehaviors)
                            {
                                if (!CompletedEventExists(behavior, port, var, swImpPolicyDataQueued))
                                {
                                    result.AddMessage(SoftwareSystemsMessages.DataSendCompletedEventRequiredMessage(entity.Owner, entity, var, behavior),
                                                      new ResultInfo(entity, this));
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            return result;
        }

        #region local methods

        /// <summary>
        /// Returns true at the first matching event. Data send completed events are tried for any
        /// policy, and data write completed events are also accepted when the element is not
        /// queued. For example, a non-queued element with only a matching write completed event
        /// passes, while a queued element with the same event is reported.
        /// </summary>
        private bool CompletedEventExists(ISwcInternalBehavior internalBehavior, IBaseElement port, IVariableDataPrototype dataElement, bool isQueued)
        {
            // Iterate over events
            IEnumerable<IDataSendCompletedEvent> dataSendCompletedEvents = internalBehavior.Events.OfType<IDataSendCompletedEvent>();
            foreach (IDataSendCompletedEvent eventItem in dataSendCompletedEvents)
            {
                // Events without an event source are skipped rather than dereferenced.
                if (eventItem.EventSourceRef.Value != null && this.IsMatchingVariableAccess(eventItem.EventSourceRef.Value, port, dataElement))
                {
                    return true;
                }
            }

            if (isQueued == false)
            {
                // Iterate over events
                IEnumerable<IDataWriteCompletedEvent> dataWriteCompletedEvents = internalBehavior.Events.OfType<IDataWriteCompletedEvent>();
                foreach (IDataWriteCompletedEvent eventItem in dataWriteCompletedEvents)
                {
                    if (eventItem.EventSourceRef.Value != null && this.IsMatchingVariableAccess(eventItem.EventSourceRef.Value, port, dataElement))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Matches only an access that targets this data element on this port, with both compared
        /// by reference. An access that also sets a root variable or lists any context data
        /// prototype does not count.
        /// </summary>
        private bool IsMatchingVariableAccess(IVariableAccess variableAccess, IBaseElement port, IVariableDataPrototype dataElement)
        {
            // Each condition guards the next dereference, so a missing accessed variable or
            // instance ref yields false rather than an exception.
            if (variableAccess.AccessedVariable.Value != null &&
                variableAccess.AccessedVariable.Value.AutosarVariableIref.Value != null &&
                variableAccess.AccessedVariable.Value.AutosarVariableIref.Value.TargetDataPrototypeRef.Value == dataElement &&
                variableAccess.AccessedVariable.Value.AutosarVariableIref.Value.PortPrototypeRef.Value == port &&
                variableAccess.AccessedVariable.Value.AutosarVariableIref.Value.RootVariableDataPrototypeRef.Value == null &&
                variableAccess.AccessedVariable.Value.AutosarVariableIref.Value.ContextDataPrototypeRef.Count == 0)
            {
                return true;
            }

            return false;
        }

        #endregion

    }
}
