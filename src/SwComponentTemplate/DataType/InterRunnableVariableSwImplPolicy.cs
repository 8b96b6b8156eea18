/*
 * Checks the implementation policy of variables that a software component's internal behavior
 * lists as implicit or explicit inter-runnable variables. Only Standard and None are allowed. Any
 * other policy is reported with a single quick fix that sets it to Standard. Entities of another
 * type, or not listed in either collection of their owner, give an empty result.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;
using System.Linq;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType
{
    public class InterRunnableVariableSwImplPolicy : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Properties.Resources2.InterRunnableVariableSwImplPolicy;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();

            IVariableDataPrototype casted = entity as IVariableDataPrototype;
            ISwcInternalBehavior owner = entity.Owner as ISwcInternalBehavior;

            // Membership in either the implicit or the explicit list is enough. A variable owned
            // by an internal behavior but in neither list is not checked.
            if (casted != null && owner != null && (owner.ImplicitInterRunnableVariables.Contains(casted) || owner.ExplicitInterRunnableVariables.Contains(casted)))
            {
                SwImplPolicyEnum swImplPolicy = casted.GetSwImplPolicy();

                // Unlike the parameter rules, Const and Fixed are not accepted here.
                if (swImplPolicy != SwImplPolicyEnum.Standard && swImplPolicy != SwImplPolicyEnum.None)
                {
                    // The fix lambda captures the variable and sets the policy only when the fix
                    // is applied.
                    result.AddMessage(SoftwareSystemsMessages.InterRunnableVariableSwImplPolicyMessage(casted, swImplPolicy.ToString()),
                        new ResultInfo(casted, this,
                        new Solution(string.Format(Resources.SolutionSetSwImplPolicyToXy, "Standard"), () => casted.TrySetSwImplPolicy(SwImplPolicyEnum.Standard)))
                    );
                }
            }
            return result;
        }
    }
}
