// Stand-in for SystemDesk's API: the members of the domain-model interfaces and the host helpers that
// the rules on component types, compositions, connectors, implementations and the ECU
// flat view call. Helpers compute their answer from the model, with the AUTOSAR meaning of their names.
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Implementation;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Types;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.FormulaLanguage;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.DelegationSwConnectorSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.SWmapping;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.SystemAnalysis.InstanceStructure;

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses
{
    public partial interface IReferrable
    {
    }

    public partial interface IIdentifiable : IReferrable
    {
        IValue<string> Uuid { get; }
    }

    public partial interface IAutosarEngineeringObject
    {
        IValue<string> ShortLabel { get; }
        IValue<string> Category { get; }
        IValue<string> Domain { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Implementation
{
    /// <summary>A code descriptor of an implementation (AUTOSAR Code).</summary>
    public partial interface ICode : IIdentifiable
    {
        IList<IAutosarEngineeringObject> ArtifactDescriptors { get; }
    }

    /// <summary>A dependency of an implementation on an artifact (AUTOSAR DependencyOnArtifact).</summary>
    public partial interface IDependencyOnArtifact : IIdentifiable
    {
        IValue<IAutosarEngineeringObject> ArtifactDescriptor { get; }
    }

    /// <summary>A compiler entry of an implementation (AUTOSAR Compiler).</summary>
    public partial interface ICompiler : IIdentifiable
    {
        IValue<string> Vendor { get; }
        IValue<string> Options { get; }
    }

    public partial interface IImplementation : IIdentifiable
    {
        IList<ICode> CodeDescriptors { get; }
        IList<IDependencyOnArtifact> GeneratedArtifacts { get; }
        IList<IDependencyOnArtifact> RequiredArtifacts { get; }
        IList<IDependencyOnArtifact> RequiredGeneratorTools { get; }
        IList<ICompiler> Compilers { get; }
    }

    /// <summary>The host's reading of the compiler entry that SystemDesk itself writes into an implementation.</summary>
    public static class ImplementationCompilerExtensions
    {
        /// <summary>The vendor name of SystemDesk's own compiler entries.</summary>
        public static string GetTorneTecVendorIdentifier(this IImplementation implementation) => "torneTec";

        /// <summary>The options of SystemDesk's compiler entry, split at white space.</summary>
        public static string[] GetCompilerOptions(this IImplementation implementation)
        {
            string vendor = implementation.GetTorneTecVendorIdentifier();
            ICompiler compiler = implementation.Compilers.FirstOrDefault(c => string.Equals(c.Vendor.Value, vendor, StringComparison.InvariantCultureIgnoreCase));
            return (compiler?.Options.Value ?? string.Empty).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>The preprocessor macros (name, value) that the compiler options define with -D or /D.</summary>
        public static IList<KeyValuePair<string, string>> GetPreprocessorMacros(this IImplementation implementation)
        {
            var macros = new List<KeyValuePair<string, string>>();
            foreach (string option in implementation.GetCompilerOptions())
            {
                if (option.Length > 2 && (option.StartsWith("-D", StringComparison.Ordinal) || option.StartsWith("/D", StringComparison.Ordinal)))
                {
                    string[] parts = option.Substring(2).Split(new[] { '=' }, 2);
                    macros.Add(new KeyValuePair<string, string>(parts[0], parts.Length > 1 ? parts[1] : string.Empty));
                }
            }
            return macros;
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior
{
    public partial interface ISwcInternalBehavior
    {
        IList<ISwcServiceDependency> ServiceDependencys { get; }
    }

    public partial interface ISwcServiceDependency
    {
        IList<IRoleBasedPortAssignment> AssignedPorts { get; }
    }

    public partial interface IRoleBasedPortAssignment
    {
        IValue<string> Role { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components
{
    public partial interface INvBlockSwComponentType : IAtomicSwComponentType
    {
    }

    public partial interface IServiceSwComponentType : IAtomicSwComponentType
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate
{
    public partial interface IApplicationSwComponentType : IAtomicSwComponentType
    {
    }

    public partial interface ISensorActuatorSwComponentType : IAtomicSwComponentType
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface
{
    public partial interface IPortInterface : IIdentifiable
    {
    }

    public partial interface IClientServerInterface : IPortInterface
    {
    }

    public partial interface IModeSwitchInterface : IPortInterface
    {
    }

    public partial interface IApplicationError : IIdentifiable
    {
    }

    public partial interface IClientServerOperation : IIdentifiable
    {
    }

    public partial interface IArgumentDataPrototype : IAutosarDataPrototype
    {
    }

    /// <summary>The elements of port interfaces, as the host's connector checks compare them.</summary>
    public static class PortInterfaceElements
    {
        /// <summary>The kind of a port interface: its interface name without the leading I.</summary>
        public static string Kind(this IPortInterface portInterface) => Element.InterfaceOf(portInterface).Name.Substring(1);

        /// <summary>The data elements, operations, parameters, NV data or the mode group of an interface.</summary>
        public static IEnumerable<IIdentifiable> GetElements(this IPortInterface portInterface) => portInterface switch
        {
            ISenderReceiverInterface senderReceiver => senderReceiver.DataElements,
            INvDataInterface nvData => nvData.NvDatas,
            IParameterInterface parameters => parameters.Parameters,
            IClientServerInterface clientServer => clientServer.Operations,
            IModeSwitchInterface modeSwitch when modeSwitch.ModeGroup.Value != null => new[] { modeSwitch.ModeGroup.Value },
            _ => Enumerable.Empty<IIdentifiable>(),
        };
    }

    public partial interface ITriggerInterface : IPortInterface
    {
    }

    public partial interface ISenderReceiverInterface : IDataInterface
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration
{
    public partial interface IModeDeclarationGroup : IIdentifiable
    {
    }

    public partial interface IModeDeclaration : IIdentifiable
    {
    }

    public partial interface IModeDeclarationGroupPrototype : IIdentifiable
    {
    }

    public static class ModeDeclarationGroupExtensions
    {
        /// <summary>True where the two mode declaration groups declare modes of the same names and the same initial
        /// mode; adds a host message per mode that only one of them declares.</summary>
        public static bool CheckIsCompatible(this IModeDeclarationGroup group, IModeDeclarationGroup other, IList<RawMessage> messages, IBaseElement context)
        {
            var names = group.ModeDeclarations.Select(m => m.ShortName.Value).ToList();
            var otherNames = other.ModeDeclarations.Select(m => m.ShortName.Value).ToList();
            bool compatible = true;
            foreach (string missing in names.Except(otherNames).Concat(otherNames.Except(names)))
            {
                compatible = false;
                messages?.Add(HostMessages.Create(1106, Severity.Error, context ?? group, other, missing));
            }
            return compatible && group.InitialModeRef.Value?.ShortName.Value == other.InitialModeRef.Value?.ShortName.Value;
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Types
{
    /// <summary>What the root data prototype of an instance reference into a port interface may point to:
    /// an AUTOSAR data prototype.</summary>
    public partial interface IRootDataPrototypeRef
    {
    }

    public partial interface IApplicationCompositeElementInPortInterfaceInstanceRef
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition
{
    public partial interface IDataInterface : IPortInterface
    {
    }

    public partial interface IVariableAndParameterInterfaceMapping : IPortInterfaceMapping
    {
    }

    public static class PortInterfaceMappingConnectorCheck
    {
        /// <summary>True where the mapping fits the interfaces of the two ports that the connector joins: each data
        /// mapping maps an element of one of them to an element of the other. Adds a message (domain DomainModel,
        /// 1108) per data mapping that does not.</summary>
        public static bool CheckConsistencyWithConnector(this IPortInterfaceMapping mapping, IList<RawMessage> messages, ISwConnector connector)
        {
            IPortInterface left = connector.GetLeftPortPrototype()?.GetInterface(), right = connector.GetRightPortPrototype()?.GetInterface();
            bool consistent = true;
            foreach (IDataPrototypeMapping dataMapping in (mapping as IVariableAndParameterInterfaceMapping)?.DataMappings ?? new List<IDataPrototypeMapping>())
            {
                IBaseElement first = dataMapping.FirstDataPrototypeRef.Value?.Owner, second = dataMapping.SecondDataPrototypeRef.Value?.Owner;
                if (!((first == left && second == right) || (first == right && second == left)))
                {
                    consistent = false;
                    messages.Add(HostMessages.Create(1108, Severity.Error, dataMapping, connector, Element.NameOf(left), Element.NameOf(right)));
                }
            }
            return consistent;
        }
    }

    public partial interface ISwConnector : IIdentifiable
    {
        IValue<IPortInterfaceMapping> MappingRef { get; }
    }

    public static class PortInCompositionInstanceRefExtensions
    {
        /// <summary>Replaces the inner port reference by a new P port reference and returns it; with
        /// <paramref name="copyValues"/>, the new reference takes the old one's component and port.</summary>
        public static IPPortInCompositionInstanceRef SetNewPPortInCompositionInstanceRef(this IValue<IInnerPortIref> holder, bool copyValues)
        {
            IInnerPortIref old = holder.Value;
            var iref = Element.Create<IPPortInCompositionInstanceRef>();
            holder.Value = iref;
            if (copyValues && old != null)
            {
                iref.ContextComponentRef.Value = old.ContextComponentRef.Value;
                iref.TargetPPortRef.Value = old.GetPortPrototype() as ITargetPPortRef;
            }
            return iref;
        }
    }

    /// <summary>The two ends of a connector. Left: provider (assembly), outer port (delegation), provided outer port
    /// (pass-through); right: requester, inner port, required outer port. An outer port has no component prototype.</summary>
    public static partial class SwConnectorExtensions
    {

        /// <summary>The data element of the requester's interface that a data element of the provider's interface is
        /// connected to: its partner in the connector's port interface mapping, else the element of the same name.</summary>
        public static IAutosarDataPrototype GetMatchingReceiverDataPrototype(this ISwConnector connector, IAutosarDataPrototype senderElement)
        {
            if (connector.MappingRef.Value is IVariableAndParameterInterfaceMapping mapping)
            {
                IDataPrototypeMapping match = mapping.DataMappings.FirstOrDefault(m => m.FirstDataPrototypeRef.Value == senderElement || m.SecondDataPrototypeRef.Value == senderElement);
                return match == null ? null : match.FirstDataPrototypeRef.Value == senderElement ? match.SecondDataPrototypeRef.Value : match.FirstDataPrototypeRef.Value;
            }
            IEnumerable<IAutosarDataPrototype> elements = connector.GetRightPortPrototype()?.GetInterface() switch
            {
                ISenderReceiverInterface senderReceiver => senderReceiver.DataElements,
                INvDataInterface nvData => nvData.NvDatas,
                IParameterInterface parameters => parameters.Parameters,
                _ => Enumerable.Empty<IAutosarDataPrototype>(),
            };
            return elements.FirstOrDefault(e => e.ShortName.Value == senderElement.ShortName.Value);
        }

        /// <summary>An id of the port instance at the left end: "prototype.port", or "port" for an outer port.</summary>
        public static string GetLeftPortInstanceId(this ISwConnector connector) => PortInstanceId(connector.GetLeftComponentPrototype(), connector.GetLeftPortPrototype());

        public static string GetRightPortInstanceId(this ISwConnector connector) => PortInstanceId(connector.GetRightComponentPrototype(), connector.GetRightPortPrototype());

        private static string PortInstanceId(ISwComponentPrototype component, IPortPrototype port) =>
            port == null ? null : component == null ? port.ShortName.Value : component.ShortName.Value + "." + port.ShortName.Value;

        /// <summary>The port that receives what flows through the connector: the requester of an assembly connector;
        /// of a delegation connector the outer port where it is a P port (data leaves the composition), else the inner port;
        /// of a pass-through connector the provided outer port.</summary>
        public static IPortPrototype GetLogicalReceiverPort(this ISwConnector connector) => connector switch
        {
            IAssemblySwConnector a => a.GetRightPortPrototype(),
            IDelegationSwConnector d => d.OuterPortRef.Value is IPPortPrototype outer ? outer : d.GetRightPortPrototype(),
            IPassThroughSwConnector p => p.GetLeftPortPrototype(),
            _ => null,
        };

        /// <summary>The host's check that the interfaces of the two ports that a connector joins fit: of the same kind,
        /// and every element that the receiving side needs (by name, or by the connector's port interface mapping)
        /// given by the providing side, operations with the same arguments and mode groups compatible. Adds a message
        /// (domain DomainModel) per fault: 1101 other kinds, 1102 element missing, 1103 element of another type
        /// (warning), 1104 arguments differ, 1105 mode groups incompatible.</summary>
        public static void CheckCompatibility(this ISwConnector connector, IList<RawMessage> messages)
        {
            IPortPrototype left = connector.GetLeftPortPrototype(), right = connector.GetRightPortPrototype();
            bool leftProvides = connector switch
            {
                IDelegationSwConnector d => !(d.OuterPortRef.Value is IPPortPrototype),
                IPassThroughSwConnector => false,
                _ => true,
            };
            IPortPrototype providing = leftProvides ? left : right, receiving = leftProvides ? right : left;
            IPortInterface provided = providing?.GetInterface(), required = receiving?.GetInterface();
            if (provided == null || required == null)
            {
                return;
            }
            if (Element.InterfaceOf(provided) != Element.InterfaceOf(required))
            {
                messages.Add(HostMessages.Create(1101, Severity.Error, providing, receiving, provided.Kind(), required.Kind()));
                return;
            }
            var mapping = connector.MappingRef.Value as IVariableAndParameterInterfaceMapping;
            foreach (IIdentifiable needed in required.GetElements())
            {
                IIdentifiable given = mapping != null && needed is IAutosarDataPrototype neededData
                    ? mapping.DataMappings.Where(m => m.FirstDataPrototypeRef.Value == neededData || m.SecondDataPrototypeRef.Value == neededData)
                        .Select(m => m.FirstDataPrototypeRef.Value == neededData ? m.SecondDataPrototypeRef.Value : m.FirstDataPrototypeRef.Value).FirstOrDefault()
                    : provided.GetElements().FirstOrDefault(e => e.ShortName.Value == needed.ShortName.Value);
                switch (needed)
                {
                    case var _ when given == null:
                        messages.Add(HostMessages.Create(1102, Severity.Error, receiving, needed, Element.NameOf(provided)));
                        break;
                    case IAutosarDataPrototype data when mapping == null && data.TypeTref.Value != ((IAutosarDataPrototype)given).TypeTref.Value:
                        messages.Add(HostMessages.Create(1103, Severity.Warning, needed, given));
                        break;
                    case IClientServerOperation operation when !SameArguments(operation, (IClientServerOperation)given):
                        messages.Add(HostMessages.Create(1104, Severity.Error, needed, given));
                        break;
                    case IModeDeclarationGroupPrototype group when group.TypeTref.Value != null && ((IModeDeclarationGroupPrototype)given).TypeTref.Value != null
                        && !group.TypeTref.Value.CheckIsCompatible(((IModeDeclarationGroupPrototype)given).TypeTref.Value, null, null):
                        messages.Add(HostMessages.Create(1105, Severity.Error, needed, given));
                        break;
                }
            }
        }

        private static bool SameArguments(IClientServerOperation operation, IClientServerOperation other) =>
            operation.Arguments.Count == other.Arguments.Count && operation.Arguments.Zip(other.Arguments, (a, b) =>
                a.ShortName.Value == b.ShortName.Value && a.Direction.Value == b.Direction.Value && a.TypeTref.Value == b.TypeTref.Value).All(same => same);

    }

    public static class CompositionExtensions
    {
        /// <summary>Checks the delegations of each provided-only outer port of the composition: every element of its
        /// interface must be provided by exactly one of the inner ports delegated to it (compared by name). Collects
        /// (outer port, element) pairs with no inner provider and with more than one.</summary>
        public static void GatherIllegalDelegationMergeElements(this ICompositionSwComponentType composition,
            IList<Tuple<IPortPrototype, IIdentifiable>> illegalDelegations, IList<Tuple<IPortPrototype, IIdentifiable>> nonuniqueMerging)
        {
            foreach (IPPortPrototype outer in composition.Ports.OfType<IPPortPrototype>())
            {
                List<IPortInterface> inner = composition.Connectors.OfType<IDelegationSwConnector>().Where(d => d.OuterPortRef.Value == outer)
                    .Select(d => d.InnerPortIref.Value?.GetPortPrototype()?.GetInterface()).Where(i => i != null).ToList();
                if (inner.Count == 0 || outer.GetInterface() == null)
                {
                    continue;
                }
                foreach (IIdentifiable element in outer.GetInterface().GetElements())
                {
                    int providers = inner.Count(i => i.GetElements().Any(e => e.ShortName.Value == element.ShortName.Value));
                    if (providers == 0)
                    {
                        illegalDelegations.Add(Tuple.Create<IPortPrototype, IIdentifiable>(outer, element));
                    }
                    else if (providers > 1)
                    {
                        nonuniqueMerging.Add(Tuple.Create<IPortPrototype, IIdentifiable>(outer, element));
                    }
                }
            }
        }

        /// <summary>True where a connector of the composition joins the port of the component prototype.</summary>
        public static bool IsPortConnected(this ICompositionSwComponentType composition, ISwComponentPrototype prototype, IPortPrototype port)
        {
            bool Is(IPortInCompositionTypeInstanceRef iref) => iref != null && iref.GetComponentPrototype() == prototype && iref.GetPortPrototype() == port;
            return composition.Connectors.Any(connector => connector switch
            {
                IAssemblySwConnector assembly => Is(assembly.ProviderIref.Value) || Is(assembly.RequesterIref.Value),
                IDelegationSwConnector delegation => Is(delegation.InnerPortIref.Value),
                _ => false,
            });
        }

        /// <summary>True where the hierarchy of the composition is circular: the composition, or a composition
        /// nested in it, contains itself directly or through nested compositions (its instance tree has no end).</summary>
        public static bool CheckIsCirculary(this ICompositionSwComponentType composition) =>
            IsCircular(composition, new List<ICompositionSwComponentType>(), new HashSet<ICompositionSwComponentType>());

        private static bool IsCircular(ICompositionSwComponentType composition, List<ICompositionSwComponentType> path, HashSet<ICompositionSwComponentType> done)
        {
            if (path.Contains(composition))
            {
                return true;
            }
            if (!done.Add(composition))
            {
                return false;
            }
            path.Add(composition);
            bool circular = composition.Components.Select(c => c.TypeTref.Value).OfType<ICompositionSwComponentType>().Any(inner => IsCircular(inner, path, done));
            path.RemoveAt(path.Count - 1);
            return circular;
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
    public partial interface IEcuConfiguration : IIdentifiable
    {
    }



    public static class ValueSpecificationComparison
    {
        /// <summary>True where the two value specifications denote the same value: numbers and texts of equal value,
        /// arrays and records of equal elements in order; a constant reference stands for its constant's value.</summary>
        public static bool ValueEquals(this IValueSpecification value, IValueSpecification other)
        {
            value = Resolve(value, 0);
            other = Resolve(other, 0);
            switch (value)
            {
                case null:
                    return other == null;
                case INumericalValueSpecification number:
                    return other is INumericalValueSpecification otherNumber && number.Value.Value == otherNumber.Value.Value;
                case ITextValueSpecification text:
                    return other is ITextValueSpecification otherText && text.Value.Value == otherText.Value.Value;
                case IArrayValueSpecification array:
                    return other is IArrayValueSpecification otherArray && array.Elements.Count == otherArray.Elements.Count
                        && array.Elements.Zip(otherArray.Elements, (a, b) => a.ValueEquals(b)).All(equal => equal);
                case IRecordValueSpecification record:
                    return other is IRecordValueSpecification otherRecord && record.Fields.Count == otherRecord.Fields.Count
                        && record.Fields.Zip(otherRecord.Fields, (a, b) => a.ValueEquals(b)).All(equal => equal);
                default:
                    return value == other;
            }
        }

        private static IValueSpecification Resolve(IValueSpecification value, int depth) =>
            value is IConstantReference reference && depth < 32 ? Resolve(reference.ConstantRef.Value?.ValueSpec.Value, depth + 1) : value;
    }


    /// <summary>The ECU flat view of an ECU configuration.</summary>
    public static class EcuConfigurationExtensions
    {
        /// <summary>The composition that the ECU flat view prototype is typed by.</summary>
        public static ICompositionSwComponentType GetEcuFlatViewType(this IEcuConfiguration ecuConfiguration) =>
            ecuConfiguration.GetEcuFlatViewPrototype()?.SoftwareCompositionTref.Value;

        /// <summary>Where a port of a component prototype of the flat view comes from. A flat view prototype stands for
        /// the atomic component instance of the source system whose path of prototype names below the root composition,
        /// joined by '_', is its name, and has its type. Null where there is none.</summary>
        public static InstanceRefTuple GetOriginalPortMsgParams(this IEcuConfiguration ecuConfiguration, ISwComponentPrototype flatPrototype, IPortPrototype port)
        {
            IRootSwCompositionPrototype root = ecuConfiguration.SourceSystemRef.Value?.RootSoftwareCompositions.FirstOrDefault();
            if (root?.SoftwareCompositionTref.Value == null || flatPrototype == null || port == null)
            {
                return null;
            }
            var path = new List<ISwComponentPrototype>();
            ISwComponentPrototype original = Find(root.SoftwareCompositionTref.Value, path, flatPrototype, new HashSet<ICompositionSwComponentType>());
            return original == null ? null
                : new InstanceRefTuple(string.Join("/", new[] { root.ShortName.Value }.Concat(path.Select(p => p.ShortName.Value))), original, port);
        }

        /// <summary>Where an outer port of the flat view comes from: the port of the same name of the source system's root composition.</summary>
        public static InstanceRefTuple GetOriginalDelegationPortMsgParams(this IEcuConfiguration ecuConfiguration, IPortPrototype port)
        {
            IRootSwCompositionPrototype root = ecuConfiguration.SourceSystemRef.Value?.RootSoftwareCompositions.FirstOrDefault();
            IPortPrototype original = root?.SoftwareCompositionTref.Value?.Ports.FirstOrDefault(p => port != null && p.ShortName.Value == port.ShortName.Value);
            return original == null ? null : new InstanceRefTuple(root.ShortName.Value, root, original);
        }

        private static ISwComponentPrototype Find(ICompositionSwComponentType composition, List<ISwComponentPrototype> path, ISwComponentPrototype flatPrototype, HashSet<ICompositionSwComponentType> visited)
        {
            if (!visited.Add(composition))
            {
                return null;
            }
            foreach (ISwComponentPrototype component in composition.Components)
            {
                path.Add(component);
                if (component.TypeTref.Value is ICompositionSwComponentType inner)
                {
                    ISwComponentPrototype found = Find(inner, path, flatPrototype, visited);
                    if (found != null)
                    {
                        return found;
                    }
                }
                else if (component.TypeTref.Value == flatPrototype.TypeTref.Value && string.Join("_", path.Select(p => p.ShortName.Value)) == flatPrototype.ShortName.Value)
                {
                    return component;
                }
                path.RemoveAt(path.Count - 1);
            }
            return null;
        }
    }
}

namespace torneTec.SystemDesk.ValidationRulesBase
{
    /// <summary>The kind of a rule, as its meta data attribute states it.</summary>
    public enum ValidationRuleClass
    {
        Normal
    }

    /// <summary>Meta data of a rule class: its kind.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ValidationRuleMetaDataAttribute : Attribute
    {
        public ValidationRuleMetaDataAttribute(ValidationRuleClass ruleClass)
        {
            RuleClass = ruleClass;
        }

        public ValidationRuleClass RuleClass { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype
{
    public partial interface IAutosarDataPrototype : IDataPrototype, CommonStructure.Types.IRootDataPrototypeRef
    {
    }

    public partial interface IVariableDataPrototype : IAutosarDataPrototype
    {
    }

    public partial interface IParameterDataPrototype : IAutosarDataPrototype
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary
{
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants
{
    public partial interface ITextValueSpecification
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface
{
    public partial interface IAbstractRequiredPortPrototype : IPortPrototype, IContextRPortRef
    {
    }

    public partial interface INvDataInterface : IDataInterface
    {
    }

    public partial interface IParameterInterface : IDataInterface
    {
    }

    public partial interface IPortInterfaceMapping : IIdentifiable
    {
    }

    public partial interface IDataPrototypeMapping
    {
    }

    public partial interface ISubElementMapping
    {
    }

    /// <summary>A sub-element reference into an application composite data type: an instance reference from the
    /// root data prototype through context elements to the target element.</summary>
    public partial interface IApplicationCompositeDataTypeSubElementRef : ISubElementRef
    {
    }

    /// <summary>The sub-elements of the data prototypes of a mapping that its sub-element mappings leave out.</summary>
    public static class SubElementMappingCompleteness
    {
        public static IList<IApplicationCompositeElementDataPrototype> GetFirstUnmappedNodesAndLeafs(this IDataPrototypeMapping mapping, IAutosarDataPrototype prototype) =>
            Unmapped(prototype, mapping.SubElementMappings.SelectMany(m => m.FirstElements));

        public static IList<IApplicationCompositeElementDataPrototype> GetSecondUnmappedNodesAndLeafs(this IDataPrototypeMapping mapping, IAutosarDataPrototype prototype) =>
            Unmapped(prototype, mapping.SubElementMappings.SelectMany(m => m.SecondElements));

        /// <summary>Where the receiving interface's data prototype of the mapping is queued, every sub-element of it
        /// must be mapped: adds a message (domain DomainModel, 1107) per top-most unmapped node or leaf.</summary>
        public static void CheckSubElementMappingCompleteness(this IDataPrototypeMapping mapping, IList<RawMessage> messages, IDataInterface receiverInterface)
        {
            if (mapping.SubElementMappings.Count == 0 || receiverInterface == null)
            {
                return;
            }
            bool secondReceives = mapping.SecondDataPrototypeRef.Value?.Owner == receiverInterface;
            IAutosarDataPrototype receiving = secondReceives ? mapping.SecondDataPrototypeRef.Value
                : mapping.FirstDataPrototypeRef.Value?.Owner == receiverInterface ? mapping.FirstDataPrototypeRef.Value : null;
            if (!(receiving is IVariableDataPrototype variable) || variable.GetSwImplPolicy() != SwImplPolicyEnum.QUEUED)
            {
                return;
            }
            foreach (IApplicationCompositeElementDataPrototype element in secondReceives ? mapping.GetSecondUnmappedNodesAndLeafs(receiving) : mapping.GetFirstUnmappedNodesAndLeafs(receiving))
            {
                messages.Add(HostMessages.Create(1107, Severity.Error, receiving, element));
            }
        }

        private static IList<IApplicationCompositeElementDataPrototype> Unmapped(IAutosarDataPrototype prototype, IEnumerable<ISubElementRef> refs)
        {
            var mapped = new HashSet<IApplicationCompositeElementDataPrototype>(refs.OfType<IApplicationCompositeDataTypeSubElementRef>()
                .Select(r => r.ApplicationCompositeElementIref.Value?.TargetDataPrototypeRef.Value).Where(e => e != null));
            var unmapped = new List<IApplicationCompositeElementDataPrototype>();
            Collect(prototype?.TypeTref.Value as IApplicationCompositeDataType, mapped, unmapped, 0);
            return unmapped;
        }

        private static void Collect(IApplicationCompositeDataType type, HashSet<IApplicationCompositeElementDataPrototype> mapped, List<IApplicationCompositeElementDataPrototype> unmapped, int depth)
        {
            foreach (IApplicationCompositeElementDataPrototype element in Elements(type))
            {
                if (mapped.Contains(element) || depth > 32)
                {
                    continue;
                }
                if (!HasMapped(element.TypeTref.Value as IApplicationCompositeDataType, mapped, depth + 1))
                {
                    unmapped.Add(element);
                }
                else
                {
                    Collect(element.TypeTref.Value as IApplicationCompositeDataType, mapped, unmapped, depth + 1);
                }
            }
        }

        private static bool HasMapped(IApplicationCompositeDataType type, HashSet<IApplicationCompositeElementDataPrototype> mapped, int depth) =>
            depth <= 32 && Elements(type).Any(e => mapped.Contains(e) || HasMapped(e.TypeTref.Value as IApplicationCompositeDataType, mapped, depth + 1));

        private static IEnumerable<IApplicationCompositeElementDataPrototype> Elements(IApplicationCompositeDataType type) => type switch
        {
            IApplicationArrayDataType array when array.Element.Value != null => new[] { array.Element.Value },
            IApplicationRecordDataType record => record.Elements,
            _ => Enumerable.Empty<IApplicationCompositeElementDataPrototype>(),
        };
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components
{
    public partial interface IAbstractProvidedPortPrototype : IPortPrototype
    {
    }

    /// <summary>The com specs that a port holds for an element of its interface.</summary>
    public static class PortComSpecExtensions
    {
        public static IReceiverComSpec GetReceiverComSpec(this IPortPrototype port, IVariableDataPrototype dataElement) =>
            Required(port).OfType<IReceiverComSpec>().FirstOrDefault(c => c.DataElementRef.Value == dataElement);

        public static IParameterRequireComSpec GetParameterReceiverComSpec(this IPortPrototype port, IParameterDataPrototype parameter) =>
            Required(port).OfType<IParameterRequireComSpec>().FirstOrDefault(c => c.ParameterRef.Value == parameter);

        public static INvRequireComSpec GetNvRequireComSpec(this IPortPrototype port, IVariableDataPrototype nvData) =>
            Required(port).OfType<INvRequireComSpec>().FirstOrDefault(c => c.VariableRef.Value == nvData);

        public static INonqueuedReceiverComSpec GetNonqueuedReceiverComSpec(this IPortPrototype port, IVariableDataPrototype dataElement) =>
            port.GetReceiverComSpec(dataElement) as INonqueuedReceiverComSpec;

        public static INonqueuedSenderComSpec GetNonqueuedSenderComSpec(this IPortPrototype port, IVariableDataPrototype dataElement) =>
            ((port as IAbstractProvidedPortPrototype)?.ProvidedComSpecs ?? new List<IPPortComSpec>()).OfType<INonqueuedSenderComSpec>()
                .FirstOrDefault(c => c.DataElementRef.Value == dataElement);

        /// <summary>The init value that a com spec states.</summary>
        public static ValueSpecificationProxy GetInitValueProxy(this IPortComSpec comSpec) => new ValueSpecificationProxy(comSpec switch
        {
            INonqueuedReceiverComSpec receiver => receiver.InitValue.Value,
            INonqueuedSenderComSpec sender => sender.InitValue.Value,
            IParameterRequireComSpec parameter => parameter.InitValue.Value,
            INvRequireComSpec nv => nv.InitValue.Value,
            _ => null,
        });

        private static IEnumerable<IRPortComSpec> Required(IPortPrototype port) =>
            (port as IAbstractRequiredPortPrototype)?.RequiredComSpecs ?? Enumerable.Empty<IRPortComSpec>();
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication
{
    public partial interface IPPortComSpec : IPortComSpec
    {
    }

    public partial interface IRPortComSpec : IPortComSpec
    {
    }

    public partial interface ISenderComSpec : IPPortComSpec
    {
    }

    public partial interface INonqueuedSenderComSpec : ISenderComSpec
    {
    }

    public partial interface IReceiverComSpec : IRPortComSpec
    {
    }

    public partial interface INonqueuedReceiverComSpec : IReceiverComSpec
    {
    }

    public partial interface IQueuedReceiverComSpec : IReceiverComSpec
    {
    }

    public partial interface IParameterRequireComSpec : IRPortComSpec
    {
    }

    public partial interface INvRequireComSpec : IRPortComSpec
    {
    }

    /// <summary>The host's view of a com spec's init value.</summary>
    public sealed class ValueSpecificationProxy
    {
        private readonly IValueSpecification value;

        public ValueSpecificationProxy(IValueSpecification value)
        {
            this.value = value;
        }

        /// <summary>The value specification that the com spec itself holds (null where it has none).</summary>
        public IValueSpecification ThisValue() => value;
    }
}

namespace torneTec.SystemDesk.SystemAnalysis.InstanceStructure
{
    /// <summary>The interface of a port instance and the instances of its elements.</summary>
    public class InterfaceInstance
    {
        internal InterfaceInstance(PortInstance port, IPortInterface portInterface)
        {
            Port = port;
            PortInterface = portInterface;
            Elements = portInterface.GetElements().ToDictionary(e => (IReferrable)e, e => new InterfaceElementInstance(this, e));
        }

        public PortInstance Port { get; }
        public IPortInterface PortInterface { get; }
        public IDictionary<IReferrable, InterfaceElementInstance> Elements { get; }
    }

    /// <summary>An element of a port instance's interface, with the com specs that the port gives it.</summary>
    public class InterfaceElementInstance
    {
        internal InterfaceElementInstance(InterfaceInstance owner, IReferrable element)
        {
            Interface = owner;
            Element = element;
        }

        public InterfaceInstance Interface { get; }
        public IReferrable Element { get; }

        public IPPortComSpec PPortComSpec => Interface.Port.PPortComSpecs.FirstOrDefault(c => ComSpecElements.ElementOf(c) == Element);

        public IRPortComSpec RPortComSpec => Interface.Port.RPortComSpecs.FirstOrDefault(c => ComSpecElements.ElementOf(c) == Element);

        /// <summary>The elements of the same name of the inner ports that delegation connectors join to this element's
        /// (outer) port, and, through inner compositions, further inside.</summary>
        public IEnumerable<InterfaceElementInstance> InsideConnectedElements
        {
            get
            {
                var visited = new HashSet<PortInstance> { Interface.Port };
                var pending = new Queue<PortInstance>(Interface.Port.InsideLinks());
                while (pending.Count > 0)
                {
                    PortInstance port = pending.Dequeue();
                    if (!visited.Add(port))
                    {
                        continue;
                    }
                    InterfaceElementInstance match = port.Interface?.Elements.Values.FirstOrDefault(e => Element.ShortName.Value == e.Element.ShortName.Value);
                    if (match != null)
                    {
                        yield return match;
                    }
                    foreach (PortInstance inner in port.InsideLinks())
                    {
                        pending.Enqueue(inner);
                    }
                }
            }
        }
    }

    public static class PortInstanceInterfaces
    {
        extension(PortInstance port)
        {
            /// <summary>The port's interface as an instance; null where the port has no interface.</summary>
            public InterfaceInstance Interface => port.Prototype?.GetInterface() is IPortInterface portInterface ? new InterfaceInstance(port, portInterface) : null;

            public IEnumerable<IPPortComSpec> PPortComSpecs => port.AbstractPPrototype?.ProvidedComSpecs ?? Enumerable.Empty<IPPortComSpec>();

            public IEnumerable<IRPortComSpec> RPortComSpecs => port.AbstractRPrototype?.RequiredComSpecs ?? Enumerable.Empty<IRPortComSpec>();
        }
    }
}

namespace torneTec.SystemDesk.SystemAnalysis.ComSpecPropagation
{
    /// <summary>A com spec to be copied to other ports, each for an element of its interface.</summary>
    public class ReplacementData
    {
        public ReplacementData(IPortComSpec comSpec)
        {
            ComSpec = comSpec;
        }

        public IPortComSpec ComSpec { get; }

        public IList<KeyValuePair<IPortPrototype, IReferrable>> Targets { get; } = new List<KeyValuePair<IPortPrototype, IReferrable>>();

        /// <summary>Gives each target port a copy of the com spec, for the target element.</summary>
        public void Replace()
        {
            foreach (KeyValuePair<IPortPrototype, IReferrable> target in Targets)
            {
                var copy = (IPortComSpec)ComSpecElements.Copy(ComSpec);
                ComSpecElements.SetElement(copy, target.Value);
                if (copy is IPPortComSpec provided && target.Key is IAbstractProvidedPortPrototype providedPort)
                {
                    providedPort.ProvidedComSpecs.Add(provided);
                }
                else if (copy is IRPortComSpec required && target.Key is IAbstractRequiredPortPrototype requiredPort)
                {
                    requiredPort.RequiredComSpecs.Add(required);
                }
            }
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication
{
    /// <summary>The interface element that a com spec is for, and copies of com specs.</summary>
    public static class ComSpecElements
    {
        public static IReferrable ElementOf(IPortComSpec comSpec) => comSpec switch
        {
            ISenderComSpec sender => sender.DataElementRef.Value,
            IReceiverComSpec receiver => receiver.DataElementRef.Value,
            IServerComSpec server => server.OperationRef.Value,
            IParameterRequireComSpec parameter => parameter.ParameterRef.Value,
            INvRequireComSpec nv => nv.VariableRef.Value,
            _ => null,
        };

        public static void SetElement(IPortComSpec comSpec, IReferrable element)
        {
            switch (comSpec)
            {
                case ISenderComSpec sender:
                    sender.DataElementRef.Value = element as IAutosarDataPrototype;
                    break;
                case IReceiverComSpec receiver:
                    receiver.DataElementRef.Value = element as IAutosarDataPrototype;
                    break;
                case IServerComSpec server:
                    server.OperationRef.Value = element as IClientServerOperation;
                    break;
                case IParameterRequireComSpec parameter:
                    parameter.ParameterRef.Value = element as IParameterDataPrototype;
                    break;
                case INvRequireComSpec nv:
                    nv.VariableRef.Value = element as IVariableDataPrototype;
                    break;
            }
        }

        /// <summary>A copy of an element: its children copied, its references kept.</summary>
        public static IBaseElement Copy(IBaseElement source)
        {
            Type type = Element.InterfaceOf(source);
            IBaseElement copy = Element.Create(type);
            foreach (System.Reflection.PropertyInfo property in new[] { type }.Concat(type.GetInterfaces()).SelectMany(t => t.GetProperties()))
            {
                Type propertyType = property.PropertyType;
                if (!propertyType.IsGenericType || property.Name == nameof(IBaseElement.Owner))
                {
                    continue;
                }
                object from = property.GetValue(source), to = property.GetValue(copy);
                object Copied(object value) => value is IBaseElement element && Element.IsContainment(property.Name) ? Copy(element) : value;
                if (propertyType.GetGenericTypeDefinition() == typeof(IValue<>))
                {
                    propertyType.GetProperty(nameof(IValue<object>.Value)).SetValue(to, Copied(propertyType.GetProperty(nameof(IValue<object>.Value)).GetValue(from)));
                }
                else if (from is System.Collections.IList items && to is System.Collections.IList target && target.Count == 0)
                {
                    foreach (object item in items)
                    {
                        target.Add(Copied(item));
                    }
                }
            }
            return copy;
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
    public static class ProjectExtensions
    {
        /// <summary>The project that (directly or through its owners) holds the element; null where none does.</summary>
        public static IProject GetProject(this IBaseElement element)
        {
            for (IBaseElement current = element; current != null; current = current.Owner)
            {
                if (current is IProject project)
                {
                    return project;
                }
            }
            return null;
        }

        /// <summary>Defers the resolution of references until the scope is disposed. The stand-in resolves references
        /// at once, so there is nothing to defer.</summary>
        public static IDisposable DelayTargetResolve(this IProject project) => new DeferredResolve();

        private sealed class DeferredResolve : IDisposable
        {
            public void Dispose()
            {
            }
        }
    }
}

namespace torneTec.SystemDesk.SystemAnalysis.ConnectionAnalysis
{
    /// <summary>What a walk along the connections of a port is told: each connector it takes (and may refuse), each
    /// connector it steps back over, splits and merges, and the ports of atomic components where it ends.</summary>
    public interface IConnectionStrategy
    {
        bool Forward(ConnectorInstance connectorI, PortInstance targetPortI);

        void Backward(ConnectorInstance connectorI, bool splitConnector);

        void Merge(int connectors);

        void Split(int connectors);

        void EndPointFound(PortInstance endPortI);

        bool Abort { get; }
    }

}

namespace torneTec.SystemDesk.SystemAnalysis.InstanceStructure
{
    using torneTec.SystemDesk.SystemAnalysis.ConnectionAnalysis;

    /// <summary>A connector of a composition instance.</summary>
    public class ConnectorInstance
    {
        internal ConnectorInstance(ComponentInstance composition, ISwConnector type)
        {
            Composition = composition;
            Type = type;
        }

        public ComponentInstance Composition { get; }
        public ISwConnector Type { get; }
        public IPassThroughSwConnector PassThroughType => Type as IPassThroughSwConnector;

        /// <summary>The provider's port (assembly), the outer port (delegation) or the provided outer port (pass-through).</summary>
        public PortInstance ProvidedOrOuterPort => Type switch
        {
            IAssemblySwConnector assembly => Composition.Resolve(assembly.ProviderIref.Value),
            IDelegationSwConnector delegation => delegation.OuterPortRef.Value is IPortPrototype outer ? Composition.GetPortInstance(outer) : null,
            IPassThroughSwConnector passThrough => passThrough.ProvidedOuterPortRef.Value is IPortPrototype provided ? Composition.GetPortInstance(provided) : null,
            _ => null,
        };

        public override bool Equals(object obj) => obj is ConnectorInstance other && other.Composition == Composition && other.Type == Type;

        public override int GetHashCode() => HashCode.Combine(Composition, Type);

        public override string ToString() => Composition + ":" + Element.NameOf(Type);
    }

    /// <summary>The walk from a port in the direction of the data flow (provided to required).</summary>
    public static class ConnectionWalk
    {
        public static void FollowOut(this PortInstance port, IConnectionStrategy strategy)
        {
            List<(ConnectorInstance Connector, PortInstance Target)> steps = port.OutgoingSteps().ToList();
            if (steps.Count > 1)
            {
                strategy.Split(steps.Count);
            }
            foreach ((ConnectorInstance connector, PortInstance target) in steps)
            {
                if (strategy.Abort)
                {
                    return;
                }
                if (!strategy.Forward(connector, target))
                {
                    continue;
                }
                if (target.Component.CompositionType == null)
                {
                    strategy.EndPointFound(target);
                }
                else
                {
                    target.FollowOut(strategy);
                }
                strategy.Backward(connector, steps.Count > 1);
            }
        }
    }

    public static class ConnectorInstances
    {
        extension(ComponentInstance composition)
        {
            /// <summary>The connectors of a composition instance.</summary>
            public IDictionary<ISwConnector, ConnectorInstance> Connectors =>
                (composition.CompositionType?.Connectors ?? new List<ISwConnector>()).Distinct().ToDictionary(c => c, c => new ConnectorInstance(composition, c));
        }

        /// <summary>The connectors that data leaving the port takes, with the port each leads to: in the composition
        /// around the port's component, assembly connectors from it as provider and delegation connectors from it to a
        /// provided outer port; inside the port's (composition) component, pass-through and delegation connectors from
        /// it as required outer port.</summary>
        internal static IEnumerable<(ConnectorInstance, PortInstance)> OutgoingSteps(this PortInstance port)
        {
            ComponentInstance parent = port.Component.Parent;
            foreach (ConnectorInstance connector in parent?.Connectors.Values ?? Enumerable.Empty<ConnectorInstance>())
            {
                if (connector.Type is IAssemblySwConnector assembly && parent.Resolve(assembly.ProviderIref.Value) == port
                    && parent.Resolve(assembly.RequesterIref.Value) is PortInstance requester)
                {
                    yield return (connector, requester);
                }
                else if (connector.Type is IDelegationSwConnector delegation && delegation.OuterPortRef.Value is IAbstractProvidedPortPrototype outer
                    && parent.Resolve(delegation.InnerPortIref.Value) == port && parent.GetPortInstance(outer) is PortInstance outerPort)
                {
                    yield return (connector, outerPort);
                }
            }
            if (port.Component.CompositionType == null || !(port.Prototype is IAbstractRequiredPortPrototype))
            {
                yield break;
            }
            foreach (ConnectorInstance connector in port.Component.Connectors.Values)
            {
                if (connector.Type is IPassThroughSwConnector passThrough && passThrough.RequiredOuterPortRef.Value == port.Prototype
                    && passThrough.ProvidedOuterPortRef.Value is IPortPrototype provided && port.Component.GetPortInstance(provided) is PortInstance providedPort)
                {
                    yield return (connector, providedPort);
                }
                else if (connector.Type is IDelegationSwConnector delegation && delegation.OuterPortRef.Value == port.Prototype
                    && port.Component.Resolve(delegation.InnerPortIref.Value) is PortInstance inner)
                {
                    yield return (connector, inner);
                }
            }
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior
{
    public partial interface IInternalBehavior
    {
        /// <summary>The data type mapping sets that map the behavior's application data types to implementation data types.</summary>
        IList<CommonStructure.ModeDeclaration.IDataTypeMappingSet> DataTypeMappingRefs { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior
{
    public partial interface ISwcInternalBehavior : CommonStructure.InternalBehavior.IInternalBehavior
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes
{
    public partial interface IImplementationDataType
    {
        IValue<ISymbolProps> SymbolProps { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary
{
    public partial interface ISwDataDefPropsContent
    {
        IValue<string> AdditionalNativeTypeQualifier { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior;
    using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;

    /// <summary>The data types that a component type uses: those of the data prototypes of its ports' interfaces.</summary>
    public static class ComponentDataTypes
    {
        /// <summary>The data elements, NV data, parameters and operation arguments of the interfaces of the component's ports.</summary>
        public static void GatherUsedDataPrototypes(this ISwComponentType componentType, ISet<IAutosarDataPrototype> dataPrototypes)
        {
            foreach (IPortInterface portInterface in componentType.Ports.Select(p => p.GetInterface()).Where(i => i != null).Distinct())
            {
                IEnumerable<IAutosarDataPrototype> prototypes = portInterface switch
                {
                    IClientServerInterface clientServer => clientServer.Operations.SelectMany(o => o.Arguments),
                    _ => portInterface.GetElements().OfType<IAutosarDataPrototype>(),
                };
                dataPrototypes.UnionWith(prototypes);
            }
        }

        /// <summary>The implementation data type of a data prototype: its type, or the one that the data type mappings of
        /// the component's internal behaviors map its application data type to; null where there is none.</summary>
        public static IImplementationDataType TryGetIdtForDataPrototype(this ISwComponentType componentType, IAutosarDataPrototype dataPrototype) =>
            MappedIdt(componentType, dataPrototype?.TypeTref.Value, null);

        /// <summary>The implementation data types that the component (or the given behavior) uses, with those that they
        /// reference through their elements and type references.</summary>
        public static void GatherUsedIdts(this ISwComponentType componentType, ISet<IAbstractImplementationDataType> idts, IInternalBehavior behavior)
        {
            var prototypes = new HashSet<IAutosarDataPrototype>();
            componentType.GatherUsedDataPrototypes(prototypes);
            GatherIdts(prototypes.Select(p => MappedIdt(componentType, p.TypeTref.Value, behavior)), idts);
        }

        /// <summary>The implementation data types and those that they reference through their elements and type references.</summary>
        internal static void GatherIdts(IEnumerable<IImplementationDataType> types, ISet<IAbstractImplementationDataType> idts)
        {
            var pending = new Stack<IImplementationDataTypeContent>(types.Where(t => t != null));
            var visited = new HashSet<IImplementationDataTypeContent>();
            while (pending.Count > 0)
            {
                IImplementationDataTypeContent content = pending.Pop();
                if (!visited.Add(content))
                {
                    continue;
                }
                if (content is IAbstractImplementationDataType idt)
                {
                    idts.Add(idt);
                }
                if (content.GetSwDataDefProps()?.ImplementationDataTypeRef.Value is IImplementationDataTypeContent referenced)
                {
                    pending.Push(referenced);
                }
                foreach (IImplementationDataTypeElement element in content.SubElements)
                {
                    pending.Push(element);
                }
            }
        }

        /// <summary>The application data types that type the data prototypes the component uses, with the types of
        /// their record and array elements.</summary>
        public static void GatherUsedAdts(this ISwComponentType componentType, ISet<IApplicationDataType> adts, IInternalBehavior behavior)
        {
            var prototypes = new HashSet<IAutosarDataPrototype>();
            componentType.GatherUsedDataPrototypes(prototypes);
            var pending = new Stack<IApplicationDataType>(prototypes.Select(p => p.TypeTref.Value).OfType<IApplicationDataType>());
            while (pending.Count > 0)
            {
                IApplicationDataType adt = pending.Pop();
                if (!adts.Add(adt))
                {
                    continue;
                }
                IEnumerable<IApplicationCompositeElementDataPrototype> elements = adt switch
                {
                    IApplicationArrayDataType array when array.Element.Value != null => new[] { array.Element.Value },
                    IApplicationRecordDataType record => record.Elements,
                    _ => Enumerable.Empty<IApplicationCompositeElementDataPrototype>(),
                };
                foreach (IApplicationDataType elementType in elements.Select(e => e.TypeTref.Value).Where(t => t != null))
                {
                    pending.Push(elementType);
                }
            }
        }

        internal static IImplementationDataType MappedIdt(ISwComponentType componentType, IAutosarDataType type, IInternalBehavior behavior)
        {
            if (type is IImplementationDataType idt || !(type is IApplicationDataType adt))
            {
                return type as IImplementationDataType;
            }
            IEnumerable<IInternalBehavior> behaviors = behavior != null ? new[] { behavior }
                : (componentType as IAtomicSwComponentType)?.InternalBehaviors ?? Enumerable.Empty<IInternalBehavior>();
            return behaviors.SelectMany(b => b.DataTypeMappingRefs).SelectMany(s => s.DataTypeMaps)
                .Where(m => m.ApplicationDataTypeRef.Value == adt).Select(m => m.ImplementationDataTypeRef.Value).OfType<IImplementationDataType>().FirstOrDefault();
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswOverview
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior;

    public partial interface IBswModuleDescription : IIdentifiable
    {
        /// <summary>The module's internal behaviors (AUTOSAR BswInternalBehavior).</summary>
        IList<IInternalBehavior> InternalBehaviors { get; }
    }

    public static class BswModuleDataTypes
    {
        /// <summary>The implementation data types of the static and constant memories of the module's internal behaviors
        /// (application data types mapped by the behavior's data type mappings), with those that they reference.</summary>
        public static void GatherUsedIdts(this IBswModuleDescription module, ISet<IAbstractImplementationDataType> idts)
        {
            IEnumerable<IImplementationDataType> types = module.InternalBehaviors.SelectMany(behavior =>
                behavior.StaticMemorys.Concat(behavior.ConstantMemorys).Select(p => p.TypeTref.Value switch
                {
                    IImplementationDataType idt => idt,
                    IApplicationDataType adt => behavior.DataTypeMappingRefs.SelectMany(set => set.DataTypeMaps).Where(m => m.ApplicationDataTypeRef.Value == adt)
                        .Select(m => m.ImplementationDataTypeRef.Value).OfType<IImplementationDataType>().FirstOrDefault(),
                    _ => null,
                }));
            ComponentDataTypes.GatherIdts(types, idts);
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype
{
    public static class ApplicationDataTypeClassic
    {
        /// <summary>The categories that only data types of the adaptive platform have.</summary>
        private static readonly string[] AdaptiveOnlyCategories = { "VECTOR", "ASSOCIATIVE_MAP", "VARIANT" };

        extension(IApplicationDataType type)
        {
            /// <summary>False for an application data type of a category that only the adaptive platform has.</summary>
            public bool IsClassicDataType => !AdaptiveOnlyCategories.Contains(type.Category.Value);
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CompuMethods
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.VariantHandling;

    public static class DataTypeCompuMethods
    {
    }

    public static class LimitHelper
    {
        /// <summary>True where both limits are missing, or both are given with the same value.</summary>
        public static bool LimitsEqual(ILimitValueVariationPoint left, ILimitValueVariationPoint right) =>
            left == null || right == null ? left == right : left.CalculatedValue() == right.CalculatedValue();
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components
{
    public static class ComponentDataTypePrefixes
    {
        /// <summary>The literal prefixes that the included data type sets of the component's internal behaviors give
        /// their data types (the first set that names a type wins).</summary>
        public static void GatherDataTypePrefixes(this ISwComponentType componentType, IDictionary<IAutosarDataType, string> prefixes)
        {
            IEnumerable<ISwcInternalBehavior> behaviors = (componentType as IAtomicSwComponentType)?.InternalBehaviors ?? Enumerable.Empty<ISwcInternalBehavior>();
            foreach (IIncludedDataTypeSet set in behaviors.SelectMany(b => b.IncludedDataTypeSets))
            {
                foreach (IAutosarDataType dataType in set.DataTypeRefs)
                {
                    prefixes.TryAdd(dataType, set.LiteralPrefix.Value);
                }
            }
        }
    }
}
