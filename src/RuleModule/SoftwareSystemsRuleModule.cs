using System.Collections.Generic;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Units;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.ValidationRulesBase;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// The rule module of the SoftwareSystems domain: SystemDesk asks it for its rules and runs each
    /// rule on every model element of the entity interface it is listed with.
    /// </summary>
    public class SoftwareSystemsRuleModule : IValidationRuleModule
    {
        public IEnumerable<ValidationRuleInfoResult> OnValidationRuleList()
        {
            return new List<ValidationRuleInfoResult>
            {
                // Foundation
                Rule<NoModeDisablingForOperationInvokedEvents, IOperationInvokedEvent>(),
                Rule<PhysicalDimValidation, IPhysicalDimension>(),
                // Area 01, implementation data types, base types and SwDataDefProps
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleEncodingNotSupported, global::torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes.ISwBaseType>(),
                // Area 02, computation methods, data constraints, units and record layouts
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleOverlappingScales, global::torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod.ICompuMethod>(),
                // Area 03, application data types, data type mappings and constants
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleDataTypeMinMaxLimits, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.IAutosarDataType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleArrayWidthZero, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.IApplicationArrayDataType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleArrayWidthZero, global::torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses.IApplicationRecordDataType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleArrayWidthZero, global::torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes.IImplementationDataTypeElement>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ForTargetLink.TlNoCompuMethodsAllowedOnCompositeDataTypeElement, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.IApplicationCompositeElementDataPrototype>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ForTargetLink.TlNoVariableSizeArraySupport, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.IAutosarDataType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ForTargetLink.TlUnsupportedDataTypeCategory, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.IApplicationPrimitiveDataType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType.ApplicationArrayDataTypeElementCategory, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.IApplicationArrayDataType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType.ApplicationArrayIntegrity, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.IApplicationArrayDataType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleArraySizeZero, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.IApplicationArrayDataType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleArraySizeZero, global::torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses.IApplicationRecordDataType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleArraySizeZero, global::torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType.IImplementationDataTypeContent>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType.OldWorldVariableSizeApplicationArray, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.IApplicationArrayDataType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType.StringDataTypeConsistency, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.IApplicationPrimitiveDataType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataDictionary.ArrayDataConstrConsistency, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.IApplicationArrayDataType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataDictionary.ArrayDataConstrConsistency, global::torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes.IImplementationDataType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType.VariableSizeApplicationArrayLinearProfile, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.IApplicationArrayDataType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType.VariableSizeApplicationCustomProfile, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.IApplicationArrayDataType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Components.DataTypeMappingSetConsistency, global::torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration.IDataTypeMappingSet>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.CommonStructure.Constants.NonUniqueConstantSpecificationMappingSetEntries, global::torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants.IConstantSpecificationMappingSet>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.CommonStructure.Constants.NonUniqueConstantSpecificationMappingSetEntries, global::torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior.IInternalBehavior>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.CommonStructure.Constants.NonUniqueConstantSpecificationMappingSetEntries, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.ICompositionSwComponentType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.CommonStructure.Constants.NonUniqueConstantSpecificationMappingSetEntries, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.NvBlockComponent.INvBlockDescriptor>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.CommonStructure.Constants.NonUniqueConstantSpecificationMappingSetEntries, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.IParameterSwComponentType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleConstantSpecificationCircularDefined, global::torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants.IConstantSpecification>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleRecordDataTypeCircularDefined, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.IApplicationCompositeDataType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleArrayDataTypeCircularDefined, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.IApplicationCompositeDataType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwValueContDefinitionForApplicationRuleBasedValueSpecificationRequired, global::torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants.IApplicationRuleBasedValueSpecification>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ApplicationDataTypeSwCalprmAxisSet, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.IApplicationPrimitiveDataType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType.OnlyInternalConstraintsForTexttableCompuMethod, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.IApplicationPrimitiveDataType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType.ApplicationInvalidValueInsideDataConstr, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.IApplicationPrimitiveDataType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType.MappedDataTypeCompatibility, global::torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration.IDataTypeMappingSet>(),
                // Area 04, runnable entities, port API options and port-defined arguments
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRulePortDefinedArgumentSimpleType, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IPortDefinedArgumentValue>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior.RunnableIsNotTriggered, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IRunnableEntity>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwc, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IRunnableEntity>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.NumberOfArgumentsOwnedByARunnableEntity, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IRunnableEntity>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ApplicabilityOfRunnableEntityArgument, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IRunnableEntity>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.RunnableEntityReferencedSwAddrMethodHasInvalidMemoryAllocationKeywordPolicy, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IRunnableEntity>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.RunnableEntityReentrancyLevelShallNotBeSet, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IRunnableEntity>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ForTargetLink.TlAcceptsNoReceivePointByValue, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IRunnableEntity>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ConcurrentlyInvokedRunnableEntityMustHaveZeroMinimumStartInterval, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IRunnableEntity>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.RunnableEntityWithWaitPointsCannotRunInsideExclusiveAreas, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IRunnableEntity>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ExecutableEntityActivationReasonBitPositionUnique, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IRunnableEntity>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior.RunnableArgumentSymbolUniqueness, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IRunnableEntity>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior.RunnableEntityDuplicateExclusiveAreaReferences, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IRunnableEntity>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.PortAPIOptionEnableTakeAddressIsRestrictedToSingleInstantiation, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IPortAPIOption>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.PortDefinedArgumentValueTypeHasWrongTypeTref, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IPortDefinedArgumentValue>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.QueueLengthOfClientServerOperationsAssociatedWithTheSameRunnableEntity, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IRunnableEntity>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior.RunnableEntityDuplicatePointsAndAccesses, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IRunnableEntity>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior.AsynchronousServerCallReturnsEventsAndRunnable, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IRunnableEntity>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior.DataReceivePointByValueOnlyForPrimitiveDataType, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IRunnableEntity>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior.NvBlockSwcRunnableEntitiesMustUseNvmApiNames, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IRunnableEntity>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior.PortAPIOptionArgumentsOnlyForServerPorts, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IPortAPIOption>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior.PortAPIOptionsHaveNoEffect, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IPortAPIOption>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior.ReadAndWriteAccessOnlyForCategory1RunnableEntities, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IRunnableEntity>(),
                // Area 05, variable accesses, parameter references, server call points and wait points
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.AsynchronousServerCallPointReferencedByMultipleResultPoints, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IAsynchronousServerCallPoint>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.LocalVariableAccessesMustNotDefineScope, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IVariableAccess>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ReadingVariableAccessesShallNotReferenceMeasurementPoint, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IVariableAccess>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.VariableAccessesReferenceWrongPortTypeOrInterfaceType, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IVariableAccess>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior.AsynchronousServerCallResultPointUniqueReference, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IAsynchronousServerCallResultPoint>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.WaitPointUnblockedByWrongEventType, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IWaitPoint>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.DataReadAccessCannotBeUsedForQueuedCommunication, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IVariableAccess>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.DataReceivePointByValueReferencingVariableDataPrototypeWithEventSemantics, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IVariableAccess>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.DataReceivedEventReferencedByWaitPointShallNotUseNvDataInterface, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IWaitPoint>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.WaitPointAndAsynchronousServerCallPointShallHaveIdenticalTimeout, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IWaitPoint>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.DataWriteAccessCannotBeUsedForQueuedCommunication, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IVariableAccess>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ModeSwitchSenderComSpecTimeoutValue, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IWaitPoint>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.AllowedValuesForInternalTriggeringPointSwImplPolicy, global::torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary.IInternalTriggeringPoint>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.InternalBehaviorAutogeneratedNames, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IVariableAccess>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.InternalBehaviorAutogeneratedNames, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IParameterAccess>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.InternalBehaviorAutogeneratedNames, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IModeSwitchPoint>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.InternalBehaviorAutogeneratedNames, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IServerCallPoint>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.InternalBehaviorAutogeneratedNames, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IExternalTriggeringPoint>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.InternalBehaviorAutogeneratedNames, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IModeAccessPoint>(),
                // Area 06, RTE events
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior.SwcModeSwitchEventAndModeDisabling, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.ISwcModeSwitchEvent>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior.TransformerHardErrorEventIntegrity, global::torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Types.ITransformerHardErrorEvent>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.BswModeSwitchEventModeIrefCount, global::torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswBehavior.IBswModeSwitchEvent>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.NoModeDisablingForInitEvents, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IInitEvent>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior.AsynchronousServerCallResultPointAndWaitPointInSameRunnableEntity, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IWaitPoint>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.DataSendCompletedEventWaitPointTimeoutShallBeIdenticalToTransmissionAcknowledgeTimeout, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IWaitPoint>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.RTEEventReferencedByWaitPointShallNotHaveActivationReason, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IWaitPoint>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.WaitPointReferencingDataReceivedEventCannotBeUsedForNonQueuedCommunication, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IWaitPoint>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleDataWriteAccessImplicitInSameInternalBehavior, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IDataWriteCompletedEvent>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleEventReferencedElementsMustBeInSameComponent, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IRTEEvent>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.EventThatIsTriggeringRunnableEntityWithWaitPointShallNotHaveModeDisablingDependencies, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IRTEEvent>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.RunnableEntityTriggeredByInitEventShallNotHaveAsynchronousServerCallResultPoints, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IInitEvent>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.RunnableEntityTriggeredByInitEventShallNotHaveWaitPoints, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IInitEvent>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.RunnableEntityWithWaitPointShallNotBeTriggeredBySwcModeSwitchEvent, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.ISwcModeSwitchEvent>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValueOfMinimumStartIntervalForRunnableEntityTriggeredByInitEvent, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IInitEvent>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleReferencedRunnableMustBeInSameInternalBehavior, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IRTEEvent>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ModeSwitchEventModeIrefCount, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.ISwcModeSwitchEvent>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior.DataSendCompletedEventIntegrity, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IDataSendCompletedEvent>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior.DataWriteCompletedEventIntegrity, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IDataWriteCompletedEvent>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior.ExistenceOfDataReceiveErrorEvent, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface.IDataReceiveErrorEvent>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.PeriodOfTimingEventShallBeGreaterThanZero, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.ITimingEvent>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior.RTEEventTypeNotSupportedByRTEGeneration, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IRTEEvent>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior.RTEEventCanEitherActivateOrWakeupRunnable, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IRTEEvent>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ModeSwitchEventAndDeclarationGroupModeTransitions, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.ISwcModeSwitchEvent>(),
                // Area 07, internal behaviors, service dependencies and variation points
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.InstantiationTimingEventPropsShallOnlyReferenceTimingEvents, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.IInstantiationTimingEventProps>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SenderComSpecWithTransmissionAcknowledgeAndSendPointMultiplicities, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.ISwcInternalBehavior>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.OperationTimeoutValuesAndMutuallyExclusiveUseOfSynchronousAndAsynchronousServerCallPoints, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.ISwcInternalBehavior>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.NvBlockComponent.TemporaryRamBlockExcludesDefaultValue, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.ISwcServiceDependency>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ExecutableEntityActivationReasonBitPositionRange, global::torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior.IExecutableEntityActivationReason>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.IdentifierToLongForA2LGeneration, global::torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior.IInternalBehavior>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.IdentifierToLongForA2LGeneration, global::torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.FlatMap.IAliasNameSet>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.SwcInternalBehavior.SwcPortRoleUniqueness, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.ISwcServiceDependency>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.RunnableEntitesMustHaveUniqueSymbols, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.ISwcInternalBehavior>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.StaticMemoryIsRestrictedToSingleInstantiation, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.ISwcInternalBehavior>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior.DuplicatePortApiOptions, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.ISwcInternalBehavior>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior.ExistenceOfNvBlockNeeds, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.ISwcServiceDependency>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior.IncludedDataTypeSetPrefixRedefinition, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.ISwcInternalBehavior>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleSwcServiceDependencyReferencedElementsNotInComponent, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.ISwcServiceDependency>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.LegacyPerInstanceMemoryTypeDefinitionMustMatch, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.ISwcInternalBehavior>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.LegacyPerInstanceMemoryWarning, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.ISwcInternalBehavior>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior.LimitationOfNvBlockSwcInternalBehaviors, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.ISwcInternalBehavior>(),
                // Area 08, ports, port interfaces, operations, mode groups and interface mappings
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ForTargetLink.TlNoTriggerInterfaces, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface.ITriggerInterface>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleSenderReceiverInterfaceWithoutDataElements, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface.ISenderReceiverInterface>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ClientServerOperationErrorCodeOutOfRange, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface.IApplicationError>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ImplementationDataTypes.InitialModeDeclarationRelationship, global::torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration.IModeDeclarationGroup>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ModeDeclaration.ModeDeclarationGroupPrototypeCalibrationAccess, global::torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration.IModeDeclarationGroupPrototype>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.TriggerDeclaration.TriggerSwImplPolicy, global::torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.TriggerDeclaration.ITrigger>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.PortInterface.OperationArgumentDirectionDefined, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface.IArgumentDataPrototype>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.PossibleErrorRefReferenceVerification, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface.IClientServerOperation>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.PortInterface.InvalidationPolicyReference, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface.IInvalidationPolicy>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ModeTransitionsReferenceValidation, global::torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration.IModeDeclarationGroup>(),
                // Area 09, communication specifications
                // Area 10, data prototypes
                // Area 11, component types, compositions and connectors
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.AtomicSwComponentTypeContainsMoreThanOneInternalBehavior, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.IAtomicSwComponentType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.MissingUuidDetection, global::torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses.IIdentifiable>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.AutosarEngineeringObjectNameCollision, global::torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Implementation.IImplementation>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ImplementationCompilerOptions, global::torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Implementation.IImplementation>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition.EcuFlatViewNoCompositions, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.ICompositionSwComponentType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.NvBlockComponent.MultiInstanceNvServiceNeedsNotAllowed, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.ICompositionSwComponentType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleCircularComposition, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.ICompositionSwComponentType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleParamSwcOnlyProvidedParamInterfaces, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.IParameterSwComponentType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleComponentSeparationAndClusteringNotExclusive, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.SWmapping.IComponentSeparation>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleComponentSeparationHierarchieNotDisjoint, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.SWmapping.IComponentSeparation>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleCategoryNotSet, global::torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses.IIdentifiable>(),
                // Area 12, NV block components, NV block needs, ECU instances and the system
            };
        }

        private static ValidationRuleInfoResult Rule<TRule, TEntity>(params int[] ruleIds) where TRule : ValidationRuleBase
        {
            return new ValidationRuleInfoResult(typeof(TRule), typeof(TEntity), ruleIds);
        }
    }
}
