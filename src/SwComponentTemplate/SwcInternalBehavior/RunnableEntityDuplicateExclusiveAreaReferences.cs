/*
 * Validates the exclusive-area references of a runnable entity with three checks that write into
 * one shared result in turn: areas repeated in its run-inside references, areas repeated in its
 * can-enter references, and areas listed in both. Findings about repeats within one list carry a
 * solution that, when applied later, removes the duplicates from that list; overlap findings have
 * no solution.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior
{
    public class RunnableEntityDuplicateExclusiveAreaReferences : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Properties.Resources.RuleDescriptionRunnableEntityDuplicateExclusiveAreaReferences;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var ruleResult = new ValidationRuleResult();

            // Any other entity type ends in an internal error exception instead of a result.
            if (entity is IRunnableEntity runnableEntity)
            {
                CheckDoubleRunsInside(runnableEntity, ruleResult);
                CheckDoubleCanEnter(runnableEntity, ruleResult);
                CheckRunsInsideAndCanEnter(runnableEntity, ruleResult);

                return ruleResult;
            }

            throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }

        private void CheckDoubleRunsInside(IRunnableEntity runnableEntity, ValidationRuleResult ruleResult)
        {
            // exclusiveAreas holds areas seen once; alreadyHandledExAreas holds areas already
            // reported, so an area listed three or more times still gives one message.
            var exclusiveAreas = new HashSet<IExclusiveArea>();
            var alreadyHandledExAreas = new HashSet<IExclusiveArea>();
            foreach (var exclusiveArea in runnableEntity.GetRunsInsideExclusiveAreas())
            {
                // The first occurrence is only recorded; for run-inside areas A, B, A, A the
                // second A produces the one message and the third A is skipped.
                if (exclusiveAreas.Add(exclusiveArea))
                {
                    continue;
                }
                
                if (alreadyHandledExAreas.Add(exclusiveArea))
                {
                    // The solution lambda captures the entity and runs only when the solution is
                    // applied, so it works on the entity's references as they are at that time.
                    ruleResult.AddMessage(SoftwareSystemsMessages.RunnableEntityDuplicateExclusiveAreaReferencesMessage(runnableEntity, exclusiveArea, runnableEntity.RunsInsides.GetGuiPropertyName),
                        new ResultInfo(runnableEntity, this,new Solution(Properties.Resources.RemoveExcessRunsInsideSolution, () =>
                        {
                            DeleteDoubleRunsInside(runnableEntity);
                        })));
                }
            }
        }

        private void CheckDoubleCanEnter(IRunnableEntity runnableEntity, ValidationRuleResult ruleResult)
        {
            var exclusiveAreas = new HashSet<IExclusiveArea>();
            var alreadyHandledExAreas = new HashSet<IExclusiveArea>();
            // Same scheme as the run-inside check, applied to the can-enter references, with the
            // message naming the can-enter property.
            foreach (var exclusiveArea in runnableEntity.GetCanEnterExclusiveAreas())
            {
                if (exclusiveAreas.Add(exclusiveArea))
                {
                    continue;
                }

                if (alreadyHandledExAreas.Add(exclusiveArea))
                {
                    ruleResult.AddMessage(SoftwareSystemsMessages.RunnableEntityDuplicateExclusiveAreaReferencesMessage(runnableEntity, exclusiveArea, runnableEntity.CanEnters.GetGuiPropertyName),
                        new ResultInfo(runnableEntity, this, new Solution(Properties.Resources.RemoveExcessRunsInsideSolution, () =>
                        {                            
                            DeleteDoubleCanEnter(runnableEntity);
                        })));
                }
            }
        }

        private void CheckRunsInsideAndCanEnter(IRunnableEntity runnableEntity, ValidationRuleResult ruleResult)
        {
            // The set starts with every run-inside area, so a failed Add below means the can-enter
            // area is also a run-inside area.
            var runsInsideExclusiveAreas = new HashSet<IExclusiveArea>(runnableEntity.GetRunsInsideExclusiveAreas());
            var alreadyHandledExAreas = new HashSet<IExclusiveArea>();
            // Distinct keeps repeats within the can-enter list, already reported by the previous
            // check, from counting as overlaps; with run-inside A, B and can-enter A, C, A only A
            // is reported.
            foreach (var exclusiveArea in runnableEntity.GetCanEnterExclusiveAreas().Distinct())
            {
                if (runsInsideExclusiveAreas.Add(exclusiveArea))
                {
                    continue;
                }

                if (alreadyHandledExAreas.Add(exclusiveArea))
                {
                    ruleResult.AddMessage(SoftwareSystemsMessages.RunnableEntityDuplicateExclusiveAreaReferencesMessage2(runnableEntity, exclusiveArea),
                        new ResultInfo(runnableEntity, this));
                }
            }
        }

        private static void DeleteDoubleCanEnter(IRunnableEntity runnableEntity)
        {
            // A new empty set is passed on every call, so no state carries over between applied
            // solutions.
            runnableEntity.RemoveDuplicateExclusiveAreaReferences(runnableEntity.CanEnters, new HashSet<IExclusiveArea>());
        }

        private static void DeleteDoubleRunsInside(IRunnableEntity runnableEntity)
        {
            // Same removal as for can-enter references, applied to the run-inside references.
            runnableEntity.RemoveDuplicateExclusiveAreaReferences(runnableEntity.RunsInsides, new HashSet<IExclusiveArea>());
        }
    }

}
