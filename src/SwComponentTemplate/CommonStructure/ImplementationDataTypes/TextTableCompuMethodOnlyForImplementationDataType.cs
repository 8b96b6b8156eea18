/*
 * Reports an implementation data type whose compu method has a category other than TEXTTABLE or
 * BITFIELD_TEXTTABLE. A type without a compu method passes silently. Any entity that is not
 * implementation data type content throws an internal error.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ImplementationDataTypes
{
  public class TextTableCompuMethodOnlyForImplementationDataType : ValidationRuleNormalBase
  {
    public override void Initialize(
      Type type,
      IValidationRuleAttribute ruleAttribute,
      int iIndex)
    {
      base.Initialize(type, ruleAttribute, iIndex);
      this.RuleDescription = Resources2.TextTableCompuMethodOnlyForImplementationDataTypeDescription;
    }

    public override ValidationRuleResult Execute(IBaseElement entity)
    {
      var validationRuleResult = new ValidationRuleResult();
      if (entity is IImplementationDataTypeContent)
      {
        IImplementationDataTypeContent dataTypeContent = (IImplementationDataTypeContent) entity;
        ICompuMethod compuMethod = dataTypeContent.GetCompuMethod();
        // String inequality is ordinal and case-sensitive, so "texttable" is reported. A null
        // category also differs from both values and is reported, with null passed into the
        // message text.
        if (compuMethod != null && compuMethod.Category.Value != "TEXTTABLE" && compuMethod.Category.Value != "BITFIELD_TEXTTABLE")
          validationRuleResult.AddMessage(SoftwareSystemsMessages.TextTableCompuMethodOnlyForImplementationDataTypeMessage(dataTypeContent, compuMethod, compuMethod.Category.Value), new ResultInfo((IBaseElement) dataTypeContent, this));
        return validationRuleResult;
      }
      // Only entities that failed the type test above reach this throw.
      throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
    }
  }
}
