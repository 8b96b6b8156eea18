/*
 * Reports runnables of one internal behavior that share a non-empty symbol. Execute collects every
 * non-empty symbol and removes one occurrence of each distinct value, so that only repeats remain.
 * It then builds a single error for the behavior that names the repeated symbols and carries a
 * child message for every runnable using one of them. Runnables with a null or empty symbol never
 * count as duplicates.
 */
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;
using System.Linq;
using System.Collections.Generic;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// Implements the validation rule that requires unique symbols for runnable entities.
    /// </summary>
    public class RunnableEntitesMustHaveUniqueSymbols : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initializes a instance of the <see cref="RunnableEntitesMustHaveUniqueSymbols"/> Rule class.
        /// </summary>
        /// <param name="type"><see cref="Type"/> of the rule class.</param>
        /// <param name="ruleAttribute">Attribute of this rule class.</param>
        /// <param name="iIndex">Index of this rule class.</param>
        public override void Initialize( System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex )
        {
            base.Initialize( type, ruleAttribute, iIndex );
            this.RuleDescription = Resources.RuleDescSwcInternalBehaviorRunnablesMustUniqueSymbols;
        }

        /// <summary>
        /// Executes this rule on the given entity.
        /// </summary>
        /// <param name="entity">Entity that should be checked.</param>
        /// <returns>Result of this rule, as <see cref="ValidationRuleResult"/>.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();

            ISwcInternalBehavior swcInternalBehavior = entity as ISwcInternalBehavior;

            if (swcInternalBehavior != null)
            {
                // Duplicates are kept here, so a symbol used three times appears three times.
                var runnablesSymbols = swcInternalBehavior.Runnables.Where(t => !string.IsNullOrEmpty(t.Symbol.Value)).Select(t => t.Symbol.Value).ToList();
                var notUniqueSymbols = swcInternalBehavior.Runnables.Where(t => !string.IsNullOrEmpty(t.Symbol.Value)).Select(t => t.Symbol.Value).Distinct().ToList();
                
                // Removing one occurrence per distinct symbol leaves only the repeats: for symbols
                // a, b, a, c, a the list becomes a, a after this loop, and a after the Distinct
                // below.
                foreach (var symbol in notUniqueSymbols.Where(t => runnablesSymbols.Contains(t)).ToList())
                {
                    runnablesSymbols.Remove(symbol);
                }

                runnablesSymbols = runnablesSymbols.Distinct().ToList();

                // If no symbol is repeated, no message is added and the result stays empty.
                if (runnablesSymbols.Count > 0)
                {
                    // One error is created per behavior, listing the repeated symbols separated by
                    // commas, such as "a, b".
                    var error = SoftwareSystemsMessages.SwcInternalBehaviorRunnablesMustUniqueSymbolsMessage(swcInternalBehavior, string.Join(", ", runnablesSymbols));
                    foreach (string symbol in runnablesSymbols)
                    {
                        // Every runnable carrying a repeated symbol gets its own child message, so
                        // a symbol used three times adds three children, grouped by symbol.
                        foreach (IRunnableEntity runnable in swcInternalBehavior.Runnables)
                        {
                            if (runnable.Symbol.Value == symbol)
                            {
                                error.AddChild(SoftwareSystemsMessages.SwcInternalBehaviorRunnablesMustUniqueSymbolsInfoMessage(runnable, symbol));
                            }
                        }
                    }
                    result.AddMessage(error, new ResultInfo(swcInternalBehavior, this));
                }

                return result;
            }
            // Reached only when the entity is not an internal behavior, which includes null.
            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }
    }
}
