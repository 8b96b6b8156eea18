/*
 * Applies the same exclusivity check to implementation data type elements. Any SwDataDefProps
 * variant that sets more than one of the base type reference, pointer target properties and
 * implementation data type reference produces a message on the element. Initialize prepares the
 * base class and the description before Execute runs. Execute reports once for each offending
 * variant and throws for any entity that is not an element. The message comes from the same
 * factory the data-type check uses, here given the element.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// The rule 'ExclusiveUsageOfBaseTypeSwPointerTargetPropsImplementationDataTypeWithinImplementationDataTypeElement' implements the checks defined by [SWS_INTRTE_00110].
    /// </summary>
    /// <remarks>
    /// The rule 'ExclusiveUsageOfBaseTypeSwPointerTargetPropsImplementationDataTypeWithinImplementationDataTypeElement' is to be used to evaluate torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes.IImplementationDataTypeElement objects.
    /// </remarks>
    public class ExclusiveUsageOfBaseTypeSwPointerTargetPropsImplementationDataTypeWithinImplementationDataTypeElement
        :
        ValidationRuleNormalBase
    {
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            RuleDescription = Properties.Resources.RuleDescriptionExclusiveUsageOfBaseTypeSwPointerTargetPropsImplementationDataTypeWithinImplementationDataElementType;
        }

        /// <summary>
        /// Executes the rule.
        /// </summary>
        /// <param name="entity">The entity to evaluate.</param>
        /// <returns>The result of evaluating the rule.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult retVal = new ValidationRuleResult();
            IImplementationDataTypeElement element = entity as IImplementationDataTypeElement;
            if (element != null)
            {
                // Elements without SwDataDefProps yield an empty result rather than an error.
                if (element.SwDataDefProps.Value != null)
                {
                    foreach (var item in element.SwDataDefProps.Value.SwDataDefPropsVariants)
                    {
                        if (item.BaseTypeRef.Value != null || item.SwPointerTargetProps.Value != null || item.ImplementationDataTypeRef.Value != null)
                        {
                            // Counts the set references. A sum of 1 passes, while
                            // ImplementationDataTypeRef together with SwPointerTargetProps gives 2
                            // and is reported.
                            if ((item.BaseTypeRef.Value != null ? 1 : 0) + (item.SwPointerTargetProps.Value != null ? 1 : 0) + (item.ImplementationDataTypeRef.Value != null ? 1 : 0) > 1)
                            {
                                // The message is raised once for each failing variant, so several
                                // failing variants give several messages for the same element.
                                retVal.AddMessage(Messages.SoftwareSystemsMessages.ExclusiveUsageOfbaseTypeSwPointerTargetPropsImplementationDataTypeWithinImplementationDataTypeMessage(element), new ResultInfo(element, this));
                            }
                        }
                    }
                }
                return retVal;
            }
            // Thrown when the rule is applied to something that is not an implementation data type
            // element.
            throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }
    }
}
