// Stand-in for SystemDesk's API (torneTec.SystemDesk.DomainModel.EntityFoundation.Core): the base of
// every model element, the value holder, and the one generic element class that serves every domain
// interface (a DispatchProxy backed by a name-to-value dictionary). Not the real domain model.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
    /// <summary>Base of every model element.</summary>
    public interface IBaseElement
    {
        /// <summary>The element's identity in the model.</summary>
        Guid SdId { get; }

        IBaseElement Owner { get; }
        void Delete();

        /// <summary>True once the element was deleted.</summary>
        bool IsDeleted { get; }
    }

    /// <summary>Holder of an attribute, a reference or a single child.</summary>
    public interface IValue<T> : IBaseDescriptor
    {
        T Value { get; set; }

        void Set(T value);

        /// <summary>Sets the value; false where the holder does not take it.</summary>
        bool TrySet(T value);

        /// <summary>Empties the holder (a held child leaves the model).</summary>
        void Clear();

        /// <summary>The name of the property the holder serves.</summary>
        string PropertyName { get; }
    }

    public static class ElementNameHelper
    {
        /// <summary>The path of short names from the root to the element, and the element's type name.</summary>
        public static void GetMessageInfos(IBaseElement element, out string name, out string type)
        {
            type = element == null ? string.Empty : Element.InterfaceOf(element).Name.Substring(1);
            var names = new List<string>();
            for (IBaseElement current = element; current != null; current = current.Owner)
            {
                string shortName = Element.NameOf(current);
                names.Insert(0, string.IsNullOrEmpty(shortName) ? Element.InterfaceOf(current).Name.Substring(1) : shortName);
            }
            name = string.Join("/", names);
        }
    }

    /// <summary>The one generic element class: a proxy for any domain interface, backed by a dictionary.</summary>
    public class Element : DispatchProxy
    {
        private static readonly string[] ReferenceSuffixes = { "Ref", "Tref", "Iref", "Refs", "Trefs", "Irefs" };
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        internal Type Interface { get; private set; }
        internal Element OwnerElement { get; set; }
        internal string OwnerProperty { get; set; }
        private bool deleted;

        /// <summary>Creates a new element of the domain interface <paramref name="type"/>.</summary>
        public static IBaseElement Create(Type type)
        {
            var element = (Element)DispatchProxy.Create(type, typeof(Element));
            element.Interface = type;
            element.values[nameof(IBaseElement.SdId)] = Guid.NewGuid();
            return (IBaseElement)element;
        }

        public static T Create<T>() where T : IBaseElement => (T)Create(typeof(T));

        public static Type InterfaceOf(IBaseElement element) => element is Element e ? e.Interface : element.GetType();

        /// <summary>The short name of an element (the value of its ShortName holder), whether or not its interface shows it.</summary>
        public static string NameOf(IBaseElement element) => element is Element e ? e.ShortName.Value : null;

        public IValue<string> ShortName => (IValue<string>)Get(nameof(ShortName), typeof(IValue<string>));

        /// <summary>True for a property that holds children rather than references.</summary>
        public static bool IsContainment(string property) => !ReferenceSuffixes.Any(property.EndsWith);

        /// <summary>The value of a property: a new empty list or holder where it was never set.</summary>
        public object Get(string name, Type type)
        {
            if (values.TryGetValue(name, out object value))
            {
                return value;
            }
            if (type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(IValue<>) || type.GetGenericTypeDefinition() == typeof(IPropertyDescriptor<>)))
            {
                value = Activator.CreateInstance(typeof(Holder<>).MakeGenericType(type.GetGenericArguments()), this, name);
            }
            else if (type.IsGenericType && type.GetGenericArguments().Length == 1 && typeof(IEnumerable).IsAssignableFrom(type))
            {
                value = Activator.CreateInstance(typeof(ChildList<>).MakeGenericType(type.GetGenericArguments()), this, name);
            }
            else
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            values[name] = value;
            return value;
        }

        public void Set(string name, object value)
        {
            if (values.TryGetValue(name, out object old) && old is IBaseElement oldElement)
            {
                Release(oldElement, name);
            }
            values[name] = value;
            Adopt(value, name);
        }

        /// <summary>Makes the element a child of this one; an element that another one owns already stays where it is
        /// (a host view such as a helper that shows it does not take it over).</summary>
        internal void Adopt(object value, string property)
        {
            if (value is Element child && IsContainment(property) && (child.OwnerElement == null || child.OwnerElement == this))
            {
                child.OwnerElement = this;
                child.OwnerProperty = property;
            }
        }

        /// <summary>
        /// Makes an element written inline in the model file a child of this one, whatever the property's name:
        /// an instance ref (an ...Iref property) is owned by the element that holds it.
        /// </summary>
        public void AdoptInline(IBaseElement child, string property)
        {
            if (child is Element element && element.OwnerElement == null)
            {
                element.OwnerElement = this;
                element.OwnerProperty = property;
            }
        }

        internal void Release(object value, string property)
        {
            if (value is Element child && child.OwnerElement == this && IsContainment(property))
            {
                child.OwnerElement = null;
                child.OwnerProperty = null;
            }
        }

        /// <summary>The elements this one holds as children, in all its properties.</summary>
        private bool Owns(IBaseElement element) => element is Element e && e.OwnerElement == this;

        public IEnumerable<IBaseElement> Children()
        {
            foreach (KeyValuePair<string, object> pair in values.ToList())
            {
                // A reference-named property holds children too where they are owned here (inline instance refs).
                bool containment = IsContainment(pair.Key);
                object value = pair.Value is IHolder holder ? holder.Held : pair.Value;
                if (value is IBaseElement element)
                {
                    if (containment || Owns(element))
                    {
                        yield return element;
                    }
                }
                else if (value is IEnumerable list && !(value is string))
                {
                    foreach (IBaseElement item in list.OfType<IBaseElement>().Where(i => containment || Owns(i)))
                    {
                        yield return item;
                    }
                }
            }
        }

        private void Delete()
        {
            deleted = true;
            Element owner = OwnerElement;
            if (owner == null)
            {
                return;
            }
            object slot = owner.values[OwnerProperty];
            if (slot is IList list)
            {
                list.Remove(this);
            }
            else if (slot is IHolder holder)
            {
                holder.Held = null;
            }
            else
            {
                owner.Set(OwnerProperty, null);
            }
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            string name = targetMethod.Name;
            if (name == nameof(IBaseElement.Delete) && args.Length == 0)
            {
                Delete();
                return null;
            }
            if (name == "get_" + nameof(IBaseElement.IsDeleted))
            {
                return deleted;
            }
            if (name == "get_" + nameof(IBaseElement.Owner))
            {
                return OwnerElement;
            }
            if (name.StartsWith("get_") && args.Length == 0)
            {
                return Get(name.Substring(4), targetMethod.ReturnType);
            }
            if (name.StartsWith("set_") && args.Length == 1)
            {
                Set(name.Substring(4), args[0]);
                return null;
            }
            switch (name)
            {
                case nameof(ToString):
                    return Interface.Name.Substring(1) + " " + ShortName.Value;
                case nameof(GetHashCode):
                    return base.GetHashCode();
                case nameof(Equals):
                    return ReferenceEquals(this, args[0]);
            }
            throw new NotSupportedException($"The stand-in element does not implement {Interface.Name}.{name}.");
        }

        internal interface IHolder
        {
            object Held { get; set; }
        }

        private class Holder<T> : IPropertyDescriptor<T>, IHolder
        {
            private readonly Element owner;
            private readonly string property;
            private T value;

            public Holder(Element owner, string property)
            {
                this.owner = owner;
                this.property = property;
            }

            public T Value
            {
                get => value;
                set
                {
                    owner.Release(this.value, property);
                    this.value = value;
                    owner.Adopt(value, property);
                }
            }

            public string GetGuiPropertyName => property;

            public void Set(T value) => Value = value;

            public void Clear() => Value = default;

            public bool TrySet(T value)
            {
                Value = value;
                return true;
            }

            public string PropertyName => property;

            public object Held
            {
                get => value;
                set => Value = (T)value;
            }
        }

        private class ChildList<T> : System.Collections.ObjectModel.Collection<T>, ICreateableListDescriptor<T>
        {
            public string GetGuiPropertyName => property;

            private readonly Element owner;
            private readonly string property;

            public ChildList(Element owner, string property)
            {
                this.owner = owner;
                this.property = property;
            }

            protected override void InsertItem(int index, T item)
            {
                base.InsertItem(index, item);
                owner.Adopt(item, property);
            }

            protected override void SetItem(int index, T item)
            {
                owner.Release(this[index], property);
                base.SetItem(index, item);
                owner.Adopt(item, property);
            }

            protected override void RemoveItem(int index)
            {
                owner.Release(this[index], property);
                base.RemoveItem(index);
            }

            protected override void ClearItems()
            {
                foreach (T item in this)
                {
                    owner.Release(item, property);
                }
                base.ClearItems();
            }
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors
{
    using System.Collections.Generic;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

    /// <summary>What the host knows of a property of an element: its name as the GUI shows it.</summary>
    public interface IBaseDescriptor
    {
        string GetGuiPropertyName { get; }
    }

    /// <summary>A single-valued property: attribute, reference or child.</summary>
    public interface IPropertyDescriptor<T> : IValue<T>, IBaseDescriptor
    {
    }

    /// <summary>A many-valued property.</summary>
    public interface IARListDescriptor<T> : IList<T>, IBaseDescriptor
    {
    }

    /// <summary>A many-valued property whose items can be created in place.</summary>
    public interface ICreateableListDescriptor<T> : IARListDescriptor<T>
    {
    }
}
