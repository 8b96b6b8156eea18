/*
 * Checks the implementation policy of a service argument and reports any value other than
 * standard, not set or const, with fixes that set the policy to standard or const. The policy is
 * read only from the first variant of the argument's data-def properties. An argument with no
 * properties, or with an empty variant list, counts as not set and passes. Execute throws when
 * given anything other than a service argument.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.AUTOSARExplorer;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;
using System;
using System.Linq;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType
{
    public class SwServiceArgSwImplPolicy : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Properties.Resources2.SwServiceArgSwImplPolicy;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();


            if (entity is ISwServiceArg serviceArg)
            {
                SwImplPolicyEnum swImplPolicy = SwImplPolicyEnum.NOTSET;
                // The count check keeps First from throwing on an empty list; when there are
                // several variants, only the first one is read.
                if (serviceArg.SwDataDefProps.Value != null && serviceArg.SwDataDefProps.Value.SwDataDefPropsVariants.Count > 0)
                {
                    swImplPolicy = serviceArg.SwDataDefProps.Value.SwDataDefPropsVariants.First().SwImplPolicy.Value;
                }

                switch (swImplPolicy)
                {
                    case SwImplPolicyEnum.STANDARD:
                    case SwImplPolicyEnum.NOTSET:
                    case SwImplPolicyEnum.CONST:
                        break;
                    // For example a QUEUED argument lands here and is reported with its policy
                    // name as text in the message.
                    default:
                        // The fixes write through GetSwDataDefProps on the argument seen as
                        // IHasSwDataDefProps; if that call returns null, the null-conditional
                        // turns the fix into a no-op.
                        result.AddMessage(SoftwareSystemsMessages.SwServiceArgSwImplPolicyMessage(serviceArg, swImplPolicy.ToString()), new ResultInfo(serviceArg, this,
                            new Solution(string.Format(Properties.Resources.SolutionSetSwImplPolicyToXy, "Standard"),
                                () =>
                                {
                                    ((IHasSwDataDefProps)serviceArg).GetSwDataDefProps()?.SwImplPolicy.Set(SwImplPolicyEnum.STANDARD);
                                }),
                            new Solution(string.Format(Properties.Resources.SolutionSetSwImplPolicyToXy, "Const"),
                                () =>
                                {
                                    ((IHasSwDataDefProps)serviceArg).GetSwDataDefProps()?.SwImplPolicy.Set(SwImplPolicyEnum.CONST);
                                })
                            )
                         );
                        break;
                }
            }
            else
            {
                // A wrong entity type is raised as an internal error, not reported as a finding.
                throw new ValidationRulesBase.Exceptions.ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }
            return result;
        }
    }
}
