/*
 * Checks application array types that use the VSA_LINEAR dynamic array size profile; arrays with
 * any other profile get an empty result. For VSA_LINEAR it makes three independent checks: size
 * semantics must be ARRAY_SIZE_IS_MAX_SIZE, size handling must be MAXSIZE, and the element type
 * must not itself be a variable-size array. The first two findings carry automatic fixes and the
 * third carries none. Each check runs whatever the others found, so one array can receive up to
 * three messages.
 */
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType
{
    using System;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
    using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
    using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
    using torneTec.SystemDesk.ValidationRulesBase;
    
    /// <summary>
    /// Rule definition for the VariableSizeArrayLinearProfile.
    /// </summary>
    public class VariableSizeApplicationArrayLinearProfile : ValidationRuleNormalBase
    {
        /// <see cref="ValidationRuleBase.Initialize(System.Type, ValidationRulesBase.IValidationRuleAttribute, int)" />
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Resources.VariableSizeArrayLinearProfileDescripton;
        }
    
        /// <see cref="ValidationRuleNormalBase.Execute(DomainModel.EntityFoundation.Core.IBaseElement)" />
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();
            // Direct cast, so the rule throws InvalidCastException if it is given anything other
            // than an application array.
            IApplicationArrayDataType arrayDataType = (IApplicationArrayDataType) entity;
            
            // Exact, case-sensitive string comparison; a null profile or any other spelling
            // returns before any check.
            if (arrayDataType.DynamicArraySizeProfile.Value != "VSA_LINEAR")
            {
                return result;
            }
            
            // The fix writes the semantics on the array's element, not on the array itself, so it
            // first creates an element when none exists.
            if (arrayDataType.ArraySizeSemantics != ArraySizeSemanticsEnum.ARRAY_SIZE_IS_MAX_SIZE)
            {
                result.AddMessage(
                    SoftwareSystemsMessages.VariableSizeApplicationArrayLinearProfile1(arrayDataType, arrayDataType.ArraySizeSemantics.ToString()),
                    new ResultInfo(
                        arrayDataType,
                        this,
                        new Solution(Resources.VariableSizeApplicationArrayLinearProfileSolution1, () =>
                        {
                            if (arrayDataType.Element.Value == null)
                            {
                                arrayDataType.Element.SetNew(false);
                            }
    
                            arrayDataType.Element.Value.ArraySizeSemantics.TrySet(ArraySizeSemanticsEnum.ARRAY_SIZE_IS_MAX_SIZE);
                        })));
            }
            
            // Any value other than MAXSIZE is reported, and the fix sets MAXSIZE through the
            // array's own setter.
            if (arrayDataType.ArraySizeHandling != ArraySizeHandlingEnum.MAXSIZE)
            {
                result.AddMessage(
                    SoftwareSystemsMessages.VariableSizeApplicationArrayLinearProfile2(arrayDataType, arrayDataType.ArraySizeHandling.ToString()),
                    new ResultInfo(
                        arrayDataType,
                        this,
                        new Solution(Resources.VariableSizeApplicationArrayLinearProfileSolution2, () =>
                        {
                            arrayDataType.TrySetArraySizeHandling(ArraySizeHandlingEnum.MAXSIZE);
                        })));
            }
            
            // The null check guards the IsVariableSizeArray call. This finding is added without a
            // Solution, so no automatic fix is offered for a nested variable-size element.
            if (arrayDataType.ElementTypeTRef != null
                && arrayDataType.ElementTypeTRef.IsVariableSizeArray())
            {
                result.AddMessage(
                    SoftwareSystemsMessages.VariableSizeApplicationArrayLinearProfile3(arrayDataType, arrayDataType.Element.Value, arrayDataType.ElementTypeTRef),
                    new ResultInfo(
                        arrayDataType,
                        this));
            }

            return result;

        }
    }
}
