/*
 * Checks the target category of pointer-target properties, but only when the element three owners
 * up has the category DATA_REFERENCE; for any other owner the result is empty. A VALUE target
 * needs data-def props whose base type resolves to void. A TYPE_REFERENCE target needs a reference
 * to an implementation data type. FUNCTION_REFERENCE is accepted without further checks, and every
 * other category is reported.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ImplementationDataTypes
{
  public class SwPointerTargetPropsCategory : ValidationRuleNormalBase
  {
    public override void Initialize(
      Type type,
      IValidationRuleAttribute ruleAttribute,
      int iIndex)
    {
      base.Initialize(type, ruleAttribute, iIndex);
      this.RuleDescription = Resources.SwPointerTargetPropsCategoryDescription;
    }

    public override ValidationRuleResult Execute(IBaseElement entity)
    {
      ValidationRuleResult validationRuleResult = new ValidationRuleResult();
      // An entity of any other type is treated as an internal error and throws, instead of
      // returning an empty result.
      if (!(entity is ISwPointerTargetProps swPointerTargetProps))
        throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
      // If the third owner is not IIdentifiable, null is compared, and Equals returns false, so
      // the rule stops. The comparison is case-sensitive, so "data_reference" also skips the
      // checks.
      if (!"DATA_REFERENCE".Equals(!(swPointerTargetProps.Owner.Owner.Owner is IIdentifiable owner) ? (string) null : owner.Category.Value, StringComparison.InvariantCulture))
        return validationRuleResult;
      ISwDataDefPropsContent swDataDefProps = swPointerTargetProps.GetSwDataDefProps();
      switch (swPointerTargetProps.TargetCategory.Value)
      {
        case "VALUE":
          // Three cases report here: no data-def props, no base type reference, or a base type
          // other than Void.
          if (swDataDefProps == null || swDataDefProps.BaseTypeRef.Value == null || swDataDefProps.BaseTypeRef.Value.GetBaseType() != BaseTypeEnum.Void)
          {
            validationRuleResult.AddMessage(SoftwareSystemsMessages.SwPointerTargetPropsCategoryMessage3(entity), (ResultInfo) new ResultInfo(entity, this));
            break;
          }
          break;
                case "TYPE_REFERENCE":
                    if (swDataDefProps == null || swDataDefProps.ImplementationDataTypeRef.Value == null)
                    {
                        validationRuleResult.AddMessage(SoftwareSystemsMessages.SwPointerTargetPropsCategoryMessage2(entity), (ResultInfo)new ResultInfo(entity, this));
                    }
                    break;
                case "FUNCTION_REFERENCE":
                    break;
                // A switch on a null string falls through to default, so an unset target category
                // is reported as well.
                default:
          validationRuleResult.AddMessage(SoftwareSystemsMessages.SwPointerTargetPropsCategoryMessage1(entity), (ResultInfo) new ResultInfo(entity, this));
          break;
      }
      return validationRuleResult;
    }
  }
}
