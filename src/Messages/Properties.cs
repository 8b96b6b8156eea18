/*
 * Supplies catalog keys as string constants whose values nameof produces, so each key's text is
 * exactly its own member name. For example,
 * ValidationRuleResultFormulaExpressionNotRecognizedMessage holds that same string. Since nameof
 * is evaluated at compile time, the members can be const, and C# accepts only compile-time
 * constants as attribute arguments. Most keys come in pairs of a message key and a detail key, but
 * a few stand alone and the naming pattern shifts between groups.
 */
namespace torneTec.SystemDesk.Core
{
    /// <summary>
    /// Catalog keys of the texts and details of the older-version message classes (MessageCreator.cs),
    /// which name them in their GlobalizedMessage attributes. The texts live in SystemDesk's catalog.
    /// </summary>
    internal static class Properties
    {
        /// <summary>
        /// Renaming any member here also renames the key text it produces. The catalog entry must
        /// be renamed with it, or the key stops matching the old entry. Numbered pairs put the
        /// number after the ending, as Message1 and MessageDetail1.
        /// </summary>
        internal const string ValidationRuleResultReceiverPortImplicitReadOnlyMessage1 = nameof(ValidationRuleResultReceiverPortImplicitReadOnlyMessage1);
        internal const string ValidationRuleResultReceiverPortImplicitReadOnlyMessageDetail1 = nameof(ValidationRuleResultReceiverPortImplicitReadOnlyMessageDetail1);
        internal const string ValidationRuleResultReceiverPortImplicitReadOnlyMessage2 = nameof(ValidationRuleResultReceiverPortImplicitReadOnlyMessage2);
        internal const string ValidationRuleResultReceiverPortImplicitReadOnlyMessageDetail2 = nameof(ValidationRuleResultReceiverPortImplicitReadOnlyMessageDetail2);
        /// <summary>
        /// The key text spells SWC in capitals, unlike the Swc in the names in Constants. Because
        /// the value is the identifier, that spelling is part of the key.
        /// </summary>
        internal const string ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessage1 = nameof(ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessage1);
        internal const string ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessageDetail1 = nameof(ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessageDetail1);
        internal const string ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessage2 = nameof(ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessage2);
        internal const string ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessageDetail2 = nameof(ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessageDetail2);
        internal const string ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessage3 = nameof(ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessage3);
        internal const string ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessageDetail3 = nameof(ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessageDetail3);
        internal const string ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessage4 = nameof(ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessage4);
        internal const string ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessageDetail4 = nameof(ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessageDetail4);
        internal const string ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessage5 = nameof(ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessage5);
        internal const string ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessageDetail5 = nameof(ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessageDetail5);
        internal const string ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessage6 = nameof(ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessage6);
        internal const string ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessageDetail6 = nameof(ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessageDetail6);
        internal const string ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessage7 = nameof(ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessage7);
        internal const string ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessageDetail7 = nameof(ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessageDetail7);
        internal const string ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessage8 = nameof(ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessage8);
        internal const string ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessageDetail8 = nameof(ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessageDetail8);
        internal const string ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessage9 = nameof(ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessage9);
        internal const string ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessageDetail9 = nameof(ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessageDetail9);
        /// <summary>
        /// Two unnumbered pairs that keep the Message and MessageDetail endings.
        /// </summary>
        internal const string ValidationRuleResultFormulaExpressionNotRecognizedMessage = nameof(ValidationRuleResultFormulaExpressionNotRecognizedMessage);
        internal const string ValidationRuleResultFormulaExpressionNotRecognizedMessageDetail = nameof(ValidationRuleResultFormulaExpressionNotRecognizedMessageDetail);
        internal const string ValidationRuleResultCompuMethodComputationNotSupportedMessage = nameof(ValidationRuleResultCompuMethodComputationNotSupportedMessage);
        internal const string ValidationRuleResultCompuMethodComputationNotSupportedMessageDetail = nameof(ValidationRuleResultCompuMethodComputationNotSupportedMessageDetail);
        /// <summary>
        /// A detail key with no Message partner in this class. It reads SwDataProps where the code
        /// constant in Constants reads SwDataDefProps, and the key text is the identifier as
        /// written.
        /// </summary>
        internal const string ValidationRuleResultSwDataPropsMultiplicityMessageDetail = nameof(ValidationRuleResultSwDataPropsMultiplicityMessageDetail);
        /// <summary>
        /// From here several pairs drop the word Message: the first key is the bare name and its
        /// partner only adds Detail.
        /// </summary>
        internal const string ValidationRuleResultDataTypeLimitsNotProperlyDefined = nameof(ValidationRuleResultDataTypeLimitsNotProperlyDefined);
        internal const string ValidationRuleResultDataTypeLimitsNotProperlyDefinedDetail = nameof(ValidationRuleResultDataTypeLimitsNotProperlyDefinedDetail);
        internal const string ValidationRuleResultArrayDataTypeCircularDefined = nameof(ValidationRuleResultArrayDataTypeCircularDefined);
        internal const string ValidationRuleResultArrayDataTypeCircularDefinedDetail = nameof(ValidationRuleResultArrayDataTypeCircularDefinedDetail);
        internal const string ValidationRuleResultConstantSpecificationCircularDefined = nameof(ValidationRuleResultConstantSpecificationCircularDefined);
        internal const string ValidationRuleResultConstantSpecificationCircularDefinedDetail = nameof(ValidationRuleResultConstantSpecificationCircularDefinedDetail);
        internal const string ValidationRuleResultRecordDataTypeCircularDefined = nameof(ValidationRuleResultRecordDataTypeCircularDefined);
        internal const string ValidationRuleResultRecordDataTypeCircularDefinedDetail = nameof(ValidationRuleResultRecordDataTypeCircularDefinedDetail);
        internal const string ValidationRuleResultImplementationDataTypeCircularDefined = nameof(ValidationRuleResultImplementationDataTypeCircularDefined);
        internal const string ValidationRuleResultImplementationDataTypeCircularDefinedDetail = nameof(ValidationRuleResultImplementationDataTypeCircularDefinedDetail);
        /// <summary>
        /// A third key in the implementation data type circular group, in detail form only; it
        /// inserts Element before Detail.
        /// </summary>
        internal const string ValidationRuleResultImplementationDataTypeCircularDefinedElementDetail = nameof(ValidationRuleResultImplementationDataTypeCircularDefinedElementDetail);
        /// <summary>
        /// These pairs return to the Message and MessageDetail endings.
        /// </summary>
        internal const string ValidationRuleResultParamSwcOnlyProvidedParamInterfacesMessage = nameof(ValidationRuleResultParamSwcOnlyProvidedParamInterfacesMessage);
        internal const string ValidationRuleResultParamSwcOnlyProvidedParamInterfacesMessageDetail = nameof(ValidationRuleResultParamSwcOnlyProvidedParamInterfacesMessageDetail);
        internal const string ValidationRuleResultSenderReceiverInterfaceWithoutDataElementsMessage = nameof(ValidationRuleResultSenderReceiverInterfaceWithoutDataElementsMessage);
        internal const string ValidationRuleResultSenderReceiverInterfaceWithoutDataElementsMessageDetail = nameof(ValidationRuleResultSenderReceiverInterfaceWithoutDataElementsMessageDetail);
        internal const string ValidationRuleResultPortDefinedArgumentSimpleTypeMessage = nameof(ValidationRuleResultPortDefinedArgumentSimpleTypeMessage);
        internal const string ValidationRuleResultPortDefinedArgumentSimpleTypeMessageDetail = nameof(ValidationRuleResultPortDefinedArgumentSimpleTypeMessageDetail);
        internal const string ValidationRuleResultSwcServiceDependencyReferencedElementsNotInComponentMessage = nameof(ValidationRuleResultSwcServiceDependencyReferencedElementsNotInComponentMessage);
        internal const string ValidationRuleResultSwcServiceDependencyReferencedElementsNotInComponentMessageDetail = nameof(ValidationRuleResultSwcServiceDependencyReferencedElementsNotInComponentMessageDetail);
        internal const string ValidationRuleResultComponentSeparationHierarchieNotDisjointMessage = nameof(ValidationRuleResultComponentSeparationHierarchieNotDisjointMessage);
        internal const string ValidationRuleResultComponentSeparationHierarchieNotDisjointMessageDetail = nameof(ValidationRuleResultComponentSeparationHierarchieNotDisjointMessageDetail);
        internal const string ValidationRuleResultComponentSeparationAndClusteringNotExclusiveMessage = nameof(ValidationRuleResultComponentSeparationAndClusteringNotExclusiveMessage);
        internal const string ValidationRuleResultComponentSeparationAndClusteringNotExclusiveMessageDetail = nameof(ValidationRuleResultComponentSeparationAndClusteringNotExclusiveMessageDetail);
        /// <summary>
        /// Four numbered pairs, 1 to 4, with the number after the ending.
        /// </summary>
        internal const string ValidationRuleResultMultipleOptionalReferenceMessage1 = nameof(ValidationRuleResultMultipleOptionalReferenceMessage1);
        internal const string ValidationRuleResultMultipleOptionalReferenceMessageDetail1 = nameof(ValidationRuleResultMultipleOptionalReferenceMessageDetail1);
        internal const string ValidationRuleResultMultipleOptionalReferenceMessage2 = nameof(ValidationRuleResultMultipleOptionalReferenceMessage2);
        internal const string ValidationRuleResultMultipleOptionalReferenceMessageDetail2 = nameof(ValidationRuleResultMultipleOptionalReferenceMessageDetail2);
        internal const string ValidationRuleResultMultipleOptionalReferenceMessage3 = nameof(ValidationRuleResultMultipleOptionalReferenceMessage3);
        internal const string ValidationRuleResultMultipleOptionalReferenceMessageDetail3 = nameof(ValidationRuleResultMultipleOptionalReferenceMessageDetail3);
        internal const string ValidationRuleResultMultipleOptionalReferenceMessage4 = nameof(ValidationRuleResultMultipleOptionalReferenceMessage4);
        internal const string ValidationRuleResultMultipleOptionalReferenceMessageDetail4 = nameof(ValidationRuleResultMultipleOptionalReferenceMessageDetail4);
        /// <summary>
        /// The numbered detail keys here end in Detail1 and Detail2, not MessageDetail, so a new
        /// key cannot assume the endings of the groups above.
        /// </summary>
        internal const string ValidationRuleResultSwDataDefPropsRedefinitionMessage1 = nameof(ValidationRuleResultSwDataDefPropsRedefinitionMessage1);
        internal const string ValidationRuleResultSwDataDefPropsRedefinitionDetail1 = nameof(ValidationRuleResultSwDataDefPropsRedefinitionDetail1);
        internal const string ValidationRuleResultSwDataDefPropsRedefinitionMessage2 = nameof(ValidationRuleResultSwDataDefPropsRedefinitionMessage2);
        internal const string ValidationRuleResultSwDataDefPropsRedefinitionDetail2 = nameof(ValidationRuleResultSwDataDefPropsRedefinitionDetail2);
        /// <summary>
        /// This pair and the ArrayWidthZero pair lack Result after ValidationRule, unlike the keys
        /// above.
        /// </summary>
        internal const string ValidationRuleUniqueDataConstrLevelsMessage = nameof(ValidationRuleUniqueDataConstrLevelsMessage);
        internal const string ValidationRuleUniqueDataConstrLevelsMessageDetail = nameof(ValidationRuleUniqueDataConstrLevelsMessageDetail);
        /// <summary>
        /// Only the number-2 pair exists here, with the number after Message and after
        /// MessageDetail.
        /// </summary>
        internal const string ValidationRuleArrayWidthZeroMessage2 = nameof(ValidationRuleArrayWidthZeroMessage2);
        internal const string ValidationRuleArrayWidthZeroMessageDetail2 = nameof(ValidationRuleArrayWidthZeroMessageDetail2);
        /// <summary>
        /// Result returns here, and the numbered keys end in the bare name plus a number or Detail
        /// plus a number.
        /// </summary>
        internal const string ValidationRuleResultDataTypeInvalidValueFitsBaseType1 = nameof(ValidationRuleResultDataTypeInvalidValueFitsBaseType1);
        internal const string ValidationRuleResultDataTypeInvalidValueFitsBaseTypeDetail1 = nameof(ValidationRuleResultDataTypeInvalidValueFitsBaseTypeDetail1);
        internal const string ValidationRuleResultDataTypeInvalidValueFitsBaseType2 = nameof(ValidationRuleResultDataTypeInvalidValueFitsBaseType2);
        internal const string ValidationRuleResultDataTypeInvalidValueFitsBaseTypeDetail2 = nameof(ValidationRuleResultDataTypeInvalidValueFitsBaseTypeDetail2);
        /// <summary>
        /// A bare-name key with a Detail partner, the same pattern as the next two pairs.
        /// </summary>
        internal const string ValidationRuleResultInitValueStructureFitsToDataType = nameof(ValidationRuleResultInitValueStructureFitsToDataType);
        internal const string ValidationRuleResultInitValueStructureFitsToDataTypeDetail = nameof(ValidationRuleResultInitValueStructureFitsToDataTypeDetail);
        internal const string ValidationRuleResultUnknownBaseType = nameof(ValidationRuleResultUnknownBaseType);
        internal const string ValidationRuleResultUnknownBaseTypeDetail = nameof(ValidationRuleResultUnknownBaseTypeDetail);
        internal const string ValidationRuleResultDataTypeMinMaxBaseTypeLimits = nameof(ValidationRuleResultDataTypeMinMaxBaseTypeLimits);
        internal const string ValidationRuleResultDataTypeMinMaxBaseTypeLimitsDetail = nameof(ValidationRuleResultDataTypeMinMaxBaseTypeLimitsDetail);
        /// <summary>
        /// Without Result again and with the Message and MessageDetail endings.
        /// </summary>
        internal const string ValidationRuleCircularCompositionMessage = nameof(ValidationRuleCircularCompositionMessage);
        internal const string ValidationRuleCircularCompositionMessageDetail = nameof(ValidationRuleCircularCompositionMessageDetail);
        /// <summary>
        /// The identifier matches the int constant of the same name in Constants. The key therefore
        /// reads exactly like that code's name, and its partner adds only Detail.
        /// </summary>
        internal const string ValidationRuleImplementationDataTypeSubElementCountMatchCategory = nameof(ValidationRuleImplementationDataTypeSubElementCountMatchCategory);
        internal const string ValidationRuleImplementationDataTypeSubElementCountMatchCategoryDetail = nameof(ValidationRuleImplementationDataTypeSubElementCountMatchCategoryDetail);
    }
}
