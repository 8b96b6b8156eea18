/*
 * Checks the implementation policy of parameters held in a software component's internal behavior
 * as constant memory. Parameters with Standard, None, Const or Fixed pass. Any other policy is
 * reported together with three quick fixes that set it to Standard, Const or Fixed. Entities that
 * are not such parameters, or are not listed in the owner's constant memories, give an empty
 * result instead of an exception.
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
    public class ConstantMemoryParameterSwImplPolicy : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Properties.Resources2.ConstantMemoryParameterSwImplPolicy;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();

            IParameterDataPrototype casted = entity as IParameterDataPrototype;
            // The owner is read before the cast is checked. A parameter only qualifies if its
            // owner is an internal behavior whose constant memories list contains it.
            ISwcInternalBehavior owner = entity.Owner as ISwcInternalBehavior;

            if (casted != null && owner != null && owner.ConstantMemorys.Contains(casted))
            {
                SwImplPolicyEnum swImplPolicy = casted.GetSwImplPolicy();

                switch (swImplPolicy)
                {
                    case SwImplPolicyEnum.Standard:
                    case SwImplPolicyEnum.None:
                        break;
                    // Const and Fixed reach this branch but are excluded here, so together with
                    // the cases above, four policies are accepted.
                    default:
                        if (swImplPolicy != SwImplPolicyEnum.Const && swImplPolicy != SwImplPolicyEnum.Fixed)
                        {
                            // Each Solution wraps a lambda over the captured parameter.
                            // TrySetSwImplPolicy runs only when that fix is applied, not while the
                            // rule executes.
                            result.AddMessage(SoftwareSystemsMessages.ConstantMemoryParameterSwImplPolicyMessage(casted, swImplPolicy.ToString())
                                ,new ResultInfo(casted,this,
                                new Solution(string.Format(Resources.SolutionSetSwImplPolicyToXy,"Standard"),() => casted.TrySetSwImplPolicy(SwImplPolicyEnum.Standard)),
                                new Solution(string.Format(Resources.SolutionSetSwImplPolicyToXy, "Const"), () => casted.TrySetSwImplPolicy(SwImplPolicyEnum.Const)),
                                new Solution(string.Format(Resources.SolutionSetSwImplPolicyToXy, "Fixed"), () => casted.TrySetSwImplPolicy(SwImplPolicyEnum.Fixed)))
                            );
                        }
                        break;
                }

            }
            return result;
        }
    }
}
