using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
  /// <summary>
  /// This class implements the software system validation rule.<br/>
  /// RunnableEntityWithWaitPointShallNotBeTriggeredBySwcModeSwitchEvent<br/>
  /// If an <see cref="ISwcModeSwitchEvent"/> is triggering an <see cref="IRunnableEntity"/>, the <see cref="IRunnableEntity"/> must not contain any <see cref="IWaitPoint"/>.
  /// Reference ID: A0001070
  /// </summary>
  public class RunnableEntityWithWaitPointShallNotBeTriggeredBySwcModeSwitchEvent : ValidationRuleNormalBase
  {
    public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
    {
      base.Initialize(type, ruleAttribute, iIndex);

      RuleDescription = Properties.Resources.RuleDescriptionRunnableTriggeredBySwcModeSwitchEventMustNotContainWaitPoints;
    }

    public override ValidationRuleResult Execute(IBaseElement entity)
    {
      ValidationRuleResult res = new ValidationRuleResult();
      // The rule only handles mode switch events; any other type falls through to the exception
      // below.
      ISwcModeSwitchEvent swcModeSwitchEvent = entity as ISwcModeSwitchEvent;
      if (swcModeSwitchEvent != null)
      {
        IRunnableEntity re = swcModeSwitchEvent.StartOnEventRef.Value;
        // An unresolved start reference passes, so only a resolved runnable with at least one wait
        // point is reported.
        if (re != null && re.WaitPoints.Count > 0)
        {
          // The finding is attached to the event, so a runnable started by several mode switch
          // events is reported once per event.
          res.AddMessage(SoftwareSystemsMessages.RunnableTriggeredBySwcModeSwitchEventMustNotContainWaitPointsMessage(swcModeSwitchEvent, re), new ResultInfo(swcModeSwitchEvent, this));
        }
        // An empty result means the rule passed.
        return res;
      }
      // Should never be thrown, because the validation is only executed with correct entity type
      throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
    }
  }
}
