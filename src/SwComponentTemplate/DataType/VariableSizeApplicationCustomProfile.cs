/*
 * Reports application array types whose dynamic array size profile is set to a value outside the
 * known VSA profiles listed by ApplicationDataTypeInfo. Arrays with no profile or a known profile
 * are skipped. An unknown profile always produces one message that names the known profiles. The
 * array is then also checked for size semantics ARRAY_SIZE_IS_MAX_SIZE, which has a fix on the
 * element, and for size handling other than NONE, which is reported only. The alias refers to the
 * ArraySizeSemanticsEnum from the implementation data type namespace.
 */
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType
{
    using System;
    using System.Linq;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
    using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper;
    using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
    using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
    using torneTec.SystemDesk.ValidationRulesBase;
    using AUTOSARCommonStructureImplementationDataTypesArraySizeSemanticsEnum = torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes.ArraySizeSemanticsEnum;
    
    /// <summary>
    /// Rule definition for the VariableSizeApplicationCustomProfile.
    /// </summary>
    public class VariableSizeApplicationCustomProfile : ValidationRuleNormalBase
    {
        /// <see cref="ValidationRuleBase.Initialize(System.Type, ValidationRulesBase.IValidationRuleAttribute, int)" />
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Resources.VariableSizeApplicationCustomProfileDescription;
        }
    
        /// <summary>
        /// Check array data type.
        /// </summary>
        /// <param name="entity">I base element.</param>
        /// <returns>Valdiation rule result.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();
            // Direct cast; an entity that is not an application array throws InvalidCastException.
            IApplicationArrayDataType arrayDataType = (IApplicationArrayDataType) entity;
    
            // A null or empty profile, or an exact match in VsaProfiles, ends the check with an
            // empty result.
            if (string.IsNullOrEmpty(arrayDataType.DynamicArraySizeProfile.Value)
                || ApplicationDataTypeInfo.VsaProfiles.Contains(arrayDataType.DynamicArraySizeProfile.Value))
            {
                return result;
            }
    
            // Added unconditionally once the profile is unknown, with no fix. The known profiles
            // are joined with ", ", so two profiles P and Q appear as "P, Q".
            result.AddMessage(
                SoftwareSystemsMessages.VariableSizeApplicationCustomProfile1(arrayDataType, arrayDataType.DynamicArraySizeProfile.Value, string.Join(", ", ApplicationDataTypeInfo.VsaProfiles)),
                new ResultInfo(
                    arrayDataType,
                    this));
    
            // Array is variable sized so ArraySizeSemantics should be ARRAY_SIZE_IS_MAX_SIZE
            if (arrayDataType.ArraySizeSemantics != AUTOSARCommonStructureImplementationDataTypesArraySizeSemanticsEnum.ARRAY_SIZE_IS_MAX_SIZE)
            {
                // Reuses the linear-profile solution text and the same fix: an element is created
                // if missing, then its semantics is set to ARRAY_SIZE_IS_MAX_SIZE.
                result.AddMessage(
                    SoftwareSystemsMessages.VariableSizeApplicationCustomProfile2(arrayDataType, arrayDataType.DynamicArraySizeProfile.Value, arrayDataType.ArraySizeSemantics.ToString()),
                    new ResultInfo(
                        arrayDataType,
                        this,
                        new Solution(Resources.VariableSizeApplicationArrayLinearProfileSolution1, () =>
                        {
                            if (arrayDataType.Element.Value == null)
                            {
                                arrayDataType.Element.SetNew(false);
                            }
    
                            arrayDataType.Element.Value.ArraySizeSemantics.TrySet(AUTOSARCommonStructureImplementationDataTypesArraySizeSemanticsEnum.ARRAY_SIZE_IS_MAX_SIZE);
                        })));
            }

            // Only NONE is reported here; any other handling value is accepted, unlike the linear
            // profile rule, which requires MAXSIZE exactly.
            if (arrayDataType.ArraySizeHandling == ArraySizeHandlingEnum.NONE)
            {
                result.AddMessage(
                    SoftwareSystemsMessages.VariableSizeApplicationCustomProfile3(arrayDataType, arrayDataType.DynamicArraySizeProfile.Value),
                    new ResultInfo(
                        arrayDataType,
                        this));
            }

            // The result holds one to three messages at this point.
            return result;
        }
    }
}
