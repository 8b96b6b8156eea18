/*
 * Validation rule for computation methods of category BITFIELD_TEXTTABLE that finds every scale
 * whose constant text value contains a "|" character. Initialize sets the rule description, and
 * Execute runs once per entity and returns a result that is empty when nothing is found. All
 * offending scales are reported together: one parent message for the method, with one child
 * message per scale. An entity that is not an ICompuMethod raises an internal error exception.
 */
using System.Collections.Generic;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CompuMethods;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;


namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.AsamHdo.ComputationMethod
{
  public class BitfieldTexttableConstantContainsSeparator : ValidationRuleNormalBase
  {
    public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
    {
      base.Initialize(type, ruleAttribute, iIndex);
      RuleDescription = Resources.BitfieldTexttableConstantContainsSeparatorDescription;
    }

    public override ValidationRuleResult Execute(IBaseElement entity)
    {
      var ruleResult = new ValidationRuleResult();
      var casted = entity as ICompuMethod;
      if (casted != null)
      {
        // Any other category gets an empty result, so the rule never looks at the scales of
        // non-bitfield methods.
        if (casted.Category.Value != "BITFIELD_TEXTTABLE")
        {
          return ruleResult;
        }

        // The as-cast gives null when the proxy holds another kind of conversion; that case and an
        // empty conversion both end with no messages.
        var bitfieldTexttable = casted.CompuInternalToPhysProxy as IBitfieldTexttableConversion;
        if (bitfieldTexttable == null || bitfieldTexttable.IsEmpty())
        {
          return ruleResult;
        }

        var offenders = new List<ICompuScale>();
        foreach (var scale in bitfieldTexttable.Scales)
        {
          // Each step of the chain is checked for null before Contains, so scales with no constant
          // or no text value are skipped instead of throwing; for example "ON|OFF" is collected
          // and "ON" is not.
          if (scale.CompuConst.Value != null
            && scale.CompuConst.Value.Vt.Value != null
            && scale.CompuConst.Value.Vt.Value
            .Contains("|"))           
          {
            offenders.Add(scale);
          }
        }

        // Children are added in Scales order, and the text passed to each was already checked for
        // null in the loop.
        if (offenders.Count > 0)
        {
          var ruleMessage = SoftwareSystemsMessages.BitfieldTexttableConstantContainsSeparatorMessage1(casted);
          foreach (var offender in offenders)
          {
            ruleMessage.AddChild(
              SoftwareSystemsMessages.BitfieldTexttableConstantContainsSeparatorMessage2(offender, offender.CompuConst.Value.Vt.Value));
          }

          ruleResult.AddMessage(ruleMessage, new ResultInfo(casted, this));
        }

        return ruleResult;
      }

      // Reached only when the entity is not an ICompuMethod.
      throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
    }
  }
}
