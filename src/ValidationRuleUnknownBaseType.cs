using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// ValidationRuleUnknownBaseType: Checks whether the software system object type has an unknown base type.
    /// </summary>
    public class ValidationRuleUnknownBaseType : ValidationRuleNormalBase
    {
        #region Overridden ValidationRuleBase base class methods

        /// <summary>
        /// Initialize the rule.
        /// </summary>
        /// <param name="type">The entity type the rule is bound to.</param>
        /// <param name="ruleAttribute">The attribute used for dynamically instantiated rule classes.</param>
        /// <param name="iIndex">The index used for dynamically instantiated rule classes.</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Resources.RuleDescriptionValidationRuleUnknownBaseType;
        }

        /// <summary>
        /// Executes the validation rule.
        /// </summary>
        /// <param name="entity">The entity to validate.</param>
        /// <returns>The result of the validation.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult ruleResult = new ValidationRuleResult();

            IImplementationDataTypeContent dataType = entity as IImplementationDataTypeContent;

            // A wrong binding shows up as an internal error rather than as an empty result.
            if (dataType != null)
            {
                // A data type without a resolvable base type produces no message. Only a base type
                // that is present and reports UNKNOWN is flagged.
                ISwBaseType sbt = dataType.GetBaseType();
                if (sbt != null)
                {
                    var baseType = sbt.GetBaseType();
                    if (baseType == BaseTypeEnum.UNKNOWN)
                    {
                        // The message and the result both point at the data type entity, not at
                        // the base type itself.
                        ruleResult.AddMessage(SoftwareSystemsMessages.ValidationRuleUnknownBaseTypeMessage(entity),
                            new ResultInfo(entity, this));
                    }
                }
            }
            else
            {
                // Right now this rule is only used for ImplementationDataTypes
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }
            return ruleResult;
        }

        #endregion
    }
}
