/*
 * Flags a variable data prototype owned by a sender-receiver interface when its implementation
 * policy is anything other than not set, standard, queued or measurement point. For each flagged
 * prototype it offers three fixes that set one of the accepted values. Initialize runs first to
 * set up the base rule and assign the description. Execute then handles one entity per call and
 * returns an empty result when the element passes or is out of scope. Passing anything other than
 * a variable data prototype makes Execute throw.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;
using System;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType
{
    public class SenderReceiverSwImplPolicy : ValidationRuleNormalBase
    {
        /// <summary>
        /// Base initialisation runs first, then the rule description is taken from the Resources2
        /// set, while the fix labels below come from the Resources set.
        /// </summary>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Properties.Resources2.SenderReceiverSwImplPolicy;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();

            if (entity is IVariableDataPrototype variableDataPrototype)
            {
                // A prototype whose owner is not a sender-receiver interface skips every check and
                // returns the empty result created above.
                if(variableDataPrototype.Owner is DomainModel.AUTOSAR.SWComponentTemplate.PortInterface.ISenderReceiverInterface)
                {
                    SwImplPolicyEnum swImplPolicy = variableDataPrototype.GetSwImplPolicy();
                    switch (swImplPolicy)
                    {
                        case SwImplPolicyEnum.NOTSET:
                        // Not set and standard fall through together and pass without a message.
                        case SwImplPolicyEnum.STANDARD:
                            {
                                break;
                            }
                        default:
                            {
                                // Queued and measurement point also reach the default branch but
                                // are accepted here, so only the remaining values, such as CONST
                                // or FIXED, produce the message.
                                if (swImplPolicy != SwImplPolicyEnum.QUEUED && swImplPolicy != SwImplPolicyEnum.MEASUREMENT_POINT)
                                {
                                    // Each Solution pairs a label from the shared format string
                                    // with a lambda that captures the prototype; the lambdas run
                                    // only when a fix is applied, not during Execute.
                                    result.AddMessage(SoftwareSystemsMessages.SenderReceiverSwImplPolicyMessage(variableDataPrototype), new ResultInfo(variableDataPrototype, this,
                                        new Solution(string.Format(Properties.Resources.SolutionSetSwImplPolicyToXy, "Standard"),
                                            () =>
                                            {
                                                variableDataPrototype.TrySetSwImplPolicy(SwImplPolicyEnum.STANDARD);
                                            }),
                                        new Solution(string.Format(Properties.Resources.SolutionSetSwImplPolicyToXy, "Queued"),
                                            () =>
                                            {
                                                variableDataPrototype.TrySetSwImplPolicy(SwImplPolicyEnum.QUEUED);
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
            }
            else
            {
                // A wrong entity type is raised as an internal error instead of being reported as
                // a finding, so only variable data prototypes may be passed to this rule.
                throw new ValidationRulesBase.Exceptions.ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }
            return result;
        }
    }
}
