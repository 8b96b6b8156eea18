/*
 * Finds bit positions used by more than one activation reason of a runnable entity and reports
 * them together in a single message. Execute first collects every set bit position, then strips
 * one occurrence of each distinct value so that only repeats remain. It then lists, under one
 * parent message, each activation reason that sits on a repeated position. Reasons without a bit
 * position are ignored throughout, and an entity that is not a runnable makes Execute throw.
 */
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System.Collections.Generic;
using System.Linq;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// The rule 'ExecutableEntityActivationReasonBitPositionUnique' implements the checks defined by [SWS_RTE_00515].
    /// </summary>
    /// <remarks>
    /// The rule 'ExecutableEntityActivationReasonBitPositionUnique' is to be used to evaluate torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IRunnableEntity objects.
    /// </remarks>
    public class ExecutableEntityActivationReasonBitPositionUnique
        :
        ValidationRuleNormalBase
    {
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            RuleDescription = Properties.Resources.RuleDescExecutableEntityActivationReasonBitPositionUnique;
        }

        /// <summary>
        /// Executes the rule.
        /// </summary>
        /// <param name="entity">The entity to evaluate.</param>
        /// <returns>The result of evaluating the rule.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult retVal = new ValidationRuleResult();
            IRunnableEntity re = entity as IRunnableEntity;
            if (re != null)
            {
                // Keeps every occurrence, repeats included, because the removal step below depends
                // on how many copies there are.
                List<uint> bitPositions = re.ActivationReasons.Where(t => t.BitPosition.Value != null).Select(t => t.BitPosition.Value.GetValueOrDefault()).ToList();
                foreach (uint bp in (from t in re.ActivationReasons
                                     where t.BitPosition.Value != null
                                     select t.BitPosition.Value.GetValueOrDefault()).Distinct().ToList().Where(x => bitPositions.Contains(x)))
                {
                    // List.Remove drops only the first match. For positions [1, 2, 2, 3, 3, 3],
                    // each of 1, 2 and 3 loses one copy, leaving [2, 3, 3].
                    bitPositions.Remove(bp);
                }
                // Collapses the leftovers to one entry per repeated position, which gives [2, 3]
                // in the example above.
                bitPositions = bitPositions.Distinct().ToList();
                // An empty list means every position is unique, so no message is added.
                if (bitPositions.Count > 0)
                {
                    RawMessage resultMessage = Messages.SoftwareSystemsMessages.ExecutableEntityActivationReasonBitPositionUniqueMessage(re);
                    foreach (uint bp in bitPositions)
                    {
                        // Every reason holding a repeated position gets a child entry, so two
                        // reasons that share position 2 both appear as children.
                        foreach (var ar in re.ActivationReasons.Where(ar => ar.BitPosition.Value != null))
                        {
                            if (ar.BitPosition.Value.GetValueOrDefault() == bp)
                            {
                                // The position is formatted with the invariant culture so the
                                // child text does not change with the user's locale.
                                resultMessage.AddChild(Messages.SoftwareSystemsMessages.ExecutableEntityActivationReasonBitPositionUniqueInfoMessage(ar, bp.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                            }
                        }
                    }
                    // All children sit under one message, so a runnable with several repeated
                    // positions still gets a single result entry.
                    retVal.AddMessage(resultMessage, new ResultInfo(re, this));
                }
                return retVal;
            }
            throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }
    }
}
