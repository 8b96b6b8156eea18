// Stand-in for SystemDesk's API: the members of the domain-model interfaces that the foundation's
// rules call (referrables, RTE events and physical dimensions).
using System.Collections.Generic;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.TriggerDeclaration;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses
{
    public partial interface IReferrable
    {
        IValue<string> ShortName { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior
{
    public partial interface IRTEEvent
    {
        IList<IRModeInAtomicSwcInstanceRef> DisabledModeIrefs { get; }
    }

    public partial interface IOperationInvokedEvent : IRTEEvent
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Units
{
    public partial interface IPhysicalDimension
    {
        IValue<double?> CurrentExp { get; }
        IValue<double?> LuminousIntensityExp { get; }
        IValue<double?> LengthExp { get; }
        IValue<double?> MassExp { get; }
        IValue<double?> MolarAmountExp { get; }
        IValue<double?> TemperatureExp { get; }
        IValue<double?> TimeExp { get; }
    }
}
