/*
 * Flags a port API option that enables take-address while its owning internal behavior supports
 * multiple instantiation. It reports only when both flags are true, and the report offers two
 * solutions that each clear one flag. An entity that is not a port API option raises an internal
 * error.
 */
using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// RuleDescription is in the resource and depends on the current culture
    /// </summary>
    public class PortAPIOptionEnableTakeAddressIsRestrictedToSingleInstantiation : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            // Loading RuleDescription from resource depending on the current culture
            this.RuleDescription = Properties.Resources.RuleDescriptionPortApiTakeAdressDefinitionWithSupportMultipleInstantiationSpecification;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var validationResult = new ValidationRuleResult();
            var portApiOption = entity as IPortAPIOption;
            if (portApiOption is not null)
            {
                IBaseElement owner = portApiOption.Owner;
                // The pattern match tests the owner and binds it in one step, so an option whose
                // owner is not an internal behavior is never reported. Both flags must compare
                // equal to true, so any other value of either flag gives no message.
                if (owner is ISwcInternalBehavior swcInternalBehavior && swcInternalBehavior.SupportsMultipleInstantiation.Value == true && portApiOption.EnableTakeAddress.Value == true)
                {
                    // Each Solution pairs a resource text with a lambda that captures
                    // portApiOption or swcInternalBehavior and sets one flag to false when chosen.
                    // Either one on its own removes the conflict.
                    validationResult.AddMessage(
                        SoftwareSystemsMessages.EnableTakeAddressOfPortApiOptionsOnlyAllowedWhenSupportMultipleInstantiationFalseMessage(entity),
                        new ResultInfo(entity, this, new Solution[] {
                            new Solution(Properties.Resources.SolutionDisableTakeAddress, () => { portApiOption.EnableTakeAddress.Set(false); }),
                            new Solution(Properties.Resources.SolutionDisableMultipleInstantiation, () => { swcInternalBehavior.SupportsMultipleInstantiation.Set(false); })
                        }));
                }
            }

            // The type check comes after the rule logic. The block above runs only for a non-null
            // option, so a wrong entity type reaches this throw without any message being added.
            if (portApiOption is null)
            {
                throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            return validationResult;
        }
    }
}
