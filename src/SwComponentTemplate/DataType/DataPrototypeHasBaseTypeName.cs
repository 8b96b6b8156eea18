/*
 * Reports data prototypes whose short name exactly equals one of ten base type names, such as
 * Int8, UInt32 or Float64. The public Execute throws for entities that are not data prototypes.
 * CheckName builds the result and offers no automatic fix.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType
{
    public class DataPrototypeHasBaseTypeName: ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Properties.Resources2.DataPrototypeHasBaseTypeName;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            IDataPrototype casted = entity as IDataPrototype;
        
            if (casted != null)
            {
                return CheckName(casted);
            }
            else
            {
                // Entities of the wrong type are an internal error for this rule, not a validation
                // finding.
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }
        }

        private ValidationRuleResult CheckName(IDataPrototype value)
        {
            ValidationRuleResult result = new ValidationRuleResult();

            // A switch on a string compares exactly and is case-sensitive, so "Int8" is reported
            // but "int8" or "Int8_x" pass.
            switch (value.ShortName.Value)
            {
                case "Bool":
                case "Int8":
                case "Void":
                case "Int16":
                case "Int32":
                case "UInt8":
                case "Float32":
                case "Float64":
                case "UInt16":
                case "UInt32":
                    // At most one message is added, because a name can match only one case.
                    result.AddMessage(SoftwareSystemsMessages.DataPrototypeHasBaseTypeNameMessage(value), new ResultInfo(value, this));
                    break;
            }

            return result;
        }
    }
}
