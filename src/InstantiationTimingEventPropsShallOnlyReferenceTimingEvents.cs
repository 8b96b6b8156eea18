/*
 * Verifies that instantiation timing event properties refine only timing events. Execute rejects
 * any other entity type with an internal-error exception and follows the refined event instance
 * reference to its target event. It adds one message to the properties element when that target is
 * some other kind of event.
 */
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    using System;

    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
    using torneTec.SystemDesk.ValidationRulesBase;
    using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

    using DomainRules.SoftwareSystems.Messages;
    using DomainRules.SoftwareSystems.Properties;

    /// <summary>
    /// Checks rules related to <see cref="IInstantiationTimingEventProps" />.
    /// </summary>
    public class InstantiationTimingEventPropsShallOnlyReferenceTimingEvents : ValidationRuleNormalBase
    {
        /// <inheritdoc />
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Resources.RuleDescInstantiationTimingEventPropsOnlyTimingEvents;
        }

        /// <inheritdoc />
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();

            if (!(entity is IInstantiationTimingEventProps realEntity))
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            // A missing instance reference or an unset target both end the check here with no
            // message, so only a present target of the wrong kind is reported.
            if (realEntity.RefinedEventIref.Value?.TargetEventRef.Value != null)
            {
                // The type test is applied to the referenced event object itself, so any subtype
                // of timing event is accepted.
                if (!(realEntity.RefinedEventIref.Value.TargetEventRef.Value is ITimingEvent))
                {
                    result.AddMessage(SoftwareSystemsMessages.InstantiationTimingEventPropsOnlyTimingEventsMessage(realEntity), new ResultInfo(realEntity, this));
                }
            }

            return result;
        }
    }
}
