/*
 * Checks that a software base type's size fits its category. FIXED_LENGTH types need a size unless
 * their encoding is VOID, and VOID types must not have one. Initialize sets the rule description.
 * The public Execute casts the entity and passes a fresh result to the private Execute, which adds
 * at most one message.
 */
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.AsamHdo.BaseType
{
    using System;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
    using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
    using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
    using torneTec.SystemDesk.ValidationRulesBase;
    using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

    public class BaseTypeSizeSemantics : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            this.RuleDescription = Resources2.BaseTypeSizeSemantics;
        }

        /// <summary>
        /// This method executes the rule for the given entity.
        /// </summary>
        /// <param name="entity">entity to run the validation rule for</param>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult ruleResult = new ValidationRuleResult();

            // An entity that is not an ISwBaseType, null included, is treated as an internal error
            // and throws instead of returning an empty result.
            ISwBaseType casted = entity as ISwBaseType;
            if (casted != null)
            {
                Execute(casted, ruleResult);
                return ruleResult;
            }

            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }

        private void Execute(ISwBaseType casted, ValidationRuleResult ruleResult)
        {
            // The comparison is exact and case-sensitive, and any other category produces no
            // message.
            if (casted.Category.Value == "FIXED_LENGTH")
            {
                // A FIXED_LENGTH type with no size and encoding "VOID" passes, while the same type
                // with any other encoding gets message 1.
                if (!casted.BaseTypeSize.Value.HasValue && (casted as IBaseType).BaseTypeEncoding.Value != "VOID")
                {
                    ruleResult.AddMessage(SoftwareSystemsMessages.BaseTypeSizeSemanticsMessage1(casted),
                        new ResultInfo(casted, this));
                }
            }
            else if (casted.Category.Value == "VOID")
            {
                // Any size value here, zero included, triggers message 2.
                if ((casted as IBaseType).BaseTypeSize.Value.HasValue)
                {
                    ruleResult.AddMessage(SoftwareSystemsMessages.BaseTypeSizeSemanticsMessage2(casted),
                        new ResultInfo(casted, this));
                }
            }
        }
    }
}
