using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
  /// <summary>
  /// This class implements the software system validation rule.<br/>
  /// EventThatIsTriggeringRunnableEntityWithWaitPointShallNotHaveModeDisablingDependencies<br/>
  /// If an <see cref="IRTEEvent"/> contains disabling modes, all triggered <see cref="IRunnableEntity"/> must not contain a wait point.
  /// Reference ID: A0001122
  /// </summary>
  public class EventThatIsTriggeringRunnableEntityWithWaitPointShallNotHaveModeDisablingDependencies : ValidationRuleNormalBase
  {
    /// <summary>
    /// Base initialization has to run before the description is set, because the description is
    /// only assigned after it.
    /// </summary>
    public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
    {
      base.Initialize(type, ruleAttribute, iIndex);

      RuleDescription = Properties.Resources.RuleDescriptionRunnableTriggeredByRTEEventWithDependenciesMustNotContainWaitPoints;
    }

    public override ValidationRuleResult Execute(IBaseElement entity)
    {
      ValidationRuleResult res = new ValidationRuleResult();
      IRTEEvent rteEvent = entity as IRTEEvent;
      if (rteEvent != null)
      {
        // Events without any disabled mode are skipped, so a runnable with wait points is only
        // reported when at least one disabling mode exists.
        if (rteEvent.DisabledModeIrefs.Count != 0)
        {
          // An unresolved start reference gives null here and counts as a pass, not as an error.
          IRunnableEntity re = rteEvent.StartOnEventRef.Value;

          if (re != null && re.WaitPoints.Count > 0)
          {
            // The finding is attached to the event, not the runnable, so a runnable started by
            // several such events is reported once per event.
            res.AddMessage(SoftwareSystemsMessages.RunnableTriggeredByRTEEventWithDependenciesMustNotContainWaitPointsMessage(rteEvent, re), new ResultInfo(rteEvent, this));
          }
        }
        // An empty result means the rule passed.
        return res;
      }
      // Should never be thrown, because the validation is only executed with correct entity type
      throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
    }
  }
}
