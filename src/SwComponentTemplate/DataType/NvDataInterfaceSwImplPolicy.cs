/*
 * Flags a variable data prototype owned by an NV data interface whose implementation policy is
 * neither STANDARD nor QUEUED, and offers a solution that sets it to STANDARD. Prototypes owned by
 * anything else pass without messages, while an entity that is not a variable data prototype is
 * treated as an internal error.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using Exceptions = torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType
{
    /// <summary>
    /// Verifies the SwImplPolicy of NvDataInterface VariableDataPrototypes.
    /// </summary>
    /// <seealso cref="torneTec.SystemDesk.ValidationRulesBase.ValidationRuleNormalBase" />
    public class NvDataInterfaceSwImplPolicy : ValidationRuleNormalBase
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
            RuleDescription = Resources2.NvDataInterfaceSwImplPolicy;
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
            var variableDataPrototype = entity as IVariableDataPrototype;

            if (variableDataPrototype != null)
            {
                // Only the direct owner is tested; a prototype owned by any other element yields
                // an empty result.
                var nvDataInterface = variableDataPrototype.Owner as INvDataInterface;
                if (nvDataInterface != null)
                {
                    var swImplPolicy = variableDataPrototype.GetSwImplPolicy();
                    // Both STANDARD and QUEUED pass, so only the remaining enum values raise a
                    // message; the value's enum name is placed in the message text.
                    if (swImplPolicy != SwImplPolicyEnum.STANDARD && swImplPolicy != SwImplPolicyEnum.QUEUED)
                    {
                        // The solution label fills the resource placeholder with "Standard", and
                        // the lambda captures this prototype so the fix targets it when applied
                        // later.
                        result.AddMessage(SoftwareSystemsMessages.NvDataInterfaceSwImplPolicyMessage(variableDataPrototype, swImplPolicy.ToString()), new ResultInfo(variableDataPrototype, this,
                            new []{ new Solution(string.Format(Resources.SolutionSetSwImplPolicyToXy, "Standard"), () =>
                            {
                                // The lambda runs only when the solution is chosen, not during
                                // Execute, so validating alone does not modify the model.
                                variableDataPrototype.TrySetSwImplPolicy(SwImplPolicyEnum.STANDARD);
                            })}));
                    }
                }
            }
            else
            {
                // Unlike a non-matching owner, a wrong entity kind is thrown as an internal error
                // rather than reported as a message.
                throw new Exceptions.ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            return result;
        }
    }
}
