/*
 * Checks one internal behavior by collecting, across all its runnables, the data send points and
 * data write accesses that reach a provided port and variable data prototype whose sender com spec
 * has a transmission acknowledge set. The accesses are grouped by port and data element pair,
 * recording which runnables use each pair. Every pair used by more than one distinct runnable
 * produces one message on the behavior. The private lookup finds the matching sender com spec both
 * while grouping and again when each message is built. Entities that are not an internal behavior
 * raise an internal error.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.VariableInAtomicSWCTypeInstanceRefSubtypes;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// A variable data prototype or a client server operation must not be referenced multiple time by data write accesses or data send points, if its sender com spec has a transmission acknowledge request.
    /// </summary>
    /// <remarks>
    /// <para>A variable data prototype or a client server operation must not be referenced multiple time by data write accesses or data send points, if its sender com spec has a transmission acknowledge request.</para>
    /// </remarks>
    public class SenderComSpecWithTransmissionAcknowledgeAndSendPointMultiplicities : ValidationRuleNormalBase
    {

        /// <inheritdoc/>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Properties.Resources.RuleDescriptionSenderComSpecWithTransmissionAcknowledgeAndSendPointMultiplicities;
        }

        /// <returns>Return the Validation Result</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var validationResult = new ValidationRuleResult();
            if (entity is ISwcInternalBehavior swcib)
            {
                // Keys are port and data element pairs, and because the value is a set, a runnable
                // that reaches the same pair through several accesses is counted once. Example:
                // runnable A with a send point and a write access to one pair gives a set of one
                // and no message, while runnables A and B with one access each give a set of two.
                var dataWriteAndSendPointCounts = new Dictionary<KeyValuePair<IAbstractProvidedPortPrototype, IVariableDataPrototype>, ISet<IRunnableEntity>>();
                //Prepare map with each use of a port instance with data element
                foreach (var runnable in swcib.Runnables)
                {
                    foreach (var varAccess in runnable.DataSendPoints.Concat(runnable.DataWriteAccesss))
                    {
                        var varIref = varAccess.AccessedVariable.Value;
                        if (varIref != null)
                        {
                            var componentPrototypeRef = varIref.AutosarVariableIref.Value;
                            if (componentPrototypeRef != null)
                            {
                                // Accesses through ports that are not provided ports, or to
                                // targets that are not variable data prototypes, are skipped by
                                // these casts and never counted.
                                var valuePort = componentPrototypeRef.PortPrototypeRef.Value as IAbstractProvidedPortPrototype;
                                if (valuePort != null)
                                {
                                    var targetData = componentPrototypeRef.TargetDataPrototypeRef.Value as IVariableDataPrototype;
                                    if (targetData != null)
                                    {
                                        ISenderComSpec senderComSpec = GetSenderComSpecForDataElement(valuePort, targetData);
                                        // Pairs with no sender com spec for the element, or whose
                                        // com spec has no transmission acknowledge, are left out
                                        // of the map entirely, so multiple writers to them are not
                                        // reported.
                                        if (senderComSpec != null && senderComSpec.TransmissionAcknowledge.Value != null)
                                        {
                                            if (dataWriteAndSendPointCounts.TryGetValue(new KeyValuePair<IAbstractProvidedPortPrototype, IVariableDataPrototype>(valuePort, targetData), out var set))
                                            {
                                                set.Add(runnable);
                                            }
                                            else
                                            {
                                                dataWriteAndSendPointCounts.Add(new KeyValuePair<IAbstractProvidedPortPrototype, IVariableDataPrototype>(valuePort, targetData), new HashSet<IRunnableEntity> { runnable });
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                //Check for VariableDataPrototypes with more than one write/send-access
                foreach (var usage in dataWriteAndSendPointCounts)
                {
                    // A count above one means distinct runnables share the pair; the message
                    // receives the data element, its sender com spec and the port, in that order.
                    if (usage.Value.Count > 1)
                    {
                        validationResult.AddMessage(SoftwareSystemsMessages.VariableDataPrototypeInDataWriteAndSendPointVersusComSpecSenderMultiplicityMessage(entity, usage.Key.Value, GetSenderComSpecForDataElement(usage.Key.Key, usage.Key.Value), usage.Key.Key), new ResultInfo(entity, this));
                    }
                }
                return validationResult;
            }
            else
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }

        private static ISenderComSpec GetSenderComSpecForDataElement(IAbstractProvidedPortPrototype port, IVariableDataPrototype interfaceElement)
        {
            // Returns the first sender com spec on the port whose data element reference equals
            // the given element, or null when the port has none; com specs of other kinds are
            // filtered out first.
            return port.ProvidedComSpecs.OfType<ISenderComSpec>().FirstOrDefault(i => i.DataElementRef.Value == interfaceElement);
        }
    }
}
