/*
 * Checks the implementation policy of parameter data prototypes whose direct owner is a parameter
 * interface. Standard, None, Const and Fixed pass, and any other policy is reported with quick
 * fixes for Standard, Const and Fixed. Non-parameter entities throw an internal error. A parameter
 * with any other kind of owner passes silently, and no membership list of the owner is consulted.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType
{
    public class InterfaceParameterSwImplPolicy : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Properties.Resources2.InterfaceParameterSwImplPolicy;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();

            IParameterDataPrototype casted = entity as IParameterDataPrototype;
            IParameterInterface owner = entity.Owner as IParameterInterface;

            if (casted != null)
            {
                // A parameter outside a parameter interface is not an error for this rule. It
                // simply yields an empty result.
                if(owner != null)
                {
                    SwImplPolicyEnum swImplPolicy = casted.GetSwImplPolicy();

                    switch (swImplPolicy)
                    {
                        case SwImplPolicyEnum.Standard:
                        case SwImplPolicyEnum.None:
                            break;
                        default:
                            // The default branch still sees Const and Fixed, so this test excludes
                            // them. Only the remaining policies produce a message.
                            if (swImplPolicy != SwImplPolicyEnum.Const && swImplPolicy != SwImplPolicyEnum.Fixed)
                            {
                                // The three solutions mirror the accepted non-default policies,
                                // and each sets the captured parameter's policy when chosen.
                                result.AddMessage(SoftwareSystemsMessages.InterfaceParameterSwImplPolicyMessage(casted, swImplPolicy.ToString()),
                                    new ResultInfo(casted, this,
                                    new Solution(string.Format(Resources.SolutionSetSwImplPolicyToXy, "Standard"), () => casted.TrySetSwImplPolicy(SwImplPolicyEnum.Standard)),
                                    new Solution(string.Format(Resources.SolutionSetSwImplPolicyToXy, "Const"), () => casted.TrySetSwImplPolicy(SwImplPolicyEnum.Const)),
                                    new Solution(string.Format(Resources.SolutionSetSwImplPolicyToXy, "Fixed"), () => casted.TrySetSwImplPolicy(SwImplPolicyEnum.Fixed)))
                                );
                            }
                            break;
                    }
                }
            }
            else
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

           
            return result;
        }
    }
}
