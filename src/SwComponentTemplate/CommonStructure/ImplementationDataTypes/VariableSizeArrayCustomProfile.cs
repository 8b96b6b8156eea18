/*
 * For implementation data types that declare a dynamic array size profile outside the known VSA
 * profile list, requires the size indicator and payload to be locatable. Any messages from that
 * lookup are forwarded unchanged. An empty profile or a listed profile returns an empty result.
 */
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using System;
using System.Collections.Generic;
using System.Linq;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ImplementationDataTypes
{
  public class VariableSizeArrayCustomProfile : ValidationRuleNormalBase
  {
    public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
    {
      base.Initialize(type, ruleAttribute, iIndex);
      this.RuleDescription = Resources.VariableSizeArrayCustomProfileDescription;
    }

    public override ValidationRuleResult Execute(IBaseElement entity)
    {
      ValidationRuleResult validationRuleResult = new ValidationRuleResult();
      // This is a direct cast, so an entity of another type raises InvalidCastException instead of
      // the internal-error exception used by the other rules.
      IImplementationDataType implementationDataType = (IImplementationDataType) entity;
      string profile = implementationDataType.DynamicArraySizeProfile.Value;
      if (string.IsNullOrEmpty(profile) || ((IEnumerable<string>) ApplicationDataTypeInfo.VsaProfiles).Contains<string>(profile))
        return validationRuleResult;
      List<RawMessage> collector = new List<RawMessage>();
      // The located elements are discarded; only the success flag and the collected messages
      // matter. On success, anything left in the collector is ignored.
      if (!implementationDataType.GetSizeIndicatorAndPayload(out IImplementationDataTypeElement _,
        out IImplementationDataTypeElement _,
        (IList<RawMessage>) collector))
      {
        // Each collected message is reported against the data type itself, with no solution
        // attached.
        foreach (RawMessage message in collector)
          validationRuleResult.AddMessage(message, new ResultInfo((IBaseElement) implementationDataType, (ValidationRuleBase) this));
      }
      return validationRuleResult;
    }
  }
}
