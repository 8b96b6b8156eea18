// Stand-in for SystemDesk's API (torneTec.SystemDesk.Core): the raw validation message and its
// parameters. The message texts live in SystemDesk's catalog, which the stand-in does not have:
// a message shows its id and its parameters.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using torneTec.SystemDesk.Core.Enumerations;
using static torneTec.SystemDesk.Core.MessageHelper;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.Core
{
    public enum Severity
    {
        Information, Info, Message, Warning, SevWarn, warning, Error, SevError, error, Important, Fatal
    }

    public enum DialogFormat
    {
        Undefined, None, Default, NoFormat, Plain, Ok, OkOnly, OKOnly, Yes2, Message, Information, Debug, Custom,
        WithoutDetails, DialogWithCopyButton, Never, Low, Long, IListString, ValidationResult, NotDialog, NotDialogBut,
        NoDialog, Modal, A, Open, HtmlEncode, Html, IMessageBox
    }

    public class RawMessage
    {
        private readonly List<ParameterLinkItem> parameters = new List<ParameterLinkItem>();
        private readonly List<RawMessage> childMessages = new List<RawMessage>();

        public string Domain { get; private set; }
        public int MainModuleNumber { get; private set; }
        public int SubModuleNumber { get; private set; }
        public int MessageCode { get; private set; }
        public Severity Severity { get; set; }
        public DialogFormat DialogFormat { get; private set; }
        public IReadOnlyList<ParameterLinkItem> Parameters => parameters;
        public IReadOnlyList<RawMessage> ChildMessages => childMessages;

        public static RawMessage CreateMessage(string domain, int mainModuleNumber, int subModuleNumber, int messageCode, Severity severity = Severity.Error, DialogFormat dialogFormat = DialogFormat.None, object details = null)
        {
            return new RawMessage
            {
                Domain = domain,
                MainModuleNumber = mainModuleNumber,
                SubModuleNumber = subModuleNumber,
                MessageCode = messageCode,
                Severity = severity,
                DialogFormat = dialogFormat
            };
        }

        public void AddParameter(ParameterLinkItem parameter)
        {
            parameters.Add(parameter);
        }

        public void AddParameter(string text)
        {
            parameters.Add(ParameterLinkItem.Create(LinkType.None, text));
        }

        public void AddParameter(LinkType linkType, IBaseElement element, string text)
        {
            parameters.Add(ParameterLinkItem.Create(linkType, text, element));
        }

        public void AddParameter(LinkType linkType, IBaseElement element)
        {
            ElementNameHelper.GetMessageInfos(element, out string name, out string type);
            AddParameter(linkType, element, name);
        }

        /// <summary>Adds a child message; returns it.</summary>
        public RawMessage AddChild(RawMessage child)
        {
            childMessages.Add(child);
            return child;
        }

        public void AddChilds(IEnumerable<RawMessage> children)
        {
            childMessages.AddRange(children);
        }

        /// <summary>The message as the stand-in shows it: severity, domain and id, then the parameters.</summary>
        public string GetMessageText()
        {
            return $"{Severity} {Domain}-{MessageCode}: {string.Join(" | ", parameters.Select(p => p.Text))}";
        }

        public override string ToString()
        {
            var text = new StringBuilder(GetMessageText());
            foreach (RawMessage child in childMessages)
            {
                foreach (string line in child.ToString().Split('\n'))
                {
                    text.Append("\n    ").Append(line);
                }
            }
            return text.ToString();
        }
    }
}

namespace torneTec.SystemDesk.Core.Enumerations
{
    public enum LinkType
    {
        None,
        Entity
    }
}

namespace torneTec.SystemDesk.Core
{
    public static class MessageHelper
    {
    /// <summary>One parameter of a message: its text and, for an entity link, the element.</summary>
    public class ParameterLinkItem
    {
        public LinkType LinkType { get; private set; }
        public string Text { get; private set; }
        public object Target { get; private set; }

        public static ParameterLinkItem Create(LinkType linkType, object value, object target = null)
        {
            return new ParameterLinkItem { LinkType = linkType, Text = value?.ToString() ?? string.Empty, Target = target };
        }
    }
}
}
