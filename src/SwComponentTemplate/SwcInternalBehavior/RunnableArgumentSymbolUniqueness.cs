/*
 * Checks that every argument of a runnable entity has a symbol value that is neither blank nor
 * repeated. Each offending argument adds a child message under one root message for the entity,
 * and the result holds that root message only when at least one child was added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior
{
    public class RunnableArgumentSymbolUniqueness : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Properties.Resources.RunnableArgumentSymbolUniquenessRuleDescription;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();
            IRunnableEntity runnableEntity = entity as IRunnableEntity;        

            var rootMessage = SoftwareSystemsMessages.SymbolValuesWithinRunnableEntityHaveToBeUniqueMessage(runnableEntity);
            // Records symbol values already seen; HashSet.Add returns false for a repeat, so the
            // first occurrence passes and each later one is flagged.
            var symbolValues = new HashSet<string>();
            foreach (var runnableEntityArgument in runnableEntity.Arguments)
            {
                // Blank or whitespace values are flagged, and the short-circuit keeps them out of
                // the set; for symbols "a", "b", "a", " " the third and fourth arguments are
                // reported.
                if (string.IsNullOrWhiteSpace(runnableEntityArgument.Symbol.Value)
                    || symbolValues.Add(runnableEntityArgument.Symbol.Value) == false)
                {
                    rootMessage.AddChild(SoftwareSystemsMessages.NonUniqueOrEmptySymbolValueDetectedMessage(
                        runnableEntityArgument,
                        runnableEntityArgument.Symbol.Value));
                }
            }

            // An entity with no offending arguments yields an empty result rather than a root
            // message without children.
            if (rootMessage.ChildMessages.Count() != 0)
            {
                result.AddMessage(rootMessage, new ResultInfo(runnableEntity, this));
            }

            return result;
        }
    }
}
