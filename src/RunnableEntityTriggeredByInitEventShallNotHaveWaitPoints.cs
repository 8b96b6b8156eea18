using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
  /// <summary>
  /// This class implements the software system validation rule.<br/>
  /// RunnableEntityTriggeredByInitEventShallNotHaveWaitPoints<br/>
  /// If an <see cref="IRunnableEntity"/> is triggered by an <see cref="IInitEvent"/>, the <see cref="IRunnableEntity"/> shall not contain a <see cref="IWaitPoint"/>.
  /// Reference ID: A0001072
  /// </summary>
  public class RunnableEntityTriggeredByInitEventShallNotHaveWaitPoints : ValidationRuleNormalBase
  {
    public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
    {
      base.Initialize(type, ruleAttribute, iIndex);

      RuleDescription = Properties.Resources.RuleDescRunnableTriggeredInitEventNoWaitPoints;
    }

    public override ValidationRuleResult Execute(IBaseElement entity)
    {
      ValidationRuleResult res = new ValidationRuleResult();
      // The rule only handles init events; any other type falls through to the exception below.
      IInitEvent initEvent = entity as IInitEvent;
      if (initEvent != null)
      {
        IRunnableEntity runnableEntity = initEvent.StartOnEventRef.Value;
        // An unresolved start reference passes, so only a resolved runnable with at least one wait
        // point is reported.
        if (runnableEntity != null && runnableEntity.WaitPoints.Count > 0)
        {
          // The finding is attached to the init event, so each triggering init event yields its
          // own message.
          res.AddMessage(SoftwareSystemsMessages.RunnableTriggeredInitEventNoWaitPointsMessage(initEvent, runnableEntity), new ResultInfo(initEvent, this));
        }
        // An empty result means the rule passed.
        return res;
      }
      // Should never be thrown, because the validation is only executed with correct entity type
      throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
    }
  }
}
