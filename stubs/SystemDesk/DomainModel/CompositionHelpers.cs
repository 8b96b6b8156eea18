// Stand-in for SystemDesk's API: host helpers on ports, connectors and the system, computed from the model.
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.SWmapping;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components
{
    public static class PortPrototypeHelper
    {
        /// <summary>The port interface that the port provides, requires or both.</summary>
        public static IPortInterface GetInterface(this IPortPrototype port)
        {
            switch (port)
            {
                case IPRPortPrototype prPort:
                    return prPort.ProvidedRequiredInterfaceTref.Value;
                case IPPortPrototype pPort:
                    return pPort.ProvidedInterfaceTref.Value;
                case IRPortPrototype rPort:
                    return rPort.RequiredInterfaceTref.Value;
                default:
                    return null;
            }
        }

        /// <summary>The port that an instance reference into a composition points to.</summary>
        public static IPortPrototype GetPortPrototype(this IPortInCompositionTypeInstanceRef iref)
        {
            switch (iref)
            {
                case IPPortInCompositionInstanceRef pRef:
                    return pRef.TargetPPortRef.Value;
                case IRPortInCompositionInstanceRef rRef:
                    return rRef.TargetRPortRef.Value;
                default:
                    return null;
            }
        }

        /// <summary>The component prototype whose port an instance reference points to.</summary>
        public static ISwComponentPrototype GetComponentPrototype(this IPortInCompositionTypeInstanceRef iref)
        {
            return iref?.ContextComponentRef.Value;
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate
{
    public static class SystemHelper
    {
        /// <summary>The system's root software composition prototype (the first one).</summary>
        public static IRootSwCompositionPrototype GetRootSoftwareComposition(this ISystem system)
        {
            return system.RootSoftwareCompositions.FirstOrDefault();
        }

        /// <summary>The composition type of the system's root software composition.</summary>
        public static ICompositionSwComponentType GetRootSoftwareCompositionTref(this ISystem system)
        {
            return system.GetRootSoftwareComposition()?.SoftwareCompositionTref.Value;
        }

        /// <summary>The root composition of the ECU extract that an ECU configuration configures: the ECU's flat view.</summary>
        public static IRootSwCompositionPrototype GetEcuFlatViewPrototype(this IEcuConfiguration ecuConfiguration)
        {
            return ecuConfiguration.EcuExtractSystemRef.Value?.GetRootSoftwareComposition();
        }
    }
}
