/*
 * Reports a variable-size implementation data type that has no dynamic array size profile, unless
 * its array element inherits its size handling from the element type. The solution sets that
 * handling on the element. The message includes the element's current handling, or an empty string
 * when there is no array element.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
using System;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ImplementationDataTypes
{
    /// <summary>
    /// Validation rule that checks if there is a DynamicArraySize element required for the current configuration of the data type
    /// and is existing.
    /// </summary>
    public class OldWorldVariableSizeArray : ValidationRuleNormalBase
    {
        /// <inheritdoc/>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Resources.OldWordVariableSizeArrayDescription;
        }

        /// <inheritdoc/>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();
            // The entity is cast directly, so any other entity type throws an InvalidCastException
            // here instead of a validation exception.
            var casted = (IImplementationDataType)entity;
            // Types with any semantics other than variable size, or with a non-empty profile,
            // produce no message.
            if (casted.GetEffectiveArraySizeSemantics() == ArraySizeSemanticsEnum.VARIABLE_SIZE
                && string.IsNullOrEmpty(casted.DynamicArraySizeProfile.Value))
            {
                var elementTemplate = casted.GetArrayElement();
                // A missing array element is reported too. Its solution then changes nothing,
                // because the call below is null-conditional.
                if (elementTemplate is null || elementTemplate.ArraySizeHandling.Value != ArraySizeHandlingEnum.INHERITED_FROM_ARRAY_ELEMENT_TYPE)
                { 
                    result.AddMessage(SoftwareSystemsMessages.OldWorldVariableSizeArray(
                        casted,
                        elementTemplate?.ArraySizeHandling.Value.ToString() ?? string.Empty),
                        new ResultInfo(casted, this, new Solution(Resources.OldWordVariableSizeApplicationArraySolution,
                        ()=> 
                        {
                            // The array element is fetched again when the solution runs, rather
                            // than taken from validation.
                            casted.GetArrayElement()?.ArraySizeHandling.TrySet(ArraySizeHandlingEnum.INHERITED_FROM_ARRAY_ELEMENT_TYPE);
                        })));
                }
            }
            return result;
        }
    }
}
