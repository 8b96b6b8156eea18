namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources2 {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources2() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties.Resources2", typeof(Resources2).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ApplicationArrayDataTypeElementCategoryDescription {
            get {
                return ResourceManager.GetString("ApplicationArrayDataTypeElementCategoryDescription", resourceCulture);
            }
        }
        
        internal static string ApplicationDataTypeSwRecordLayoutCompatibilityDescription {
            get {
                return ResourceManager.GetString("ApplicationDataTypeSwRecordLayoutCompatibilityDescription", resourceCulture);
            }
        }
        
        internal static string ApplicationInvalidValueInsideDataConstr {
            get {
                return ResourceManager.GetString("ApplicationInvalidValueInsideDataConstr", resourceCulture);
            }
        }
        
        internal static string ApplicationValueCategoryConsistency {
            get {
                return ResourceManager.GetString("ApplicationValueCategoryConsistency", resourceCulture);
            }
        }
        
        internal static string BaseTypeSizeSemantics {
            get {
                return ResourceManager.GetString("BaseTypeSizeSemantics", resourceCulture);
            }
        }
        
        internal static string CompositionConnectorCompatibility {
            get {
                return ResourceManager.GetString("CompositionConnectorCompatibility", resourceCulture);
            }
        }
        
        internal static string CompuMethodHasUnit {
            get {
                return ResourceManager.GetString("CompuMethodHasUnit", resourceCulture);
            }
        }
        
        internal static string CompuMethodSymbolCollisionDescription {
            get {
                return ResourceManager.GetString("CompuMethodSymbolCollisionDescription", resourceCulture);
            }
        }
        
        internal static string ComSpecPropagationSolution {
            get {
                return ResourceManager.GetString("ComSpecPropagationSolution", resourceCulture);
            }
        }
        
        internal static string ConnectorCompatibility {
            get {
                return ResourceManager.GetString("ConnectorCompatibility", resourceCulture);
            }
        }
        
        internal static string ConstantMappingRefInParameterSwComponentDescription {
            get {
                return ResourceManager.GetString("ConstantMappingRefInParameterSwComponentDescription", resourceCulture);
            }
        }
        
        internal static string ConstantMemoryParameterSwImplPolicy {
            get {
                return ResourceManager.GetString("ConstantMemoryParameterSwImplPolicy", resourceCulture);
            }
        }
        
        internal static string DataInterfaceMappingConsistency {
            get {
                return ResourceManager.GetString("DataInterfaceMappingConsistency", resourceCulture);
            }
        }
        
        internal static string DataPrototypeHasBaseTypeName {
            get {
                return ResourceManager.GetString("DataPrototypeHasBaseTypeName", resourceCulture);
            }
        }
        
        internal static string DataTypeMappingSetConsistency {
            get {
                return ResourceManager.GetString("DataTypeMappingSetConsistency", resourceCulture);
            }
        }
        
        internal static string DataTypeSymbolRedefinitionInComponentDescription {
            get {
                return ResourceManager.GetString("DataTypeSymbolRedefinitionInComponentDescription", resourceCulture);
            }
        }
        
        internal static string DenominatorMustNotBeZero {
            get {
                return ResourceManager.GetString("DenominatorMustNotBeZero", resourceCulture);
            }
        }
        
        internal static string IdentifierToLongForA2LGenerationRuleDescription {
            get {
                return ResourceManager.GetString("IdentifierToLongForA2LGenerationRuleDescription", resourceCulture);
            }
        }
        
        internal static string ImplementationDataTypeSymbolCollision {
            get {
                return ResourceManager.GetString("ImplementationDataTypeSymbolCollision", resourceCulture);
            }
        }
        
        internal static string IncludedDataTypeSetPrefixRedefinitionDescription {
            get {
                return ResourceManager.GetString("IncludedDataTypeSetPrefixRedefinitionDescription", resourceCulture);
            }
        }
        
        internal static string IncompleteApplicationDataTypeMappingDescription {
            get {
                return ResourceManager.GetString("IncompleteApplicationDataTypeMappingDescription", resourceCulture);
            }
        }
        
        internal static string IncompleteModeDeclarationGroupMappingDescription {
            get {
                return ResourceManager.GetString("IncompleteModeDeclarationGroupMappingDescription", resourceCulture);
            }
        }
        
        internal static string InitialModeDeclarationRelationship {
            get {
                return ResourceManager.GetString("InitialModeDeclarationRelationship", resourceCulture);
            }
        }
        
        internal static string InterfaceParameterSwImplPolicy {
            get {
                return ResourceManager.GetString("InterfaceParameterSwImplPolicy", resourceCulture);
            }
        }
        
        internal static string InternalBehaviorParameterSwImplPolicy {
            get {
                return ResourceManager.GetString("InternalBehaviorParameterSwImplPolicy", resourceCulture);
            }
        }
        
        internal static string InterRunnableVariableSwImplPolicy {
            get {
                return ResourceManager.GetString("InterRunnableVariableSwImplPolicy", resourceCulture);
            }
        }
        
        internal static string InvalidationPolicyReferenceDescription {
            get {
                return ResourceManager.GetString("InvalidationPolicyReferenceDescription", resourceCulture);
            }
        }
        
        internal static string InvalidValueFitsImplementationDataType {
            get {
                return ResourceManager.GetString("InvalidValueFitsImplementationDataType", resourceCulture);
            }
        }
        
        internal static string InvalidValueFitsInitValue {
            get {
                return ResourceManager.GetString("InvalidValueFitsInitValue", resourceCulture);
            }
        }
        
        internal static string LimitConsistency {
            get {
                return ResourceManager.GetString("LimitConsistency", resourceCulture);
            }
        }
        
        internal static string MappedDataTypeCompatibility {
            get {
                return ResourceManager.GetString("MappedDataTypeCompatibility", resourceCulture);
            }
        }
        
        internal static string ModeDeclarationGroupHasTypeMap {
            get {
                return ResourceManager.GetString("ModeDeclarationGroupHasTypeMap", resourceCulture);
            }
        }
        
        internal static string ModeDeclarationGroupPrototypeCalibrationAccess {
            get {
                return ResourceManager.GetString("ModeDeclarationGroupPrototypeCalibrationAccess", resourceCulture);
            }
        }
        
        internal static string ModeDeclarationValues {
            get {
                return ResourceManager.GetString("ModeDeclarationValues", resourceCulture);
            }
        }
        
        internal static string ModeSwitchInterEcuConnectionDescription {
            get {
                return ResourceManager.GetString("ModeSwitchInterEcuConnectionDescription", resourceCulture);
            }
        }
        
        internal static string NvDataInterfaceSwImplPolicy {
            get {
                return ResourceManager.GetString("NvDataInterfaceSwImplPolicy", resourceCulture);
            }
        }
        
        internal static string NvRamBlockCompatibleToDataPrototypeDescription {
            get {
                return ResourceManager.GetString("NvRamBlockCompatibleToDataPrototypeDescription", resourceCulture);
            }
        }
        
        internal static string OnlyInternalConstraintsForTexttableCompuMethodDescription {
            get {
                return ResourceManager.GetString("OnlyInternalConstraintsForTexttableCompuMethodDescription", resourceCulture);
            }
        }
        
        internal static string OperationArgumentDirectionDefinedDescription {
            get {
                return ResourceManager.GetString("OperationArgumentDirectionDefinedDescription", resourceCulture);
            }
        }
        
        internal static string OperationArgumentSwImplPolicy {
            get {
                return ResourceManager.GetString("OperationArgumentSwImplPolicy", resourceCulture);
            }
        }
        
        internal static string RamBlockSwImplPolicy {
            get {
                return ResourceManager.GetString("RamBlockSwImplPolicy", resourceCulture);
            }
        }
        
        internal static string ReceiverAliveTimeoutPositive {
            get {
                return ResourceManager.GetString("ReceiverAliveTimeoutPositive", resourceCulture);
            }
        }
        
        internal static string ResultingSymbolCollisionDescription {
            get {
                return ResourceManager.GetString("ResultingSymbolCollisionDescription", resourceCulture);
            }
        }
        
        internal static string RomBlockParameterSwImplPolicy {
            get {
                return ResourceManager.GetString("RomBlockParameterSwImplPolicy", resourceCulture);
            }
        }
        
        internal static string RuleComSpecPropagation {
            get {
                return ResourceManager.GetString("RuleComSpecPropagation", resourceCulture);
            }
        }
        
        internal static string RuleDescEcuFlatViewNoCompositions {
            get {
                return ResourceManager.GetString("RuleDescEcuFlatViewNoCompositions", resourceCulture);
            }
        }
        
        internal static string RuleDescriptionArrayDataTypeCircularDefined {
            get {
                return ResourceManager.GetString("RuleDescriptionArrayDataTypeCircularDefined", resourceCulture);
            }
        }
        
        internal static string RuleDescriptionBaseElementReferencesUnsetOrInvalid {
            get {
                return ResourceManager.GetString("RuleDescriptionBaseElementReferencesUnsetOrInvalid", resourceCulture);
            }
        }
        
        internal static string RuleDescriptionCategoryOfOptionalDataTypeElement {
            get {
                return ResourceManager.GetString("RuleDescriptionCategoryOfOptionalDataTypeElement", resourceCulture);
            }
        }
        
        internal static string RuleDescriptionComponentSeparationAndClusteringNotExclusive {
            get {
                return ResourceManager.GetString("RuleDescriptionComponentSeparationAndClusteringNotExclusive", resourceCulture);
            }
        }
        
        internal static string RuleDescriptionComponentSeparationHierarchieNotDisjoint {
            get {
                return ResourceManager.GetString("RuleDescriptionComponentSeparationHierarchieNotDisjoint", resourceCulture);
            }
        }
        
        internal static string RuleDescriptionComSpecToSwImplPolicyConsistency {
            get {
                return ResourceManager.GetString("RuleDescriptionComSpecToSwImplPolicyConsistency", resourceCulture);
            }
        }
        
        internal static string RuleDescriptionConstantSpecificationCircularDefined {
            get {
                return ResourceManager.GetString("RuleDescriptionConstantSpecificationCircularDefined", resourceCulture);
            }
        }
        
        internal static string RuleDescriptionDataTypeInvalidValueFitsBaseType {
            get {
                return ResourceManager.GetString("RuleDescriptionDataTypeInvalidValueFitsBaseType", resourceCulture);
            }
        }
        
        internal static string RuleDescriptionDataTypeMinMaxBaseTypeLimits {
            get {
                return ResourceManager.GetString("RuleDescriptionDataTypeMinMaxBaseTypeLimits", resourceCulture);
            }
        }
        
        internal static string RuleDescriptionDataTypeMinMaxLimits {
            get {
                return ResourceManager.GetString("RuleDescriptionDataTypeMinMaxLimits", resourceCulture);
            }
        }
        
        internal static string RuleDescriptionExternalReplacementReferenceTargets {
            get {
                return ResourceManager.GetString("RuleDescriptionExternalReplacementReferenceTargets", resourceCulture);
            }
        }
        
        internal static string RuleDescriptionImplementationDataTypeCircularDefined {
            get {
                return ResourceManager.GetString("RuleDescriptionImplementationDataTypeCircularDefined", resourceCulture);
            }
        }
        
        internal static string RuleDescriptionImplementationDataTypeRefCppImplementationDataType {
            get {
                return ResourceManager.GetString("RuleDescriptionImplementationDataTypeRefCppImplementationDataType", resourceCulture);
            }
        }
        
        internal static string RuleDescriptionImplementationDataTypeWithOptionalElements {
            get {
                return ResourceManager.GetString("RuleDescriptionImplementationDataTypeWithOptionalElements", resourceCulture);
            }
        }
        
        internal static string RuleDescriptionInitValueStructureFitsToDataType {
            get {
                return ResourceManager.GetString("RuleDescriptionInitValueStructureFitsToDataType", resourceCulture);
            }
        }
        
        internal static string RuleDescriptionInternalInitValueStructureFitsToIdt {
            get {
                return ResourceManager.GetString("RuleDescriptionInternalInitValueStructureFitsToIdt", resourceCulture);
            }
        }
        
        internal static string RuleDescriptionParamSwcOnlyProvidedParamInterfaces {
            get {
                return ResourceManager.GetString("RuleDescriptionParamSwcOnlyProvidedParamInterfaces", resourceCulture);
            }
        }
        
        internal static string RuleDescriptionPortDefinedArgumentSimpleType {
            get {
                return ResourceManager.GetString("RuleDescriptionPortDefinedArgumentSimpleType", resourceCulture);
            }
        }
        
        internal static string RuleDescriptionPRPortsRteGeneration {
            get {
                return ResourceManager.GetString("RuleDescriptionPRPortsRteGeneration", resourceCulture);
            }
        }
        
        internal static string RuleDescriptionRecordDataTypeCircularDefined {
            get {
                return ResourceManager.GetString("RuleDescriptionRecordDataTypeCircularDefined", resourceCulture);
            }
        }
        
        internal static string RuleDescriptionSenderReceiverInterfaceWithoutDataElements {
            get {
                return ResourceManager.GetString("RuleDescriptionSenderReceiverInterfaceWithoutDataElements", resourceCulture);
            }
        }
        
        internal static string RuleDescriptionSharedAxisMappingDataType {
            get {
                return ResourceManager.GetString("RuleDescriptionSharedAxisMappingDataType", resourceCulture);
            }
        }
        
        internal static string RuleDescriptionSwcServiceDependencyReferencedElementsNotInComponent {
            get {
                return ResourceManager.GetString("RuleDescriptionSwcServiceDependencyReferencedElementsNotInComponent", resourceCulture);
            }
        }
        
        internal static string SenderReceiverSwImplPolicy {
            get {
                return ResourceManager.GetString("SenderReceiverSwImplPolicy", resourceCulture);
            }
        }
        
        internal static string ServerArgumentImplPolicyInconsistencyDescription {
            get {
                return ResourceManager.GetString("ServerArgumentImplPolicyInconsistencyDescription", resourceCulture);
            }
        }
        
        internal static string SingleTriggerConnection {
            get {
                return ResourceManager.GetString("SingleTriggerConnection", resourceCulture);
            }
        }
        
        internal static string StaticMemorySwImplPolicy {
            get {
                return ResourceManager.GetString("StaticMemorySwImplPolicy", resourceCulture);
            }
        }
        
        internal static string SwCalprmAxisSetApplicationDataTypeInvalidation {
            get {
                return ResourceManager.GetString("SwCalprmAxisSetApplicationDataTypeInvalidation", resourceCulture);
            }
        }
        
        internal static string SwServiceArgSwImplPolicy {
            get {
                return ResourceManager.GetString("SwServiceArgSwImplPolicy", resourceCulture);
            }
        }
        
        internal static string TextTableCompuMethodOnlyForImplementationDataTypeDescription {
            get {
                return ResourceManager.GetString("TextTableCompuMethodOnlyForImplementationDataTypeDescription", resourceCulture);
            }
        }
        
        internal static string TextTableScaleSymbolMissing {
            get {
                return ResourceManager.GetString("TextTableScaleSymbolMissing", resourceCulture);
            }
        }
        
        internal static string TlAcceptsConstantValueTexttableOnlyDescription {
            get {
                return ResourceManager.GetString("TlAcceptsConstantValueTexttableOnlyDescription", resourceCulture);
            }
        }
        
        internal static string TransmissionAcknowledgementTimeoutPositive {
            get {
                return ResourceManager.GetString("TransmissionAcknowledgementTimeoutPositive", resourceCulture);
            }
        }
        
        internal static string TriggerSwImplPolicy {
            get {
                return ResourceManager.GetString("TriggerSwImplPolicy", resourceCulture);
            }
        }
        
        internal static string TypedPerInstanceMemorySwImplPolicy {
            get {
                return ResourceManager.GetString("TypedPerInstanceMemorySwImplPolicy", resourceCulture);
            }
        }
        
        internal static string TypeReferenceDataTypeIncomplete {
            get {
                return ResourceManager.GetString("TypeReferenceDataTypeIncomplete", resourceCulture);
            }
        }
        
        internal static string TypeReferenceInvalidValueConsistency {
            get {
                return ResourceManager.GetString("TypeReferenceInvalidValueConsistency", resourceCulture);
            }
        }
        
        internal static string UniqueModeDeclarationGroupNameUsage {
            get {
                return ResourceManager.GetString("UniqueModeDeclarationGroupNameUsage", resourceCulture);
            }
        }
        
        internal static string UniqueTexttableSymbols {
            get {
                return ResourceManager.GetString("UniqueTexttableSymbols", resourceCulture);
            }
        }
        
        internal static string UpdateInternalInitValueSolution {
            get {
                return ResourceManager.GetString("UpdateInternalInitValueSolution", resourceCulture);
            }
        }
        
        internal static string UsedBaseTypeNativeDeclaration {
            get {
                return ResourceManager.GetString("UsedBaseTypeNativeDeclaration", resourceCulture);
            }
        }
    }
}
