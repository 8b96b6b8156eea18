// Stand-in for SystemDesk's API (torneTec.SystemDesk.SystemAnalysis): the instance analysis of a
// composition. It unfolds the prototypes of a composition into component and port instances, follows
// the connectors between them and finds each instance's ECU and partition in the system's mappings.
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.SWmapping;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.SystemAnalysis.InstanceStructure
{
    /// <summary>A component prototype in its context: the path of prototypes from the root composition.</summary>
    public class ComponentInstance
    {
        private readonly ISystem system;
        private List<ComponentInstance> components;
        private Dictionary<IPortPrototype, PortInstance> ports;

        /// <summary>The instance tree of a system's root composition.</summary>
        public ComponentInstance(IRootSwCompositionPrototype root)
            : this(null, null, root?.SoftwareCompositionTref.Value, root?.Owner as ISystem)
        {
        }

        /// <summary>The instance tree below a component prototype.</summary>
        public ComponentInstance(ISwComponentPrototype prototype)
            : this(null, prototype, prototype?.TypeTref.Value, null)
        {
        }

        /// <summary>The instance tree of a composition type.</summary>
        public ComponentInstance(ICompositionSwComponentType composition)
            : this(null, null, composition, null)
        {
        }

        private ComponentInstance(ComponentInstance parent, ISwComponentPrototype prototype, ISwComponentType type, ISystem system)
        {
            Parent = parent;
            Prototype = prototype;
            Type = type;
            this.system = system;
        }

        public ComponentInstance Parent { get; }
        public ISwComponentPrototype Prototype { get; }
        public ISwComponentType Type { get; }
        public IAtomicSwComponentType AtomicType => Type as IAtomicSwComponentType;
        public ICompositionSwComponentType CompositionType => Type as ICompositionSwComponentType;
        public IParameterSwComponentType ParameterType => Type as IParameterSwComponentType;
        public ISwcInternalBehavior SwcInternalBehavior => AtomicType?.InternalBehaviors.FirstOrDefault();

        /// <summary>The instances of the prototypes of this composition (and, recursively, of theirs).</summary>
        public IEnumerable<ComponentInstance> GetComponents(bool recursive)
        {
            foreach (ComponentInstance child in Children)
            {
                yield return child;
                if (recursive)
                {
                    foreach (ComponentInstance grandChild in child.GetComponents(true))
                    {
                        yield return grandChild;
                    }
                }
            }
        }

        public IDictionary<IPortPrototype, PortInstance> Ports =>
            ports ??= (Type?.Ports ?? new List<IPortPrototype>()).Distinct().ToDictionary(p => p, p => new PortInstance(this, p));

        public PortInstance GetPortInstance(IPortPrototype port) => Ports.TryGetValue(port, out PortInstance instance) ? instance : null;

        /// <summary>The components whose ports are connected to this component's ports.</summary>
        public IEnumerable<ComponentInstance> GetConnectedComponents() =>
            Ports.Values.SelectMany(p => p.GetConnectedPorts()).Select(p => p.Component).Where(c => c != this).Distinct();

        /// <summary>The ECU instance that the system maps this component (or a composition around it) to.</summary>
        public IEcuInstance Ecu => Mapping?.EcuInstanceRef.Value ?? Parent?.Ecu;

        /// <summary>The ECU partition that the system maps this component (or a composition around it) to.</summary>
        public IEcuPartition EcuPartition => Mapping != null ? Mapping.PartitionRef.Value : Parent?.EcuPartition;

        /// <summary>The prototypes from below the root down to this one, joined by '/'.</summary>
        public string ToPathString(ComponentInstance relativeTo = null)
        {
            var names = new List<string>();
            for (ComponentInstance current = this; current != null && current != relativeTo; current = current.Parent)
            {
                if (current.Prototype != null)
                {
                    names.Insert(0, Element.NameOf(current.Prototype));
                }
            }
            return string.Join("/", names);
        }

        public override string ToString() => ToPathString();

        /// <summary>The instances of atomic component types among the components of this composition (and, recursively, of theirs).</summary>
        public IEnumerable<ComponentInstance> GetAtomicComponents(bool recursive) => GetComponents(recursive).Where(c => c.AtomicType != null);

        /// <summary>Whether the analysis passes over SWC-to-ECU mappings whose partition is not valid for the mapping
        /// instead of reporting them (the stand-in's analysis reports nothing, see WarningManager: it keeps the choice).</summary>
        public bool IgnoreInvalidSwcToEcuMappingPartition { get; set; }

        /// <summary>True when both components are mapped to the same ECU instance and, unless <paramref name="ignorePartition"/>,
        /// to the same ECU partition.</summary>
        public bool IsMappedToSameEcu(ComponentInstance other, bool ignorePartition) =>
            Ecu != null && Ecu == other?.Ecu && (ignorePartition || EcuPartition == other.EcuPartition);

        internal ComponentInstance Root => Parent?.Root ?? this;

        /// <summary>The instances of the composition's prototypes; a prototype typed by a composition that already
        /// encloses this instance (a circular composition) is not unfolded.</summary>
        internal IEnumerable<ComponentInstance> Children =>
            components ??= (CompositionType?.Components ?? new List<ISwComponentPrototype>())
                .Where(p => !Encloses(p.TypeTref.Value))
                .Select(p => new ComponentInstance(this, p, p.TypeTref.Value, null)).ToList();

        private bool Encloses(ISwComponentType type) => type != null && (Type == type || (Parent?.Encloses(type) ?? false));

        internal ComponentInstance Child(ISwComponentPrototype prototype) => Children.FirstOrDefault(c => c.Prototype == prototype);

        private IEnumerable<ISwComponentPrototype> ContextPath =>
            Parent == null || Parent.Prototype == null ? Enumerable.Empty<ISwComponentPrototype>() : Parent.ContextPath.Append(Parent.Prototype);

        private ISwcToEcuMapping Mapping
        {
            get
            {
                ISystem context = Root.system;
                if (context == null || Prototype == null)
                {
                    return null;
                }
                return context.Mappings.SelectMany(m => m.SwMappings).FirstOrDefault(m => m.ComponentIrefs.Any(iref =>
                    iref.TargetComponentRef.Value == Prototype && iref.ContextComponentRef.SequenceEqual(ContextPath)));
            }
        }
    }

    /// <summary>A port of a component instance and the connectors that join it to other ports.</summary>
    public class PortInstance
    {
        internal PortInstance(ComponentInstance component, IPortPrototype prototype)
        {
            Component = component;
            Prototype = prototype;
        }

        public ComponentInstance Component { get; }
        public IPortPrototype Prototype { get; }
        public IAbstractProvidedPortPrototype AbstractPPrototype => Prototype as IAbstractProvidedPortPrototype;
        public IAbstractRequiredPortPrototype AbstractRPrototype => Prototype as IAbstractRequiredPortPrototype;

        /// <summary>The ports of components that are not compositions which this port reaches through any connectors.</summary>
        public IEnumerable<PortInstance> GetConnectedPorts() => EndPoints(Links());

        /// <summary>The end points that this port reaches by leaving its component (through the enclosing composition).</summary>
        public IEnumerable<PortInstance> OutsideConnectedPorts => EndPoints(OutsideLinks());

        /// <summary>The ports joined to this one by a connector in the composition around its component.</summary>
        internal IEnumerable<PortInstance> OutsideLinks()
        {
            ComponentInstance parent = Component.Parent;
            if (parent?.CompositionType == null)
            {
                yield break;
            }
            foreach (ISwConnector connector in parent.CompositionType.Connectors)
            {
                if (connector is IAssemblySwConnector assembly)
                {
                    PortInstance provider = parent.Resolve(assembly.ProviderIref.Value);
                    PortInstance requester = parent.Resolve(assembly.RequesterIref.Value);
                    if (provider == this && requester != null)
                    {
                        yield return requester;
                    }
                    else if (requester == this && provider != null)
                    {
                        yield return provider;
                    }
                }
                else if (connector is IDelegationSwConnector delegation && parent.Resolve(delegation.InnerPortIref.Value) == this
                    && delegation.OuterPortRef.Value is IPortPrototype outer && parent.GetPortInstance(outer) is PortInstance outerPort)
                {
                    yield return outerPort;
                }
            }
        }

        /// <summary>The ports of inner components that a delegation connector joins to this (outer) port.</summary>
        internal IEnumerable<PortInstance> InsideLinks()
        {
            if (Component.CompositionType == null)
            {
                yield break;
            }
            foreach (IDelegationSwConnector delegation in Component.CompositionType.Connectors.OfType<IDelegationSwConnector>())
            {
                if (delegation.OuterPortRef.Value == Prototype && Component.Resolve(delegation.InnerPortIref.Value) is PortInstance inner)
                {
                    yield return inner;
                }
            }
        }

        private IEnumerable<PortInstance> Links() => OutsideLinks().Concat(InsideLinks());

        private IEnumerable<PortInstance> EndPoints(IEnumerable<PortInstance> start)
        {
            var visited = new HashSet<PortInstance> { this };
            var queue = new Queue<PortInstance>(start);
            while (queue.Count > 0)
            {
                PortInstance port = queue.Dequeue();
                if (!visited.Add(port))
                {
                    continue;
                }
                if (port.Component.CompositionType == null)
                {
                    yield return port;
                    continue;
                }
                foreach (PortInstance next in port.Links())
                {
                    queue.Enqueue(next);
                }
            }
        }

        public override string ToString() => Component + "." + Element.NameOf(Prototype);
    }

    internal static class InstanceRefResolver
    {
        /// <summary>The port instance that an instance reference inside this composition instance points to.</summary>
        internal static PortInstance Resolve(this ComponentInstance composition, IPortInCompositionTypeInstanceRef iref)
        {
            ISwComponentPrototype prototype = iref?.GetComponentPrototype();
            IPortPrototype port = iref?.GetPortPrototype();
            return prototype == null || port == null ? null : composition.Child(prototype)?.GetPortInstance(port);
        }
    }
}

namespace torneTec.SystemDesk.SystemAnalysis.InstanceStructure
{
    public static class InterfaceInstanceKinds
    {
        extension(InterfaceInstance instance)
        {
            /// <summary>The port interface as a mode switch interface; null for any other kind of interface.</summary>
            public IModeSwitchInterface ModeSwitchType => instance.PortInterface as IModeSwitchInterface;
        }
    }
}

namespace torneTec.SystemDesk.SystemAnalysis.WarningBehavior
{
    /// <summary>How the instance analysis reports what it finds odd in the model; the stand-in's analysis reports nothing.</summary>
    public abstract class AbstractWarningBehavior : IDisposable
    {
        internal AbstractWarningBehavior Previous { get; set; }

        public void Dispose() => WarningManager.Current = Previous;
    }

    /// <summary>Counts the warnings instead of showing them.</summary>
    public class CounterWarningBehavior : AbstractWarningBehavior
    {
        public CounterWarningBehavior(bool silent)
        {
        }
    }

    public static class WarningManager
    {
        internal static AbstractWarningBehavior Current { get; set; }

        /// <summary>Makes the behavior current until it is disposed.</summary>
        public static AbstractWarningBehavior SetBehavior(AbstractWarningBehavior behavior)
        {
            behavior.Previous = Current;
            Current = behavior;
            return behavior;
        }
    }
}
