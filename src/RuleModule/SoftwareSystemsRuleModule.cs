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
                // Area 03, application data types, data type mappings and constants
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleDataTypeMinMaxLimits, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.IAutosarDataType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleArrayWidthZero, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.IApplicationArrayDataType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleArrayWidthZero, global::torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses.IApplicationRecordDataType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleArrayWidthZero, global::torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes.IImplementationDataTypeElement>(),
                // Area 04, runnable entities, port API options and port-defined arguments
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRulePortDefinedArgumentSimpleType, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IPortDefinedArgumentValue>(),
                // Area 05, variable accesses, parameter references, server call points and wait points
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
