using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// Checks if a <see cref="IWaitPoint"/> uses a Data Received Event which references a Data Element of a <see cref="INvDataInterface"/>
    /// </summary>
    public class DataReceivedEventReferencedByWaitPointShallNotUseNvDataInterface : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initialize the validation rule
        /// </summary>
        /// <param name="type">The type of entity</param>
        /// <param name="ruleAttribute">The rule attribute</param>
        /// <param name="iIndex">Can be used for bookmark</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Resources.RuleDescWaitPointRteEventNoDataElement;
        }

        /// <summary>
        /// Executes the validation rule.
        /// </summary>
        /// <param name="entity">The entity to analyze.</param>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var ruleResult = new ValidationRuleResult();
            // Any entity other than a wait point is an internal error, not a validation finding.
            if (!(entity is IWaitPoint realEntity))
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }
            // Wait points with no trigger, or triggered by another event kind, pass.
            if (!(realEntity.TriggerRef.Value is IDataReceivedEvent dataReceivedEvent))
            {
                return ruleResult;
            }
            var rVariableInAtomicSwcInstanceRef = dataReceivedEvent.DataIref.Value;
            // A missing instance reference or an unresolved context port means there is nothing to
            // check, so the wait point passes without a message.
            if (rVariableInAtomicSwcInstanceRef?.ContextRPortRef.Value == null)
            {
                return ruleResult;
            }
            // Only a port whose interface is an INvDataInterface produces a finding, and the
            // message is attached to the wait point, not to the event.
            if (rVariableInAtomicSwcInstanceRef.ContextRPortRef.ValueAs<IPortPrototype>().GetInterface() is INvDataInterface)
            {
                ruleResult.AddMessage(SoftwareSystemsMessages.WaitPointDataReceivedEventNoDataElementMessage(realEntity, dataReceivedEvent), new ResultInfo(realEntity, this));
            }
            return ruleResult;
        }
    }
}
