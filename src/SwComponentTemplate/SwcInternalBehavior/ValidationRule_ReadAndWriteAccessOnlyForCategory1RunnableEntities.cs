/*
 * Reports runnable entities of category CAT_2 that have data read or write accesses. Execute first
 * requires the readable category to be CAT_1A, CAT_1B or CAT_2. It then flags only CAT_2 runnables
 * that have at least one access of either kind.
 */
using System;
using System.Linq;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior
{
    public class ReadAndWriteAccessOnlyForCategory1RunnableEntities
        : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Properties.Resources.RuleDescriptionReadAndWriteAccessOnlyForCategory1RunnableEntities;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();

            if (!(entity is IRunnableEntity runnableEntity))
            {
                throw new ValidationRulesInternalErrorException(
                    Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            string readableRunnableCategory = runnableEntity.ReadableRunnableCategory;

            // Any other category string, null included, throws a plain Exception instead of
            // producing a message, so validation of this runnable stops here.
            if (readableRunnableCategory != "CAT_1A" &&
                readableRunnableCategory != "CAT_1B" &&
                readableRunnableCategory != "CAT_2")
            {
                throw new Exception("Unknown ReadableRunnableCategory");
            }

            // A runnable with no read or write accesses passes whatever its category, and CAT_1A
            // and CAT_1B runnables pass even when they have accesses.
            if (runnableEntity.DataReadAccesss.Any() || runnableEntity.DataWriteAccesss.Any())
            {
                if (runnableEntity.ReadableRunnableCategory == "CAT_2")
                {
                    result.AddMessage(
                        SoftwareSystemsMessages.ReadAndWriteAccessOnlyForCategory1RunnableEntitiesMessage(
                            runnableEntity),
                        new ResultInfo(runnableEntity, this));
                }
            }

            return result;
        }
    }
}
