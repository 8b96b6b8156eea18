/*
 * Checks variable data prototypes listed in the typed per-instance memory collection of their
 * owning internal behavior. Accepted policies are not set, standard and measurement point. Any
 * other value is reported with fixes that set it to standard or measurement point. An element that
 * is not a variable data prototype, whose owner is not an internal behavior, or that is not in
 * that collection gets an empty result without an exception. The message receives the current
 * policy name as text.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.AUTOSARExplorer;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;
using System;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType
{
    public class TypedPerInstanceMemorySwImplPolicy : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Properties.Resources2.TypedPerInstanceMemorySwImplPolicy;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();
            // Both as casts yield null instead of throwing, which lets the single condition below
            // filter out every out-of-scope element.
            IVariableDataPrototype variableDataPrototype = entity as IVariableDataPrototype;
            ISwcInternalBehavior owner = entity.Owner as ISwcInternalBehavior;

            // Membership in ArTypedPerInstanceMemorys decides the scope, so a prototype held only
            // in the owner's static memory list returns an empty result here.
            if (variableDataPrototype != null && owner != null && owner.ArTypedPerInstanceMemorys.Contains(variableDataPrototype))
            {
                SwImplPolicyEnum swImplPolicy = variableDataPrototype.GetSwImplPolicy();
                switch (swImplPolicy)
                {
                    case SwImplPolicyEnum.NOTSET:
                    case SwImplPolicyEnum.STANDARD:
                        {
                            break;
                        }
                    default:
                        {
                            // QUEUED, CONST and FIXED reach the message, while MEASUREMENT_POINT
                            // reaches the default branch but is accepted.
                            if (swImplPolicy != SwImplPolicyEnum.MEASUREMENT_POINT)
                            {
                                // The fix lambdas capture the prototype and run only when one is
                                // applied; queued is not offered because it is rejected for this
                                // memory kind.
                                result.AddMessage(SoftwareSystemsMessages.TypedPerInstanceMemorySwImplPolicyMessage(variableDataPrototype, swImplPolicy.ToString()), new ResultInfo(variableDataPrototype, this,
                                        new Solution(string.Format(Properties.Resources.SolutionSetSwImplPolicyToXy, "Standard"),
                                                () =>
                                                {
                                                    variableDataPrototype.TrySetSwImplPolicy(SwImplPolicyEnum.STANDARD);
                                                }),
                                             new Solution(string.Format(Properties.Resources.SolutionSetSwImplPolicyToXy, "MeasurementPoint"),
                                                    () =>
                                                    {
                                                        variableDataPrototype.TrySetSwImplPolicy(SwImplPolicyEnum.MEASUREMENT_POINT);
                                                    })
                                              )
                                );
                            }
                            break;
                        }
                }
            }
            // An empty result covers both a passing element and an out-of-scope one, so the two
            // cannot be told apart from the result alone.
            return result;
        }
    }
}
