/*
 * Validation rule that reports, for a software component's internal behavior, data types that
 * included data type sets reference under more than one literal prefix. The public Execute accepts
 * only internal behaviors and throws an internal error for anything else. The private overload
 * first collects, for each referenced data type, the set of prefixes it was included with. It then
 * builds one parent message for the behavior, with a child message for each data type that has two
 * or more distinct prefixes.
 */
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior
{
    using torneTec.SystemDesk.ValidationRulesBase;
    using System;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
    using System.Collections.Generic;
    using System.Reflection.Metadata;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
    using torneTec.SystemDesk.Core;
    using Properties = torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
    using System.Linq;
    using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;

    public class IncludedDataTypeSetPrefixRedefinition : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            base.RuleDescription = Properties.Resources2.IncludedDataTypeSetPrefixRedefinitionDescription;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult validationRuleResult = new ValidationRuleResult();
            if (entity is ISwcInternalBehavior castedEntity)
            {
                this.Execute(validationRuleResult, castedEntity);
                return validationRuleResult;
            }

            throw new ValidationRulesBase.Exceptions.ValidationRulesInternalErrorException(DomainRules.SoftwareSystems.Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }

        private void Execute(ValidationRuleResult ruleResult, ISwcInternalBehavior casted)
        {
            // Maps each referenced data type to the distinct quoted prefixes it appears with; the
            // HashSet collapses repeats, so a type included twice with the same prefix keeps a
            // single entry and is not reported.
            Dictionary<IAutosarDataType, HashSet<string>> dict = new Dictionary<IAutosarDataType, HashSet<string>>();
            foreach (IIncludedDataTypeSet includedDatatypeset in casted.IncludedDataTypeSets)
            {
                foreach (IDataTypeRefs datatype in includedDatatypeset.DataTypeRefs)
                {
                    if (!dict.TryGetValue(datatype, out var literalprefixes))
                    {
                        HashSet<string> hashset = new HashSet<string>();

                        // A missing prefix is recorded as two quotes, so a type included once
                        // without a prefix and once with prefix x holds {'', 'x'}, a count of 2,
                        // and is reported.
                        if (includedDatatypeset.LiteralPrefix.Value != null)
                        {
                            hashset.Add("'" + includedDatatypeset.LiteralPrefix.Value + "'");
                        }
                        else
                        {
                            hashset.Add("''");
                        }
                        dict[datatype] = hashset;
                    }
                    else
                    {
                        if (includedDatatypeset.LiteralPrefix.Value != null)
                        {
                            literalprefixes.Add("'" + includedDatatypeset.LiteralPrefix.Value + "'");
                        }
                        else
                        {
                            literalprefixes.Add("''");
                        }
                    }
                }
            }


            List<RawMessage> cross_msg = new List<RawMessage>();
            foreach (KeyValuePair<IAutosarDataType, HashSet<string>> item in dict)
            {
                // A count above one means conflicting prefixes; the child message receives the
                // quoted prefixes joined by commas, e.g. the two entries from the example above.
                if (item.Value.Count > 1)
                {
                    cross_msg.Add(DomainRules.SoftwareSystems.Messages.SoftwareSystemsMessages.IncludedDataTypeSetPrefixRedefinitionMessage1(item.Key, string.Join(",", item.Value)));
                }
            }
            // The parent message is added only when at least one type conflicts, so a behavior
            // without conflicts yields an empty result.
            if (cross_msg.Count > 0)
            {
                RawMessage message = SoftwareSystemsMessages.IncludedDataTypeSetPrefixRedefinitionMessage(casted);
                foreach (var msg in cross_msg)
                {
                    message.AddChild(msg);
                }
                ruleResult.AddMessage(message, new ResultInfo(casted, this));
            }
        }
    }
}
