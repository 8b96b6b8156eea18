using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.EntityFoundation;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;
using System.Linq;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// Rule checks the supported access of the initial mode reference
    ///  and if each declared ModeDeclaration is entered by a ModeTransition.
    /// </summary>
	public class ModeTransitionsReferenceValidation : ValidationRuleNormalBase
    {
        /// <summary>
        /// Hook for initialization. Must be called before building is allowed.
        /// </summary>
        /// <param name="type">Type that was passed to the attribute for RuleClass</param>
        /// <param name="ruleAttribute">Attribute that was configured with the ruleClass attribute.</param>
        /// <param name="iIndex">Rule index.</param>		

        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            RuleDescription = Resources.RuleDescriptionModeTransitionsReferenceValidation;
        }

        /// <summary>
        /// Executes the rule validation
        /// </summary>
        /// <param name="entity">Base entity.</param>
        /// <returns>The result of the rule validation</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult ruleResult = new ValidationRuleResult();

            if (entity is IModeDeclarationGroup modeDeclarationGroup)
            {
                // Missing entries are only checked when the group has at least one transition. A
                // group with no transitions never reports modes that are never entered.
                if (modeDeclarationGroup.ModeTransitions.Count != 0)
                {
                    foreach (IModeDeclaration modeDeclaration in modeDeclarationGroup.ModeDeclarations)
                    {
                        // The initial mode needs no entering transition. If InitialModeRef has no
                        // value, every declared mode has to be entered by some transition.
                        if (modeDeclarationGroup.InitialModeRef.Value != modeDeclaration)
                        {
                            // A mode is reported once if no transition at all enters it. How many
                            // transitions enter it does not matter beyond that.
                            if (modeDeclarationGroup.ModeTransitions.Count(x => x.EnteredModeRef.Value == modeDeclaration) == 0)
                            {
                                ruleResult.AddMessage(
                                    SoftwareSystemsMessages.ModeTransitionsReferenceValidationMessage(modeDeclarationGroup, modeDeclaration),
                                    new ResultInfo(modeDeclarationGroup, this));
                            }
                        }
                    }
                }

                // This check runs whether or not the check above ran, but an empty transition list
                // gives nothing to report.
                foreach (var iModeTransition in modeDeclarationGroup.ModeTransitions)
                {
                    // Transitions with an unresolved entered mode are skipped. Only a resolved
                    // mode whose owner is a different group is reported.
                    if (iModeTransition.EnteredModeRef.Value != null && iModeTransition.EnteredModeRef.Value.Owner != modeDeclarationGroup)
                    {
                        ruleResult.AddMessage(SoftwareSystemsMessages.WrongModeTransitionsOwnerMessage(modeDeclarationGroup, iModeTransition, iModeTransition.EnteredModeRef.Value, iModeTransition.EnteredModeRef.Value.Owner), new ResultInfo(modeDeclarationGroup, this));
                    }
                }

                return ruleResult;
            }

            // Any entity other than a mode declaration group is an internal error, not a
            // validation finding.
            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }
    }
}
