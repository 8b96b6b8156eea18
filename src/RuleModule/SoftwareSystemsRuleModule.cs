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
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.AdamHdo.BaseType.BaseTypeSizeSemantics, global::torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes.ISwBaseType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ImplementationDataTypes.CategoryOfOptionalDataTypeElement, global::torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes.IImplementationDataTypeElement>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleUnknownBaseTypeEncoding, global::torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes.ISwBaseType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ImplementationDataTypes.TextTableCompuMethodOnlyForImplementationDataType, global::torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType.IImplementationDataTypeContent>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleImplementationDataTypeSubElementCountMatchCategory, global::torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType.IImplementationDataTypeContent>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ExclusiveUsageOfBaseTypeSwPointerTargetPropsImplementationDataTypeWithinImplementationDataType, global::torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes.IImplementationDataType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ExclusiveUsageOfBaseTypeSwPointerTargetPropsImplementationDataTypeWithinImplementationDataTypeElement, global::torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes.IImplementationDataTypeElement>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType.SwServiceArgSwImplPolicy, global::torneTec.SystemDesk.DomainModel.AUTOSAR.AUTOSARExplorer.ISwServiceArg>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ImplementationDataTypes.ArrayElementIntegrity, global::torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes.IImplementationDataTypeElement>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ImplementationDataTypes.UsedBaseTypeNativeDeclaration, global::torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType.IImplementationDataTypeContent>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleUnknownBaseType, global::torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType.IImplementationDataTypeContent>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ImplementationDataTypeRefCppImplementationDataType, global::torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType.IImplementationDataTypeContent>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleImplementationDataTypeCircularDefined, global::torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes.IImplementationDataType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ImplementationDataTypes.SwPointerTargetPropsCategory, global::torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary.ISwPointerTargetProps>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleCategoryNotSupported, global::torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes.IImplementationDataType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.ValidationRuleCategoryNotSupported, global::torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.IApplicationPrimitiveDataType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType.InvalidDefinitionPointerToPointer, global::torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes.IImplementationDataType>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ImplementationDataTypes.ArraySizeSemanticsUndefined, global::torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType.IImplementationDataTypeContent>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ImplementationDataTypes.ArraySizeSemanticsUndefined, global::torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes.IApplicationArrayElement>(),
                Rule<global::torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ImplementationDataTypes.OldWorldVariableSizeArray, global::torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes.IImplementationDataType>(),
                // Area 02, computation methods, data constraints, units and record layouts
                // Area 03, application data types, data type mappings and constants
                // Area 04, runnable entities, port API options and port-defined arguments
                // Area 05, variable accesses, parameter references, server call points and wait points
                // Area 06, RTE events
                // Area 07, internal behaviors, service dependencies and variation points
                // Area 08, ports, port interfaces, operations, mode groups and interface mappings
                // Area 09, communication specifications
                // Area 10, data prototypes
                // Area 11, component types, compositions and connectors
                // Area 12, NV block components, NV block needs, ECU instances and the system
            };
        }

        private static ValidationRuleInfoResult Rule<TRule, TEntity>(params int[] ruleIds) where TRule : ValidationRuleBase
        {
            return new ValidationRuleInfoResult(typeof(TRule), typeof(TEntity), ruleIds);
        }
    }
}
