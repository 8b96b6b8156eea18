/*
 * Flags an array data type when both the array and its element carry a data constraint reference,
 * and offers a fix that clears the element's reference. Application array types are checked
 * directly against their Element. Any other entity is treated as an implementation data type, and
 * only types of category ARRAY that have an element are checked. For those, a recursive helper
 * searches nested array elements for the element constraint and moves the element variable to the
 * level where it found one, so the message and the fix name that level.
 */
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataDictionary {
    using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Constraints;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
    using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
    using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
    using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
    using torneTec.SystemDesk.ValidationRulesBase;
    using System;
    
    /// <summary>
    /// Class implementing the checks of the validation rule ArrayDataConstrConsistency
    /// </summary>
    public  class ArrayDataConstrConsistency: ValidationRuleNormalBase
    {
        /// <see cref="ValidationRuleBase.Initialize(System.Type, ValidationRulesBase.IValidationRuleAttribute, int)" />
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex) {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Resources.ArrayDataConstrConsistencyDescription;
        }
    
        /// <see cref="ValidationRuleNormalBase.Execute(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement)" />
        public override ValidationRuleResult Execute(IBaseElement entity) {
            ValidationRuleResult result = new ValidationRuleResult();
    
            var adtArray = entity as IApplicationArrayDataType;
            if (adtArray != null) {
                // The null-conditional chains give null when the array has no SwDataDefProps or no
                // element, so such arrays pass the check without a message.
                var arrayDataConstrRef = adtArray.GetSwDataDefProps()?.DataConstrRef.Value;
                var arrayElementDataConstrRef = adtArray.Element.Value?.GetSwDataDefProps()?.DataConstrRef.Value;
                // A constraint on only one of the two levels is accepted; a message is raised only
                // when both levels are constrained.
                if (arrayDataConstrRef != null  && arrayElementDataConstrRef != null) {
                    result.AddMessage(SoftwareSystemsMessages.ArrayDataConstrConsistency(entity, arrayDataConstrRef, arrayElementDataConstrRef, adtArray.Element.Value), 
                    new ResultInfo(entity, this, new Solution(Resources.ArrayDataConstrConsistencySolution, () => {
                        // The fix re-reads the element when it runs and removes only the element's
                        // constraint, leaving the array's own constraint in place.
                        adtArray.Element.Value?.GetSwDataDefProps()?.DataConstrRef.Set(null);
                    })));
                }
            } else {
                // Every entity that is not an application array is cast directly, so an entity of
                // any third kind throws InvalidCastException here rather than passing.
                var idtArray = (IImplementationDataType)entity;
                // Implementation types of any category other than ARRAY return an empty result.
                if (idtArray.Category.Value != IdtCategoryStrings.Array) return result;
                var element = idtArray.GetArrayElement();
                if (element == null) return result;
                var arrayDataConstrRef = idtArray.GetSwDataDefProps()?.DataConstrRef.Value;
                // Passed by ref: if the constraint sits on a nested array element, element now
                // points to that nested element. Example: the array holds E1 (category ARRAY, no
                // constraint), whose element E2 has a constraint; the call returns E2's constraint
                // and leaves element set to E2.
                var arrayElementDataConstrRef = GetIdtElementDataConstr(ref element);
                if (arrayDataConstrRef != null && arrayElementDataConstrRef != null) {
                    result.AddMessage(SoftwareSystemsMessages.ArrayDataConstrConsistency(entity, arrayDataConstrRef, arrayElementDataConstrRef, element), 
                    new ResultInfo(entity, this, new Solution(Resources.ArrayDataConstrConsistencySolution, () => {
                        // Uses the possibly advanced element, so the constraint removed is the
                        // same one reported in the message.
                        element.GetSwDataDefProps()?.DataConstrRef.Set(null);
                    })));
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the first constraint found walking down the element chain, descending only
        /// through elements of category ARRAY that have an array element. It returns null when the
        /// chain ends without one. The ref parameter is left at the last element visited, and
        /// recursion depth equals the nesting depth.
        /// </summary>
        private IDataConstr GetIdtElementDataConstr(ref IImplementationDataTypeElement element) {
            var elementDataConstr = element.GetSwDataDefProps()?.DataConstrRef.Value;
            if (elementDataConstr != null) return elementDataConstr;
            if (element.Category.Value == IdtCategoryStrings.Array && element.GetArrayElement() != null) {
                element = element.GetArrayElement();
                return GetIdtElementDataConstr(ref element);
            }
            return null;
        }
    }
}
