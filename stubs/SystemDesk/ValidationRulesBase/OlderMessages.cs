// Stand-in for SystemDesk's API (torneTec.SystemDesk.ValidationRulesBase.Messages): the message class of
// an older SystemDesk version, which some rules still use. A rule fills in its module, numbers, code,
// severity and parameters and adds it to its result; the result keeps it as the RawMessage it renders to.
// Also the message hierarchy with which rules count the faults of a host check.
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase.Messages;
using static torneTec.SystemDesk.Core.MessageHelper;

namespace torneTec.SystemDesk.ValidationRulesBase.Messages
{
    /// <summary>A message of the older API: module, numbers, code, severity and parameters.</summary>
    public class ErrorMessage
    {
        private readonly List<ParameterLinkItem> parameters = new List<ParameterLinkItem>();

        protected ErrorMessage()
        {
        }

        public string ModuleName { get; set; }
        public int MainModuleNumber { get; set; }
        public int SubModuleNumber { get; set; }
        public int MessageCode { get; set; }
        public Severity Severity { get; set; }

        /// <summary>The element the message is about: the first element linked in its parameters.</summary>
        public IBaseElement Entity => parameters.Where(p => p.LinkType == LinkType.Entity).Select(p => p.Target).OfType<IBaseElement>().FirstOrDefault();

        public void AddParameter(string text)
        {
            parameters.Add(ParameterLinkItem.Create(LinkType.None, text));
        }

        /// <summary>Adds a link to the element, shown by its name.</summary>
        public void AddLinkParameter(IBaseElement element)
        {
            ElementNameHelper.GetMessageInfos(element, out string name, out string type);
            parameters.Add(ParameterLinkItem.Create(LinkType.Entity, name, element));
        }

        /// <summary>The message as a RawMessage: the module is its domain, the same numbers, code, severity and parameters.</summary>
        public RawMessage ToRawMessage()
        {
            RawMessage message = RawMessage.CreateMessage(ModuleName, MainModuleNumber, SubModuleNumber, MessageCode, Severity);
            foreach (ParameterLinkItem parameter in parameters)
            {
                message.AddParameter(parameter);
            }
            return message;
        }

        public override string ToString() => ToRawMessage().ToString();
    }

    /// <summary>A message with all its children, counted by severity.</summary>
    public class BaseMessageHierarchy
    {
        private readonly List<RawMessage> messages = new List<RawMessage>();

        public BaseMessageHierarchy(RawMessage message)
        {
            Add(message);
        }

        /// <summary>The messages of error severity (Error, Fatal and their variants), the message and all children.</summary>
        public int ErrorMessageCountRecursive => messages.Count(m => m.Severity is Severity.Error or Severity.SevError or Severity.error or Severity.Fatal);

        /// <summary>The messages of warning severity, the message and all children.</summary>
        public int WarningMessageCountRecursive => messages.Count(m => m.Severity is Severity.Warning or Severity.SevWarn or Severity.warning);

        private void Add(RawMessage message)
        {
            if (message == null)
            {
                return;
            }
            messages.Add(message);
            foreach (RawMessage child in message.ChildMessages)
            {
                Add(child);
            }
        }
    }
}

namespace torneTec.SystemDesk.ValidationRulesBase
{
    public partial class ValidationRuleResult
    {
        /// <summary>Adds a message of the older API, about its entity; the host sets the rule (<see cref="GivenBy"/>).</summary>
        public void AddMessage(ErrorMessage message)
        {
            messages.Add(new KeyValuePair<RawMessage, ResultInfo>(message.ToRawMessage(), new ResultInfo(message.Entity, null)));
        }

        /// <summary>
        /// The host's part after it ran <paramref name="rule"/>: older messages are added without their rule,
        /// so it sets the rule on their result infos.
        /// </summary>
        public ValidationRuleResult GivenBy(ValidationRuleBase rule)
        {
            for (int i = 0; i < messages.Count; i++)
            {
                ResultInfo info = messages[i].Value;
                if (info != null && info.Rule == null)
                {
                    messages[i] = new KeyValuePair<RawMessage, ResultInfo>(messages[i].Key, new ResultInfo(info.Element, rule, info.Solutions.ToArray()));
                }
            }
            return this;
        }
    }
}
