/*
 * Checks that a mode switch sender com spec that requests a mode-switched acknowledgement with a
 * positive timeout is matched by a ModeSwitchedAckEvent. The rule climbs from the com spec to its
 * owner and then to the atomic component owning that, and searches each internal behavior of the
 * component. A matching event has a switch point whose mode group instance ref targets the com
 * spec's mode group through the com spec's own owner. Each behavior without such an event adds one
 * message, so two behaviors lacking it give two messages. Any other entity type raises an internal
 * error.
 */
using System;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// Class checks that every ModeSwitchSenderComSpec declared for a ModeSwitchedAckRequest has a corresponding ModeSwitchedAckEvent
    /// referencing the mode group of the ModeSwitchSenderComSpec .
    /// </summary>

    public class ModeSwitchSenderComSpecWithModeSwitchedAckRequestNeedsModeSwitchedAckEvent : ValidationRuleNormalBase
    {
        /// <summary>
        /// Method for initialization of the rule. Mehthod is used by the validation.
        /// </summary>
        /// <param name="type">Type that was passed to the attribute for RuleClass</param>
        /// <param name="ruleAttribute">Attribute that was configured with the ruleClass attribute.</param>
        /// <param name="iIndex">Rule index</param>		
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
		{
            base.Initialize(type, ruleAttribute, iIndex);

            RuleDescription = Resources.RuleDescriptionModeSwitchSenderComSpecWithModeSwitchedAckRequestNeedsModeSwitchedAckEvent;
        }

        /// <summary>
        /// Method that executes the rule. Is used by the validation.
        /// </summary>
        /// <param name="entity">Current entity under validation</param>
        /// <returns>Object containig validation messages</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult ruleResult = new ValidationRuleResult();

            if (entity is IModeSwitchSenderComSpec mssComSpec)
            {
                // Without an acknowledgement or a mode group reference there is nothing to match,
                // and an empty result is returned.
                if (mssComSpec.ModeSwitchedAck.Value != null && mssComSpec.ModeGroupRef.Value != null)
                {
                    // A missing timeout or one of zero or less skips the check entirely, so only a
                    // positive timeout can produce a message.
                    if (mssComSpec.ModeSwitchedAck.Value.Timeout.Value.HasValue)
                    {
                        if (mssComSpec.ModeSwitchedAck.Value.Timeout.Value.Value > 0)
                        {
                            // The direct owner is kept so that it can be compared against each
                            // event's context port reference below.
                            IBaseElement owner = mssComSpec.Owner;
                            IModeDeclarationGroupPrototype affectedModeGroup = mssComSpec.ModeGroupRef.Value;
                            // The com spec is only checked when its owner's owner is an atomic
                            // component; otherwise the result stays empty.
                            if (((IBaseElement)mssComSpec).Owner.Owner is IAtomicSwComponentType atomicSwc)
                            {
                                foreach (ISwcInternalBehavior swcInternalBehavior in atomicSwc.InternalBehaviors)
                                {
                                    // The flag is reset for each behavior, so every behavior of
                                    // the component needs its own matching event.
                                    bool found = false;
                                    foreach (IModeSwitchedAckEvent mswComSpec in swcInternalBehavior.Events.OfType<IModeSwitchedAckEvent>())
                                    {
                                        IModeSwitchPoint modeSwitchPoint = mswComSpec.EventSourceRef.Value;
                                        // Events without a switch point or without a mode group
                                        // instance ref cannot match and are skipped rather than
                                        // reported.
                                        if (modeSwitchPoint != null)
                                        {
                                            if (modeSwitchPoint.ModeGroupIref.Value != null)
                                            {
                                                IPModeGroupInAtomicSwcInstanceRef providerModInAtomicInstace = modeSwitchPoint.ModeGroupIref.Value;
                                                // Both the target mode group and the context port
                                                // must be the same objects as the com spec's mode
                                                // group and owner.
                                                if (providerModInAtomicInstace.TargetModeGroupRef.Value == affectedModeGroup && providerModInAtomicInstace.ContextPPortRef.Value == owner)
                                                {
                                                    found = true;
                                                    // The first match settles this behavior, so the
                                                    // remaining events are not searched.
                                                    break;
                                                }
                                            }
                                        }
                                    }

                                    if (found == false)
                                    {
                                        // The message is raised on the com spec, once for each
                                        // behavior that lacks a matching event.
                                        ruleResult.AddMessage(SoftwareSystemsMessages.ModeSwitchSenderComSpecNeedsModeSwitchedAckRequestDefinition(entity), new ResultInfo(entity, this));
                                    }
                                }
                            }
                        }
                    }
                }

                return ruleResult;
            }

            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }
    }
}
