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
                // Area 10, data prototypes
                // Area 11, component types, compositions and connectors
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.AtomicSwComponentTypeContainsMoreThanOneInternalBehavior, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.IAtomicSwComponentType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.MissingUuidDetection, global::torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses.IIdentifiable>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.AutosarEngineeringObjectNameCollision, global::torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Implementation.IImplementation>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ImplementationCompilerOptions, global::torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Implementation.IImplementation>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition.EcuFlatViewNoCompositions, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.ICompositionSwComponentType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.NvBlockComponent.MultiInstanceNvServiceNeedsNotAllowed, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.ICompositionSwComponentType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleCircularComposition, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.ICompositionSwComponentType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition.AssemblySwConnectorForServiceCommunication, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.IAssemblySwConnector>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition.NvComponentConnection, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.IAssemblySwConnector>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Components.NoServicePortOnNvComponent, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.IAssemblySwConnector>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition.BasicSwConnectorIntegrity, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.ISwConnector>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition.PrPortDelegationSwConnectorIntegrity, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.ISwConnector>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition.PrPortConnectionCombinations, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.IAssemblySwConnector>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition.PrPortConnectionCombinations, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.IDelegationSwConnector>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition.SingleClientInterfaceConnection, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.ICompositionSwComponentType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition.SingleModeReceiverInterfaceConnection, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.ICompositionSwComponentType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition.SingleTriggerConnection, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.ICompositionSwComponentType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTypeApplicationErrorScopeValidation, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.ISwComponentType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ModeDeclaration.UniqueModeDeclarationGroupNameUsage, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.ISwComponentType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleParamSwcOnlyProvidedParamInterfaces, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.IParameterSwComponentType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleComponentSeparationAndClusteringNotExclusive, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.SWmapping.IComponentSeparation>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleComponentSeparationHierarchieNotDisjoint, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.SWmapping.IComponentSeparation>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleCategoryNotSet, global::torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses.IIdentifiable>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleComSpecInitValueExistent, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.ICompositionSwComponentType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition.PrPortInitvalueConsistency, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.IAssemblySwConnector>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition.ConnectorCompatibility, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.ISwConnector>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition.CompositionConnectorCompatibility, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.ICompositionSwComponentType>(),
                // Area 12, NV block components, NV block needs, ECU instances and the system
            };
        }

        private static ValidationRuleInfoResult Rule<TRule, TEntity>(params int[] ruleIds) where TRule : ValidationRuleBase
        {
            return new ValidationRuleInfoResult(typeof(TRule), typeof(TEntity), ruleIds);
        }
    }
}
