// Stand-in for SystemDesk's API: the domain-model members and host helpers that the older-version
// message classes and rules call (ValidationRulesBase.Messages.ErrorMessage and its users).
using System.Collections.Generic;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
    /// <summary>The older API's element infos for messages.</summary>
    public static class OlderBaseElementExtensions
    {
        /// <summary>The element's text for a message ("Type Name"), its type name and its name (the path of short names).</summary>
        public static void GetMessageInfos(this IBaseElement element, out string message, out string entityTypeAsString, out string entityName)
        {
            ElementNameHelper.GetMessageInfos(element, out entityName, out entityTypeAsString);
            message = entityTypeAsString + " " + entityName;
        }

        extension(IBaseElement element)
        {
            /// <summary>The name of the element's type (its interface without the leading I).</summary>
            public string ElementType => element == null ? string.Empty : Element.InterfaceOf(element).Name.Substring(1);
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes
{
    public partial interface IBaseType
    {
        IValue<string> BaseTypeEncoding { get; }
    }

    public partial interface ISwBaseType : IBaseType
    {
    }
}
