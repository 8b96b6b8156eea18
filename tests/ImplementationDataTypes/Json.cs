namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ImplementationDataTypes
{
    /// <summary>JSON pieces of the implementation data type tests' models.</summary>
    internal static class Json
    {
        /// <summary>SwDataDefProps with one variant that holds the given members.</summary>
        public static string Props(string members) =>
            $$"""{ "Type": "ISwDataDefProps", "SwDataDefPropsVariants": [ { "Type": "ISwDataDefPropsConditional", {{members}} } ] }""";

        /// <summary>A base type (FIXED_LENGTH unless the members say otherwise).</summary>
        public static string BaseType(string name, string members) =>
            $$"""{ "Type": "ISwBaseType", "Name": "{{name}}", {{members}} }""";

        /// <summary>An implementation data type of the category, with the given further members.</summary>
        public static string Idt(string name, string category, string members = null) =>
            $$"""{ "Type": "IImplementationDataType", "Name": "{{name}}", "Category": "{{category}}"{{(members == null ? "" : ", " + members)}} }""";

        /// <summary>An implementation data type element of the category, with the given further members.</summary>
        public static string Element(string name, string category, string members = null) =>
            $$"""{ "Type": "IImplementationDataTypeElement", "Name": "{{name}}", "Category": "{{category}}"{{(members == null ? "" : ", " + members)}} }""";

        /// <summary>The "SubElements" member with the given elements.</summary>
        public static string Subs(params string[] elements) => "\"SubElements\": [ " + string.Join(", ", elements) + " ]";

        /// <summary>The "SwDataDefProps" member with one variant whose implementation data type reference is the target.</summary>
        public static string Ref(string target) => "\"SwDataDefProps\": " + Props($"\"ImplementationDataTypeRef\": \"{target}\"");

        /// <summary>The short name of the element.</summary>
        public static string Name(DomainModel.EntityFoundation.Core.IBaseElement element) => DomainModel.EntityFoundation.Core.Element.NameOf(element);

        /// <summary>A model of the given root elements.</summary>
        public static string Model(params string[] roots) => "[" + string.Join(",\n", roots) + "]";
    }
}
