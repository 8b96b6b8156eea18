/*
 * Reports each inter-runnable variable, explicit or implicit, of an internal behavior whose type
 * is an implementation data type that is a data reference or contains one at any depth. Execute
 * passes each variable's type to the recursive IsOrContainsDataReference, which resolves
 * references and descends through array elements and structure sub-elements.
 */
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;


namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ImplementationDataTypes
{
    /// <summary>
    /// Validation rule to check that no inter-runnable variable uses an implementation data type that is or contains a data reference.
    /// </summary>
    public class DataReferenceTypeUsage : ValidationRuleNormalBase
    {
        /// <inheritdoc/>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Resources.DataReferenceTypeUsageDescription;        
        }

        /// <inheritdoc/>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();
            if (entity is ISwcInternalBehavior castedInternalBehavior)
            {
                // Explicit and implicit variables are checked in one pass, so a type shared by
                // several variables gives one message per variable.
                foreach (IVariableDataPrototype explicitInterRunnableVariableProto in castedInternalBehavior.ExplicitInterRunnableVariables.Concat(castedInternalBehavior.ImplicitInterRunnableVariables))
                {
                    // Variables whose type is unset or is not an implementation data type are
                    // skipped.
                    if (explicitInterRunnableVariableProto.TypeTref.Value is IImplementationDataType dataReferenceType)
                    {
                        var dependentArDataTypes = new HashSet<IAutosarDataType>();
                        // Types for which IsCirculary reports true are skipped, because the
                        // recursive walk below keeps no visited set of its own. A fresh set is
                        // built for each variable.
                        if (!dataReferenceType.IsCirculary(dependentArDataTypes))
                        {
                            if (IsOrContainsDataReference(dataReferenceType))
                            {
                                result.AddMessage(SoftwareSystemsMessages.DataReferenceTypeUsageMessage(explicitInterRunnableVariableProto, dataReferenceType), new ResultInfo(explicitInterRunnableVariableProto, this));
                            }
                        }
                    }
                }
            }
            else
            {
                // Any entity other than an internal behavior throws instead of returning an empty
                // result.
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }
            return result;
        }

        /// <summary>
        /// Returns true when the resolved element is a DATA_REFERENCE, an ARRAY whose element
        /// passes the same test, or a STRUCTURE with any sub-element that passes. For example, a
        /// structure whose second sub-element is an array of data references returns true through
        /// the STRUCTURE case and then the ARRAY case.
        /// </summary>
        private bool IsOrContainsDataReference(IImplementationDataTypeContent idt)
        {
            // The reference is resolved before the category is read, so an element that only
            // refers to another type is judged by that type. Null input or an unresolved reference
            // gives false.
            idt = idt?.ResolveReference();
            if (idt == null)
            {
                return false;
            }
            string category = idt.Category.Value;
            switch (category)
            {
                case "DATA_REFERENCE":
                    return true;
                case "ARRAY":
                    return IsOrContainsDataReference(idt.GetArrayElement());
                case "STRUCTURE":
                    foreach (var subElement in idt.SubElements)
                    {
                        if (IsOrContainsDataReference(subElement))
                        {
                            return true;
                        }
                    }
                    // Any other category, and a structure with no matching sub-element, end in
                    // false.
                    break;
            }
            return false;
        }
    }
}
