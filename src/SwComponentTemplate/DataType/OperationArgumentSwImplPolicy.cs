using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using Exceptions = torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType
{
    /// <summary>
    /// The rule validates if the SwImplPolicy of an argument of a
    /// port is set to STANDARD; STANDARD is the default value.
    /// </summary>
    /// <seealso cref="torneTec.SystemDesk.ValidationRulesBase.ValidationRuleNormalBase" />
    public class OperationArgumentSwImplPolicy : ValidationRuleNormalBase
    {
        /// <summary>
        /// Sets the rule description.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="ruleAttribute">The rule attribute.</param>
        /// <param name="iIndex">Index of the i.</param>
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources2.OperationArgumentSwImplPolicy;
        }

        /// <summary>
        /// The execute rule implementation.
        /// </summary>
        /// <param name="entity">The entity to execute the rule.</param>
        /// <returns>
        /// The validation rule result information.
        /// </returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();
            // The as-cast yields null for any other entity type, which leads to the internal-error
            // exception below.
            var argumentDataPrototype = entity as IArgumentDataPrototype;

            if (argumentDataPrototype != null)
            {
                var swImplPolicy = argumentDataPrototype.GetSwImplPolicy();
                // STANDARD and QUEUED both pass. Every other value, NOTSET included, is reported.
                if (swImplPolicy != SwImplPolicyEnum.STANDARD && swImplPolicy != SwImplPolicyEnum.QUEUED)
                {
                    // The offered solution runs only when the user applies it, and then sets the
                    // argument to STANDARD through TrySetSwImplPolicy.
                    result.AddMessage(SoftwareSystemsMessages.OperationArgumentSwImplPolicyMessage(argumentDataPrototype, swImplPolicy.ToString()), new ResultInfo(argumentDataPrototype, this,
                        new[] { new Solution(string.Format(Resources.SolutionSetSwImplPolicyToXy, "Standard"), () =>
                        {
                            argumentDataPrototype.TrySetSwImplPolicy(SwImplPolicyEnum.STANDARD);
                        })}));
                }
            }
            else
            {
                // A wrong entity type is signalled by an exception rather than by an empty result.
                throw new Exceptions.ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            return result;
        }
    }
}
