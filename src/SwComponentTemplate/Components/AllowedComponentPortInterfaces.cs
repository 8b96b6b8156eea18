/*
 * Validates a single port prototype by running its own CheckThis consistency check and turning a
 * failed check into a rule message that carries the check's text. Failures raised as
 * Constr1200Exception are left out of this rule's output, and any entity that is not a port
 * prototype raises an internal error.
 */
using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.Exceptions;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Components
{
    public class AllowedComponentPortInterfaces : ValidationRuleNormalBase
    {

        /// <inheritdoc/>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, Int32 iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Resources.AllowedNvComponentPortInterfaces;
        }

        /// <inheritdoc/>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();
            IPortPrototype port = entity as IPortPrototype;
            if (port != null)
            {
                Execute(port, result);
                return result;
            }

            // An entity of an unsupported type is treated as an internal error rather than passing
            // with an empty result.
            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }

        private void Execute(IPortPrototype port, ValidationRuleResult ruleResult)
        {
            ElementCheckResult checkResult = port.CheckThis();
            // The check result is tested as a boolean; a failure whose exception is a
            // Constr1200Exception is ignored here, while any other failure is reported with the
            // check's own message text.
            if (!checkResult && !(checkResult.Exception is Constr1200Exception))
            {
                ruleResult.AddMessage(SoftwareSystemsMessages.AllowedNvComponentPortInterfacesMessage(port, checkResult.MessageText),
                    new ResultInfo(port, this));
            }
        }
    }
}
