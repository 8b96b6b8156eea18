/*
 * Validation rule that checks that, within a BITFIELD_TEXTTABLE computation method, all scales
 * with the same mask carry the same short label. A dictionary keeps the first label seen for each
 * mask, and each later scale with that mask is compared against it. The method stops at the first
 * mismatch, so it reports at most one message per method.
 */
using System.Collections.Generic;


using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;


namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.AsamHdo.ComputationMethod
{
  public class BitfieldTexttableEqualLabelPerMask : ValidationRuleNormalBase
  {
    public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
    {
      base.Initialize(type, ruleAttribute, iIndex);
      RuleDescription = Resources.BitfieldTexttableEqualLabelPerMaskDescription;
    }

    public override ValidationRuleResult Execute(IBaseElement entity)
    {
      var ruleResult = new ValidationRuleResult();
      // Direct cast: an entity of another type throws InvalidCastException here instead of the
      // rule's internal error exception.
      var casted = (ICompuMethod)entity;
      
      if (casted.Category.Value != "BITFIELD_TEXTTABLE" || casted.CompuInternalToPhys.Value == null)
      {
        return ruleResult;
      }

      var maskMap = new Dictionary<ulong, string>();
      foreach (var scale in casted.CompuInternalToPhys.Value.CompuScales)
      {
        // Scales without a mask take no part in the comparison.
        if (!scale.Mask.Value.HasValue)
          continue;

        string label;
        // Example: mask 3 labelled "A" and then mask 3 labelled "B" gives a message; "A" twice
        // gives none. Two null labels count as equal.
        if (maskMap.TryGetValue(scale.Mask.Value.Value, out label))
        {
          if (label != scale.ShortLabel.Value)
          {
            var ruleMessage = SoftwareSystemsMessages.BitfieldTexttableEqualLabelPerMask(casted);
            ruleResult.AddMessage(ruleMessage, new ResultInfo(casted, this));
            // Returning here means later conflicts in the same method are not reported.
            return ruleResult;
          }
        }
        else
        {
          maskMap[scale.Mask.Value.Value] = scale.ShortLabel.Value;
        }
      }

      return ruleResult;
    }
  }

}
