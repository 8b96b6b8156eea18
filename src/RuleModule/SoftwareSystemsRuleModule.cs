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
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.AdamHdo.ComputationMethod.BitfieldTexttableConstantContainsSeparator, global::torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod.ICompuMethod>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.AdamHdo.ComputationMethod.BitfieldTexttableEqualLabelPerMask, global::torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod.ICompuMethod>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.AdamHdo.ComputationMethod.BitfieldTexttableHasNegativeLimits, global::torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod.ICompuMethod>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.AdamHdo.Constraints.LimitConsistency, global::torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Constraints.IDataConstrRule>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.AdamHdo.ComputationMethod.UniqueTexttableSymbols, global::torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod.ICompuMethod>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ForTargetLink.TlAcceptsConstantValueTexttableOnly, global::torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod.ICompuMethod>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ForTargetLink.TlUnsupportedCompuMethods, global::torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod.ICompuMethod>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ApplicationOfDataConstrLevelIsLimitedTo0And1, global::torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Constraints.IDataConstrRule>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleUniqueDataConstrLevels, global::torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Constraints.IDataConstr>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleFormulaExpressionNotRecognized, global::torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.FormulaLanguage.IFormulaExpression>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.AdamHdo.ComputationMethod.CompuConstAttributeExclusivity, global::torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.VariantHandling.ICompuConst>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.AdamHdo.ComputationMethod.CompuMethodHasUnit, global::torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod.ICompuMethod>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.AdamHdo.ComputationMethod.CompuScaleAttributeExclusivity, global::torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod.ICompuScale>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.AdamHdo.ComputationMethod.TextTableScaleSymbolMissing, global::torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod.ICompuMethod>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType.NumericalOrTextDefinition, global::torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants.INumericalOrText>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleCompuMethodStructureMatchCategory, global::torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod.ICompuMethod>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwRecordLayoutVPropValidation, global::torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes.ISwRecordLayoutV>(),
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
                // Area 05, variable accesses, parameter references, server call points and wait points
                // Area 06, RTE events
                // Area 07, internal behaviors, service dependencies and variation points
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
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleModeSwitchSenderComSpecQueueLength, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication.IModeSwitchSenderComSpec>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ModeSwitchSenderComSpecWithModeSwitchedAckRequestNeedsModeSwitchedAckEvent, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication.IModeSwitchSenderComSpec>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.PortInterface.QueuedReceiverComSpecHandleOutOfRangeConsistency, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication.IQueuedReceiverComSpec>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SenderComSpecWithTransmissionAcknowledgeNeedsDataSendOrWriteCompletedEvent, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication.ISenderComSpec>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ReceiverComSpecsReferencingDataElement, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication.INonqueuedReceiverComSpec>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.QueuedComSpecWithHandleOutOfRangeSetToDefaultOrInvalid, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication.IQueuedSenderComSpec>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.QueuedReceiverComSpecWithHandleOutOfRangeSetToIndicate, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication.IQueuedReceiverComSpec>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleQueuedReceiverComSpecQueueLength, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication.IQueuedReceiverComSpec>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleReceiverComSpecExternalReplacement, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication.IReceiverComSpec>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleServerComSpecQueueLength, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication.IServerComSpec>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Communication.ComSpecToSwImplPolicyConsistency, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.IPortPrototype>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Communication.InvalidValueFitsInitValue, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication.INonqueuedReceiverComSpec>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Communication.ReceiverAliveTimeoutPositive, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication.INonqueuedReceiverComSpec>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Communication.TransmissionAcknowledgementTimeoutPositive, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication.ISenderComSpec>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Communication.ExternalReplacementReferenceTargets, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication.INonqueuedReceiverComSpec>(),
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
