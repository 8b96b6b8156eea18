/*
 * Reports init events that carry mode-disabling dependencies and offers a fix that removes them;
 * entities that are not init events cause an internal-error exception.
 */
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    using System;

    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
    using torneTec.SystemDesk.ValidationRulesBase;
    using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

    using DomainRules.SoftwareSystems.Messages;
    using DomainRules.SoftwareSystems.Properties;

    /// <summary>
    /// Checks related to init events (InitEvent).
    /// </summary>
    public class NoModeDisablingForInitEvents : ValidationRuleNormalBase
    {
        /// <inheritdoc />
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Resources.RuleDescInitEventMustNotModeDisablings;
        }

        /// <inheritdoc />
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();

            if (!(entity is IInitEvent realEntity))
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            // A single disabled-mode reference is enough to report, and the message is added once
            // regardless of how many references there are.
            if (realEntity.DisabledModeIrefs.Count >= 1)
            {
                // The attached solution captures the event and, only when it is applied, clears
                // every disabled-mode reference at once, so a new run of this rule on the same
                // event finds none.
                result.AddMessage(SoftwareSystemsMessages.NoModeDisablingInitEventsMessage(realEntity), new ResultInfo(realEntity, this, new Solution(Resources.SolutionDeleteAllModeDisablingDependencies, () => realEntity.DisabledModeIrefs.Clear())));
            }

            return result;
        }
    }
}
