/*
 * Flags an RTE event whose started runnable lives in a different internal behavior than the event
 * itself. Entities that are not RTE events raise an internal error. An event with no runnable
 * reference passes with an empty result. Both owners are compared by reference after each is cast
 * to an internal behavior.
 */
using System;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
  /// <summary>
  /// Defines the <see cref="ValidationRuleReferencedRunnableMustBeInSameInternalBehavior" />.
  /// </summary>
  public class ValidationRuleReferencedRunnableMustBeInSameInternalBehavior : ValidationRuleNormalBase
  {
    #region Protected Methods

    /// <summary>
    /// Base initialization runs first, then the description is set from the shared resource set.
    /// </summary>
    public override void Initialize(Type type,
                                    IValidationRuleAttribute ruleAttribute,
                                    int iIndex)
    {
      base.Initialize(type, ruleAttribute, iIndex);
      RuleDescription = Properties.Resources.RuleDescriptionValidationRuleReferencedRunnableMustBeInSameInternalBehavior;
    }

    #endregion Protected Methods

    #region Public Methods

    /// <summary>
    /// Executes the entity.
    /// </summary>
    /// <param name="entity">The entity<see cref="IBaseElement"/>.</param>
    /// <returns>The <see cref="ValidationRuleResult"/>.</returns>
    public override ValidationRuleResult Execute(IBaseElement entity)
    {
      ValidationRuleResult ruleResult = new ValidationRuleResult();

      IRTEEvent iRTEEvent = entity as IRTEEvent;
      if (iRTEEvent != null)
      {
        if (iRTEEvent.StartOnEventRef.Value != null)
        {
          IRunnableEntity startOnEventRef = iRTEEvent.StartOnEventRef.Value;
          // An owner that is not an internal behavior becomes null here. Two such owners compare
          // equal and pass, while one null and one behavior are reported.
          ISwcInternalBehavior iSwcInternalBehavior = iRTEEvent.Owner as ISwcInternalBehavior;
          ISwcInternalBehavior startOnEventRefInternalBehavior = startOnEventRef.Owner as ISwcInternalBehavior;

          // Example: an event in behavior A that starts a runnable in behavior A passes. If the
          // runnable is in behavior B, one message is produced.
          if (iSwcInternalBehavior != startOnEventRefInternalBehavior)
          {
            // The message names both raw owners, not the cast results, together with the event and
            // the runnable. The finding is attached to the event.
            ruleResult.AddMessage(SoftwareSystemsMessages.ValidationRuleReferencedRunnableMustBeInSameInternalBehaviorMessage(iRTEEvent.Owner, iRTEEvent, startOnEventRef.Owner, startOnEventRef),
                                  new ResultInfo(iRTEEvent, this));
          }
        }
      }
      else
      {
        throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
      }

      return ruleResult;
    }
    #endregion Public Methods
  }
}
