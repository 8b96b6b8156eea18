/*
 * Turns the com spec problems that a port prototype finds in itself into validation messages, each
 * offering an automatic cleanup. Execute accepts only a port prototype, and ReportInvalidComSpecs
 * has the port fill a list of raw messages, then wraps each one in a result entry tied to the
 * port.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;
using System.Collections.Generic;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    public class ValidationRuleComSpecRelationship : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Properties.Resources.RuleDescriptionComSpecRelationship;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            IPortPrototype port = entity as IPortPrototype;
            if( port == null)
            {
                throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            ValidationRuleResult ruleResult = new ValidationRuleResult();

            ReportInvalidComSpecs(port, ruleResult);

            return ruleResult;
        }

        /// <summary>
        /// For a given port prototype instance, test all associated communication
        /// interface elements and communication specs.
        /// </summary>
        private void ReportInvalidComSpecs(IPortPrototype port, ValidationRuleResult ruleResult)
        {
            List<Core.RawMessage> messages = new List<Core.RawMessage>();
            // The port appends its findings to the list; if it adds none, the result stays empty.
            port.ContainsInvalidComSpecs(messages);
            foreach (Core.RawMessage rm in messages)
            {
                // Every message gets its own Solution, but each lambda captures the same port and
                // calls TryCleanupComSpecs on the whole port, so applying any one of them acts on
                // all the port's com specs, not only on the reported one.
                ruleResult.AddMessage(rm, new ResultInfo(port, this, new Solution(Properties.Resources.SolutionPerformComSpecCleanupForThisPort, () => { port.TryCleanupComSpecs(); })));
            }
        }
    }
}
