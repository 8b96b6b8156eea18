// Stand-in for SystemDesk's API: the members of the domain-model interfaces and the host helpers that
// the rules of area 11 call (component types, compositions, connectors, implementations and the ECU
// flat view). Helpers compute their answer from the model, with the AUTOSAR meaning of their names.
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Implementation;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.SWmapping;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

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
    public partial interface ISwComponentType : IIdentifiable
    {
    }

    public partial interface IAtomicSwComponentType : ISwComponentType
    {
    }

    public partial interface INvBlockSwComponentType : IAtomicSwComponentType
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition
{
    public partial interface ICompositionSwComponentType : ISwComponentType
    {
    }

    public partial interface ISwComponentPrototype : IIdentifiable
    {
    }

    public static class CompositionExtensions
    {
        /// <summary>True where the composition contains itself, directly or through nested compositions.</summary>
        public static bool CheckIsCirculary(this ICompositionSwComponentType composition)
        {
            var visited = new HashSet<ICompositionSwComponentType>();
            var pending = new Stack<ICompositionSwComponentType>();
            pending.Push(composition);
            while (pending.Count > 0)
            {
                foreach (ISwComponentPrototype component in pending.Pop().Components)
                {
                    if (component.TypeTref.Value is ICompositionSwComponentType inner)
                    {
                        if (inner == composition)
                        {
                            return true;
                        }
                        if (visited.Add(inner))
                        {
                            pending.Push(inner);
                        }
                    }
                }
            }
            return false;
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate
{
    public partial interface ISystem : IIdentifiable
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.SWmapping
{
    public partial interface IRootSwCompositionPrototype : IIdentifiable
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
    public partial interface IEcuConfiguration : IIdentifiable
    {
    }

    /// <summary>The ECU flat view of an ECU configuration.</summary>
    public static class EcuConfigurationExtensions
    {
        /// <summary>The composition that the ECU flat view prototype is typed by.</summary>
        public static ICompositionSwComponentType GetEcuFlatViewType(this IEcuConfiguration ecuConfiguration) =>
            ecuConfiguration.GetEcuFlatViewPrototype()?.SoftwareCompositionTref.Value;
    }
}
