/*
 * Checks that a variation point proxy with a value access uses a classic implementation data type
 * whose resolved category is exactly "VALUE". Proxies without a value access are not checked.
 * Proxies whose classic implementation data type cannot be obtained are also not checked. Any
 * entity other than a variation point proxy is treated as an internal error.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Types;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.VariantHandling;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior
{
    /// <summary>
    /// Rule to check the category of the Classic Implementation Data Type of a Variation Point Proxy
    /// </summary>
    public class VariationPointProxyDataType : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initializes the validation rule
        /// </summary>
        /// <param name="type">the type being validated</param>
        /// <param name="ruleAttribute">the rule attribute</param>
        /// <param name="iIndex">the unique index</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Resources.RuleDescriptionVariationPointProxyDataType;
        }

        /// <summary>
        /// Executes the rule
        /// </summary>
        /// <param name="entity">the entity being validated</param>
        /// <returns>the result of the validation</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var ruleResult = new ValidationRuleResult();

            IVariationPointProxy proxy = entity as IVariationPointProxy;
            if (proxy != null)
            {
                // Only proxies with a value access are checked, so an empty value access passes.
                if (proxy.ValueAccess.Value != null)
                {
                    // A null content means no classic implementation data type was found, and the
                    // proxy passes without a message.
                    IImplementationDataTypeContent content = proxy.GetClassicImplementationDataType();

                    if (content != null)
                    {
                        // The reference is resolved first, and the category of the resolved
                        // element is checked. The comparison is case-sensitive: "Value" fails.
                        // Because the literal is the receiver, a null category also fails instead
                        // of throwing, and yields one message on the proxy.
                        if (!"VALUE".Equals(content.ResolveReference().Category.Value))
                        {
                            ruleResult.AddMessage(SoftwareSystemsMessages.WrongVariationPointProxyDataTypeMessage(proxy), new ResultInfo(proxy, this));
                        }
                    }
                }

                return ruleResult;
            }
            // Reached only when the entity is not a variation point proxy.
            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }
    }
}
