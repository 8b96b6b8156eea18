namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Area08
{
    internal static class A08
    {
        /// <summary>JSON written with single quotes, for short test models.</summary>
        public static string J(string json) => json.Replace('\'', '"');
    }
}
