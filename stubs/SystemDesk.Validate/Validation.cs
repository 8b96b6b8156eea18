// Stand-in for SystemDesk's validation run: asks the plug-in's rule module for its rules, sets the
// validation context and runs each rule on every element of its entity interface.
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems;
using torneTec.SystemDesk.ValidationRulesBase;

namespace torneTec.SystemDesk.Validate
{
    /// <summary>One message of a validation run, with the rule that gave it and its element and fixes.</summary>
    public record Finding(ValidationRuleBase Rule, RawMessage Message, ResultInfo Info);

    public static class Validation
    {
        private class RuleAttribute : IValidationRuleAttribute
        {
            public string RuleName { get; init; }
            public IList<int> RuleId { get; init; }
        }

        /// <summary>Creates and initializes every rule that the plug-in's rule module lists (or the one named).</summary>
        public static List<ValidationRuleBase> Rules(string ruleName = null)
        {
            var rules = new List<ValidationRuleBase>();
            foreach (ValidationRuleInfoResult info in new SoftwareSystemsRuleModule().OnValidationRuleList())
            {
                if (ruleName != null && info.RuleType.Name != ruleName)
                {
                    continue;
                }
                var attribute = new RuleAttribute { RuleName = info.RuleType.Name, RuleId = info.RuleIds };
                for (int index = 0; index < Math.Max(1, info.RuleIds.Count); index++)
                {
                    var rule = (ValidationRuleBase)Activator.CreateInstance(info.RuleType);
                    rule.Initialize(info.EntityType, attribute, index);
                    rules.Add(rule);
                }
            }
            return rules;
        }

        /// <summary>
        /// Runs the rules on every element of the model that implements their entity interface. A rule that
        /// fails on an element is handed to <paramref name="failed"/> where one is given (the run goes on), else
        /// its exception stops the run.
        /// </summary>
        public static List<Finding> Run(IReadOnlyList<IBaseElement> model, IEnumerable<ValidationRuleBase> rules,
            Action<ValidationRuleBase, IBaseElement, Exception> failed = null)
        {
            List<IBaseElement> elements = ModelFile.All(model).ToList();
            var context = new ValidationManager
            {
                ContextSystem = elements.OfType<ISystem>().FirstOrDefault(),
                ContextEcuConfiguration = elements.OfType<IEcuConfiguration>().FirstOrDefault()
            };
            var findings = new List<Finding>();
            foreach (ValidationRuleBase rule in rules)
            {
                rule.ValidationManager = context;
                foreach (IBaseElement element in elements.Where(rule.EntityType.IsInstanceOfType))
                {
                    try
                    {
                        findings.AddRange(rule.Execute(element).GivenBy(rule).Messages.Select(m => new Finding(rule, m.Key, m.Value)));
                    }
                    catch (Exception exception) when (failed != null)
                    {
                        failed(rule, element, exception);
                    }
                }
            }
            return findings;
        }

        public static List<Finding> Run(IReadOnlyList<IBaseElement> model, string ruleName = null) => Run(model, Rules(ruleName));
    }
}
