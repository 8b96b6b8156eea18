using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
  /// <summary>
  /// This class implements the software system validation rule.<br/>
  /// ValueOfMinimumStartIntervalForRunnableEntityTriggeredByInitEvent<br/>
  /// In case a <see cref="IRunnableEntity"/> is triggered by a <see cref="IInitEvent"/>, the <see cref="IExecutableEntity.MinimumStartInterval"/> has to be 0
  /// Reference ID: A0001069
  /// </summary>
  public class ValueOfMinimumStartIntervalForRunnableEntityTriggeredByInitEvent : ValidationRuleNormalBase
  {
    public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
    {
      base.Initialize(type, ruleAttribute, iIndex);

      RuleDescription = Properties.Resources.RuleDescRunnableStartIntervalMustSetZero;
    }

    public override ValidationRuleResult Execute(IBaseElement entity)
    {
      ValidationRuleResult res = new ValidationRuleResult();
      // The rule only handles init events; any other type falls through to the exception below.
      IInitEvent initEvent = entity as IInitEvent;
      if (initEvent != null)
      {
        IRunnableEntity runnableEntity = initEvent.StartOnEventRef.Value;
        // Any nonzero interval is reported, and an unresolved start reference passes.
        if (runnableEntity != null && runnableEntity.MinimumStartInterval.Value != 0)
        {
          // The attached solution changes the runnable, not the event, and sets the interval to 0
          // only when the user applies it. The lambda captures the runnable found here.
          res.AddMessage(SoftwareSystemsMessages.RunnableMinStartIntervalMustSetZeroMessage(initEvent, runnableEntity), new ResultInfo(initEvent, this, new Solution(Properties.Resources.SolutionSetMinimumStartIntervalTo0, () => runnableEntity.MinimumStartInterval.Set(0))));
        }
        // An empty result means the rule passed.
        return res;
      }
      // Should never be thrown, because the validation is only executed with correct entity type
      throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
    }
  }
}
