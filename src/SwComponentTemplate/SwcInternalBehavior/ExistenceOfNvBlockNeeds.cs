/*
 * Validation rule that flags a service dependency whose service needs are NV block needs that
 * request some storage behaviour, but which has no assigned port in the "NvDataPort" role.
 * Initialize sets the rule description from resources after base initialization. Execute returns
 * an empty result for any entity that is not such a dependency.
 */
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior
{
    using torneTec.SystemDesk.ValidationRulesBase;
    using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
    using System;
    using System.Linq;
    using torneTec.SystemDesk.Core;
    using Properties = torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ServiceNeeds;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

    public class ExistenceOfNvBlockNeeds : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            base.RuleDescription = Properties.Resources.RuleDescriptionExistenceOfNvBlockNeeds;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult validationRuleResult = new ValidationRuleResult();
            if (entity is ISwcServiceDependency casted)
            {
                if (casted.ServiceNeeds.Value is INvBlockNeeds nvneeds)
                {
                    // Any one of cyclic, emergency, immediate or on-change storage set to true, or
                    // a cyclic writing period that has a value, counts as requesting storage; a
                    // flag that is false or has no value does not count.
                    if ((nvneeds.StoreCyclic.Value == true) || (nvneeds.StoreEmergency.Value == true) || (nvneeds.CyclicWritingPeriod.Value != null) || (nvneeds.StoreImmediate.Value == true) || (nvneeds.StoreOnChange.Value == true))
                    {
                        // All returns true on an empty sequence, so a dependency with no assigned
                        // ports at all is reported as well.
                        if (casted.AssignedPorts.All(x => x.Role.Value != "NvDataPort"))
                        {
                            RawMessage message = SoftwareSystemsMessages.ExistenceOfNvBlockNeedsMessage(casted);
                            validationRuleResult.AddMessage(message, new ResultInfo(casted, this));
                        }
                    }
                }
            }
            return validationRuleResult;
        }
    }
}
