using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.Validate;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests
{
    /// <summary>Loads a model as the runner does and runs one rule of the rule module on it.</summary>
    internal static class Model
    {
        public static List<IBaseElement> Load(string json) => ModelFile.Parse(json);

        public static List<Finding> Run(List<IBaseElement> model, string rule) => Validation.Run(model, rule);

        /// <summary>
        /// Parses anew on every call; a test that changes a model between runs loads it once and
        /// uses the list overload.
        /// </summary>
        public static List<Finding> Run(string json, string rule) => Run(Load(json), rule);

        /// <summary>The ids of the messages, e.g. "SoftwareSystems-3031".</summary>
        public static List<int> Codes(this List<Finding> findings) => findings.Select(f => f.Message.MessageCode).ToList();

        /// <summary>
        /// Throws unless exactly one element of type T has that name, so test models keep names
        /// unique per type.
        /// </summary>
        public static T Named<T>(this List<IBaseElement> model, string name) where T : IBaseElement =>
            ModelFile.All(model).OfType<T>().Single(e => Element.NameOf(e) == name);
    }
}
