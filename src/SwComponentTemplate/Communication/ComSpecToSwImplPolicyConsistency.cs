/*
 * Validates a port prototype by comparing each of its provided and required com specs with the
 * SwImplPolicy of the data element that spec references. A queued sender or receiver com spec must
 * point to an element whose policy is QUEUED, and a nonqueued one must point to an element whose
 * policy is not QUEUED. Only elements owned by a sender-receiver interface are checked, and specs
 * with no referenced element are skipped. Each mismatch adds a message with two fixes: convert the
 * com spec to the matching kind through its owning port, or delete it.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Communication
{
    /// <summary>
    /// Checks whether all PortPrototypes contain a valid com spec to SWImplPolicy configuration.
    /// </summary>
    public class ComSpecToSwImplPolicyConsistency : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initializes the rules
        /// </summary>
        /// <param name="type">Type of the rule</param>
        /// <param name="ruleAttribute">Information about the assignment to the type</param>
        /// <param name="iIndex">Index</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            // The base setup runs first, so the description assigned next is set on an initialized
            // rule.
            base.Initialize(type, ruleAttribute, iIndex);
            // Holds the localized text that describes what this rule checks.
            RuleDescription = Resources2.RuleDescriptionComSpecToSwImplPolicyConsistency;
        }

        /// <summary>
        /// Executes the rule.
        /// </summary>
        /// <param name="entity">The entity to check the rule</param>
        /// <returns>Is valid. If not, description of the issue as result info.</returns>
        /// <exception cref="ValidationRulesInternalErrorException">Thrown if the input is not of type IPortPrototype</exception>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            // The rule is only registered for port prototypes, so any other entity here means the
            // rule was called wrongly; this is reported as an internal error, not as a validation
            // finding.
            if (entity is not IPortPrototype port)
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);

            // Starts with an empty result, so a port with no mismatching com specs returns a
            // result with no messages.
            ValidationRuleResult ruleResult = new();

            // Findings are appended to the shared result object rather than returned, so both com
            // spec directions can report into the same result.
            ExecuteForSwComponentType(ruleResult, port);

            // The result holds one message per mismatching com spec, each with its own two
            // solutions.
            return ruleResult;
        }

        /// <summary>
        /// Execute the rule for an <see cref="IPortPrototype"/> entity.
        /// </summary>
        /// <param name="ruleResult">Action rule result</param>
        /// <param name="port">Check port's com specs</param>
        private void ExecuteForSwComponentType(ValidationRuleResult ruleResult, IPortPrototype port)
        {
            // provided
            if (port.GetProvidedComSpecs() is not null)
            {
                // The typed loop variable casts each provided com spec to IPPortComSpec; anything
                // that is not a queued or nonqueued sender spec passes through both checks below
                // without a message.
                foreach (IPPortComSpec comSpec in port.GetProvidedComSpecs())
                {
                    // Example: a queued sender spec whose element has any policy other than QUEUED
                    // reports the queued message. The null check comes before the policy and owner
                    // reads, so a missing reference is skipped instead of dereferenced. The
                    // solution lambdas capture this spec and run only if a user picks that fix.
                    if (comSpec is IQueuedSenderComSpec queuedSenderComSpec
                        && queuedSenderComSpec.DataElementRef.Value is not null
                        && queuedSenderComSpec.DataElementRef.Value.GetSwImplPolicy() != SwImplPolicyEnum.QUEUED
                        && queuedSenderComSpec.DataElementRef.Value.Owner is ISenderReceiverInterface)
                    {
                        // Queued Sender ComSpec found
                        ruleResult.AddMessage(SoftwareSystemsMessages.QueuedComSpecImplPolicyMessage(port, queuedSenderComSpec.DataElementRef.Value),
                                              new ResultInfo(port, this, new Solution(Resources.ToNonqueuedComSpecSolution, () => QueuedToNonQueuedSender(queuedSenderComSpec)),
                                                                         new Solution(Resources.DeleteComSpecSolution, () => queuedSenderComSpec.Delete())));
                    }
                    else if (comSpec is INonqueuedSenderComSpec nonqueuedSenderComSpec
                        && nonqueuedSenderComSpec.DataElementRef.Value is not null
                        && nonqueuedSenderComSpec.DataElementRef.Value.GetSwImplPolicy() == SwImplPolicyEnum.QUEUED
                        && nonqueuedSenderComSpec.DataElementRef.Value.Owner is ISenderReceiverInterface)
                    {
                        // Non queued Sender ComSpec found
                        ruleResult.AddMessage(SoftwareSystemsMessages.NonQueuedComSpecImplPolicyMessage(port, nonqueuedSenderComSpec.DataElementRef.Value),
                                              new ResultInfo(port, this, new Solution(Resources.ToQueuedComSpecSolution, () => NonqueuedToQueuedSenderComSpec(nonqueuedSenderComSpec)),
                                                                         new Solution(Resources.DeleteComSpecSolution, () => nonqueuedSenderComSpec.Delete())));
                    }
                }
            }

            // required
            if (port.GetRequiredComSpecs() is not null)
            {
                // Mirrors the provided loop for required com specs, using the receiver kinds
                // instead of the sender kinds.
                foreach (IRPortComSpec comSpec in port.GetRequiredComSpecs())
                {
                    // A queued receiver spec is reported when its element is not QUEUED. The else
                    // branch reports the opposite case, a nonqueued receiver spec whose element is
                    // QUEUED, so each spec gets at most one message.
                    if (comSpec is IQueuedReceiverComSpec queuedReceiverComSpec
                        && queuedReceiverComSpec.DataElementRef.Value is not null
                        && queuedReceiverComSpec.DataElementRef.Value.GetSwImplPolicy() != SwImplPolicyEnum.QUEUED
                        && queuedReceiverComSpec.DataElementRef.Value.Owner is ISenderReceiverInterface)
                    {
                        // Queued Receiver ComSpec found
                        ruleResult.AddMessage(SoftwareSystemsMessages.QueuedComSpecImplPolicyMessage(port,
                            queuedReceiverComSpec.DataElementRef.Value), new ResultInfo(port, this,
                            new Solution(Resources.ToNonqueuedComSpecSolution, () => QueuedToNonQueuedReceiverComSpec(queuedReceiverComSpec)),
                            new Solution(Resources.DeleteComSpecSolution, () => queuedReceiverComSpec.Delete())));
                    }
                    else if (comSpec is INonqueuedReceiverComSpec nonqueuedReceiverComSpec
                             && nonqueuedReceiverComSpec.DataElementRef.Value is not null
                             && nonqueuedReceiverComSpec.DataElementRef.Value.GetSwImplPolicy() == SwImplPolicyEnum.QUEUED
                             && nonqueuedReceiverComSpec.DataElementRef.Value.Owner is ISenderReceiverInterface)
                    {
                        // Non queued Receiver ComSpec found
                        ruleResult.AddMessage(SoftwareSystemsMessages.NonQueuedComSpecImplPolicyMessage(port,
                            nonqueuedReceiverComSpec.DataElementRef.Value), new ResultInfo(port, this,
                            new Solution(Resources.ToQueuedComSpecSolution, () => NonqueuedToQueuedReceiverComSpec(nonqueuedReceiverComSpec)),
                            new Solution(Resources.DeleteComSpecSolution, () => nonqueuedReceiverComSpec.Delete())));
                    }
                }
            }
        }

        /// <summary>
        /// Called from a solution lambda when the fix is chosen. It casts the com spec's owner to a
        /// port prototype and leaves the conversion to that port's method.
        /// </summary>
        private static void QueuedToNonQueuedSender(IQueuedSenderComSpec source)
        {
            ((IPortPrototype)source.Owner).QueuedToNonQueuedSenderComSpec(source);
        }

        /// <summary>
        /// Same pattern as the queued-to-nonqueued sender fix, but in the opposite direction: it
        /// calls the owning port's nonqueued-to-queued sender method on this spec.
        /// </summary>
        private static void NonqueuedToQueuedSenderComSpec(INonqueuedSenderComSpec source)
        {
            ((IPortPrototype)source.Owner).NonqueuedToQueuedSenderComSpec(source);
        }

        /// <summary>
        /// Receiver version of the queued-to-nonqueued fix. It hands the spec to the owning port's
        /// receiver conversion method.
        /// </summary>
        private static void QueuedToNonQueuedReceiverComSpec(IQueuedReceiverComSpec source)
        {
            ((IPortPrototype)source.Owner).QueuedToNonQueuedReceiverComSpec(source);
        }

        /// <summary>
        /// Receiver version of the nonqueued-to-queued fix. It uses the same owner cast and
        /// delegates the change to the port.
        /// </summary>
        private static void NonqueuedToQueuedReceiverComSpec(INonqueuedReceiverComSpec source)
        {
            ((IPortPrototype)source.Owner).NonqueuedToQueuedReceiverComSpec(source);
        }
    }
}
