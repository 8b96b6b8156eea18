/*
 * Reports RTE events that are data write completed events or mode manager error events, which this
 * rule treats as not supported by RTE generation. Every other event kind passes with an empty
 * result.
 */
using System;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior
{
    public class RTEEventTypeNotSupportedByRTEGeneration
        : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Properties.Resources.RuleDescriptionRTEEventTypeNotSupportedByRTEGeneration;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();

            if (!(entity is IRTEEvent rteEvent))
            {
                throw new ValidationRulesInternalErrorException(
                    Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            // The type tests also match subtypes of either interface. The message is given the
            // event's owner as well as the event itself.
            if (rteEvent is IDataWriteCompletedEvent || rteEvent is ISwcModeManagerErrorEvent)
            {
                result.AddMessage(
                    SoftwareSystemsMessages.RTEEventTypeNotSupportedByRTEGenerationMessage(rteEvent.Owner,
                        rteEvent),
                    new ResultInfo(rteEvent, this));
            }

            return result;
        }
    }
}
