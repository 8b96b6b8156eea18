// Stand-in for SystemDesk's API: the members of the domain-model interfaces, the enums and the host
// helpers that the rules on runnable entities, port API options and port-defined arguments call (with
// the host's caches of operation arguments and possible errors and the compatibility of
// implementation data types). Helpers compute their answers from the model, following AUTOSAR's meaning of their names.
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.TriggerDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.NvBlockComponent;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
using torneTec.SystemDesk.Core;

namespace torneTec.SystemDesk.ValidationRulesBase
{
    /// <summary>Categories of a rule, as its declaring attribute names them.</summary>
    [Flags]
    public enum ValidationRuleCategory
    {
        Software = 1,
        ConsistencyError = 2,
        ConsistencyWarning = 4,
    }

    /// <summary>Tags of a rule: the AUTOSAR requirement it checks.</summary>
    public static class RuleTags
    {
        public const string Consistency13_3_2 = "Consistency13_3_2";
    }

    /// <summary>The attribute a rule class may declare its categories, entity type and tag with.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ValidationRuleAttribute : Attribute
    {
        public ValidationRuleAttribute(ValidationRuleCategory category)
        {
            Category = category;
        }

        public ValidationRuleCategory Category { get; }
        public Type EntityType { get; set; }
        public string ValidationRuleTag { get; set; }
    }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior
{
    /// <summary>Whether an executable entity may be entered again while it runs.</summary>
    public enum ReentrancyLevelEnum
    {
        __UNDEFINED__, MULTICORE_REENTRANT, NON_REENTRANT, SINGLE_CORE_REENTRANT,
    }

    /// <summary>A reference to an exclusive area, as a runnable's "runs inside" or "can enter" entry.</summary>
    public partial interface IExclusiveAreaRefConditional : IBaseElement
    {
        IValue<IExclusiveArea> ExclusiveAreaRef { get; }
    }

    public partial interface IExecutableEntityActivationReason
    {
        IValue<uint?> BitPosition { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary
{
    /// <summary>How the memory allocation keyword of a SwAddrMethod is built.</summary>
    public enum MemoryAllocationKeywordPolicyTypeEnum
    {
        ADDR_METHOD_SHORT_NAME_AND_ALIGNMENT = 1,
        ADDR_METHOD_SHORT_NAME,
    }

    public partial interface ISwAddrMethod
    {
        IValue<MemoryAllocationKeywordPolicyTypeEnum> MemoryAllocationKeywordPolicy { get; }
    }

    /// <summary>An element that owns SwDataDefProps.</summary>
    public partial interface IHasSwDataDefProps
    {
    }

    public partial interface ISwDataDefProps
    {
    }

    public partial interface ISwDataDefPropsConditional : ISwDataDefPropsContent
    {
    }

    public partial interface ISwDataDefPropsContent
    {
    }

    public static class SwImplPolicyHelper
    {
        /// <summary>The implementation policy of a data prototype: the one its SwDataDefProps set, else
        /// AUTOSAR's default, STANDARD.</summary>
        public static SwImplPolicyEnum GetSwImplPolicy(this IAutosarDataPrototype prototype)
        {
            SwImplPolicyEnum policy = prototype.GetSwDataDefProps()?.SwImplPolicy.Value ?? SwImplPolicyEnum.NOTSET;
            return policy == SwImplPolicyEnum.NOTSET ? SwImplPolicyEnum.STANDARD : policy;
        }

        /// <summary>Sets the implementation policy in the prototype's SwDataDefProps, creating them where missing.</summary>
        public static bool TrySetSwImplPolicy(this IAutosarDataPrototype prototype, SwImplPolicyEnum policy)
        {
            if (prototype.SwDataDefProps.Value == null)
            {
                prototype.SwDataDefProps.Value = Element.Create<ISwDataDefProps>();
            }
            if (prototype.GetSwDataDefProps() == null)
            {
                prototype.SwDataDefProps.Value.SwDataDefPropsVariants.Add(Element.Create<ISwDataDefPropsConditional>());
            }
            prototype.GetSwDataDefProps().SwImplPolicy.Value = policy;
            return true;
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses
{
    public partial interface IIdentifiable
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes
{
    public partial interface IImplementationDataType : IAutosarDataType, IHasSwDataDefProps
    {
    }

    public partial interface ISymbolProps
    {
        IValue<string> Symbol { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype
{
    public partial interface IDataPrototype : IIdentifiable, IHasSwDataDefProps
    {
    }

    public partial interface IAutosarDataType : IIdentifiable
    {
    }

    public partial interface IAutosarDataPrototype : IDataPrototype
    {
        IValue<AutosarDataPrototypeSubtypes.ITypeTref> TypeTref { get; }
    }

    public partial interface IVariableDataPrototype : IAutosarDataPrototype
    {
    }

    public partial interface IParameterDataPrototype : IAutosarDataPrototype
    {
    }

    public partial interface IApplicationPrimitiveDataType : IAutosarDataType
    {
    }

    public static class DataPrototypeTypeExtensions
    {
        /// <summary>The data type of a data prototype (its type reference); null where it has none.</summary>
        public static IAutosarDataType GetPrototypeType(this IDataPrototype prototype) =>
            (prototype as IAutosarDataPrototype)?.TypeTref.Value ?? (prototype as IApplicationCompositeElementDataPrototype)?.TypeTref.Value;

        /// <summary>True for a primitive data type: an application primitive data type, or an implementation
        /// data type that is (or refers to) a VALUE or DATA_REFERENCE.</summary>
        public static bool IsPrimitive(this IAutosarDataType dataType)
        {
            if (dataType is IApplicationPrimitiveDataType)
            {
                return true;
            }
            string category = (dataType as IImplementationDataType)?.ResolveReference()?.Category.Value;
            return category == "VALUE" || category == "DATA_REFERENCE";
        }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication
{
    public partial interface IServerComSpec : IPPortComSpec
    {
        IValue<IClientServerOperation> OperationRef { get; }
        IValue<uint?> QueueLength { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components
{
    public partial interface ISwComponentType
    {
        IValue<ISymbolProps> SymbolProps { get; }
    }

    public partial interface IAtomicSwComponentType : ISwComponentType
    {
    }

    public partial interface INvBlockSwComponentType : IAtomicSwComponentType
    {
    }

    public partial interface IServiceSwComponentType : IAtomicSwComponentType
    {
    }

    public partial interface IPortPrototype : IPortPrototypeRef
    {
    }

    public partial interface IAbstractProvidedPortPrototype : IPortPrototype, IContextPPortRef
    {
        IList<IPPortComSpec> ProvidedComSpecs { get; }
    }

    public partial interface IPPortPrototype : IAbstractProvidedPortPrototype, IPortRef
    {
    }

    public partial interface IRPortPrototype : IAbstractRequiredPortPrototype, IPortRef
    {
    }

    public partial interface IPRPortPrototype : IAbstractProvidedPortPrototype, IAbstractRequiredPortPrototype, IPortRef
    {
    }

    public static class PortPrototypeInterfaceExtensions
    {
        /// <summary>The symbol of a component type: its symbol props' symbol, else its short name.</summary>
        public static string Symbol(this ISwComponentType componentType) =>
            componentType.SymbolProps.Value?.Symbol.Value ?? componentType.ShortName.Value;
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface
{
    public partial interface IAbstractRequiredPortPrototype : IPortPrototype, IContextRPortRef
    {
    }

    /// <summary>A port that can be the context P port of an instance reference: a provided port.</summary>
    public partial interface IContextPPortRef : IPortPrototype
    {
    }

    /// <summary>A port that a port API option can refer to.</summary>
    public partial interface IPortRef : IPortPrototype
    {
    }

    public partial interface IClientServerInterface : IPortInterface
    {
    }

    public partial interface ISenderReceiverInterface : IPortInterface
    {
    }

    public partial interface INvDataInterface : IPortInterface
    {
    }

    public partial interface IParameterInterface : IPortInterface
    {
    }

    public partial interface IArgumentDataPrototype : IAutosarDataPrototype
    {
        IValue<ServerArgumentImplPolicyEnum> ServerArgumentImplPolicy { get; }
    }

    public enum ServerArgumentImplPolicyEnum
    {
        USE_ARGUMENT_TYPE, USE_ARRAY_BASE_TYPE, USE_VOID
    }

    public partial interface IRunnableEntityArgument
    {
        IValue<string> Symbol { get; }
    }

    public partial interface IROperationInAtomicSwcInstanceRef
    {
        IValue<IContextRPortRef> ContextRPortRef { get; }
        IValue<IClientServerOperation> TargetRequiredOperationRef { get; }
    }

    public partial interface ISynchronousServerCallPoint : IServerCallPoint
    {
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration
{
    public partial interface IPOperationInAtomicSwcInstanceRef
    {
        IPropertyDescriptor<IContextPPortRef> ContextPPortRef { get; }
        IPropertyDescriptor<IClientServerOperation> TargetProvidedOperationRef { get; }
    }

    public partial interface IPModeGroupInAtomicSwcInstanceRef : IModeGroupInAtomicSwcInstanceRef
    {
        IValue<IContextPPortRef> ContextPPortRef { get; }
        IValue<IModeDeclarationGroupPrototype> TargetModeGroupRef { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.TriggerDeclaration
{
    public partial interface IPTriggerInAtomicSwcTypeInstanceRef
    {
        IValue<IContextPPortRef> ContextPPortRef { get; }
        IValue<ITrigger> TargetTriggerRef { get; }
    }

    public partial interface IRModeGroupInAtomicSWCInstanceRef : IModeGroupInAtomicSwcInstanceRef
    {
        IValue<IContextRPortRef> ContextRPortRef { get; }
        IValue<IModeDeclarationGroupPrototype> TargetModeGroupRef { get; }
    }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior
{
    public partial interface ISwcInternalBehavior
    {
        IList<IRTEEvent> Events { get; }
        IList<IRunnableEntity> Runnables { get; }
        IList<IPortAPIOption> PortApiOptions { get; }
        IValue<bool?> SupportsMultipleInstantiation { get; }
        IList<IVariableDataPrototype> ExplicitInterRunnableVariables { get; }
        IList<IVariableDataPrototype> ImplicitInterRunnableVariables { get; }
        IList<IParameterDataPrototype> PerInstanceParameters { get; }
        IList<IParameterDataPrototype> SharedParameters { get; }
    }

    public partial interface IRTEEvent
    {
        IValue<IRunnableEntity> StartOnEventRef { get; }
    }

    public partial interface IOperationInvokedEvent : IRTEEvent
    {
        IValue<IPOperationInAtomicSwcInstanceRef> OperationIref { get; }
    }

    public partial interface IAsynchronousServerCallReturnsEvent : IRTEEvent
    {
    }

    public partial interface IRunnableEntity
    {
        new ISwcInternalBehavior Owner { get; }
        IValue<string> Symbol { get; }
        IValue<bool?> CanBeInvokedConcurrently { get; }
        IValue<double?> MinimumStartInterval { get; }
        IValue<ReentrancyLevelEnum> ReentrancyLevel { get; }
        IValue<ISwAddrMethod> SwAddrMethodRef { get; }
        IList<IRunnableEntityArgument> Arguments { get; }
        IList<IExecutableEntityActivationReason> ActivationReasons { get; }
        ICreateableListDescriptor<IExclusiveAreaRefConditional> RunsInsides { get; }
        ICreateableListDescriptor<IExclusiveAreaRefConditional> CanEnters { get; }
        ICreateableListDescriptor<IVariableAccess> DataReadAccesss { get; }
        ICreateableListDescriptor<IVariableAccess> DataWriteAccesss { get; }
        ICreateableListDescriptor<IVariableAccess> DataReceivePointByArguments { get; }
        ICreateableListDescriptor<IVariableAccess> DataReceivePointByValues { get; }
        ICreateableListDescriptor<IVariableAccess> DataSendPoints { get; }
        ICreateableListDescriptor<IVariableAccess> ReadLocalVariables { get; }
        ICreateableListDescriptor<IVariableAccess> WrittenLocalVariables { get; }
        IList<IParameterAccess> ParameterAccesss { get; }
        IList<IWaitPoint> WaitPoints { get; }
        IList<IExternalTriggeringPoint> ExternalTriggeringPoints { get; }
        IList<IModeAccessPoint> ModeAccessPoints { get; }
        IList<IModeSwitchPoint> ModeSwitchPoints { get; }
        IList<IServerCallPoint> ServerCallPoints { get; }
    }

    public partial interface IVariableAccess
    {
        IValue<IAutosarVariableRef> AccessedVariable { get; }
    }

    public partial interface IAutosarVariableRef
    {
        IValue<IVariableInAtomicSWCTypeInstanceRef> AutosarVariableIref { get; }
        IValue<IVariableDataPrototype> LocalVariableRef { get; }
        IValue<IArVariableInImplementationDataInstanceRef> AutosarVariableInImplDatatype { get; }
    }

    public partial interface IVariableInAtomicSWCTypeInstanceRef
    {
        IValue<IPortPrototype> PortPrototypeRef { get; }
        IValue<VariableInAtomicSWCTypeInstanceRefSubtypes.ITargetDataPrototypeRef> TargetDataPrototypeRef { get; }
    }

    public partial interface IParameterAccess
    {
        IValue<IAutosarParameterRef> AccessedParameter { get; }
    }

    public partial interface IAutosarParameterRef
    {
        IValue<IParameterInAtomicSWCTypeInstanceRef> AutosarParameterIref { get; }
        IValue<IParameterDataPrototype> LocalParameterRef { get; }
    }

    public partial interface IParameterInAtomicSWCTypeInstanceRef
    {
        IValue<IPortPrototype> PortPrototypeRef { get; }
        IValue<IDataPrototype> TargetDataPrototypeRef { get; }
    }

    public partial interface IWaitPoint
    {
        IValue<IRTEEvent> TriggerRef { get; }
    }

    public partial interface IExternalTriggeringPoint
    {
        IValue<IPTriggerInAtomicSwcTypeInstanceRef> TriggerIref { get; }
    }

    public partial interface IModeAccessPoint
    {
        IValue<IModeGroupInAtomicSwcInstanceRef> ModeGroupIref { get; }
    }

    public partial interface IModeSwitchPoint
    {
        IValue<IPModeGroupInAtomicSwcInstanceRef> ModeGroupIref { get; }
    }

    public partial interface IServerCallPoint
    {
        IValue<IROperationInAtomicSwcInstanceRef> OperationIref { get; }
    }

    public partial interface IPortAPIOption
    {
        IValue<IPortRef> PortRef { get; }
        IValue<bool?> EnableTakeAddress { get; }
        IValue<bool?> IndirectApi { get; }
        IList<IPortDefinedArgumentValue> PortArgValues { get; }
    }

    public partial interface IPortDefinedArgumentValue
    {
        IValue<IImplementationDataType> ValueTypeTref { get; }
    }

    /// <summary>The host's views of a runnable entity, computed from the model.</summary>
    public static class RunnableEntityExtensions
    {
        /// <summary>The exclusive areas the runnable runs inside, in the order of its entries.</summary>
        public static IEnumerable<IExclusiveArea> GetRunsInsideExclusiveAreas(this IRunnableEntity runnable) =>
            runnable.RunsInsides.Select(r => r.ExclusiveAreaRef.Value).Where(a => a != null);

        /// <summary>The exclusive areas the runnable can enter, in the order of its entries.</summary>
        public static IEnumerable<IExclusiveArea> GetCanEnterExclusiveAreas(this IRunnableEntity runnable) =>
            runnable.CanEnters.Select(r => r.ExclusiveAreaRef.Value).Where(a => a != null);

        /// <summary>Deletes each entry of <paramref name="entries"/> that refers to an exclusive area already
        /// in <paramref name="seen"/> or referred to by an earlier entry.</summary>
        public static void RemoveDuplicateExclusiveAreaReferences(this IRunnableEntity runnable, IList<IExclusiveAreaRefConditional> entries, HashSet<IExclusiveArea> seen)
        {
            foreach (IExclusiveAreaRefConditional entry in entries.ToList())
            {
                IExclusiveArea area = entry.ExclusiveAreaRef.Value;
                if (area != null && !seen.Add(area))
                {
                    entry.Delete();
                }
            }
        }

        /// <summary>The RTE events of the runnable's behavior that start it.</summary>
        public static IEnumerable<IRTEEvent> GetTriggeringRteEvents(this IRunnableEntity runnable) =>
            (runnable.Owner?.Events ?? Enumerable.Empty<IRTEEvent>()).Where(e => e.StartOnEventRef.Value == runnable);

        /// <summary>The operations of the operation invoked events that start the runnable.</summary>
        public static List<IClientServerOperation> GetOperationsFromTriggeredOperationInvokedEvents(this IRunnableEntity runnable) =>
            runnable.GetTriggeringRteEvents().OfType<IOperationInvokedEvent>()
                .Select(e => e.OperationIref.Value?.TargetProvidedOperationRef.Value).Where(o => o != null).ToList();

        /// <summary>The arguments the RTE passes to a server runnable started by <paramref name="invokedEvent"/>,
        /// in order: the port-defined argument values of the port API options of the event's port, then the
        /// arguments of the event's operation; each with its name.</summary>
        public static IEnumerable<KeyValuePair<string, IBaseElement>> GetArgumentInformation(this IRunnableEntity runnable, IOperationInvokedEvent invokedEvent)
        {
            IPOperationInAtomicSwcInstanceRef operationIref = invokedEvent.OperationIref.Value;
            IContextPPortRef port = operationIref?.ContextPPortRef.Value;
            var arguments = new List<KeyValuePair<string, IBaseElement>>();
            if (port != null && runnable.Owner != null)
            {
                foreach (IPortAPIOption option in runnable.Owner.PortApiOptions.Where(o => o.PortRef.Value == port))
                {
                    arguments.AddRange(option.PortArgValues.Select(v => new KeyValuePair<string, IBaseElement>(Element.NameOf(v), v)));
                }
            }
            IClientServerOperation operation = operationIref?.TargetProvidedOperationRef.Value;
            if (operation != null)
            {
                arguments.AddRange(operation.Arguments.Select(a => new KeyValuePair<string, IBaseElement>(Element.NameOf(a), a)));
            }
            return arguments;
        }

        extension(IRunnableEntity runnable)
        {
            /// <summary>The runnable's category in the RTE's terms: CAT_2 with a wait point (a synchronous server
            /// call waits too), CAT_1B with explicit communication points, CAT_1A otherwise.</summary>
            public string ReadableRunnableCategory =>
                runnable.WaitPoints.Count > 0 || runnable.ServerCallPoints.OfType<ISynchronousServerCallPoint>().Any() ? "CAT_2"
                : runnable.DataSendPoints.Count > 0 || runnable.DataReceivePointByArguments.Count > 0
                  || runnable.DataReceivePointByValues.Count > 0 || runnable.ServerCallPoints.Count > 0 ? "CAT_1B"
                : "CAT_1A";
        }
    }

    public static class PortApiOptionExtensions
    {
        /// <summary>The short name of the port the option refers to; false where it refers to none.</summary>
        public static bool TryGetReferredElement(this IPortAPIOption option, out string name)
        {
            name = option.PortRef.Value?.ShortName.Value;
            return option.PortRef.Value != null;
        }
    }

    public static class ModeGroupInstanceRefExtensions
    {
        /// <summary>The context port of a mode group instance reference (P or R side).</summary>
        public static IPortPrototype GetContextPort(this IModeGroupInAtomicSwcInstanceRef iref) => iref switch
        {
            IPModeGroupInAtomicSwcInstanceRef p => p.ContextPPortRef.Value as IPortPrototype,
            IRModeGroupInAtomicSWCInstanceRef r => r.ContextRPortRef.Value as IPortPrototype,
            _ => null,
        };

        /// <summary>The mode group a mode group instance reference targets (P or R side).</summary>
        public static IModeDeclarationGroupPrototype GetTargetModeGroup(this IModeGroupInAtomicSwcInstanceRef iref) => iref switch
        {
            IPModeGroupInAtomicSwcInstanceRef p => p.TargetModeGroupRef.Value,
            IRModeGroupInAtomicSWCInstanceRef r => r.TargetModeGroupRef.Value,
            _ => null,
        };
    }
}

namespace torneTec.SystemDesk.DomainModel.Caches
{
    /// <summary>An argument the RTE passes to a server runnable: a port-defined argument value (IN) or an
    /// argument of the operation, with its direction and implementation data type.</summary>
    public class OperationArgument
    {
        public OperationArgument(IBaseElement originalEntity, ArgumentDirectionEnum direction, bool useVoid, IImplementationDataType idt)
        {
            OriginalEntity = originalEntity;
            Direction = direction;
            UseVoid = useVoid;
            Idt = idt;
        }

        public IBaseElement OriginalEntity { get; }
        public ArgumentDirectionEnum Direction { get; }
        public bool UseVoid { get; }
        public IImplementationDataType Idt { get; }
    }

    /// <summary>The host's cache of the operations and arguments of operation invoked events, for the time of one use.</summary>
    public sealed class OperationArgumentCache : IDisposable
    {
        private readonly Dictionary<IOperationInvokedEvent, Tuple<IBaseElement, IClientServerOperation>> operations = new Dictionary<IOperationInvokedEvent, Tuple<IBaseElement, IClientServerOperation>>();

        public static OperationArgumentCache Use() => new OperationArgumentCache();

        /// <summary>The context port and the operation of the event's instance reference.</summary>
        public Tuple<IBaseElement, IClientServerOperation> GetOperationIrefCached(IOperationInvokedEvent invokedEvent)
        {
            if (!operations.TryGetValue(invokedEvent, out var tuple))
            {
                tuple = Tuple.Create<IBaseElement, IClientServerOperation>(invokedEvent.OperationIref.Value?.ContextPPortRef.Value, invokedEvent.OperationIref.Value?.TargetProvidedOperationRef.Value);
                operations[invokedEvent] = tuple;
            }
            return tuple;
        }

        /// <summary>The port-defined argument values of the behavior's port API options for the port: IN arguments of their value type.</summary>
        public IEnumerable<OperationArgument> GetPortDefinedArgumentsCached(ISwcInternalBehavior behavior, IBaseElement port) =>
            behavior.PortApiOptions.Where(o => o.PortRef.Value != null && o.PortRef.Value == port).SelectMany(o => o.PortArgValues)
                .Select(v => new OperationArgument(v, ArgumentDirectionEnum.IN, false, v.ValueTypeTref.Value)).ToList();

        /// <summary>The arguments of the operation, in order, with their direction and implementation data type.</summary>
        public IEnumerable<OperationArgument> GetClientServerOperationArgumentsCached(ISwcInternalBehavior behavior, IClientServerOperation operation) =>
            operation.Arguments.Select(a => new OperationArgument(a, a.Direction.Value, a.ServerArgumentImplPolicy.Value == ServerArgumentImplPolicyEnum.USE_VOID, a.TypeTref.Value as IImplementationDataType)).ToList();

        public void Dispose()
        {
            operations.Clear();
        }
    }

    /// <summary>The host's cache for matching the possible errors of operations.</summary>
    public class PossibleErrorRefsCache
    {
        /// <summary>The possible error of the operation that matches the application error: same error code and short name; null where none does.</summary>
        public IApplicationError GetMatch(IClientServerOperation operation, IApplicationError applicationError) =>
            operation.PossibleErrorRefs.FirstOrDefault(e => e == applicationError
                || (e.ErrorCode.Value == applicationError.ErrorCode.Value && Element.NameOf(e) == Element.NameOf(applicationError)));
    }
}

namespace torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType
{
    public static class ImplementationDataTypeCompatibilityExtensions
    {
        /// <summary>
        /// Checks that two implementation data types are compatible (AUTOSAR's compatibility of implementation
        /// data types), TYPE_REFERENCEs followed: the same category; VALUEs of the same base type; ARRAYs of the
        /// same size with compatible elements; STRUCTUREs/UNIONs with as many elements, pairwise compatible and,
        /// with <paramref name="compareNames"/>, of the same names. Adds a host message per incompatibility to
        /// <paramref name="messages"/> (where given) and answers whether there was none.
        /// </summary>
        public static bool CheckIsCompatible(this IImplementationDataType first, IImplementationDataType second, IList<RawMessage> messages, bool compareNames, bool strictNames)
        {
            var found = new List<RawMessage>();
            Check(first, second, found, compareNames, strictNames);
            found.ForEach(message => messages?.Add(message));
            return found.Count == 0;
        }

        private static void Check(IImplementationDataTypeContent first, IImplementationDataTypeContent second, List<RawMessage> messages, bool compareNames, bool strictNames)
        {
            IImplementationDataTypeContent a = first.ResolveTypeReference();
            IImplementationDataTypeContent b = second.ResolveTypeReference();
            if (a == null || b == null || a == b)
            {
                return;
            }
            if (a.Category.Value != b.Category.Value)
            {
                messages.Add(HostMessages.Create(1, Severity.Error, first, second, a.Category.Value ?? string.Empty, b.Category.Value ?? string.Empty));
                return;
            }
            switch (a.Category.Value)
            {
                case "VALUE":
                    var baseA = a.GetSwDataDefProps()?.BaseTypeRef.Value;
                    var baseB = b.GetSwDataDefProps()?.BaseTypeRef.Value;
                    if (baseA != baseB)
                    {
                        messages.Add(HostMessages.Create(5, Severity.Error, first, second, baseA?.ShortName.Value ?? string.Empty, baseB?.ShortName.Value ?? string.Empty));
                    }
                    break;
                case "ARRAY":
                    uint? sizeA = a.GetEffectiveArraySize().CalculatedValue();
                    uint? sizeB = b.GetEffectiveArraySize().CalculatedValue();
                    if (sizeA != sizeB)
                    {
                        messages.Add(HostMessages.Create(2, Severity.Error, first, second, sizeA?.ToString() ?? string.Empty, sizeB?.ToString() ?? string.Empty));
                    }
                    else if (a.GetArrayElement() != null && b.GetArrayElement() != null)
                    {
                        Check(a.GetArrayElement(), b.GetArrayElement(), messages, compareNames, strictNames);
                    }
                    break;
                case "STRUCTURE":
                case "UNION":
                    if (a.SubElements.Count != b.SubElements.Count)
                    {
                        messages.Add(HostMessages.Create(3, Severity.Error, first, second, a.SubElements.Count.ToString(), b.SubElements.Count.ToString()));
                        return;
                    }
                    for (int i = 0; i < a.SubElements.Count; i++)
                    {
                        if (compareNames && a.SubElements[i].ShortName.Value != b.SubElements[i].ShortName.Value)
                        {
                            messages.Add(HostMessages.Create(4, strictNames ? Severity.Error : Severity.Warning, a.SubElements[i], b.SubElements[i], a.SubElements[i].ShortName.Value, b.SubElements[i].ShortName.Value));
                        }
                        Check(a.SubElements[i], b.SubElements[i], messages, compareNames, strictNames);
                    }
                    break;
            }
        }
    }
}
