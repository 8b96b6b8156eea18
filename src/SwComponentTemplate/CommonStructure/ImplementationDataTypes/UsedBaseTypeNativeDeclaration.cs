/*
 * Requires every VALUE-category implementation data type whose short name is not a platform type
 * name to have a base type with a non-empty native declaration. A missing base type gives one
 * message, and a base type with an empty declaration gives another. Entities of other kinds throw
 * an internal error.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ImplementationDataTypes
{
  public class UsedBaseTypeNativeDeclaration : ValidationRuleNormalBase
  {
    public override void Initialize(
      Type type,
      IValidationRuleAttribute ruleAttribute,
      int iIndex)
    {
      base.Initialize(type, ruleAttribute, iIndex);
      this.RuleDescription = Resources2.UsedBaseTypeNativeDeclaration;
    }

    public override ValidationRuleResult Execute(IBaseElement entity)
    {
      ValidationRuleResult validationRuleResult = new ValidationRuleResult();
      if (entity is IImplementationDataTypeContent)
      {
        this.Execute((IImplementationDataTypeContent) entity, validationRuleResult);
        return validationRuleResult;
      }
      throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
    }

    private void Execute(IImplementationDataTypeContent casted, ValidationRuleResult ruleResult)
    {
      // The category comparison is case-sensitive. Any other category, or a platform type name,
      // ends the check without a message.
      if (!(casted.Category.Value == "VALUE") || ImplementationDataTypeInfo.IsPlatformTypeName(casted.ShortName.Value))
        return;
      // GetBaseType is called again further down, so both calls are expected to return the same
      // base type.
      if (casted.GetBaseType() == null)
      {
        ruleResult.AddMessage(SoftwareSystemsMessages.UsedBaseTypeNativeDeclarationMessage(casted), new ResultInfo((IBaseElement) casted, this));
      }
      else
      {
        // Null and empty declarations are treated alike; only a declaration with at least one
        // character passes.
        if (!string.IsNullOrEmpty(casted.GetBaseType().NativeDeclaration.Value))
          return;
        ruleResult.AddMessage(SoftwareSystemsMessages.UsedBaseTypeNativeDeclarationMessage1(casted, casted.GetBaseType()), new ResultInfo((IBaseElement) casted, this));
      }
    }
  }
}
