/*
 * Checks a wait point triggered by a data-send-completed event against the sender communication
 * spec that the event's source refers to. Execute follows the event source's accessed variable to
 * a provided port and a variable data element. GetSenderComSpecForDataElement then finds the
 * port's sender com spec for that element, and Execute compares that spec's transmission
 * acknowledgement timeout with the wait point's own timeout. A mismatch adds one message whose
 * solution copies the acknowledgement timeout onto the wait point. Initialize must run before
 * Execute so that the rule description is set.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;
using System.Linq;


namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// Produces at most one message per wait point, and only when every link from event to
    /// acknowledgement request is present.
    /// </summary>
    public class DataSendCompletedEventWaitPointTimeoutShallBeIdenticalToTransmissionAcknowledgeTimeout : ValidationRuleNormalBase
    {
        #region Public methods

        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources.RuleDescWaitPointTransAckIdenticalTimeout;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ISenderComSpec senderComSpecReference;

            ValidationRuleResult validationRuleResult = new ValidationRuleResult();

            // Any entity other than a wait point is reported as an internal error instead of being
            // returned as an empty result.
            if (entity is not IWaitPoint realEntity)
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            // Wait points with any other trigger kind, or with no trigger, fall through and get an
            // empty result.
            if (realEntity.TriggerRef.Value as IDataSendCompletedEvent is { } dataSendCompletedEvent)
            {
                if (dataSendCompletedEvent.EventSourceRef.Value != null)
                {
                    // The null-conditional chain yields null as soon as the accessed variable or
                    // its instance reference is missing, and then the check below skips the
                    // element.
                    var variableInstanceRef = dataSendCompletedEvent.EventSourceRef.Value?.AccessedVariable
                                                                      .Value?.AutosarVariableIref
                                                                      .Value;
                    // Only provided ports qualify, so a port of any other kind becomes null and
                    // nothing is reported.
                    var PortPrototypeRef = variableInstanceRef?.PortPrototypeRef.Value as IAbstractProvidedPortPrototype;
                    var interfaceElement = variableInstanceRef?.TargetDataPrototypeRef.Value as IVariableDataPrototype;
                    if ( PortPrototypeRef is not null  && interfaceElement is not null)
                    { 
                        // If no sender com spec on the port refers to this data element, the
                        // result stays empty.
                        senderComSpecReference = GetSenderComSpecForDataElement(PortPrototypeRef, interfaceElement);
                        if (senderComSpecReference != null)
                        {
                            var transmissionAcknowledgementRequest = senderComSpecReference.TransmissionAcknowledge.Value;

                            // Without a transmission acknowledgement request there is no timeout
                            // to compare with.
                            if (transmissionAcknowledgementRequest != null)
                            {
                                // For example, an acknowledgement timeout of 0.5 and a wait point
                                // timeout of 1.0 differ, so one message is added, and the solution
                                // would set the wait point to 0.5.
                                if (transmissionAcknowledgementRequest.Timeout.Value != realEntity.Timeout.Value)
                                {
                                    validationRuleResult.AddMessage(SoftwareSystemsMessages.WaitPointTransAckIdenticalTimeoutMessage(realEntity, PortPrototypeRef),
                                                                    new ResultInfo(realEntity,
                                                                                    this,
                                                                                    new Solution(Resources.SolutionSetWaitPointTimeOutToTransAckTimeout, () =>
                                                                                    {
                                                                                        // The timeout is read again from the com spec when
                                                                                        // the solution runs, not from the value captured
                                                                                        // during validation.
                                                                                        realEntity.Timeout.Set(senderComSpecReference.TransmissionAcknowledge.Value.Timeout.Value);
                                                                                    })));
                                }
                            }
                        }
                    }




                }
            }

            return validationRuleResult;
        }

        private static ISenderComSpec GetSenderComSpecForDataElement(IAbstractProvidedPortPrototype port, IVariableDataPrototype interfaceElement)
        {
            // When several sender com specs refer to the same data element, only the first one in
            // the port's list is used; null is returned when none matches.
            return port.ProvidedComSpecs.OfType<ISenderComSpec>().FirstOrDefault(i => (i.DataElementRef.Value == interfaceElement));
        }
        #endregion // Public Methods
    }
}
