/*
 * Flags an application array data type that meets three conditions: its size semantics is
 * VARIABLE_SIZE, its array size handling is anything other than NONE, and it has no dynamic array
 * size profile. The message carries the handling value's enum name, and the attached solution
 * resets the handling to NONE.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;

#nullable enable

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType
{
    /// <summary>
    /// Implementation of rule ApplicationArrayIntegrity.
    /// </summary>
    public class ApplicationArrayIntegrity : ValidationRuleNormalBase
    {
        /// <summary>
        /// Specialized implementation of <see cref="Initialize(System.Type,IValidationRuleAttribute,int)"/>.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="ruleAttribute"></param>
        /// <param name="iIndex"></param>
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription =
                Resources.ApplicationArrayIntegrityDescription;
        }

        /// <summary>
        /// Specialized implementation of <see cref="Execute(IBaseElement)"/>.
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult ruleResult = new();
            // A direct cast is used here, so an entity of another type raises InvalidCastException
            // instead of the internal-error exception.
            IApplicationArrayDataType casted = (IApplicationArrayDataType)entity;
            // All three conditions must hold. A profile value that is null and one that is empty
            // both count as missing, so either way a variable-size array with handling set is
            // reported.
            if (casted.ArraySizeSemantics == torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes.ArraySizeSemanticsEnum.VARIABLE_SIZE && 
                    casted.ArraySizeHandling != ArraySizeHandlingEnum.NONE &&
                    string.IsNullOrEmpty(casted.DynamicArraySizeProfile.Value))

            {
                ruleResult.AddMessage(
                    SoftwareSystemsMessages.ApplicationArrayIntegrity(casted, casted.ArraySizeHandling.ToString()), 
                    new ResultInfo(casted, this, 
                        new Solution(
                            Resources.ApplicationArrayIntegritySolution,
                            delegate ()
                            {
                                // Resetting the handling to NONE makes the second condition false,
                                // so a repeat run reports nothing for this array even though the
                                // profile is still missing.
                                casted.TrySetArraySizeHandling(ArraySizeHandlingEnum.NONE);
                            })
                    ));
            }

            // Empty when any of the three conditions fails.
            return ruleResult;
        }
    }
}
