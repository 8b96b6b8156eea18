// Stand-in for SystemDesk's model storage: reads a model file (JSON) into stand-in elements.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.Validate
{
    /// <summary>
    /// Reads a model file: an array of root elements; "Type" names the interface, "Name" the short name ("@Type" a property named Type),
    /// every other key a property (object: child, string where an element is held: reference by name,
    /// anything else: the value).
    /// </summary>
    public static class ModelFile
    {
        private static readonly Dictionary<string, Type> Interfaces = typeof(IBaseElement).Assembly.GetTypes()
            .Where(t => t.IsInterface && typeof(IBaseElement).IsAssignableFrom(t) && !t.Namespace.EndsWith("Subtypes"))
            .GroupBy(t => t.Name)
            .ToDictionary(g => g.Key, g => g.First());

        public static List<IBaseElement> Load(string path) => Parse(File.ReadAllText(path));

        public static List<IBaseElement> Parse(string json)
        {
            var references = new List<Action<Dictionary<string, IBaseElement>>>();
            var named = new Dictionary<string, IBaseElement>();
            using JsonDocument document = JsonDocument.Parse(json);
            List<IBaseElement> roots = document.RootElement.EnumerateArray().Select(e => Read(e, named, references)).ToList();
            foreach (var resolve in references)
            {
                resolve(named);
            }
            return roots;
        }

        /// <summary>Every element of the model, roots and all their children.</summary>
        public static IEnumerable<IBaseElement> All(IEnumerable<IBaseElement> roots)
        {
            foreach (IBaseElement root in roots)
            {
                yield return root;
                foreach (IBaseElement child in All(((Element)root).Children()))
                {
                    yield return child;
                }
            }
        }

        private static IBaseElement Read(JsonElement json, Dictionary<string, IBaseElement> named, List<Action<Dictionary<string, IBaseElement>>> references)
        {
            string typeName = json.GetProperty("Type").GetString();
            if (!Interfaces.TryGetValue(typeName, out Type type))
            {
                throw new InvalidDataException($"Unknown element type '{typeName}'.");
            }
            IBaseElement element = Element.Create(type);
            var proxy = (Element)element;
            foreach (JsonProperty property in json.EnumerateObject())
            {
                if (property.Name == "Type")
                {
                    continue;
                }
                if (property.Name == "Name")
                {
                    proxy.ShortName.Value = property.Value.GetString();
                    named[proxy.ShortName.Value] = element;
                    continue;
                }
                PropertyInfo info = FindProperty(type, property.Name.TrimStart('@')) // "@Type": a property named Type
                    ?? throw new InvalidDataException($"{typeName} has no property '{property.Name}'.");
                Type propertyType = info.PropertyType;
                bool isHolder = propertyType.IsGenericType && (propertyType.GetGenericTypeDefinition() == typeof(IValue<>)
                    || propertyType.GetGenericTypeDefinition() == typeof(torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors.IPropertyDescriptor<>));
                bool isList = !isHolder && propertyType != typeof(string) && propertyType.IsGenericType && typeof(IEnumerable).IsAssignableFrom(propertyType);
                Type valueType = isHolder || isList ? propertyType.GetGenericArguments()[0] : propertyType;
                var values = (property.Value.ValueKind == JsonValueKind.Array ? property.Value.EnumerateArray() : Enumerable.Repeat(property.Value, 1)).ToList();
                object slot = isHolder || isList ? proxy.Get(info.Name, propertyType) : null;
                foreach (JsonElement value in values)
                {
                    Action<object> store = isList ? v => ((IList)slot).Add(v)
                        : isHolder ? v => slot.GetType().GetProperty("Value").SetValue(slot, v)
                        : v => proxy.Set(info.Name, v);
                    if (value.ValueKind == JsonValueKind.Object)
                    {
                        IBaseElement child = Read(value, named, references);
                        store(child);
                        proxy.AdoptInline(child, info.Name);
                    }
                    else if (value.ValueKind == JsonValueKind.String && typeof(IBaseElement).IsAssignableFrom(valueType))
                    {
                        string target = value.GetString();
                        references.Add(all => store(all.TryGetValue(target, out IBaseElement referenced) ? referenced
                            : throw new InvalidDataException($"No element named '{target}'.")));
                    }
                    else
                    {
                        store(Scalar(value, valueType));
                    }
                }
            }
            return element;
        }

        private static PropertyInfo FindProperty(Type type, string name)
        {
            return new[] { type }.Concat(type.GetInterfaces()).Select(t => t.GetProperty(name)).FirstOrDefault(p => p != null);
        }

        private static object Scalar(JsonElement value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }
            if (target.IsEnum)
            {
                return Enum.Parse(target, value.GetString());
            }
            if (target == typeof(object))
            {
                return value.ValueKind == JsonValueKind.String ? value.GetString() : (object)value.GetDouble();
            }
            return value.ValueKind == JsonValueKind.String ? Convert.ChangeType(value.GetString(), target, System.Globalization.CultureInfo.InvariantCulture)
                : value.ValueKind == JsonValueKind.True || value.ValueKind == JsonValueKind.False ? Convert.ChangeType(value.GetBoolean(), target)
                : Convert.ChangeType(value.GetDecimal(), target, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
