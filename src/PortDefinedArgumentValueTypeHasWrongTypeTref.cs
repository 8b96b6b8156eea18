/*
 * Reports a port-defined argument value whose value type reference does not resolve to a data type
 * of category VALUE. An unset reference is accepted silently. A reference that resolves to nothing
 * or to another category gives one message, and an entity of another type raises an internal
 * error.
 */
using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// RuleDescription is in the resource and depends on the current culture
    /// </summary>
    public class PortDefinedArgumentValueTypeHasWrongTypeTref : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            // Loading RuleDescription from resource depending on the current culture
            this.RuleDescription = Properties.Resources.RuleDescPortDefinedArgumentWrongTypeTref;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult validationResult = new();

            var portDefinedArgumentValue = entity as IPortDefinedArgumentValue;
            if (portDefinedArgumentValue is not null)
            {
                if (portDefinedArgumentValue.ValueTypeTref.Value is not null)
                {
                    // ResolveReference turns the stored reference into the referenced element. A
                    // null result is treated the same as a wrong category.
                    var referencedPrototype = portDefinedArgumentValue.ValueTypeTref.Value.ResolveReference();
                    // The string comparison is ordinal and case-sensitive, so a category of
                    // "Value" or a null category is reported just like any other category.
                    if (referencedPrototype is null || referencedPrototype.Category.Value != "VALUE")
                    {
                        // Report a message in case of a problem
                        validationResult.AddMessage(SoftwareSystemsMessages.PortDefinedArgumentWrongTypeTrefMessage(portDefinedArgumentValue),
                                                    new ResultInfo(portDefinedArgumentValue, this));
                    }
                }
                // The result holds either zero or one message at this point.
                return validationResult;
            }
            else
            {
                throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }
        }
    }
}
