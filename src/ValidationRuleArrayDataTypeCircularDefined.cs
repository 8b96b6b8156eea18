/*
 * Reports an application composite data type whose element definition is circular, naming the
 * element that GetCircularDefinedElement returns. Execute adds at most one message per data type
 * and throws for other entity types.
 */
using System;

using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// Validation rule of <see cref="IApplicationCompositeDataType">IApplicationCompositeDataType</see>.
    /// </summary>
    public class ValidationRuleArrayDataTypeCircularDefined : ValidationRuleNormalBase
    {
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type,  ruleAttribute, iIndex);
            // The description comes from Resources2, while the wrong-type exception below uses
            // Resources.
            RuleDescription = Resources2.RuleDescriptionArrayDataTypeCircularDefined;
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult validationRuleResult = new ValidationRuleResult();

            //Validate entity can cast to IApplicationCompositeDataType 
            var applicationCompositeDataType = entity as IApplicationCompositeDataType;

            if (applicationCompositeDataType != null)
            {
                // A null return means no circular element was found, and the result stays empty.
                IApplicationCompositeElementDataPrototype circularDefinedElement = applicationCompositeDataType.GetCircularDefinedElement();
                if (circularDefinedElement != null)
                {
                    // Only the single element returned is named, so one type yields one message at
                    // most.
                    validationRuleResult.AddMessage(SoftwareSystemsMessages.ValidationRuleArrayDataTypeCircularDefinedMessage(applicationCompositeDataType, circularDefinedElement),
                                   new ResultInfo(applicationCompositeDataType, this));
                }
            }
            else
            {
                // Reached only when the entity is not an application composite data type.
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }
            // Returned empty when no circular element exists.
            return validationRuleResult;
        }
    }
}
