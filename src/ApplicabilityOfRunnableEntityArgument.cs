using System.Linq;

using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// A rule for <see cref="IRunnableEntity"/>.
    /// </summary>
    public class ApplicabilityOfRunnableEntityArgument : ValidationRuleNormalBase
    {
        /// <summary>
        /// Shared initialization of all validation rule classes.
        /// This method will be called, when a validation rule project
        /// (*.VRP) is opened.
        /// </summary>
        /// <param name="type">Type of entity belonging to
        /// this validation rule.</param>
        /// <param name="ruleAttribute">Validation rule attribute with
        /// additional properties.</param>
        /// <param name="iIndex">Index which can be used to identify this
        /// very rule in the <see cref="IValidationRuleAttributeContainer"/>.</param>
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            RuleDescription = Resources.RuleDescriptionRunnableArgumentListNeedsOperationInvokedEvent;
        }

        /// <summary>
        /// Executes this validation rule for the given entity.
        /// </summary>
        /// <param name="entity">The entity to validate.</param>
        /// <returns>The result of the validation rule.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();

            if (entity is IRunnableEntity runnableEntity)
            {
                // A runnable without arguments never gets a message, whatever events exist.
                if (runnableEntity.Arguments.Count > 0)
                {
                    // If the owner is not an ISwcInternalBehavior, no events can be searched and
                    // the runnable passes without a message.
                    ISwcInternalBehavior swcInternalBehavior = runnableEntity.Owner as ISwcInternalBehavior;
                    if (swcInternalBehavior != null)
                    {
                        bool hasRunnableEvent = false;
                        // Only OperationInvokedEvents count; a runnable started only by other
                        // event kinds still gets the message.
                        foreach (IOperationInvokedEvent invokedEvent in swcInternalBehavior.Events.OfType<IOperationInvokedEvent>())
                        {
                            // Events with no start reference are skipped.
                            if (invokedEvent.StartOnEventRef.Value != null &&
                                invokedEvent.StartOnEventRef.Value == runnableEntity)
                            {
                                hasRunnableEvent = true;
                                // One matching event is enough.
                                break;
                            }
                        }
                        if (!hasRunnableEvent)
                        {
                            result.AddMessage(SoftwareSystemsMessages.RunnableEntityArgumentsNotAllowedMessage(entity),
                                new ResultInfo(entity, this, new Solution(Resources.SolutionDeleteAllRunnableEntityArguments, delegate ()
                                {
                                    // This runs only when the user applies the solution, and it
                                    // removes every argument rather than only some.
                                    runnableEntity.Arguments.Clear();
                                })));
                        }
                    }
                }

                return result;
            }

            // Any entity that is not an IRunnableEntity is treated as an internal error, not
            // reported as a finding.
            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }
    }
}
