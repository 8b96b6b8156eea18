/*
 * Checks that a data-write-completed event leads, through its event source's accessed variable, to
 * a variable access that its runnable lists among its data write accesses. It also checks that
 * this runnable belongs to the same internal behavior as the event. The two checks are
 * independent, so one call can add zero, one or two messages. Events without a resolved source or
 * accessed variable pass.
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
    public class ValidationRuleDataWriteAccessImplicitInSameInternalBehavior : ValidationRuleNormalBase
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
            RuleDescription = Properties.Resources.RuleDescriptionValidationRuleDataWriteAccessImplicitInSameInternalBehavior;
        }

        /// <summary>
        /// Validation rule execution method
        /// </summary>
        /// <param name="entity">Current entity the rule is executed for</param>
        /// <returns>Result of validation rule</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult retVal = new ValidationRuleResult();
            // Only data-write-completed events are accepted; any other entity throws below.
            IDataWriteCompletedEvent event1 = entity as IDataWriteCompletedEvent;

            if (event1 != null)
            {
                // An unresolved event source or accessed variable ends the check with an empty
                // result.
                if (event1.EventSourceRef.Value != null && event1.EventSourceRef.Value.AccessedVariable.Value != null)
                {
                    // The variable access is taken as the owner of the accessed variable, and the
                    // direct cast requires that owner to be an IVariableAccess.
                    IVariableAccess write = (IVariableAccess)event1.EventSourceRef.Value.AccessedVariable.Value.Owner;
                    // If the access is not owned by a runnable, neither check runs.
                    IRunnableEntity runnableEntity = write.Owner as IRunnableEntity;

                    if (runnableEntity != null)
                    {
                        // The access may sit in another collection of the runnable; only
                        // membership in its data write accesses satisfies the rule.
                        if (!runnableEntity.DataWriteAccesss.Contains(write))
                            retVal.AddMessage(SoftwareSystemsMessages.ValidationRuleDataWriteAccessImplicitInSameInternalBehaviorMessage1(entity, runnableEntity),
                               new ResultInfo(entity, this));

                        // The two behaviors are compared by reference, and the casts require the
                        // event and the runnable to be owned by an internal behavior.
                        ISwcInternalBehavior eventIb = (ISwcInternalBehavior)event1.Owner;
                        ISwcInternalBehavior writeIb = (ISwcInternalBehavior)runnableEntity.Owner;
                        if (eventIb != writeIb)
                            retVal.AddMessage(SoftwareSystemsMessages.ValidationRuleDataWriteAccessImplicitInSameInternalBehaviorMessage2(entity, eventIb, writeIb),
                                               new ResultInfo(entity, this));
                    }
                }
            }
            else
            {
                throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            return retVal;
        }
    }
}
