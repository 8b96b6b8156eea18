using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Constraints;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// ValidationRuleUniqueDataConstrLevels:
    /// A data constraint shall contain dataConstrRule elements with unique constraint levels.
    /// </summary>
    public class ValidationRuleUniqueDataConstrLevels : ValidationRuleNormalBase
    {
        #region Overridden ValidationRuleBase base class methods

        /// <summary>
        /// Initialize the rule.
        /// </summary>
        /// <param name="type">The entity type the rule is bound to..</param>
        /// <param name="ruleAttribute">The attribute used for dynamically instantiated rule classes.</param>
        /// <param name="iIndex">The index used for dynamically instantiated rule classes.</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Resources.RuleDescriptionValidationRuleUniqueDataConstrLevels;
        }

        /// <summary>
        /// Executes the validation rule.
        /// </summary>
        /// <param name="entity">The entity to validate.</param>
        /// <returns>The result of the validation.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult ruleResult = new ValidationRuleResult();

            IDataConstr dataConstr = entity as IDataConstr;

            // An entity that is not an IDataConstr points to a wrong rule binding and raises an
            // internal error.
            if (dataConstr != null)
            {
                // collect all constraint levels that have been found during iteration (use a list since nullable ints are not hashable)
                var allConstraintLevels = new List<int?>();

                // used to avoid generating multiple messages for multiple duplicates of the same constraint level
                var alreadyReported = new List<int?>();

                // Null levels take part in the comparison too, so two rules without a level are
                // reported as a duplicate shown as "null". Messages follow the order of
                // DataConstrRules.
                foreach (int? constraintLevel in from dataConstrRule in dataConstr.DataConstrRules select dataConstrRule.ConstrLevel.Value)
                {
                    if (allConstraintLevels.Contains(constraintLevel))
                    {
                        // Each duplicated level gets one message however often it repeats. Levels
                        // 1, 1, 1, 2 give a single message for 1.
                        if (!alreadyReported.Contains(constraintLevel))
                        {
                            // Invariant culture keeps the level text independent of the user's
                            // locale.
                            string strConstrLevel = constraintLevel != null ? constraintLevel.Value.ToString(CultureInfo.InvariantCulture) : "null";
                            ruleResult.AddMessage(SoftwareSystemsMessages.ValidationRuleUniqueDataConstrLevelsMessage(dataConstr, strConstrLevel), new ResultInfo(dataConstr, this));
                            alreadyReported.Add(constraintLevel);
                        }
                    }
                    else
                    {
                        // Only first occurrences are stored, so this list holds each level once.
                        allConstraintLevels.Add(constraintLevel);
                    }
                }
            }
            else
            {
                // entity should be a data constr
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }
            return ruleResult;
        }

        #endregion
    }
}
