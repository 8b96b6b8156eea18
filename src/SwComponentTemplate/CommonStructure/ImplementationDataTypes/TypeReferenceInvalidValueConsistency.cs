/*
 * Checks an implementation data type of category TYPE_REFERENCE that has an invalid value against
 * the type it references. The referenced type must be of category VALUE. The invalid value is
 * converted to an internal scalar through the resulting compu method. That scalar is tested first
 * against the referenced type's data-constraint limits and then against its base-type limits. Each
 * failing check returns or ends the method, so one entity gets at most one message.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Constraints;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.VariantHandling;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
using torneTec.SystemDesk.DomainModel.VariantBinding;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ImplementationDataTypes
{
  public class TypeReferenceInvalidValueConsistency : ValidationRuleNormalBase
  {
    public override void Initialize(
      Type type,
      IValidationRuleAttribute ruleAttribute,
      int iIndex)
    {
      base.Initialize(type, ruleAttribute, iIndex);
      this.RuleDescription = Resources2.TypeReferenceInvalidValueConsistency;
    }

    public override ValidationRuleResult Execute(IBaseElement entity)
    {
      ValidationRuleResult validationRuleResult = new ValidationRuleResult();
      if (entity is IImplementationDataTypeContent)
      {
        // The public overload only checks the entity type; the private overload does the work and
        // writes into this result.
        this.Execute((IImplementationDataTypeContent) entity, validationRuleResult);
        return validationRuleResult;
      }
      throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
    }

    private void Execute(
      IImplementationDataTypeContent casted,
      ValidationRuleResult ruleResult)
    {
      if (casted.Category.Value == "TYPE_REFERENCE")
      {
        IValueSpecification invalidValue = casted.GetInvalidValue();
        IImplementationDataTypeContent dataTypeContent = casted.ResolveReference();
        // A missing invalid value or an unresolved reference produces no message at all.
        if (invalidValue != null && dataTypeContent != null)
        {
          if (dataTypeContent.Category.Value != "VALUE")
          {
            ruleResult.AddMessage(SoftwareSystemsMessages.TypeReferenceInvalidValueConsistencyMessage(casted), new ResultInfo((IBaseElement) casted, this));
            return;
          }
          // When the conversion yields no value, none of the range checks run.
          double? resultingInternalScalar = invalidValue.GetResultingInternalScalar(casted.GetResultingCompuMethod(), false);
          if (resultingInternalScalar.HasValue)
          {
            IDataConstr dataConstr = dataTypeContent.GetDataConstr();
            if (dataConstr != null)
            {
              // The limits are computed without a message list or binding data. If either limit
              // has no computed value, the constraint check is skipped.
              double? constrMin = ((IAbstractNumericalVariationPoint) dataConstr.StrongestInternalMin).CalculatedValue((System.Collections.Generic.IList<torneTec.SystemDesk.Core.RawMessage>) null, (BindingData) null);
              double? constrMax = ((IAbstractNumericalVariationPoint) dataConstr.StrongestInternalMax).CalculatedValue((System.Collections.Generic.IList<torneTec.SystemDesk.Core.RawMessage>) null, (BindingData) null);
              // The bounds are inclusive. With limits 0 and 254, a scalar of 255 is reported with
              // the range text "0..254", while 254 passes. A violation returns early, so the
              // base-type check is not also reported.
              if (constrMin.HasValue && constrMax.HasValue && (resultingInternalScalar < constrMin || resultingInternalScalar > constrMax))
              {
                ruleResult.AddMessage(SoftwareSystemsMessages.TypeReferenceInvalidValueConsistencyMessage1(casted, resultingInternalScalar.ToString(), constrMin.ToString() + ".." + constrMax.ToString(), dataTypeContent), new ResultInfo((IBaseElement) casted, this));
                return;
              }
            }
            // This check is reached both when there is no data constraint and when the scalar lies
            // within the constraint limits. If the base-type limits were -128 and 127, a scalar of
            // 200 would be reported here.
            double? baseTypeMin = dataTypeContent.GetBaseTypeMinValue();
            double? baseTypeMax = dataTypeContent.GetBaseTypeMaxValue();
            if (baseTypeMin.HasValue && baseTypeMax.HasValue && (resultingInternalScalar < baseTypeMin || resultingInternalScalar > baseTypeMax))
            {
              ruleResult.AddMessage(SoftwareSystemsMessages.ValidationRuleDataTypeInvalidValueFitsBaseTypeMessage1(casted, resultingInternalScalar.ToString(), baseTypeMin.ToString(), baseTypeMax.ToString()), new ResultInfo((IBaseElement) casted, this));
            }
          }
        }
      }
    }
  }
}
