/*
 * Requires an array size on the value container of an application rule-based value specification
 * whose category is one of a fixed set of curve, map, axis, block and array categories. Execute
 * reports a single message when the container exists, the category matches and SwArraysize is
 * unset. Otherwise it returns an empty result, and for other entity types it throws.
 */
using System;
using System.Linq;

using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// Validation rule of <see cref="ISwValueContDefinitionForApplicationRuleBasedValueSpecification">SwValueContDefinitionForApplicationRuleBasedValueSpecification</see>.
    /// </summary>
    public class SwValueContDefinitionForApplicationRuleBasedValueSpecificationRequired : ValidationRuleNormalBase
    {
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources.RuleDescriptionSwValueContDefinitionForApplicationRuleBasedValueSpecificationRequired;
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult validationRuleResult = new ValidationRuleResult();

            // A null here, from a null or differently typed entity, leads to the exception at the
            // end.
            IApplicationRuleBasedValueSpecification realEntity = entity as IApplicationRuleBasedValueSpecification;
            if (realEntity != null)
            {
                //These categories require a SwArraysize
                if (realEntity.SwValueCont.Value != null
                    && new string[] { "CURVE", "MAP", "COM_AXIS", "RES_AXIS", "CURVE_AXIS", "VAL_BLK", "ARRAY" }.Any(x => x.Equals(realEntity.Category.Value, StringComparison.InvariantCultureIgnoreCase)))
                {
                    // Categories match ignoring case with invariant culture, so "map" counts as
                    // MAP, while a null category never matches. A missing container is not
                    // reported; only a present container without a size is, for example category
                    // CURVE with a container but no SwArraysize.
                    if (realEntity.SwValueCont.Value.SwArraysize.Value == null)
                    {
                        validationRuleResult.AddMessage(SoftwareSystemsMessages.SwValueContDefinitionForApplicationRuleBasedValueSpecificationRequiredMessage(realEntity), new ResultInfo(realEntity, this));
                    }
                }
                // Returned empty for other categories, a missing container, or a size that is
                // already set.
                return validationRuleResult;
            }
            // Reached only when the entity is not an application rule-based value specification.
            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }
    }
}
