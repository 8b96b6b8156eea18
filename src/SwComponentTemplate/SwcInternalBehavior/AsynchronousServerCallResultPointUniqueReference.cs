/*
 * Ensures that each asynchronous server call result point is the event source of at most one
 * asynchronous-server-call-returns event. It goes two ownership levels up from the result point to
 * reach the internal behavior. It scans that behavior's events for returns events that point back
 * at this result point. When two or more are found, it reports one root message with a child
 * message for each such event.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;


namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior
{
    public class AsynchronousServerCallResultPointUniqueReference : ValidationRuleNormalBase
    {
        #region Public methods

        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources.RuleDescriptionAsynchronousServerCallResultPointUniqueReference;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult validationRuleResult = new ValidationRuleResult();

            if (entity is not IAsynchronousServerCallResultPoint checkedEntity)
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            // If the grandparent owner is not an internal behavior, the point cannot be matched to
            // an event list and the result stays empty.
            if ((((IBaseElement)checkedEntity).Owner.Owner is not ISwcInternalBehavior swcInternalBehavior))
            {
                return validationRuleResult;
            }

            List<IAsynchronousServerCallReturnsEvent> returnEvents = new List<IAsynchronousServerCallReturnsEvent>();

            // Only returns events are considered; other event kinds in the same behavior are
            // ignored.
            foreach (IAsynchronousServerCallReturnsEvent asynchronousServerCallReturnEvent in (swcInternalBehavior.Events).OfType<IAsynchronousServerCallReturnsEvent>())
            {
                // Matching is by reference to the checked result point, not by name.
                if (asynchronousServerCallReturnEvent.EventSourceRef.Value == checkedEntity)
                {
                    returnEvents.Add(asynchronousServerCallReturnEvent);
                }
            }

            // Zero or one referencing event is valid; with three, for example, one root message
            // gets three children.
            if (returnEvents.Count > 1)
            {
                // The root message names the point's direct owner as well as the point itself.
                var message = SoftwareSystemsMessages.AsynchronousServerCallResultPointUniqueReferenceRootMessage(((IBaseElement)checkedEntity).Owner, checkedEntity);
                foreach (var eventReference in returnEvents)
                {
                    message.AddChild(SoftwareSystemsMessages.AsynchronousServerCallResultPointUniqueReferenceChildMessage(eventReference));
                }

                // The message is attached to the result point rather than to any of the events,
                // and no solution is offered.
                validationRuleResult.AddMessage(message, new ResultInfo((IBaseElement)checkedEntity, (ValidationRuleBase)this));
            }

            return validationRuleResult;
        }

        #endregion // Public Methods
    }
}
