using System;
using System.Collections.Generic;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;

#pragma warning disable

#pragma warning restore

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.PortInterface
{
    /// <summary>
    /// Class DataInterfaceMappingConsistency which implements data interface mapping consistency rule
    /// </summary>
    /// <superClass><see cref="ValidationRuleNormalBase"/></superClass>
    public class DataInterfaceMappingConsistency : ValidationRuleNormalBase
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

            RuleDescription = torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties.Resources2.DataInterfaceMappingConsistency;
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
            // A direct cast, so an entity that is not an IPortInterfaceMapping throws
            // InvalidCastException instead of producing an empty result.
            IPortInterfaceMapping casted = (IPortInterfaceMapping)entity;

            IEcuConfiguration ecuConfiguration = this.ValidationManager.ContextEcuConfiguration;
            // With no ECU configuration in context the set stays null, so the check below skips
            // only a mapping whose Owner is also null.
            IPortInterfaceMappingSet portInterfaceMappingSet = ecuConfiguration == null ? null : ecuConfiguration.PortInterfaceMappingSetRef.Value;

            if (portInterfaceMappingSet == casted.Owner)
            {
                // When the context menu is opened on an ECUC container then the validation checks
                // all available mappings differently. An error is only reported here if the current
                // mapping is a standalone mapping.
                return result;
            }

            Execute(casted, result);

            return result;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Executes the rule for the given object.
        /// </summary>
        /// <param name="casted">Already casted entity</param>
        /// <param name="ruleResult">Rule result object</param>
        /// <include file='..\Documentation\Help_ValidationRules\dox_ValidationRules.xml' path='//method[@name="Execute_Casted"]/*' />
        private void Execute(IPortInterfaceMapping casted, ValidationRuleResult ruleResult)
        {
            List<RawMessage> results = new List<RawMessage>();

            // CheckStandaloneConsistency fills the list. An empty list adds no message, and every
            // message it returns is attached to this mapping.
            casted.CheckStandaloneConsistency(results);

            foreach (RawMessage result in results)
            {
                ruleResult.AddMessage(result, new ResultInfo(casted, this));
            }
        }
        #endregion
    }
}
