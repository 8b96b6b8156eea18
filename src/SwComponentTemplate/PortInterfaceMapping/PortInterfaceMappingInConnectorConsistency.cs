using System;
using System.Collections.Generic;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;

#pragma warning disable

#pragma warning restore

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.PortInterfaceMapping
{
    /// <summary>
    /// Class PortInterfaceMappingInConnectorConsistency which implements the rule for checking PortInterfaceMapping in connector consistency.
    /// </summary>
    /// <superClass><see cref="ValidationRuleNormalBase"/></superClass>
    public class PortInterfaceMappingInConnectorConsistency : ValidationRuleNormalBase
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

            RuleDescription = torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties.Resources.PortInterfaceMappingInConnectorConsistencyMapping;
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

            // The rule must only run on ISwConnector entities, because any other type makes this
            // cast throw.
            ISwConnector connector = (ISwConnector)entity;
            // There is nothing to check without a mapping or when either end lacks a port or an
            // interface. `?.` covers a missing port.
            if ((connector.MappingRef.Value == null) ||
                (connector.GetLeftPortPrototype()?.GetInterface() == null) ||
                (connector.GetRightPortPrototype()?.GetInterface() == null))
            {
                return result;
            }

            List<RawMessage> nestedMessages = new List<RawMessage>();
            // The details collected in nestedMessages are only reported when the mapping declares
            // itself inconsistent. Anything collected on success is not reported.
            if (!connector.MappingRef.Value.CheckConsistencyWithConnector(nestedMessages, connector))
            {
                // All details become children of one message per connector.
                RawMessage resultMessage = torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages.SoftwareSystemsMessages.MappingInvalidInConnector(connector, connector.MappingRef.Value);
                foreach (RawMessage message in nestedMessages)
                {
                    resultMessage.AddChild(message);
                }
                result.AddMessage(resultMessage,
                    new ResultInfo(connector, this));
            }

            return result;
        }

        #endregion
    }
}
