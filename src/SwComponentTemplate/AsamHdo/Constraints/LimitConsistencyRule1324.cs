/*
 * Validation rule that checks the physical and the internal constraints of a data constraint rule,
 * each through HasValidLimits. A constraint set that is absent is not checked. The two checks are
 * independent, so one entity can yield zero, one or two messages. Messages and their result info
 * point to the rule's Owner rather than to the rule itself.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Constraints;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;


namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.AsamHdo.Constraints 
{
  /// <summary>
  /// Rule 1324 Limit consistency. 
  /// </summary>
  public class LimitConsistency: ValidationRuleNormalBase 
  {
    public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex) 
    {
      base.Initialize(type, ruleAttribute, iIndex);

      RuleDescription = Resources2.LimitConsistency;
    }

    public override ValidationRuleResult Execute(IBaseElement entity) 
    {
      var ruleResult = new ValidationRuleResult();
      var casted = entity as IDataConstrRule;
      if (casted != null) 
      {
        // Physical constraints use LimitConsistencyMessage1, and internal constraints below use
        // LimitConsistencyMessage.
        if (casted.PhysConstrs.Value != null && !casted.PhysConstrs.Value.HasValidLimits())
          ruleResult.AddMessage(SoftwareSystemsMessages.LimitConsistencyMessage1(casted.Owner), 
             new ResultInfo(casted.Owner, this));

        if (casted.InternalConstrs.Value != null && !casted.InternalConstrs.Value.HasValidLimits())
          ruleResult.AddMessage(SoftwareSystemsMessages.LimitConsistencyMessage(casted.Owner), 
             new ResultInfo(casted.Owner, this));
        // Both checks have run by this point, so every failing set is in the result.
        return ruleResult;
      }

      // Reached only when the entity is not an IDataConstrRule.
      throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
    }
  }
}
