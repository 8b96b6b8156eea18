/*
 * Warns when a software base type uses an encoding that is not supported, naming the encoding in
 * use and the list of unsupported ones. Entities that are not ISwBaseType make Execute throw.
 */
using System;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    public class ValidationRuleEncodingNotSupported : ValidationRuleNormalBase
    {
        // setting the rule description
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources.RuleDescriptionValidationRuleEncodingNotSupported;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();
            var element = entity as ISwBaseType;

            if (element != null)
            {
                // check if the used encodings are supported
                if (element.IsEncodingNotSupported())
                {
                    // The list comes from a second call on the element, made only when the check
                    // above has found an unsupported encoding.
                    result.AddMessage(new ValidationRuleEncodingNotSupportedMessage(RuleName, element, element.GetNotSupportedEncodings()));
                }
            }
            else
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            return result;
        }
    }
}
