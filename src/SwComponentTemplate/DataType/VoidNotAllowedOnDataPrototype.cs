/*
 * Reports a data prototype, or an implementation data type element, whose resolved implementation
 * type has base type VOID, unless its category is DATA_REFERENCE. A prototype is judged by the
 * type it references, an element by itself, and any other entity raises an internal error
 * exception. References are resolved before the base type and category are read. A finding carries
 * no automatic fix.
 */
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType
{
    using System;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
    using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper;
    using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
    using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
    using torneTec.SystemDesk.ValidationRulesBase;
    using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
    using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;

    public class VoidNotAllowedOnDataPrototype: ValidationRuleNormalBase
    {
        /// <see cref="ValidationRuleBase.Initialize(System.Type, ValidationRulesBase.IValidationRuleAttribute, int)" />
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Resources.VoidNotAllowedOnDataPrototypeDescription;
        }
    
        /// <summary>
        /// Check array data type.
        /// </summary>
        /// <param name="entity">I base element.</param>
        /// <returns>Valdiation rule result.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();
            var adtAsDataPrototype = entity as IAutosarDataPrototype;
            // For a prototype typed by something other than an implementation type, the as cast
            // yields null and the check passes. The throw expression rejects entities that are
            // neither prototypes nor elements.
            IImplementationDataTypeContent idt = adtAsDataPrototype != null ? 
                adtAsDataPrototype.TypeTref.Value as IImplementationDataTypeContent
                : entity is IImplementationDataTypeElement ? 
                    (IImplementationDataTypeElement)entity
                    : throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            // Resolves references, so the base type and category come from the resolved type; a
            // missing type stays null and returns below.
            idt = idt?.ResolveReference();
            if (idt == null) return result;
            // Both conditions must hold: a VOID base type under category DATA_REFERENCE is
            // accepted, and a VOID base type under any other category is reported.
            if (idt.GetBaseTypeEnum() == BaseTypeEnum.VOID
                && idt.Category.Value != "DATA_REFERENCE")
            {
                result.AddMessage(SoftwareSystemsMessages.VoidNotAllowedOnDataPrototypeMessage(entity), new ResultInfo(entity, this));
            }
            return result;
        }
    }
}
