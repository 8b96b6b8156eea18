using System;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.PortInterface;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.PortInterface
{
    /// <summary>
    /// Class NoAdaptiveInterfacesInEcuConfigurationRule which implements the rule for checking NoAdaptiveInterfacesInEcuConfigurationRule
    /// </summary>
    /// <superClass><see cref="ValidationRuleNormalBase"/></superClass>
    public class NoAdaptiveInterfacesInEcuConfiguration : ValidationRuleNormalBase
    {
        #region Public methods

        /// <summary>
        /// Initialize rule
        /// </summary>
        /// <param name="type">Type of menu object for rule targets</param>
        /// <param name="ruleAttribute">Rule attribute from rule module or rule set</param>
        /// <param name="iIndex">Rule index according to 'ValidationRuleInfoResult' from 'OnValidationRuleList' method</param>
        /// <include file='..\Documentation\dox_ValidationRules.xml' path='//method[@name="Initialize"]/*' />
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            RuleDescription = torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties.Resources.NoAdaptiveInterfacesInEcuConfigurationDescription;
        }

        /// <summary>
        /// Execute rule
        /// </summary>
        /// <param name="entity">Target object of the rule</param>
        /// <returns>Validation result of running the rule</returns>
        /// <include file='..\Documentation\dox_ValidationRules.xml' path='//method[@name="Execute_Entity"]/*' />
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();
            // The rule applies only when validating inside an ECU configuration. Ports owned by
            // adaptive application software component types are never reported.
            if ((ValidationManager.ContextEcuConfiguration == null) || (entity.Owner is torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.ApplicationStructure.IAdaptiveApplicationSwComponentType))
            {
                return result;
            }

            // The entity must be an IPortPrototype or the cast throws. If GetInterface returns
            // null, both type tests below are false and nothing is reported.
            torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface.IPortInterface portInterface = ((IPortPrototype)entity).GetInterface();
            // Only persistency and service interfaces are reported in an ECU configuration. Every
            // other interface kind passes.
            if ((portInterface is IPersistencyInterface) || (portInterface is IServiceInterface))
            {
                result.AddMessage(torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages.SoftwareSystemsMessages.NoAdaptiveInterfacesInEcuConfigurationMessage(ValidationManager.ContextEcuConfiguration, entity, portInterface), new ResultInfo(entity, this));
            }

            return result;
        }

        #endregion
    }
}
