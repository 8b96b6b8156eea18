using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;

    /// <summary>
    /// Verifies that variable size ApplicationArrayDataTypes without a dynamic array size profile
    /// use the array size handling REFERENCE.
    /// </summary>
    /// <seealso cref="torneTec.SystemDesk.ValidationRulesBase.ValidationRuleNormalBase" />
    public class OldWorldVariableSizeApplicationArray : ValidationRuleNormalBase
    {
        /// <summary>
        /// Sets the rule description.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="ruleAttribute">The rule attribute.</param>
        /// <param name="iIndex">Index of the i.</param>
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources.OldWordVariableSizeApplicationArrayDescription;
        }

        /// <summary>
        /// The execute rule implementation.
        /// </summary>
        /// <param name="entity">The entity to execute the rule.</param>
        /// <returns>
        /// The validation rule result information.
        /// </returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();

            // The direct cast requires the rule to be run on application array data types only.
            // Any other entity throws InvalidCastException.
            var variableDataPrototype = (IApplicationArrayDataType)entity;
            // All three must hold: variable size, no profile (null and empty count alike), and
            // handling other than REFERENCE. Arrays with any profile set are never flagged here.
            if (variableDataPrototype.ArraySizeSemantics == ArraySizeSemanticsEnum.VARIABLE_SIZE
                && string.IsNullOrEmpty(variableDataPrototype.DynamicArraySizeProfile.Value)
                && variableDataPrototype.ArraySizeHandling != ArraySizeHandlingEnum.REFERENCE)
            {
                // The current handling value is passed as text so the message can show what is set
                // now.
                result.AddMessage(SoftwareSystemsMessages.OldWorldVariableSizeApplicationArray(variableDataPrototype, variableDataPrototype.ArraySizeHandling.ToString()), new ResultInfo(variableDataPrototype, this,
                    new[] { new Solution(Resources.OldWordVariableSizeApplicationArraySolution, () =>
                    {
                        // Runs only when the user applies the solution. Setting REFERENCE clears
                        // the third condition, so the rule no longer fires for this array.
                        variableDataPrototype.TrySetArraySizeHandling(ArraySizeHandlingEnum.REFERENCE);
                    })}));
            }

            return result;
        }
    }
}
