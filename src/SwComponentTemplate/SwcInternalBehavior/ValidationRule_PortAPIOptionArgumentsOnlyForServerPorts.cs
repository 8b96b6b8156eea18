/*
 * Reports port API options that carry port argument values while their port is not a provided port
 * typed by a client-server interface. Execute checks for arguments first and only then asks
 * IsServerPort. The message names the referenced port, or a fixed fallback text if no name is
 * available. The attached solution clears all argument values of the option.
 */
using System;
using System.Linq;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior
{
    public class PortAPIOptionArgumentsOnlyForServerPorts
        : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Properties.Resources.RuleDescriptionPortAPIOptionArgumentsOnlyForServerPorts;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();

            if (!(entity is IPortAPIOption portApiOption))
            {
                throw new ValidationRulesInternalErrorException(
                    Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }
            
            // An option without argument values is never reported, whatever its port.
            if (portApiOption.PortArgValues.Any() && !IsServerPort(portApiOption.PortRef.Value))
            {
                string portReferenceNameForMessage;

                // The fallback text is used when the reference is empty, when the referred
                // element's name cannot be read, or when that name is blank or whitespace.
                if (portApiOption.PortRef.Value == null ||
                    !portApiOption.TryGetReferredElement(out portReferenceNameForMessage) ||
                    string.IsNullOrWhiteSpace(portReferenceNameForMessage))
                {
                    portReferenceNameForMessage = "No PortRef";
                }

                // When applied, the solution clears the option's PortArgValues, which removes the
                // condition that raised this message.
                result.AddMessage(
                    SoftwareSystemsMessages.PortAPIOptionArgumentsOnlyForServerPortsMessage(
                        portApiOption,
                        portReferenceNameForMessage),
                    new ResultInfo(portApiOption, this,
                        new Solution(Properties.Resources.SolutionDeleteAllArguments,
                            () => portApiOption.PortArgValues.Clear())));
            }

            return result;
        }

        private static bool IsServerPort(IPortPrototype port)
        {
            // A missing port, or a port whose interface cannot be resolved, counts as not a server
            // port, so an option with arguments on such a port is reported.
            if (port == null)
            {
                return false;
            }

            var portInterface = port.GetInterface();

            if (portInterface == null)
            {
                return false;
            }

            // Both conditions must hold. A required port with a client-server interface, or a
            // provided port with a sender-receiver interface, is not a server port.
            return port is IAbstractProvidedPortPrototype &&
                   portInterface is IClientServerInterface;
        }
    }
}
