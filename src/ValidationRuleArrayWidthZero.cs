/*
 * Flags array and record data types that can hold no elements. Execute tests the entity as an
 * application array, then as an application record, then as an implementation data type element,
 * and the first match decides the check. A zero-sized array or an empty record adds one message to
 * the result. Any other entity type raises an internal error instead of producing an empty result.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.ValidationRulesBase.Messages;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.Runtime.Utility;
using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Constraints;


namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    #region Class ValidationRuleArrayWidthZero


    /// <summary>
    /// Validation rule checking whether the width of an Array Data Type is not zero. 
    /// </summary>
    public class ValidationRuleArrayWidthZero : ValidationRuleNormalBase
    {

        /// <summary>
        /// Validationrule initialization
        /// </summary>
        /// <param name="type">Type of validation rule</param>
        /// <param name="ruleAttribute">Attribute of validation rule</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            // The description is assigned after the base initialization has run.
            this.RuleDescription = Properties.Resources.RuleDescriptionValidationRuleArrayWidthZero;
        }

        /// <summary>
        /// This method corresponds to ValidationRuleArrayWidthZero
        /// </summary>
        /// <param name="entity">The entity on which this Validation rule is executed</param>
        /// <returns>The result of evaluation of this ValidationRule</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult ruleResult = new torneTec.SystemDesk.ValidationRulesBase.ValidationRuleResult();
            // All three casts are made up front, but only the first non-null one in the if/else
            // order below is checked.
            IApplicationArrayDataType appArr = entity as torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.IApplicationArrayDataType;
            IApplicationRecordDataType appRec = entity as torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses.IApplicationRecordDataType;
            IImplementationDataTypeElement implDtElement = entity as IImplementationDataTypeElement;
            if (null != appArr)
            {
                // An array with no maximum element count set gets no message.
                if (appArr.MaxNumberOfElements != null)
                {
                    uint? maxNumberOfElements = appArr.MaxNumberOfElements.CalculatedValue();
                    // Only a value that resolves to exactly 0 is reported; a value that cannot be
                    // resolved (null) or one such as 5 passes.
                    if ((maxNumberOfElements != null) && (appArr.MaxNumberOfElements.CalculatedValue() == (uint)0))
                    {
                        ruleResult.AddMessage(new ValidationRuleArrayWidthZeroMessage(this.RuleName, appArr));
                    }
                }
            }
            else if (null != appRec)
            {
                // A record is reported when it has no elements at all; any count of one or more
                // passes.
                if (appRec.Elements.Count == 0)
                {
                    ruleResult.AddMessage(new ValidationRuleArrayWidthZeroMessage2(this.RuleName, appRec));
                }
            }
            else if (null != implDtElement)
            {
                // An element whose array size resolves to 0 is reported, while an unresolved
                // (null) or nonzero size is not.
                if ((implDtElement.ArraySizeProxy.CalculatedValue != null) && (implDtElement.ArraySizeProxy.CalculatedValue == 0))
                {
                    ruleResult.AddMessage(new ValidationRuleArrayWidthZeroMessage(this.RuleName, implDtElement));
                }
            }
            else
            {
                // Callers must only pass the three supported entity types; anything else aborts
                // the rule run with this exception.
                throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }
            // When no check fails, the result carries no messages.
            return ruleResult;
        }
    }
    #endregion Class ValidationRuleArrayWidthZero
}
