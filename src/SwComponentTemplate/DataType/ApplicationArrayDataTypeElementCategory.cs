/*
 * Validates an application array data type by checking that its element's category matches the
 * category of the type that element refers to. It also offers a fix that copies the referenced
 * category onto the element. The public Execute rejects any entity that is not an
 * IApplicationArrayDataType and passes the rest to the private Execute, which adds at most one
 * message to the result.
 */
using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

#nullable enable

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType
{
    /// <summary>
    /// Implementation of rule R366 ApplicationArrayDataypeElementCategory.
    /// </summary>
    public class ApplicationArrayDataTypeElementCategory : ValidationRuleNormalBase
    {
        /// <summary>
        /// Specialized implementation of <see cref="Initialize(System.Type,IValidationRuleAttribute,int)"/>.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="ruleAttribute"></param>
        /// <param name="iIndex"></param>
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            // The description comes from Resources2, while the wrong-type exception text below
            // comes from Resources.
            RuleDescription =
                Resources2.ApplicationArrayDataTypeElementCategoryDescription;
        }

        /// <summary>
        /// Specialized implementation of <see cref="Execute(IBaseElement)"/>.
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult ruleResult = new();
            // The pattern binds casted only when the cast yields a non-null value, so a null
            // entity also takes the throwing branch.
            if (entity as IApplicationArrayDataType is { } casted)
            {
                Execute(casted, ruleResult);
            }
            else
            {
                // Any other entity type is treated as an internal error rather than a validation
                // finding, and no result is returned.
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            // The result stays empty when the categories match or either side is missing.
            return ruleResult;
        }

        /// <summary>
        /// Specific implementation of <see cref="Execute(IBaseElement)"/>.
        /// </summary>
        /// <param name="casted">Casted element.
        /// </param>
        /// <param name="ruleResult"></param>
        private void Execute(IApplicationArrayDataType casted, ValidationRuleResult ruleResult)
        {
            // A message is raised only when the element and its referenced type both exist and
            // their category strings differ under invariant-culture comparison. For example,
            // element category VALUE against referenced category STRUCTURE compares nonzero. If
            // exactly one category is null, the compare is also nonzero and the rule fires.
            if (casted.Element.Value != null && 
                casted.ElementTypeTRef is not null &&
                string.Compare(casted.Element.Value.Category.Value, casted.ElementTypeTRef.Category.Value, StringComparison.InvariantCulture) != 0)
            {
                // create a solution
                Solution solution = new (Resources.SolutionTextR366, 
                    delegate()
                    {
                        // The delegate is not invoked here, so it re-checks the element and the
                        // referenced category before writing. A null referenced category leaves
                        // the element untouched.
                        if (casted.Element.Value != null && casted.ElementTypeTRef.Category.Value != null)
                        {
                            // Copying the referenced category onto the element makes the two
                            // compare equal on the next run.
                            casted.Element.Value.Category.Set(casted.ElementTypeTRef.Category.Value);
                        }
                    });

                //create and add the message to ruleResult with the created solutions
                ruleResult.AddMessage(SoftwareSystemsMessages.ApplicationArrayDataypeElementCategoryMessage(casted,casted.Element.Value.Category.Value, casted.ElementTypeTRef.Category.Value), new ResultInfo(casted, this, solution));
            }
        }
    }
}
