/*
 * Validation rule that checks implementation data type elements whose array size handling is
 * anything other than AUTOSAR fixed size. It can report two cases. The first is fixed size
 * semantics. The second is variable size semantics on an element whose owning implementation data
 * type is not its direct owner and has no dynamic array size profile. The two cases need different
 * semantics values, so an element gets at most one message. Both messages offer the same quick
 * fix, which switches the handling to AUTOSAR fixed size.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ImplementationDataTypes
{
    /// <summary>
    ///   <ParametrizedTestName>DR_ArrayElementIntegrity</ParametrizedTestName>
    ///   <ExpectedAnalysisConfigurations>FullAnalysis</ExpectedAnalysisConfigurations>
    ///   <ExpectedResults><Message>..</Message></ExpectedResults>
    /// </summary>
    #region SystemDesk coding rule exceptions 
    //- this code region is maintained by SystemDesk.
    //- modifications done here are overwritten by SystemDesk automatically
    #endregion
    public class ArrayElementIntegrity : ValidationRuleNormalBase
    {
        #region IValidationRule overrides

        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            // The description is a literal here instead of a resource string, so it is not
            // localized with the other rule texts.
            this.RuleDescription = "Array data type integrity checks.";
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            #region SystemDesk coding rule exceptions
            //- this code region is maintained by SystemDesk.
            //- modifications done here are overwritten by SystemDesk automatically
            #endregion

            ValidationRuleResult ruleResult = new ValidationRuleResult();
            // A direct cast rather than "as": an entity of another type ends in an
            // InvalidCastException instead of the internal-error exception used for wrong types in
            // the other rules.
            var casted = (IImplementationDataTypeElement)entity;
            // Elements that already use AUTOSAR fixed size handling return an empty result; both
            // checks below apply only to other handling values.
            if (casted.ArraySizeHandling.Value != ArraySizeHandlingEnum.AUTOSAR_FIXED_SIZE)
            {
                // Fixed size semantics combined with a non-fixed handling value is reported; the
                // current handling value goes into the message as its enum name.
                if (casted.ArraySizeSemantics.Value == ArraySizeSemanticsEnum.FIXED_SIZE)
                {
                    // The quick fix lambda captures the element and calls TrySet only when the
                    // user applies the solution, not during validation.
                    ruleResult.AddMessage(
                        SoftwareSystemsMessages.ArrayElementIntegrity(casted, casted.ArraySizeHandling.Value.ToString()),
                        new ResultInfo(casted, this, new Solution[] { new Solution(
                            Resources.ArrayElementIntegritySolution,
                            () => casted.ArraySizeHandling.TrySet(ArraySizeHandlingEnum.AUTOSAR_FIXED_SIZE)
                            ) }));
                }
                // The owner returned by GetOwnerImplementationDataType is compared with the
                // element's direct Owner, so this check applies only when the two differ; it needs
                // an empty or null profile on that owner and variable size semantics.
                if (casted.GetOwnerImplementationDataType() != casted.Owner &&
                    string.IsNullOrEmpty(casted.GetOwnerImplementationDataType().DynamicArraySizeProfile.Value) &&
                    casted.ArraySizeSemantics.Value == ArraySizeSemanticsEnum.VARIABLE_SIZE)
                {
                    ruleResult.AddMessage(
                        SoftwareSystemsMessages.ArrayElementIntegrity1(casted, casted.GetOwnerImplementationDataType(), casted.ArraySizeHandling.Value.ToString()),
                        new ResultInfo(casted, this, new Solution[] { new Solution(
                            Resources.ArrayElementIntegritySolution,
                            () => casted.ArraySizeHandling.TrySet(ArraySizeHandlingEnum.AUTOSAR_FIXED_SIZE)
                            ) }));

                }
            }

            // An empty result means the element passed both checks.
            return ruleResult;
        }

        #endregion IValidationRule overrides
    }
}
