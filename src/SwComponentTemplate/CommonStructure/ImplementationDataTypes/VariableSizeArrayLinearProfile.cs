/*
 * Validates implementation data types whose profile is VSA_LINEAR. It first locates the size
 * indicator and payload; if that fails, the lookup messages are reported without solutions and the
 * method returns. Otherwise CheckIsVsaLinearProfile adds findings to the same collector, and each
 * finding gets a quick fix chosen by its message code. The fixes are lambdas that capture the
 * located fields and run only when a fix is applied, not during validation.
 */
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using System;
using System.Collections.Generic;
using System.Linq;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ImplementationDataTypes
{
  public class VariableSizeArrayLinearProfile : ValidationRuleNormalBase
  {
    public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
    {
      base.Initialize(type, ruleAttribute, iIndex);
      this.RuleDescription = Resources.VariableSizeArrayLinearProfileDescription;
    }

    public override ValidationRuleResult Execute(IBaseElement entity)
    {
      ValidationRuleResult validationRuleResult = new ValidationRuleResult();
      IImplementationDataType implementationDataType = (IImplementationDataType) entity;
      // Exact case-sensitive match; a null or differently spelled profile returns an empty result.
      if (implementationDataType.DynamicArraySizeProfile.Value != "VSA_LINEAR")
        return validationRuleResult;
      List<RawMessage> collector = new List<RawMessage>();
      IImplementationDataTypeElement sizeField;
      IImplementationDataTypeElement payloadField;
      if (!implementationDataType.GetSizeIndicatorAndPayload(out sizeField, out payloadField, (IList<RawMessage>) collector))
      {
        foreach (RawMessage message in collector)
          validationRuleResult.AddMessage(message, (ResultInfo) new ResultInfo((IBaseElement) implementationDataType, (ValidationRuleBase) this));
        return validationRuleResult;
      }
      // The collector is not cleared, so any messages the successful lookup left behind are also
      // reported by the loop below, paired with solutions.
      implementationDataType.CheckIsVsaLinearProfile((IList<RawMessage>) collector);
      foreach (RawMessage rawMessage in collector)
      {
        Solution solution = (Solution) null;
        // Codes 3608 to 3613 fix the payload field and 3614 to 3616 fix the size field. Three
        // solution texts are reused for both fields. Any other code leaves the solution null.
        switch (rawMessage.MessageCode)
        {
          case 3608:
            // The captured payloadField stays valid after Execute returns, so the fix acts on the
            // element found during validation.
            solution = new Solution(Resources.VariableSizeArrayLinearProfileSolution1, (Action) (() => payloadField.ArraySizeSemantics.TrySet(ArraySizeSemanticsEnum.FIX_SIZE)));
            break;
          case 3609:
            solution = new Solution(Resources.VariableSizeArrayLinearProfileSolution2, (Action) (() => payloadField.ArraySize.Clear()));
            break;
          case 3610:
            solution = new Solution(Resources.VariableSizeArrayLinearProfileSolution3, (Action) (() => payloadField.ArraySizeHandling.TrySet(ArraySizeHandlingEnum.ALL_INDICES_SEMANTICS)));
            break;
          case 3611:
            solution = new Solution(Resources.VariableSizeArrayLinearProfileSolution4, (Action) (() =>
            {
              // The new sub-element's values are assigned with Set, whereas the other fixes use
              // TrySet.
              IImplementationDataTypeElement newSubElement = payloadField.SubElements.AddNew(false);
              newSubElement.ArraySizeSemantics.Set(ArraySizeSemanticsEnum.LINEAR);
              newSubElement.ArraySizeHandling.Set(ArraySizeHandlingEnum.LAST_INDEX_ONLY);
            }));
            break;
          case 3612:
            // If the payload has no sub-elements, FirstOrDefault returns null and the fix does
            // nothing.
            solution = new Solution(Resources.VariableSizeArrayLinearProfileSolution5, (Action) (() => payloadField.SubElements.FirstOrDefault<IImplementationDataTypeElement>()?.ArraySizeSemantics.TrySet(ArraySizeSemanticsEnum.LINEAR)));
            break;
          case 3613:
            solution = new Solution(Resources.VariableSizeArrayLinearProfileSolution6, (Action) (() => payloadField.SubElements.FirstOrDefault<IImplementationDataTypeElement>()?.ArraySizeHandling.TrySet(ArraySizeHandlingEnum.LAST_INDEX_ONLY)));
            break;
          case 3614:
            solution = new Solution(Resources.VariableSizeArrayLinearProfileSolution1, (Action) (() => sizeField.ArraySizeSemantics.TrySet(ArraySizeSemanticsEnum.FIX_SIZE)));
            break;
          case 3615:
            solution = new Solution(Resources.VariableSizeArrayLinearProfileSolution3, (Action) (() => sizeField.ArraySizeHandling.TrySet(ArraySizeHandlingEnum.ALL_INDICES_SEMANTICS)));
            break;
          case 3616:
            solution = new Solution(Resources.VariableSizeArrayLinearProfileSolution2, (Action) (() => sizeField.ArraySize.Clear()));
            break;
        }
        // For an unmatched code the array still has one element, which is null, rather than being
        // empty.
        validationRuleResult.AddMessage(rawMessage, (ResultInfo) new ResultInfo((IBaseElement) implementationDataType, (ValidationRuleBase) this, new Solution[1]
        {
          solution
        }));
      }
      return validationRuleResult;
    }
  }
}
