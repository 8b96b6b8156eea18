/*
 * Reports an assembly connector when at least one of its ends uses a service interface and at
 * least one end's component type is an NV block component. Both ends, their component types, ports
 * and interfaces must resolve; otherwise nothing is checked. When validation runs with an ECU
 * configuration whose flat view owns the connector, the finding names the original ports mapped
 * back from that view and is attached to the configuration. Otherwise it is reported on the
 * connector.
 */
using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Components
{
    public class NoServicePortOnNvComponent : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources.NoServicePortOnNvComponent;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var ruleResult = new ValidationRuleResult();
            if (entity is IAssemblySwConnector connector)
            {
                Execute(connector, ruleResult);
                return ruleResult;
            }
            // Only assembly connectors are valid inputs. Other entity types signal an internal
            // error.
            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }

        private void Execute(IAssemblySwConnector connector, ValidationRuleResult ruleResult)
        {
            // Any unresolved reference on either end leaves the connector incomplete, so it is
            // skipped without a message rather than reported.
            if (connector.ProviderIref.Value == null ||
                connector.RequesterIref.Value == null ||
                connector.ProviderIref.Value.ContextComponentRef.Value == null ||
                connector.RequesterIref.Value.ContextComponentRef.Value == null ||
                connector.RequesterIref.Value.ContextComponentRef.Value.TypeTref.Value == null ||
                connector.ProviderIref.Value.ContextComponentRef.Value.TypeTref.Value == null ||
                connector.ProviderIref.Value.TargetPPortRef.Value == null ||
                connector.RequesterIref.Value.TargetRPortRef.Value == null)
            {
                return;
            }

            IPortInterface providerInterface = connector.ProviderIref.Value.TargetPPortRef.Value.GetInterface();
            IPortInterface requesterInterface = connector.RequesterIref.Value.TargetRPortRef.Value.GetInterface();

            if (providerInterface == null || requesterInterface == null)
            {
                return;
            }

            // A missing IsService value and a false value both count as non-service, so the rule
            // continues only if either interface is a service.
            if (providerInterface.IsService.Value?.CalculatedValue() != true &&
                requesterInterface.IsService.Value?.CalculatedValue() != true)
            {
                return;
            }

            // The service and NV block conditions are independent. For example, a service
            // interface on the provider and an NV block component on the requester side still
            // qualify.
            if (!(connector.RequesterIref.Value.ContextComponentRef.Value.TypeTref.Value is INvBlockSwComponentType) &&
               !(connector.ProviderIref.Value.ContextComponentRef.Value.TypeTref.Value is INvBlockSwComponentType))
            {
                return;
            }

            IEcuConfiguration configuration = ValidationManager.ContextEcuConfiguration;
            // When a configuration context exists and its flat view type owns this connector, each
            // end is mapped back to its original port parameters through GetOriginalPortMsgParams.
            if (configuration != null && configuration.GetEcuFlatViewType() == connector.Owner)
            {
                InstanceRefTuple sourcePortInfo = configuration.GetOriginalPortMsgParams(connector.GetLeftComponentPrototype(), connector.GetLeftPortPrototype());
                InstanceRefTuple destinationPortInfo = configuration.GetOriginalPortMsgParams(connector.GetRightComponentPrototype(), connector.GetRightPortPrototype());

                // Both ends must map back. If either lookup returns null, control falls through to
                // the plain connector message below.
                if (sourcePortInfo != null && destinationPortInfo != null)
                {
                    ruleResult.AddMessage(SoftwareSystemsMessages.NoServicePortOnNvComponentMessage2(configuration, connector, sourcePortInfo.Item1, sourcePortInfo.Item2, sourcePortInfo.Item3, destinationPortInfo.Item1, destinationPortInfo.Item2, destinationPortInfo.Item3),
                                          new ResultInfo(configuration, this));
                    return;
                }
            }

            // Default report, which names the connector's owner, both ports and both interfaces
            // and is attached to the connector itself.
            ruleResult.AddMessage(SoftwareSystemsMessages.NoServicePortOnNvComponentMessage(connector.Owner, connector.ProviderIref.Value.TargetPPortRef.Value, providerInterface, connector.RequesterIref.Value.TargetRPortRef.Value, requesterInterface),
                      new ResultInfo(connector, this));
        }
    }
}
