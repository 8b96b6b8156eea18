using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.Validate;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.PortInterfaces
{
    /// <summary>
    /// Imported statically by the port interface tests. J turns every apostrophe into a double
    /// quote, so model text cannot contain one.
    /// </summary>
    internal static class Shorthand
    {
        /// <summary>JSON written with single quotes, for short test models.</summary>
        public static string J(string json) => json.Replace('\'', '"');

        /// <summary>The short name of the element a finding is about.</summary>
        public static string N(Finding finding) => Element.NameOf(finding.Info.Element);
    }
}
