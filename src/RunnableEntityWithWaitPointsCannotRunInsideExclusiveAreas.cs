/*
 * Flags a runnable entity that both has wait points and runs inside at least one exclusive area,
 * adding a single message for it with no automatic solution. A runnable that meets only one of
 * these conditions passes. Entities of other types raise an internal error instead of returning a
 * result.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.VariableInAtomicSWCTypeInstanceRefSubtypes;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;
using System.Linq;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// A <see cref="torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IRunnableEntity"/> cannot run inside exclusive areas if it has at least one wait point.
    /// </summary>
    /// <remarks>
    /// <para>A <see cref="IRunnableEntity"/> cannot run inside exclusive areas if it has at least one wait point.</para>
    /// </remarks>
    public class RunnableEntityWithWaitPointsCannotRunInsideExclusiveAreas : ValidationRuleNormalBase
    {
        /// <inheritdoc/>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Properties.Resources.RuleDescRunnableWaitPointsNotContainsRunsInsideExclusiveAreas;
        }

        /// <inheritdoc/>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            if (entity is IRunnableEntity runnable)
            {
                var validationResult = new ValidationRuleResult();
                // The wait-point count is tested first, so the exclusive areas are gathered only
                // for runnables that have a wait point, and Any stops at the first area found.
                // Example: two wait points and no exclusive areas give no message, while one wait
                // point and one area give one.
                if (runnable.WaitPoints.Count > 0)
                    if (runnable.GetRunsInsideExclusiveAreas().Any())
                        validationResult.AddMessage(SoftwareSystemsMessages.RunnableWaitPointsNotContainsRunsInsideExclusiveAreasMessage(runnable), new ResultInfo(runnable, this));

                return validationResult;
            }
            else
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }
    }
}
