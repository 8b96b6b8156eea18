/*
 * Flags an application primitive data type whose numerical invalid value falls inside its own data
 * constraint. The public Execute only casts the entity and hands it on, and the private Execute
 * does the check. Both limits of the constraint are resolved through the type's computation method
 * before the comparison, and the resulting min..max range is quoted in the message.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Constraints;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType
{
    public class ApplicationInvalidValueInsideDataConstr : ValidationRuleNormalBase 
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            // The rule's description text is taken from the resources after the base has
            // initialized the rule.
            RuleDescription = Properties.Resources2.ApplicationInvalidValueInsideDataConstr;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();

            // Any entity that is not an application primitive data type is an internal error, so
            // this rule throws rather than returning an empty result.
            IApplicationPrimitiveDataType casted = entity as IApplicationPrimitiveDataType;

            if (casted != null)
            {
               Execute(casted, result);
            }
            else
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            return result;
        }

        private void Execute(IApplicationPrimitiveDataType casted, ValidationRuleResult ruleResult)
        {
            INumericalValueSpecification invalidValue = casted.GetInvalidValue() as INumericalValueSpecification;
            IDataConstr dataConstr = casted.GetDataConstr();

            // The check is skipped when there is no invalid value, it is not numerical, it has no
            // calculated value, or there is no constraint. In each of these cases the result stays
            // empty.
            if (invalidValue == null || invalidValue.CalculatedValue() == null || dataConstr == null)
            {
                return;
            }

            ICompuMethod compuMethod = casted.GetCompuMethod();
            // Example: an invalid value of 255 with a resulting internal range of 0..300 is
            // inside, so the rule reports "255" and "0..300". With a range of 0..100, nothing is
            // reported.
            double value = (double) invalidValue.CalculatedValue();

            if (dataConstr.IsInsideResultingStrongestInternal(value, compuMethod))
            {
                // The message repeats the offending value and the range it collides with. The
                // range is built by joining the resulting internal min and max with "..".
                ruleResult.AddMessage(SoftwareSystemsMessages.ApplicationInvalidValueInsideDataConstrMessage(casted, value.ToString(), dataConstr.ResultingStrongestInternalMin(compuMethod).Value.ToString() + ".." + dataConstr.ResultingStrongestInternalMax(compuMethod).Value.ToString()),
                                      new ResultInfo(casted, this));
            }
        }
    }
}
