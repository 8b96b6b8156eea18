/*
 * Reports symbols that occur more than once among the compu scales of text-table compu methods.
 * Execute casts the entity, and the private Execute keeps only four text-table categories. It
 * passes each conversion direction that is present to TestCompuScales. That method gathers the
 * repeated symbols of one direction and adds at most one message for them, and its physical flag
 * picks which message is used. A symbol that appears in both directions is never compared across
 * them.
 */
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.AsamHdo.ComputationMethod
{
    using System;
    using System.Collections.Generic;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
    using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
    using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
    using torneTec.SystemDesk.ValidationRulesBase;
    using torneTec.SystemDesk.ValidationRulesBase.Exceptions;


    public class UniqueTexttableSymbols : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            this.RuleDescription = Resources2.UniqueTexttableSymbols;
        }

        /// <summary>
        /// This method executes the rule for the given entity.
        /// </summary>
        /// <param name="entity">entity to run the validation rule for</param>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult ruleResult = new ValidationRuleResult();

            // An entity that is not an ICompuMethod, null included, throws an internal error
            // instead of returning a result.
            ICompuMethod casted = entity as ICompuMethod;
            if (casted != null)
            {
                Execute(casted, ruleResult);
                return ruleResult;
            }

            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }

        private void Execute(ICompuMethod casted, ValidationRuleResult ruleResult)
        {
            // Symbol uniqueness check only applies to certain compu method categories
            if (casted.Category.Value == "TEXTTABLE" ||
                casted.Category.Value == "SCALE_LINEAR_AND_TEXTTABLE" ||
                casted.Category.Value == "BITFIELD_TEXTTABLE" ||
                casted.Category.Value == "SCALE_RATIONAL_AND_TEXTTABLE")
            {
                // The two directions are tested independently, so duplicates in both directions
                // yield two separate messages.
                if (casted.CompuInternalToPhys.Value != null)
                {
                    TestCompuScales(casted.CompuInternalToPhys.Value, false, ruleResult);
                }

                if (casted.CompuPhysToInternal.Value != null)
                {
                    TestCompuScales(casted.CompuPhysToInternal.Value, true, ruleResult);
                }
            }
        }

        /// <summary>
        /// physical is true only for the phys-to-internal direction, and it selects between the two
        /// message variants.
        /// </summary>
        private void TestCompuScales(ICompu compu, bool physical, ValidationRuleResult ruleResult)
        {
            // Both dictionaries serve only as sets keyed by symbol. A symbol seen three times
            // lands in doubles once, so it is listed once.
            Dictionary<string, Boolean> doubles = new Dictionary<string, Boolean>();
            Dictionary<string, Boolean> known = new Dictionary<string, Boolean>();

            foreach (var scale in compu.CompuScales)
            {
                string symbol = scale.GetResultingSymbol();
                // Scales with a null or empty resulting symbol are skipped, so several blank
                // scales never count as duplicates.
                if (!String.IsNullOrEmpty(symbol))
                {
                    // For scale symbols A, B, A, A, known ends as {A, B} and doubles as {A}.
                    if (known.ContainsKey(symbol))
                    {
                        doubles[symbol] = true;
                    }
                    else
                    {
                        known[symbol] = true;
                    }
                }
            }
            // All duplicate symbols of this compu go into a single message, joined with ", " (for
            // example "A, C"), and it is attached to the compu's owner.
            if (doubles.Count > 0)
            {
                if (physical)
                {
                    ruleResult.AddMessage(SoftwareSystemsMessages.UniqueTexttableSymbolsMessage(compu.Owner, String.Join(", ", doubles.Keys)),
                        new ResultInfo(compu.Owner, this));
                }
                else
                {
                    ruleResult.AddMessage(SoftwareSystemsMessages.UniqueTexttableSymbolsMessage1(compu.Owner, String.Join(", ", doubles.Keys)),
                        new ResultInfo(compu.Owner, this));
                }
            }
        }
    }
}
