using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using Exceptions = torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType
{
    /// <summary>
    /// Verifies if internal constraints are used instead of physical constraint
    /// for TEXTTABLE and BITFIELD_TEXTTABLE CompuMethod.
    /// </summary>
    /// <seealso cref="torneTec.SystemDesk.ValidationRulesBase.ValidationRuleNormalBase" />
    public class OnlyInternalConstraintsForTexttableCompuMethod : ValidationRuleNormalBase
    {
        /// <summary>
        /// Sets the rule description.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="ruleAttribute">The rule attribute.</param>
        /// <param name="iIndex">Index of the i.</param>
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            // The base class is initialized first, then its rule description is replaced with this
            // rule's own text.
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources2.OnlyInternalConstraintsForTexttableCompuMethodDescription;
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

            // Only application primitive data types are accepted. Any other entity throws instead
            // of yielding an empty result.
            if (entity is IApplicationPrimitiveDataType applicationPrimitveDataType)
            {
                Execute(applicationPrimitveDataType, result);
            }
            else
            {
                throw new Exceptions.ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            return result;
        }

        /// <summary>
        /// Executes the validation if any data constraints is invalid
        /// </summary>
        /// <param name="casted">input appliation primitive data type.</param>
        /// <param name="ruleResult">ValidationRuleResult</param>
        private void Execute(IApplicationPrimitiveDataType casted, ValidationRuleResult ruleResult)
        {
            // A type without a CompuMethod or without a data constraint produces no message. Each
            // null check guards the dereference that follows it.
            if (casted.CompuMethod != null)
            {
                // The category comparison is exact and case-sensitive, so only the two upper-case
                // texttable categories are checked.
                if (casted.CompuMethod.Category.Value == "TEXTTABLE" || casted.CompuMethod.Category.Value == "BITFIELD_TEXTTABLE")
                {
                    if (casted.DataConstr != null)
                    {
                        // One physical limit is enough to report. A constraint with both limits
                        // still yields a single message, and internal limits are never inspected.
                        if (casted.DataConstr.StrongestPhysMax != null || casted.DataConstr.StrongestPhysMin != null)
                        {
                            ruleResult.AddMessage(SoftwareSystemsMessages.OnlyInternalConstraintsForTexttableCompuMethodMessage(casted, casted.DataConstr, casted.CompuMethod), new ResultInfo(casted, this));
                        }
                    }
                }
            }
        }
    }
}
