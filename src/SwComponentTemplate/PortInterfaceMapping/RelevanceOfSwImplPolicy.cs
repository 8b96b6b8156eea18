using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;
using System;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.PortInterfaceMapping
{
    /// <summary>
    /// The rule checks whether there are conflicting settings of attribute SwImplPolicy.
    /// SwImplPolicy of first and second DataPrototype must be equal if one of them is set to 'standard'.
    /// </summary>
    public class RelevanceOfSwImplPolicy : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initializes <see cref="RelevanceOfSwImplPolicy"/> by the specified type and rule attribute.<para/>
        /// This method is called internally by the validation process.
        /// </summary>
        /// <param name="type">The type of the validation rule (should be <c>typeof(RelevanceOfSwImplPolicy)</c>)</param>
        /// <param name="ruleAttribute">The corresponding attribute class</param>
        /// <param name="iIndex">The index of the validation rule (internal)</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            RuleDescription = Properties.Resources.RuleDescRelevanceOfSwImplPolicy;
        }
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult retVal = new ValidationRuleResult();
            // The hard cast throws for any other entity type, so this rule relies on being run
            // only on data prototype mappings.
            IDataPrototypeMapping dataPrototypeMapping = (IDataPrototypeMapping)entity;

            // Without both prototypes there is no pair of policies to compare, so the mapping
            // passes.
            if (dataPrototypeMapping.FirstDataPrototypeRef.Value == null ||
                dataPrototypeMapping.SecondDataPrototypeRef.Value == null)
            {
                // This rule is relevant for data prototype mappings which has first and second ref set.
                return retVal;
            }

            SwImplPolicyEnum firstValue = dataPrototypeMapping.FirstDataPrototypeRef.Value.GetSwImplPolicy();
            SwImplPolicyEnum secondValue = dataPrototypeMapping.SecondDataPrototypeRef.Value.GetSwImplPolicy();

            // A mismatch matters only when Standard is on at least one side. Standard against any
            // other policy is reported. Two differing policies that are both not Standard pass.
            if (firstValue == SwImplPolicyEnum.Standard || secondValue == SwImplPolicyEnum.Standard)
            {
                if (secondValue != firstValue)
                {
                    // The owner, both prototypes and both policy names go into the message so the
                    // conflicting pair can be located.
                    RawMessage message = SoftwareSystemsMessages.RelevanceOfSwImplPolicyErrorMsg(dataPrototypeMapping.Owner, dataPrototypeMapping.FirstDataPrototypeRef.Value,
                                                                                dataPrototypeMapping.SecondDataPrototypeRef.Value, firstValue.ToString(),
                                                                                secondValue.ToString(), dataPrototypeMapping);
                    retVal.AddMessage(message, new ResultInfo(dataPrototypeMapping, this));
                }
            }
            return retVal;
        }
    }
}
