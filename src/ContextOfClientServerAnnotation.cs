/*
 * Validates port prototypes whose interface is a client-server interface, and flags any such port
 * that still has sender-receiver, parameter, mode, trigger or NvData annotations. Ports with any
 * other interface pass without messages. A flagged port gets one message with a solution that
 * removes those five kinds of annotation while keeping the port.
 */
using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

using IBaseElement = torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement;


namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    public class ContextOfClientServerAnnotation : ValidationRuleNormalBase
    {
        public override void Initialize(
            Type type, 
            IValidationRuleAttribute ruleAttribute, 
            int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources.RuleDescriptionContextOfClientServerAnnotation;
        }

        /// <summary>
        /// Any entity that is not a port prototype throws an internal error instead of being
        /// skipped.
        /// </summary>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();

            if (entity is not IPortPrototype realEntity)
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            // Only client-server ports are checked, so the annotation kinds listed below are
            // allowed on ports of other interface types.
            if (realEntity.GetInterface() is not IClientServerInterface)
            {
                return result;
            }

            // A single non-empty collection is enough to raise the message, and only one message
            // is raised however many annotations there are.
            if (realEntity.SenderReceiverAnnotations.Count != 0 ||
                realEntity.ParameterPortAnnotations.Count != 0 ||
                realEntity.ModePortAnnotations.Count != 0 ||
                realEntity.TriggerPortAnnotations.Count != 0 ||
                realEntity.NvDataPortAnnotations.Count != 0)
            {
                // The lambda holds on to the port, so the fix runs only when the user applies the
                // solution, not while validating.
                result.AddMessage(SoftwareSystemsMessages.ContextOfClientServerAnnotationMessage(realEntity),
                    new ResultInfo(realEntity, this, new Solution(Resources.DeleteUnsupportedAnnotationsSolution,
                        () => DeleteUnsupportedAnnotations(realEntity))));
            }

            return result;
        }

        /// <summary>
        /// Clears all five unsupported annotation collections at once, including any that are
        /// already empty.
        /// </summary>
        private static void DeleteUnsupportedAnnotations(IPortPrototype port)
        {
            port.SenderReceiverAnnotations.Clear();
            port.ParameterPortAnnotations.Clear();
            port.ModePortAnnotations.Clear();
            port.TriggerPortAnnotations.Clear();
            port.NvDataPortAnnotations.Clear();
        }
    }
}
