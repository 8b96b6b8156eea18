// Stand-in for SystemDesk's API: the members of the domain-model interfaces, the types and the host
// helpers that the rules of area 12 (NV block components, NV block needs, ECU instances and the system)
// call. Helpers compute their answers from the model. Not the real domain model.
using System.Collections.Generic;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ServiceNeeds;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.NvBlockComponent;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ServiceNeeds
{
    public enum NvBlockNeedsReliabilityEnum
    {
        ERROR_CORRECTION,
        ERROR_DETECTION,
        NO_PROTECTION,
    }

    public partial interface INvBlockNeeds
    {
        IValue<uint?> NDataSets { get; }
        IValue<uint?> NRomBlocks { get; }
        IValue<NvBlockNeedsReliabilityEnum?> Reliability { get; }
    }

    public partial interface IEcuStateMgrUserNeeds : IServiceNeeds
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components
{
    public partial interface INvBlockSwComponentType
    {
        IList<INvBlockDescriptor> NvBlockDescriptors { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.NvBlockComponent
{
    public partial interface INvBlockDescriptor
    {
        IValue<IVariableDataPrototype> RamBlock { get; }
        IValue<IParameterDataPrototype> RomBlock { get; }
        IList<IRoleBasedPortAssignment> ClientServerPorts { get; }
        IList<INvBlockDataMapping> NvBlockDataMappings { get; }
        IValue<INvBlockNeeds> NvBlockNeeds { get; }
    }

    public partial interface INvBlockDataMapping
    {
        IValue<IAutosarVariableRef> ReadNvData { get; }
        IValue<IAutosarVariableRef> WrittenNvData { get; }
        IValue<IAutosarVariableRef> WrittenReadNvData { get; }
    }
}
