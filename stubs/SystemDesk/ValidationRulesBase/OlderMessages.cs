// Stand-in for SystemDesk's API (torneTec.SystemDesk.ValidationRulesBase.Messages): the message class of
// an older SystemDesk version, which some rules still use. A rule fills in its module, numbers, code,
// severity and parameters and adds it to its result; the result keeps it as the RawMessage it renders to.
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
