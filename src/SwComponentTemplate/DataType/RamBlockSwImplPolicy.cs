using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.NvBlockComponent;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using Exceptions = torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType
{
    /// <summary>
    /// The rule validates if the SwImplPolicy of an RamBlock is STANDARD; STANDARD is the default value.
    /// </summary>
    /// <seealso cref="torneTec.SystemDesk.ValidationRulesBase.ValidationRuleNormalBase" />
    public class RamBlockSwImplPolicy : ValidationRuleNormalBase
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
            RuleDescription = Resources2.RamBlockSwImplPolicy;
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
            // The owner is read before the type test, so entity itself must not be null.
            var nvBlockDescriptor = entity.Owner as INvBlockDescriptor;

            if (variableDataPrototype != null)
            {
                // Only the prototype that is the descriptor's RamBlock is checked. Any other
                // variable prototype, including one not owned by a descriptor, yields an empty
                // result. The comparison is by reference.
                if (nvBlockDescriptor != null && nvBlockDescriptor.RamBlock.Value == variableDataPrototype)
                {
                    var swImplPolicy = nvBlockDescriptor.RamBlock.Value.GetSwImplPolicy();
                    // STANDARD and QUEUED pass. NOTSET and every other value are reported.
                    if (swImplPolicy != SwImplPolicyEnum.STANDARD && swImplPolicy != SwImplPolicyEnum.QUEUED)
                    {
                        // The solution lambda captures the prototype and sets STANDARD only when
                        // applied.
                        result.AddMessage(SoftwareSystemsMessages.RamBlockSwImplPolicyMessage(variableDataPrototype, swImplPolicy.ToString()), new ResultInfo(variableDataPrototype, this,
                            new[] { new Solution(string.Format(Resources.SolutionSetSwImplPolicyToXy, "Standard"), () =>
                            {
                                variableDataPrototype.TrySetSwImplPolicy(SwImplPolicyEnum.STANDARD);
                            })}));
                    }
                }
            }
            else
            {
                throw new Exceptions.ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            return result;
        }
    }
}
