/*
 * Holds the numeric message codes as int constants in four bands: 1014 to 1028, 1500 to 1511, 2002
 * to 2015, and the single 3000. Members that differ only by a numbered suffix take consecutive
 * codes in suffix order. No two members share a value, so each code identifies one message. Being
 * const, the values are copied into the code that uses them at compile time and can serve as
 * attribute arguments, so changing one takes effect only where that code is rebuilt.
 */
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages
{
    /// <summary>
    /// Message codes of the older-version message classes (MessageCreator.cs). Each is the code that the
    /// class's GlobalizedMessage attribute shows or, where it names only the constant, the code of the
    /// same message in SoftwareSystemsMessages (DataTypeLimitsNotProperlyDefined: LimitConsistencyMessage, the
    /// same check; ImplementationDataTypeSubElementCountMatchCategory: the message of that name). The five
    /// without either (1027, 1508, 1510, 1511, 2011) take the free code their place in the sequence gives.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// Suffixes 1 and 2 take 1014 and 1015.
        /// </summary>
        internal const int ValidationRuleDataWriteAccessImplicitInSameInternalBehavior1 = 1014;
        internal const int ValidationRuleDataWriteAccessImplicitInSameInternalBehavior2 = 1015;
        /// <summary>
        /// Suffix n takes 1015 + n, so suffix 1 gives 1016, suffix 5 gives 1020 and suffix 9 gives
        /// 1024.
        /// </summary>
        internal const int ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwc1 = 1016;
        internal const int ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwc2 = 1017;
        internal const int ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwc3 = 1018;
        internal const int ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwc4 = 1019;
        internal const int ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwc5 = 1020;
        internal const int ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwc6 = 1021;
        internal const int ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwc7 = 1022;
        internal const int ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwc8 = 1023;
        internal const int ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwc9 = 1024;
        internal const int ValidationRuleFormulaExpressionNotRecognized = 1025;
        /// <summary>
        /// No member holds 1026, so the band steps from 1025 to 1027 here.
        /// </summary>
        internal const int ValidationRuleCompuMethodComputationNotSupported = 1027;
        internal const int ValidationRuleSwDataDefPropsMultiplicity = 1028;
        /// <summary>
        /// The second band starts at 1500 and gives each following member the next code without a
        /// gap, through 1511.
        /// </summary>
        internal const int ValidationRuleDataTypeLimitsNotProperlyDefined = 1500;
        internal const int ValidationRuleArrayDataTypeCircularDefined = 1501;
        internal const int ValidationRuleConstantSpecificationCircularDefined = 1502;
        internal const int ValidationRuleRecordDataTypeCircularDefined = 1503;
        internal const int ValidationRuleImplementationDataTypeCircularDefined = 1504;
        internal const int ValidationRuleImplementationDataTypeCircularDefinedElement = 1505;
        internal const int ValidationRuleParamSwcOnlyProvidedParamInterfaces = 1506;
        internal const int ValidationRuleSenderReceiverInterfaceWithoutDataElements = 1507;
        internal const int ValidationRulePortDefinedArgumentSimpleType = 1508;
        internal const int ValidationRuleSwcServiceDependencyReferencedElementsNotInComponent = 1509;
        internal const int ValidationRuleComponentSeparationHierarchieNotDisjoint = 1510;
        internal const int ValidationRuleComponentSeparationAndClusteringNotExclusive = 1511;
        /// <summary>
        /// The third band starts at 2002, so suffix n takes 2001 + n, giving 2002 to 2005.
        /// </summary>
        internal const int ValidationRuleMultipleOptionalReference1 = 2002;
        internal const int ValidationRuleMultipleOptionalReference2 = 2003;
        internal const int ValidationRuleMultipleOptionalReference3 = 2004;
        internal const int ValidationRuleMultipleOptionalReference4 = 2005;
        internal const int ValidationRuleSwDataDefPropsRedefinition1 = 2006;
        internal const int ValidationRuleSwDataDefPropsRedefinition2 = 2007;
        internal const int ValidationRuleUniqueDataConstrLevels = 2008;
        /// <summary>
        /// Only the suffix-2 member of this name exists in this class, at 2009.
        /// </summary>
        internal const int ValidationRuleArrayWidthZero2 = 2009;
        internal const int ValidationRuleDataTypeInvalidValueFitsBaseType1 = 2010;
        /// <summary>
        /// Suffix 1 takes 2010, suffix 2 takes 2011.
        /// </summary>
        internal const int ValidationRuleDataTypeInvalidValueFitsBaseType2 = 2011;
        internal const int ValidationRuleInitValueStructureFitsToDataType = 2012;
        internal const int ValidationRuleUnknownBaseType = 2013;
        internal const int ValidationRuleDataTypeMinMaxBaseTypeLimits = 2014;
        internal const int ValidationRuleCircularComposition = 2015;
        /// <summary>
        /// The only code in its band. The same identifier names a string key in Properties, and the
        /// class name tells the two apart.
        /// </summary>
        internal const int ValidationRuleImplementationDataTypeSubElementCountMatchCategory = 3000;
    }
}
