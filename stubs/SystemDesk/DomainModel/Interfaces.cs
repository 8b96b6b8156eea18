// Stand-in for SystemDesk's API: the domain-model interfaces that the plug-in names, in the namespaces
// that its files import. Their members are declared beside them, in the partial parts of the other files.
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AUTOSARExplorer
{
    public partial interface ISwServiceArg : IBaseElement { }
    public partial interface ISwTextProps : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptiveApplication.ServiceInstances
{
    public partial interface IModeManagerSwComponentType : IBaseElement { }
    public partial interface IModeProvidePort : IBaseElement { }
    public partial interface IModeRequestPort : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.ApplicationStructure
{
    public partial interface IAdaptiveApplicationSwComponentType : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.PortInterface
{
    public partial interface IPersistencyInterface : IBaseElement { }
    public partial interface IServiceInterface : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes
{
    public partial interface IBaseType : IBaseElement { }
    public partial interface ISwBaseType : IBaseElement { }
    public partial interface ISwRecordLayoutV : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod
{
    public partial interface IBitfieldTexttableConversion : IBaseElement { }
    public partial interface ICompu : IBaseElement { }
    public partial interface ICompuMethod : IBaseElement { }
    public partial interface ICompuRationalCoeffs : IBaseElement { }
    public partial interface ICompuScale : IBaseElement { }
    public partial interface ILinearAndTexttableConversion : IBaseElement { }
    public partial interface IRationalAndTexttableConversion : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Constraints
{
    public partial interface IAbstractNumericalVariationPoint : IBaseElement { }
    public partial interface IDataConstr : IBaseElement { }
    public partial interface IDataConstrRule : IBaseElement { }
    public partial interface IInternalConstrs : IBaseElement { }
    public partial interface IPhysConstrs : IBaseElement { }
    public partial interface ISwCalprmAxisSet : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Units
{
    public partial interface IPhysicalDimension : IBaseElement { }
    public partial interface IUnit : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswBehavior
{
    public partial interface IBswModeSwitchEvent : IBaseElement { }
    public partial interface IExternalTriggerOccurredEvent : IBaseElement { }
    public partial interface IModeGroupInAtomicSwcInstanceRef : IBaseElement { }
    public partial interface IModeInBswModuleDescriptionInstanceRef : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswOverview
{
    public partial interface IBswModuleDescription : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants
{
    public partial interface IApplicationRuleBasedValueSpecification : IBaseElement { }
    public partial interface IApplicationValueSpecification : IBaseElement { }
    public partial interface IArrayValueSpecification : IBaseElement { }
    public partial interface IAutosarDataTypeCommonBase : IBaseElement { }
    public partial interface IConstantReference : IBaseElement { }
    public partial interface IConstantSpecification : IBaseElement { }
    public partial interface IConstantSpecificationMapping : IBaseElement { }
    public partial interface IConstantSpecificationMappingSet : IBaseElement { }
    public partial interface INumericalOrText : IBaseElement { }
    public partial interface INumericalValueSpecification : IBaseElement { }
    public partial interface INvProvideComSpec : IBaseElement { }
    public partial interface IParameterProvideComSpec : IBaseElement { }
    public partial interface IRecordValueSpecification : IBaseElement { }
    public partial interface ITextValueSpecification : IBaseElement { }
    public partial interface IValueSpecification : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.FlatMap
{
    public partial interface IAliasNameSet : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Implementation
{
    public partial interface IImplementation : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes
{
    public partial interface IAbstractImplementationDataType : IBaseElement { }
    public partial interface IApplicationArrayElement : IBaseElement { }
    public partial interface IImplementationDataType : IBaseElement { }
    public partial interface IImplementationDataTypeElement : IBaseElement { }
    public partial interface ISymbolProps : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior
{
    public partial interface IExclusiveArea : IBaseElement { }
    public partial interface IExecutableEntityActivationReason : IBaseElement { }
    public partial interface IInternalBehavior : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.MeasurementCalibrationSupport
{
    public partial interface IInstantiationDataDefProps : IBaseElement { }
    public partial interface IMcSupportData : IBaseElement { }
    public partial interface ISwDataDependencyArgs : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration
{
    public partial interface IDataTypeMap : IBaseElement { }
    public partial interface IDataTypeMappingSet : IBaseElement { }
    public partial interface IModeDeclaration : IBaseElement { }
    public partial interface IModeDeclarationGroup : IBaseElement { }
    public partial interface IModeDeclarationGroupPrototype : IBaseElement { }
    public partial interface IModeRequestTypeMap : IBaseElement { }
    public partial interface IPModeGroupInAtomicSwcInstanceRef : IBaseElement { }
    public partial interface IPOperationInAtomicSwcInstanceRef : IBaseElement { }
    public partial interface IRTriggerInAtomicSwcInstanceRef : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ServiceNeeds
{
    public partial interface IEcuStateMgrUserNeeds : IBaseElement { }
    public partial interface INvBlockNeeds : IBaseElement { }
    public partial interface IPortGroup : IBaseElement { }
    public partial interface IRoleBasedDataAssignment : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.SwcBswMapping
{
    public partial interface ISwcBswMapping : IBaseElement { }
    public partial interface ISwcBswSynchronizedModeGroupPrototype : IBaseElement { }
    public partial interface ISwcBswSynchronizedTrigger : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.TriggerDeclaration
{
    public partial interface IPTriggerInAtomicSwcTypeInstanceRef : IBaseElement { }
    public partial interface IRModeGroupInAtomicSWCInstanceRef : IBaseElement { }
    public partial interface IRModeInAtomicSwcInstanceRef : IBaseElement { }
    public partial interface IRVariableInAtomicSwcInstanceRef : IBaseElement { }
    public partial interface ITrigger : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Types
{
    public partial interface IApplicationCompositeElementInPortInterfaceInstanceRef : IBaseElement { }
    public partial interface IRootDataPrototypeRef : IBaseElement { }
    public partial interface ITransformerHardErrorEvent : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary
{
    public partial interface IHasSwDataDefProps : IBaseElement { }
    public partial interface IInternalTriggeringPoint : IBaseElement { }
    public partial interface ISwAddrMethod : IBaseElement { }
    public partial interface ISwAxisGrouped : IBaseElement { }
    public partial interface ISwAxisIndividual : IBaseElement { }
    public partial interface ISwCalprmAxis : IBaseElement { }
    public partial interface ISwDataDefProps : IBaseElement { }
    public partial interface ISwDataDefPropsConditional : IBaseElement { }
    public partial interface ISwDataDefPropsContent : IBaseElement { }
    public partial interface ISwPointerTargetProps : IBaseElement { }
    public partial interface ISwRecordLayout : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.FormulaLanguage
{
    public partial interface IAttributeValueVariationPoint : IBaseElement { }
    public partial interface IConditionByFormula : IBaseElement { }
    public partial interface IFormulaExpression : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses
{
    public partial interface IApplicationRecordDataType : IBaseElement { }
    public partial interface IAutosarEngineeringObject : IBaseElement { }
    public partial interface IIdentifiable : IBaseElement { }
    public partial interface IReferrable : IBaseElement { }
    public partial interface ISharedAxisMapping : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.VariantHandling
{
    public partial interface ICompuConst : IBaseElement { }
    public partial interface ILimitValueVariationPoint : IBaseElement { }
    public partial interface ILinearConversion : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate
{
    public partial interface IApplicationSwComponentType : IBaseElement { }
    public partial interface ISensorActuatorSwComponentType : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.ApplicationAttributes
{
    public partial interface IParameterPortAnnotation : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication
{
    public partial interface IModeSwitchSenderComSpec : IBaseElement { }
    public partial interface INonqueuedReceiverComSpec : IBaseElement { }
    public partial interface INonqueuedSenderComSpec : IBaseElement { }
    public partial interface INvRequireComSpec : IBaseElement { }
    public partial interface IPPortComSpec : IBaseElement { }
    public partial interface IParameterRequireComSpec : IBaseElement { }
    public partial interface IPortComSpec : IBaseElement { }
    public partial interface IProject : IBaseElement { }
    public partial interface IQueuedReceiverComSpec : IBaseElement { }
    public partial interface IQueuedSenderComSpec : IBaseElement { }
    public partial interface IRPortComSpec : IBaseElement { }
    public partial interface IReceiverComSpec : IBaseElement { }
    public partial interface ISenderComSpec : IBaseElement { }
    public partial interface IServerComSpec : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components
{
    public partial interface IAbstractProvidedPortPrototype : IBaseElement { }
    public partial interface IAtomicSwComponentType : IBaseElement { }
    public partial interface INvBlockSwComponentType : IBaseElement { }
    public partial interface IPPortPrototype : IBaseElement { }
    public partial interface IPRPortPrototype : IBaseElement { }
    public partial interface IParameterSwComponentType : IBaseElement { }
    public partial interface IPortPrototype : IBaseElement { }
    public partial interface IRPortPrototype : IBaseElement { }
    public partial interface IServiceSwComponentType : IBaseElement { }
    public partial interface ISwComponentType : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition
{
    public partial interface IAssemblySwConnector : IBaseElement { }
    public partial interface ICompositionSwComponentType : IBaseElement { }
    public partial interface IDataInterface : IBaseElement { }
    public partial interface IDelegationSwConnector : IBaseElement { }
    public partial interface IInstantiationTimingEventProps : IBaseElement { }
    public partial interface IPPortInCompositionInstanceRef : IBaseElement { }
    public partial interface IPassThroughSwConnector : IBaseElement { }
    public partial interface IRPortInCompositionInstanceRef : IBaseElement { }
    public partial interface ISwComponentPrototype : IBaseElement { }
    public partial interface ISwConnector : IBaseElement { }
    public partial interface ITargetPPortRef : IBaseElement { }
    public partial interface IVariableAndParameterInterfaceMapping : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype
{
    public partial interface IApplicationArrayDataType : IBaseElement { }
    public partial interface IApplicationCompositeDataType : IBaseElement { }
    public partial interface IApplicationCompositeElementDataPrototype : IBaseElement { }
    public partial interface IApplicationDataType : IBaseElement { }
    public partial interface IApplicationPrimitiveDataType : IBaseElement { }
    public partial interface IAutosarDataPrototype : IBaseElement { }
    public partial interface IAutosarDataType : IBaseElement { }
    public partial interface IDataPrototype : IBaseElement { }
    public partial interface IDataTypeRefs : IBaseElement { }
    public partial interface IIncludedDataTypeSet : IBaseElement { }
    public partial interface IParameterDataPrototype : IBaseElement { }
    public partial interface IVariableDataPrototype : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.NvBlockComponent
{
    public partial interface IArVariableInImplementationDataInstanceRef : IBaseElement { }
    public partial interface INvBlockDataMapping : IBaseElement { }
    public partial interface INvBlockDescriptor : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface
{
    public partial interface IAbstractRequiredPortPrototype : IBaseElement { }
    public partial interface IApplicationError : IBaseElement { }
    public partial interface IArgumentDataPrototype : IBaseElement { }
    public partial interface IClientServerInterface : IBaseElement { }
    public partial interface IClientServerOperation : IBaseElement { }
    public partial interface IContextPPortRef : IBaseElement { }
    public partial interface IContextRPortRef : IBaseElement { }
    public partial interface IDataPrototypeMapping : IBaseElement { }
    public partial interface IDataReceiveErrorEvent : IBaseElement { }
    public partial interface IInvalidationPolicy : IBaseElement { }
    public partial interface IModeSwitchInterface : IBaseElement { }
    public partial interface INvDataInterface : IBaseElement { }
    public partial interface IParameterInterface : IBaseElement { }
    public partial interface IPortInterface : IBaseElement { }
    public partial interface IPortInterfaceMapping : IBaseElement { }
    public partial interface IPortInterfaceMappingSet : IBaseElement { }
    public partial interface IPortPrototypeRef : IBaseElement { }
    public partial interface IPortRef : IBaseElement { }
    public partial interface IROperationInAtomicSwcInstanceRef : IBaseElement { }
    public partial interface IRunnableEntityArgument : IBaseElement { }
    public partial interface ISenderReceiverInterface : IBaseElement { }
    public partial interface ISubElementMapping : IBaseElement { }
    public partial interface ISubElementRef : IBaseElement { }
    public partial interface ISynchronousServerCallPoint : IBaseElement { }
    public partial interface ITriggerInterface : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior
{
    public partial interface IAsynchronousServerCallPoint : IBaseElement { }
    public partial interface IAsynchronousServerCallResultPoint : IBaseElement { }
    public partial interface IAsynchronousServerCallReturnsEvent : IBaseElement { }
    public partial interface IAutosarParameterRef : IBaseElement { }
    public partial interface IAutosarVariableRef : IBaseElement { }
    public partial interface IDataReceivedEvent : IBaseElement { }
    public partial interface IDataSendCompletedEvent : IBaseElement { }
    public partial interface IDataWriteCompletedEvent : IBaseElement { }
    public partial interface IExternalTriggeringPoint : IBaseElement { }
    public partial interface IInitEvent : IBaseElement { }
    public partial interface IInternalTriggerOccurredEvent : IBaseElement { }
    public partial interface IModeAccessPoint : IBaseElement { }
    public partial interface IModeSwitchPoint : IBaseElement { }
    public partial interface IModeSwitchedAckEvent : IBaseElement { }
    public partial interface IOperationInvokedEvent : IBaseElement { }
    public partial interface IParameterAccess : IBaseElement { }
    public partial interface IParameterInAtomicSWCTypeInstanceRef : IBaseElement { }
    public partial interface IPerInstanceMemory : IBaseElement { }
    public partial interface IPortAPIOption : IBaseElement { }
    public partial interface IPortDefinedArgumentValue : IBaseElement { }
    public partial interface IRTEEvent : IBaseElement { }
    public partial interface IRoleBasedPortAssignment : IBaseElement { }
    public partial interface IRunnableEntity : IBaseElement { }
    public partial interface IServerCallPoint : IBaseElement { }
    public partial interface ISwcInternalBehavior : IBaseElement { }
    public partial interface ISwcModeManagerErrorEvent : IBaseElement { }
    public partial interface ISwcModeSwitchEvent : IBaseElement { }
    public partial interface ISwcServiceDependency : IBaseElement { }
    public partial interface ITimingEvent : IBaseElement { }
    public partial interface IVariableAccess : IBaseElement { }
    public partial interface IVariableInAtomicSWCTypeInstanceRef : IBaseElement { }
    public partial interface IVariationPointProxy : IBaseElement { }
    public partial interface IWaitPoint : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate
{
    public partial interface ISystem : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore
{
    public partial interface ICommunicationCluster : IBaseElement { }
    public partial interface IEcuInstance : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.SWmapping
{
    public partial interface IEcuPartition : IBaseElement { }
    public partial interface IRootSwCompositionPrototype : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
    public partial interface IEcuConfiguration : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType
{
    public partial interface IImplementationDataTypeContent : IBaseElement { }
}

namespace torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.SwDataDefProps
{
    public partial interface ISwDataDefPropsHelper : IBaseElement { }
}
