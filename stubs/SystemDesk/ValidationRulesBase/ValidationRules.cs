// Stand-in for SystemDesk's API (torneTec.SystemDesk.ValidationRulesBase): the rule base classes,
// results, quick fixes and the rule-module contract that the plug-in calls. Not the real host.
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.ValidationRulesBase
{
    /// <summary>What the host hands a rule when it creates it: the ids the rule is registered under.</summary>
    public interface IValidationRuleAttribute
    {
        string RuleName { get; }
        IList<int> RuleId { get; }
    }

    /// <summary>Validation context of the host: the system and ECU configuration being validated.</summary>
    public class ValidationManager
    {
        public DomainModel.AUTOSAR.SystemTemplate.ISystem ContextSystem { get; set; }
        public DomainModel.EntityFoundation.Core.IEcuConfiguration ContextEcuConfiguration { get; set; }
    }

    public abstract class ValidationRuleBase
    {
        public string RuleName { get; protected set; }
        public string RuleDescription { get; set; }
        public Type EntityType { get; private set; }
        public ValidationManager ValidationManager { get; set; } = new ValidationManager();

        public virtual void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            EntityType = type;
            RuleName = ruleAttribute?.RuleName ?? GetType().Name;
        }

        public abstract ValidationRuleResult Execute(IBaseElement entity);
    }

    public abstract class ValidationRuleNormalBase : ValidationRuleBase
    {
    }

    /// <summary>A quick fix: its title and the action that the host runs when the user picks it.</summary>
    public class Solution
    {
        public Solution(string title, Action action)
        {
            Title = title;
            Action = action;
        }

        public string Title { get; }
        public Action Action { get; }

        /// <summary>Whether the host may offer to apply the solution to all messages of the rule at once.</summary>
        public bool CanApplyToAllOccurrences { get; set; } = true;
    }

    /// <summary>The element a message is about, the rule that found it and its quick fixes.</summary>
    public class ResultInfo
    {
        public ResultInfo(IBaseElement element, ValidationRuleBase rule, params Solution[] solutions)
        {
            Element = element;
            Rule = rule;
            Solutions = solutions?.Where(s => s != null).ToArray() ?? new Solution[0]; // a rule may pass a null solution: none
        }

        public IBaseElement Element { get; }
        public ValidationRuleBase Rule { get; }
        public IReadOnlyList<Solution> Solutions { get; }
    }

    public partial class ValidationRuleResult
    {
        private readonly List<KeyValuePair<RawMessage, ResultInfo>> messages = new List<KeyValuePair<RawMessage, ResultInfo>>();

        public IReadOnlyList<KeyValuePair<RawMessage, ResultInfo>> Messages => messages;

        public void AddMessage(RawMessage message, ResultInfo info)
        {
            messages.Add(new KeyValuePair<RawMessage, ResultInfo>(message, info));
        }
    }

    /// <summary>One rule of a rule module: its class, the entity interface it checks and the rule ids it is registered under.</summary>
    public class ValidationRuleInfoResult
    {
        public ValidationRuleInfoResult(Type ruleType, Type entityType, params int[] ruleIds)
        {
            RuleType = ruleType;
            EntityType = entityType;
            RuleIds = ruleIds;
        }

        public Type RuleType { get; }
        public Type EntityType { get; }
        public IList<int> RuleIds { get; }
    }

    /// <summary>The contract the host calls to ask a plug-in's rule module for its rules.</summary>
    public interface IValidationRuleModule
    {
        IEnumerable<ValidationRuleInfoResult> OnValidationRuleList();
    }
}

namespace torneTec.SystemDesk.ValidationRulesBase.Exceptions
{
    public class ValidationRulesInternalErrorException : Exception
    {
        public ValidationRulesInternalErrorException(string message) : base(message)
        {
        }
    }
}
