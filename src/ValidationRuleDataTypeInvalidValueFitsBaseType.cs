/*
 * Validates the invalid value of an implementation data type in two stages. The first checks that
 * the value's structure fits the type, and the second checks that a numeric value lies within the
 * base type's minimum and maximum. A structural failure returns at once with a single message, so
 * the range check never runs on an incompatible value.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.SwDataDefProps;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    public class ValidationRuleDataTypeInvalidValueFitsBaseType : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Properties.Resources2.RuleDescriptionDataTypeInvalidValueFitsBaseType;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ElementCheckResult ecr;
            ValidationRuleResult result = new ValidationRuleResult();
            IImplementationDataTypeContent implType = entity as IImplementationDataTypeContent;
            if (implType != null)
            {
                // The structure check runs only when CheckInvalidValue is true and an invalid
                // value exists; the out detail ecr is not used.
                if (implType.CheckInvalidValue() && implType.GetInvalidValue() != null && !implType.CheckConstantValueStructure(implType.GetInvalidValue(), out ecr))
                {
                    result.AddMessage(SoftwareSystemsMessages.InvalidValeStructIncompatibleToTypeMessage(implType, implType.GetInvalidValue()),
                                        new ResultInfo(implType, this));
                    return result;
                }

                // The range check does not depend on CheckInvalidValue: any invalid value that is
                // a numerical value specification is range-checked.
                INumericalValueSpecification numValSpec = implType.GetInvalidValue() as INumericalValueSpecification;
                if (numValSpec != null)
                {
                    // A value that cannot be calculated comes back null and skips the range check.
                    double? value = numValSpec.CalculatedValue(null);

                    if (value != null)
                    { 
                        double? minvalue = implType.GetBaseTypeMinValue();
                        double? maxvalue = implType.GetBaseTypeMaxValue();

                        // Each bound is optional, and a missing bound does not limit that side.
                        // With min 0 and max 255, a value of 300 fails because 300 > 255; with min
                        // 0 and no max, 300 passes.
                        if ((minvalue != null && value < minvalue) || (maxvalue != null && value > maxvalue))
                        {
                            result.AddMessage(SoftwareSystemsMessages.ValidationRuleDataTypeInvalidValueFitsBaseTypeMessage1(implType, value.ToString(), minvalue.ToString(), maxvalue.ToString()),
                                                new ResultInfo(implType, this));
                        }
                    }                                
                }
            }
            else
            {
                throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }


            return result;
        }
    }
}
