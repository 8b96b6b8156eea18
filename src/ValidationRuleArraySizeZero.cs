/*
 * Checks that an array-like data type has a usable size and reports a message when it does not.
 * Execute decides by runtime interface which check applies. An application array must have a
 * maximum element count that evaluates above zero. An application record must have at least one
 * element. An implementation type in the ARRAY category must have an effective array size above
 * zero. Any other entity type is treated as an internal error rather than a validation finding.
 */
using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// Validation rule to check if array size is greater than zero.
    /// </summary>
    public class ValidationRuleArraySizeZero : ValidationRuleNormalBase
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

            // The description text comes from the ArrayWidthZero resource, not one named after the
            // class, so the two names differ for the same rule.
            RuleDescription = Resources.RuleDescriptionValidationRuleArrayWidthZero;
        }

        /// <summary>
        /// Method to execute the rule
        /// </summary>
        /// <param name="entity">An entity on which the rule is executed</param>
        /// <returns>Rule validation status</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            // An empty result with no messages means the entity passed.
            ValidationRuleResult result = new ValidationRuleResult();

            // All three casts are made up front, but only the first non-null one is checked, in
            // the order array, record, implementation content; an entity implementing several
            // interfaces gets only the array check.
            IApplicationArrayDataType applicationArrayDataType = entity as IApplicationArrayDataType;
            IApplicationRecordDataType applicationRecordDataType = entity as IApplicationRecordDataType;
            IImplementationDataTypeContent implementationDataTypeContent = entity as IImplementationDataTypeContent;

            if (applicationArrayDataType != null)
            {
                // A missing maximum is reported with its own message, separate from a maximum that
                // is present but not positive.
                if (applicationArrayDataType.MaxNumberOfElements == null)
                {
                    result.AddMessage(SoftwareSystemsMessages.ValidationRuleArrayWidthZeroMessage4(applicationArrayDataType), new ResultInfo(applicationArrayDataType, this));
                }
                else if (applicationArrayDataType.MaxNumberOfElements.CalculatedValue() is not (> 0))
                {
                    // Any calculated value that fails the pattern > 0 is reported here, for
                    // example 0 or -3.
                    result.AddMessage(SoftwareSystemsMessages.ValidationRuleArrayWidthZeroMessage3(applicationArrayDataType), new ResultInfo(applicationArrayDataType, this));
                }
            }
            else if (applicationRecordDataType != null)
            {
                // A record with an empty element collection counts as zero width; a record with
                // one or more elements always passes.
                if (applicationRecordDataType.Elements.Count == 0)
                {
                    result.AddMessage(SoftwareSystemsMessages.ValidationRuleArrayWidthZeroMessage2(applicationRecordDataType), new ResultInfo(applicationRecordDataType, this));
                }
            }
            else if (implementationDataTypeContent != null)
            {
                // The category comparison is an exact, case-sensitive string match, so only
                // "ARRAY" is checked and other implementation categories pass silently.
                if (implementationDataTypeContent.Category.Value == "ARRAY")
                {
                    // The || short-circuits, so CalculatedValue is only called when
                    // GetEffectiveArraySize returned something; a missing size and a non-positive
                    // size produce the same message.
                    if (implementationDataTypeContent.GetEffectiveArraySize() == null || implementationDataTypeContent.GetEffectiveArraySize().CalculatedValue() is not (> 0))
                    {
                        result.AddMessage(SoftwareSystemsMessages.ValidationRuleArrayWidthZeroMessage(implementationDataTypeContent), new ResultInfo(implementationDataTypeContent, this));
                    }
                }
            }
            else
            {
                // Reaching this branch means the rule was run on an entity type it was not built
                // for.
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            return result;
        }
    }
}
