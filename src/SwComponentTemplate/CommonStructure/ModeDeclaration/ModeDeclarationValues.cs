/*
 * Validation rule that checks the numeric values of a mode declaration group and its on-transition
 * value. The group's category selects the check. With EXPLICIT_ORDER, every mode and the
 * on-transition value must have a value, and no two may share one. With any other category, no
 * values may be set at all. A quick fix clears the values. Each check collects the offending names
 * into a list and reports them as one comma-separated message.
 */
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ModeDeclaration
{
    /// <summary>
    ///   <ParametrizedTestName>DR_ModeDeclarationValues</ParametrizedTestName>
    ///   <ExpectedAnalysisConfigurations>FullAnalysis</ExpectedAnalysisConfigurations>
    ///   <ExpectedResults><Message>..</Message></ExpectedResults>
    /// </summary>
    #region SystemDesk coding rule exceptions 
    //- this code region is maintained by SystemDesk.
    //- modifications done here are overwritten by SystemDesk automatically
    #endregion
    public class ModeDeclarationValues : ValidationRuleNormalBase
    {
        #region IValidationRule overrides

        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            // The description is read from Resources2.
            this.RuleDescription = Resources2.ModeDeclarationValues;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            #region SystemDesk coding rule exceptions
            //- this code region is maintained by SystemDesk.
            //- modifications done here are overwritten by SystemDesk automatically
            #endregion

            ValidationRuleResult ruleResult = new ValidationRuleResult();
            // Only mode declaration groups are accepted; a null from the "as" cast leads to the
            // internal-error exception below.
            var casted = entity as IModeDeclarationGroup;
            if (casted is not null)
            {
                Execute(casted, ruleResult);
                return ruleResult;
            }
            else
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }
        }

        #endregion IValidationRule overrides

        #region Rule Execution

        private void Execute(DomainModel.AUTOSAR.CommonStructure.ModeDeclaration.IModeDeclarationGroup casted, ValidationRuleResult ruleResult)
        {
            // The category comparison is ordinal and case-sensitive. Any other value, including an
            // empty category, falls through to the auto-order check.
            if (casted.Category.Value == "EXPLICIT_ORDER")
            {
                HandleExplicitOrder(casted, ruleResult);
                return;
            }

            HandleAutoOrder(casted, ruleResult);
        }

        /// <summary>
        /// For groups without explicit order, every value that is present is reported, starting
        /// with OnTransitionValue and then the modes in declaration order.
        /// </summary>
        private void HandleAutoOrder(IModeDeclarationGroup casted, ValidationRuleResult ruleResult)
        {
            List<string> modesList = new List<string>();
            if (casted.OnTransitionValue.Value.HasValue)
            {
                modesList.Add("OnTransitionValue");
            }
            foreach (IModeDeclaration declaration in casted.ModeDeclarations)
            {
                if (declaration.Value.Value.HasValue)
                {
                    modesList.Add(declaration.ShortName.Value);
                }
            }

            // All offenders go into one message, so a group yields at most one finding.
            if (modesList.Count > 0)
            {
                ruleResult.AddMessage(SoftwareSystemsMessages.ModeDeclarationValuesMessage1(casted, string.Join(", ", modesList)),
                    new ResultInfo(casted, this, new Solution[] { new Solution(Resources.ClearUnsopportedValueQuickFix, () => ClearValuesQuickFix(casted)) }));
            }
        }

        /// <summary>
        /// Static quick fix that clears OnTransitionValue and the value of every mode declaration
        /// in the group when the solution is applied.
        /// </summary>
        private static void ClearValuesQuickFix(IModeDeclarationGroup grp)
        {
            // The fix may run after the group was removed from the model; a deleted group is left
            // untouched.
            if (grp.IsDeleted)
            {
                return;
            }
            grp.OnTransitionValue.Set(null);
            foreach (IModeDeclaration declaration in grp.ModeDeclarations)
            {
                declaration.Value.Set(null);
            }
        }

        /// <summary>
        /// Explicit order requires a value everywhere, with no two equal. The result lists missing
        /// names and every name involved in a duplicate.
        /// </summary>
        private void HandleExplicitOrder(IModeDeclarationGroup casted, ValidationRuleResult ruleResult)
        {
            List<string> modesList = new List<string>();
            // Maps each value already seen to the name that first used it. After that name has
            // been reported as a duplicate, its entry is set to null so it is not listed again.
            Dictionary<uint, string> values = new Dictionary<uint, string>();
            // A missing on-transition value is reported like a missing mode value; when present,
            // it takes part in the duplicate check under the name "OnTransitionValue".
            if (!casted.OnTransitionValue.Value.HasValue)
            {
                modesList.Add("OnTransitionValue");
            }
            else
            {
                values.Add(casted.OnTransitionValue.Value.Value, "OnTransitionValue");
            }

            foreach (IModeDeclaration declaration in casted.ModeDeclarations)
            {
                // A mode without a value is listed and skipped; it never enters the value map.
                if (!declaration.Value.Value.HasValue)
                {
                    modesList.Add(declaration.ShortName.Value);
                    continue;
                }

                // Example: OnTransitionValue 0, modes A=0, B=1, C=1, D unset. A hits 0, so
                // "OnTransitionValue" and "A" are listed and entry 0 becomes null. B stores 1. C
                // hits 1, so "B" and "C" are listed. D is listed as missing. The message shows
                // "OnTransitionValue, A, B, C, D".
                if (values.TryGetValue(declaration.Value.Value.Value, out string valueUser))
                {
                    // The first holder of a value is added only once. A third mode with the same
                    // value finds a null entry and adds only its own name.
                    if (!string.IsNullOrEmpty(valueUser))
                    {
                        modesList.Add(valueUser);
                        values[declaration.Value.Value.Value] = null;
                    }
                    modesList.Add(declaration.ShortName.Value);
                }
                else
                {
                    // The first use of a value records the mode's short name, which is listed
                    // later if another mode repeats the value.
                    values.Add(declaration.Value.Value.Value, declaration.ShortName.Value);
                }
            }

            // No quick fix is offered here, because which values to change cannot be derived from
            // the group.
            if (modesList.Count > 0)
            {
                ruleResult.AddMessage(SoftwareSystemsMessages.ModeDeclarationValuesMessage(casted, string.Join(", ", modesList)),
                    new ResultInfo(casted, this));
            }
        }

        #endregion Rule Execution

    }
}
