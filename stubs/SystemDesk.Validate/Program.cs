// Stand-in for SystemDesk's "validate model" command:
//   SystemDesk.Validate MODEL.json [--rule NAME] [--fix]
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;

namespace torneTec.SystemDesk.Validate
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string path = args.FirstOrDefault(a => !a.StartsWith("--"));
            int ruleIndex = Array.IndexOf(args, "--rule");
            string ruleName = ruleIndex >= 0 && ruleIndex + 1 < args.Length ? args[ruleIndex + 1] : null;
            bool fix = args.Contains("--fix");
            if (path == null)
            {
                Console.Error.WriteLine("usage: SystemDesk.Validate MODEL.json [--rule NAME] [--fix]");
                return 2;
            }

            List<IBaseElement> model = ModelFile.Load(path);
            List<ValidationRuleBase> rules = Validation.Rules(ruleName);
            List<Finding> findings = Validation.Run(model, rules, Failed);
            Print(findings);
            if (fix)
            {
                foreach (Finding finding in findings.Where(f => f.Info.Solutions.Count > 0))
                {
                    Console.WriteLine($"fix: {finding.Info.Solutions[0].Title}");
                    finding.Info.Solutions[0].Action();
                }
                Console.WriteLine("after the fixes:");
                Print(Validation.Run(model, rules, Failed));
            }
            return 0;
        }

        private static void Failed(ValidationRuleBase rule, IBaseElement element, Exception exception)
        {
            ElementNameHelper.GetMessageInfos(element, out string name, out string type);
            Console.WriteLine($"{rule.RuleName}: failed on {type} {name}: {exception.GetType().Name}: {exception.Message}");
        }

        private static void Print(List<Finding> findings)
        {
            foreach (Finding finding in findings)
            {
                ElementNameHelper.GetMessageInfos(finding.Info.Element, out string name, out string type);
                Console.WriteLine($"{finding.Rule.RuleName}: {finding.Rule.RuleDescription}");
                Console.WriteLine($"  {finding.Message.ToString().Replace("\n", "\n  ")}");
                Console.WriteLine($"  element: {type} {name}");
                foreach (Solution solution in finding.Info.Solutions)
                {
                    Console.WriteLine($"  solution: {solution.Title}");
                }
            }
            Console.WriteLine($"{findings.Count} message(s)");
        }
    }
}
