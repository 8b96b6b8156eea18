/*
 * Reports implementation data types and application primitive data types whose category is not in
 * the supported list for that kind of type. Execute tries the implementation interface first and
 * returns as soon as it matches, so the application check only runs for entities that are not
 * implementation data types. A category is reported only when IsCategoryValid accepts it and the
 * supported list does not contain it. A category that IsCategoryValid rejects gets no message from
 * this rule. Entities of neither kind raise an internal error instead of producing a result.
 */
using System;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// Validation rule to check if category is supported.
    /// </summary>
    public class ValidationRuleCategoryNotSupported : ValidationRuleNormalBase
    {
        /// <summary>
        /// Method to initialize the rule
        /// </summary>
        /// <param name="type">Type of rule</param>
        /// <param name="ruleAttribute">An attribute of validation rule</param>
        /// <param name="iIndex">An index of rule</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            RuleDescription = Resources.RuleDescriptionValidationRuleCategoryNotSupported;
        }

        /// <summary>
        /// Method to execute the rule
        /// </summary>
        /// <param name="entity">An entity on which the rule is executed</param>
        /// <returns>Rule validation status</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();

            // The cast decides the branch; a failed cast yields null and falls through to the
            // application check.
            IImplementationDataType implDataType = entity as IImplementationDataType;

            if (implDataType != null)
            {
                // IsCategoryValid acts as a gate, so this rule only judges valid categories;
                // invalid ones pass here unreported.
                if (implDataType.IsCategoryValid() && !ImplementationDataTypeInfo.SupportedCategories.Contains(implDataType.Category.Value))
                {
                    // The message lists all supported categories joined with ", ", for example "A,
                    // B, C", alongside the category that failed.
                    result.AddMessage(SoftwareSystemsMessages.ValidationRuleCategoryNotSupportedMessage((IImplementationDataType)implDataType, implDataType.Category.Value, string.Join(", ", ImplementationDataTypeInfo.SupportedCategories)), new ResultInfo(implDataType, this));
                }

                // Returning here keeps an implementation data type from also being checked against
                // the application category list.
                return result;
            }

            IApplicationPrimitiveDataType app = entity as IApplicationPrimitiveDataType;

            if (app != null)
            {
                // Same pattern as the implementation branch, but compared against the application
                // data type category list.
                if (app.IsCategoryValid() && !ApplicationDataTypeInfo.SupportedCategories.Contains(app.Category.Value))
                {
                    result.AddMessage(SoftwareSystemsMessages.ValidationRuleCategoryNotSupportedMessage(app, app.Category.Value, string.Join(", ", ApplicationDataTypeInfo.SupportedCategories)), new ResultInfo(app, this));
                }

                return result;
            }

            // Thrown only when the entity is neither an implementation data type nor an
            // application primitive data type.
            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }
    }
}
