/*
 * Validation rule that flags a BITFIELD_TEXTTABLE computation method when any of its scales has a
 * lower or upper limit whose calculated value is below zero. Methods of other categories, and
 * those without an internal-to-physical conversion, pass unchecked. A single message is reported
 * for the method at the first such scale.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;


namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.AsamHdo.ComputationMethod
{

  public class BitfieldTexttableHasNegativeLimits : ValidationRuleNormalBase
  {
    public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
    {
      base.Initialize(type, ruleAttribute, iIndex);
      RuleDescription = Resources.BitfieldTexttableHasNegativeLimitsDescription;
    }

    public override ValidationRuleResult Execute(IBaseElement entity)
    {
      var ruleResult = new ValidationRuleResult();
      // Direct cast, so an entity of another type throws InvalidCastException.
      var casted = (ICompuMethod)entity;

      if (casted.Category.Value != "BITFIELD_TEXTTABLE" || casted.CompuInternalToPhys.Value == null)
      {
        return ruleResult;
      }

      foreach (var scale in casted.CompuInternalToPhys.Value.CompuScales)
      {
        // A missing limit counts as not negative, and a scale is skipped only when neither limit
        // is negative. Example: lower 0 and upper -1 is reported, while lower missing and upper 5
        // is skipped.
        if ((scale.LowerLimit.Value == null || !(scale.LowerLimit.Value.CalculatedValue() < 0)) &&
            (scale.UpperLimit.Value == null || !(scale.UpperLimit.Value.CalculatedValue() < 0)))
        {
          continue;
        }

        var ruleMessage = SoftwareSystemsMessages.BitfieldTexttableHasNegativeLimits(casted);
        ruleResult.AddMessage(ruleMessage, new ResultInfo(casted, this));
        // The early return keeps the result to at most one message, however many scales have
        // negative limits.
        return ruleResult;
      }

      return ruleResult;
    }
  }
}
