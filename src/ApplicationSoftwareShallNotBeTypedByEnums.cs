/*
 * Reports each data prototype used by an atomic software component whose resolved implementation
 * data type carries the additional native type qualifier "enum".
 */
using System;
using System.Collections.Generic;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems;

public class ApplicationSoftwareShallNotBeTypedByEnums : ValidationRuleNormalBase
{
    public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
    {
        base.Initialize(type, ruleAttribute, iIndex);
        RuleDescription = Resources.RuleDescriptionApplicationSoftwareShallNotBeTypedByEnums;
    }

    public override ValidationRuleResult Execute(IBaseElement entity)
    {
        var result = new ValidationRuleResult();
        if (entity is IAtomicSwComponentType atomicType)
        {
            // The set removes duplicate prototypes, so each one is checked once.
            var dataPrototypes = new HashSet<IAutosarDataPrototype>();
            atomicType.GatherUsedDataPrototypes(dataPrototypes);
            foreach (var dataPrototype in dataPrototypes)
            {
                IImplementationDataType? type = atomicType.TryGetIdtForDataPrototype(dataPrototype);
                // A prototype whose implementation data type cannot be resolved is skipped without
                // a message.
                if (type != null)
                {
                    AddToList(dataPrototype, result, atomicType, type);
                }
            }

            return result;
        }
        // Any entity that is not an atomic component type is an internal error.
        throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
    }

    /// <summary>
    /// Compares the qualifier by exact, case-sensitive equality, and a type without SwDataDefProps
    /// is never reported. Each flagged prototype adds its own message attached to the component, so
    /// two prototypes that share one enum type give two messages.
    /// </summary>
    private void AddToList(IAutosarDataPrototype? elementToAdd, ValidationRuleResult ruleResult, IBaseElement realEntity, IImplementationDataType type)
    {
        if (type.GetSwDataDefProps() != null && (type.GetSwDataDefProps()?.AdditionalNativeTypeQualifier.Value) == "enum")
        {
            ruleResult.AddMessage(
                SoftwareSystemsMessages.ApplicationSoftwareShallNotBeTypedByEnumsMessage(realEntity, type, elementToAdd),
                new ResultInfo(realEntity, this));
        }
    }
}
