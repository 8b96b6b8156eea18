/*
 * Flags NVRAM block needs that carry a cyclic writing period while store-cyclic is not true, and
 * offers two ways to resolve it. Execute picks one of two message variants depending on whether
 * the owner is an NV block descriptor. It then attaches the solutions built by CreateSoluton to
 * the result. Each solution's delegate captures the checked element and changes it only when
 * invoked, not during validation. Entities of other types return an empty result rather than an
 * error.
 */
using System;
using System.Collections.Generic;

using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ServiceNeeds;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.NvBlockComponent;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using Resources = torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties.Resources;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ServiceNeeds
{
/// The element NvBlockNeeds.cyclicWritingPeriod is not allowed to exist if the element NvBlockNeeds.storeCyclic is false.
    public class ExistenceOfNvBlockNeedsCyclicWritingPeriod : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initialize the rule.
        /// </summary>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Resources.RuleDescriptionExistenceOfNvBlockNeedsCyclicWritingPeriod;
        }

        /// <summary>
        /// Execute the rule.
        /// </summary>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult vrResult = new ValidationRuleResult();

            INvBlockNeeds blockNeeds = entity as INvBlockNeeds;
            if (blockNeeds == null)
            {
                return vrResult;
            }

            // StoreCyclic is compared with != true, so an unset value counts like false: a period
            // of 10 with StoreCyclic unset is reported, while a missing period is never reported.
            if (blockNeeds.CyclicWritingPeriod.Value != null && blockNeeds.StoreCyclic.Value != true)
            {
                RawMessage msg;
                // The owner's type selects only the message wording; both branches report the same
                // condition and offer the same solutions.
                if (blockNeeds.Owner is INvBlockDescriptor)
                {
                    msg = SoftwareSystemsMessages.NvBlockCyclicWritingPeriodMessage(blockNeeds.Owner);
                }
                else
                {
                    msg = SoftwareSystemsMessages.NvBlockCyclicWritingPeriodMessage1(blockNeeds.Owner);
                }                

                // Both solutions are passed with the ResultInfo, and neither lambda runs until a
                // solution is chosen.
                var solutions = CreateSoluton(blockNeeds);
                vrResult.AddMessage(msg, new ResultInfo(blockNeeds, this, solutions.ToArray()));
            }
            
            return vrResult;
        }

        List<Solution> CreateSoluton(INvBlockNeeds blockNeeds)
        {
            return new List<Solution>
            {
                new Solution(Resources.SolutionTextStoreCyclicTrue, () => SetStoreCyclic(blockNeeds)),
                new Solution(Resources.SolutionTextDisableStoreCyclic, () => SetCycWritingPeriodToNull(blockNeeds))
            };
        }
        
        void SetStoreCyclic(INvBlockNeeds blockNeeds)
        {
            // Makes the existing period valid by switching cyclic storage on.
            blockNeeds.StoreCyclic.Set(true);
        }
        void SetCycWritingPeriodToNull(INvBlockNeeds blockNeeds)
        {
            // Resolves the other way by removing the period and leaving StoreCyclic as it is.
            blockNeeds.CyclicWritingPeriod.TrySet(null);
        }
    }
}
