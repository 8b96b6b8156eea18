using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// RuleDescription is in the resource and depends on the current culture
    /// </summary>
    public class PossibleErrorRefReferenceVerification : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            // Loading RuleDescription from resource depending on the current culture
            this.RuleDescription = Properties.Resources.RuleDescriptionPossibleErrorRefReferenceVerification;
        }

        /// <summary>
        /// Executes the validation rule.
        /// </summary>
        /// <param name="entity">Entity the rule is bound to.</param>
        /// <returns>Validation result.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            // Container for messages
            ValidationRuleResult oValidationResult = new ValidationRuleResult();
            IClientServerOperation operation = entity as IClientServerOperation;
            if (operation != null)
            {
                // Operations owned by anything other than a client-server interface return an
                // empty result.
                if (entity.Owner is IClientServerInterface)
                {
                    foreach (IApplicationError error in operation.PossibleErrorRefs)
                    {
                        // Each referenced error must share the operation's owning interface, and
                        // owners are compared by reference. Every mismatch adds its own message
                        // pointing at the operation, so an error listed twice is reported twice.
                        if (error.Owner != operation.Owner)
                        {
                            // Report a message in case of a problem
                            oValidationResult.AddMessage(SoftwareSystemsMessages.PossibleErrorRefReferenceVerificationMessage(operation, error),
                                                         new ResultInfo(operation, this));
                        }
                    }
                }

                return oValidationResult;
            }
            else
            {
                // Null or non-operation entities are an internal error, not a validation message.
                throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }
        }
    }
}
