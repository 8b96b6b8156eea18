using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;
using System.Linq;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// ValidationRuleUnknownBaseTypeEncoding: Checks whether the software system object has an unknown base type encoding.
    /// </summary>
    public class ValidationRuleUnknownBaseTypeEncoding : ValidationRuleNormalBase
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
            this.RuleDescription = Resources.RuleDescriptionValidationRuleUnknownBaseTypeEncoding;
        }

        /// <summary>
        /// Executes the validation rule.
        /// </summary>
        /// <param name="entity">The entity to validate.</param>
        /// <returns>The result of the validation.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult ruleResult = new ValidationRuleResult();

            ISwBaseType baseType = entity as ISwBaseType;

            // Entities that are not ISwBaseType point to a wrong rule binding and throw instead of
            // being skipped.
            if (baseType != null)
            {
                // The encoding must appear in SwBaseTypeInfo.ValidEncodings. Any value outside
                // that collection gets exactly one message.
                if (!SwBaseTypeInfo.ValidEncodings.Contains(baseType.BaseTypeEncoding.Value))
                {
                    // The message lists every accepted encoding joined by ", ", so two entries A
                    // and B appear as "A, B" and the user sees the allowed choices.
                    ruleResult.AddMessage(SoftwareSystemsMessages.ValidationRuleUnknownBaseTypeEncodingMessage(entity, string.Join(", ", SwBaseTypeInfo.ValidEncodings)),
                        new ResultInfo(entity, this));
                }
            }
            else
            {
                // entity should be a base type
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }
            return ruleResult;
        }

        #endregion
    }
}
