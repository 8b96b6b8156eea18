// Stand-in for SystemDesk's API: the members of the domain-model interfaces, the enums and the host
// helpers that the rules of area 08 call (ports, port interfaces, operations, mode groups and interface
// mappings). Helpers compute their answers from the model, following AUTOSAR's meaning of their names.
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary
{
    public enum SwImplPolicyEnum
    {
        NOTSET, STANDARD, QUEUED, FIXED, CONST, MEASUREMENT_POINT, FIFO, EVENT,
        None = NOTSET, NULL = NOTSET, UNDEFINED = NOTSET,
        Standard = STANDARD, Queued = QUEUED, queued = QUEUED, SwImplPolicy_Queued = QUEUED, Fixed = FIXED, Const = CONST
    }

    public enum SwCalibrationAccessEnum
    {
        NOTSET, NO_ACCESS, READ_ONLY, READ_WRITE
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses
{
    /// <summary>Direction of an operation argument; INVALID while it is not set.</summary>
    public enum ArgumentDirectionEnum
    {
        INVALID, IN, INOUT, OUT
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration
{
    public partial interface IModeDeclarationGroup
    {
        IValue<IModeDeclaration> InitialModeRef { get; }
        IList<IModeTransition> ModeTransitions { get; }
    }

    public partial interface IModeTransition : IBaseElement
    {
        IValue<IModeDeclaration> EnteredModeRef { get; }
    }

    public partial interface IModeDeclarationGroupPrototype
    {
        IValue<SwCalibrationAccessEnum> SwCalibrationAccess { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.TriggerDeclaration
{
    public partial interface ITrigger
    {
        IValue<SwImplPolicyEnum> SwImplPolicy { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface
{
    public partial interface ISenderReceiverInterface
    {
        IList<IVariableDataPrototype> DataElements { get; }
        IList<IInvalidationPolicy> InvalidationPolicys { get; }
    }

    public partial interface IInvalidationPolicy
    {
        IValue<IVariableDataPrototype> DataElementRef { get; }
    }

    public partial interface IClientServerInterface : IPortInterface
    {
        IList<IClientServerOperation> Operations { get; }
        IList<IApplicationError> PossibleErrors { get; }
    }

    public partial interface IClientServerOperation
    {
        IList<IArgumentDataPrototype> Arguments { get; }
        IList<IApplicationError> PossibleErrorRefs { get; }
    }

    public partial interface IApplicationError
    {
        IValue<int?> ErrorCode { get; }
    }

    public partial interface IArgumentDataPrototype
    {
        IValue<ArgumentDirectionEnum> Direction { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
    public static class ElementListExtensions
    {
        /// <summary>Creates a new element of the list's element type and adds it as a child; with
        /// <paramref name="withName"/> it gets a short name unique among the list's elements.</summary>
        public static T AddNew<T>(this IList<T> list, bool withName = true) where T : IBaseElement
        {
            var element = (T)Element.Create(typeof(T));
            if (withName)
            {
                string stem = typeof(T).Name.Substring(1);
                string name = stem;
                for (int i = 1; list.Any(e => Element.NameOf(e) == name); i++)
                {
                    name = stem + "_" + i;
                }
                ((Element)(object)element).ShortName.Value = name;
            }
            list.Add(element);
            return element;
        }
    }
}
