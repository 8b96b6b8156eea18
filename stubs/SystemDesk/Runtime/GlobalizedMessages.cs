// Stand-in for SystemDesk's API (torneTec.Runtime.Utility.GlobalizedMessages): the attribute with which
// the older message classes name their code and the catalog keys of their text and detail.
using System;

namespace torneTec.Runtime.Utility.GlobalizedMessages
{
    [AttributeUsage(AttributeTargets.Class)]
    public class GlobalizedMessageAttribute : Attribute
    {
        public int MessageCode { get; set; }
        public string MessageString { get; set; }
        public string MessageDetail { get; set; }
    }
}
