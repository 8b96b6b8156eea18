/*
 * Flags client/server ports in a composition that are connected more than once. Execute walks
 * every connector: assembly and delegation connectors add to one count keyed by component
 * prototype and then port, while pass-through connectors add to a separate count keyed by port
 * alone. Both use the IncCount helpers on SingleModeReceiverInterfaceConnection. Any count above
 * one then becomes a result message. When the composition is the flat view of the context ECU
 * configuration, the message is reported against that configuration, using the original port
 * details where they can be found.
 */
using System.Collections.Generic;

using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition
{
    /// <summary>
    /// Validation rule checking that client/server ports are connected only once.
    /// </summary>
    public class SingleClientInterfaceConnection : ValidationRuleNormalBase
    {
        /// <inheritdoc/>
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            // The description is set after the base initialization, so the base call cannot
            // overwrite it.
            RuleDescription = Resources.SingleClientInterfaceConnection;
        }

        /// <inheritdoc/>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();
            var comp = entity as ICompositionSwComponentType;
            if (comp != null)
            {
                Execute(comp, result);
                return result;
            }

            // Any entity other than a composition is an internal error and throws, rather than
            // returning an empty result.
            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }

        private void Execute(ICompositionSwComponentType comp, ValidationRuleResult ruleResult)
        {
            // Assembly and delegation connectors share this map. A requester port reached by one
            // assembly connector and one delegation connector therefore counts 2 and is reported.
            var assemblyCount = new Dictionary<ISwComponentPrototype, IDictionary<IPortPrototype, int>>();
            var passThroughCount = new Dictionary<IPortPrototype, int>();

            foreach (var conn in comp.Connectors)
            {
                var a = conn as IAssemblySwConnector;
                if (a != null)
                {
                    TestAssemblyConnector(a, assemblyCount);
                    // Assembly connectors skip the remaining type tests.
                    continue;
                }
                var d = conn as IDelegationSwConnector;
                if (d != null)
                {
                    TestDelegationConnector(d, assemblyCount);
                }
                var pt = conn as IPassThroughSwConnector;
                if (pt != null)
                {
                    TestPassThroughConnector(pt, passThroughCount);
                }
            }
            var ecuConfig = ValidationManager.ContextEcuConfiguration;
            // This is true only when a context ECU configuration exists and its flat view type
            // equals this composition.
            var singleThrough = ecuConfig != null && ecuConfig.GetEcuFlatViewType() == comp;
            foreach (var kvp in assemblyCount)
            {
                foreach (var kvp2 in kvp.Value)
                {
                    // A count of 1 is the allowed single connection. A count of 2 or more gives
                    // exactly one message for that component and port pair.
                    if (kvp2.Value > 1)
                    {
                        if (singleThrough)
                        {
                            var paramsTuple = ecuConfig.GetOriginalPortMsgParams(kvp.Key, kvp2.Key);
                            // With no original port details available, control falls through to
                            // the generic composition message below.
                            if (paramsTuple != null)
                            {
                                ruleResult.AddMessage(
                                    SoftwareSystemsMessages.SingleClientInterfaceConnectionMessage2(
                                        ecuConfig, 
                                        kvp.Key, 
                                        kvp2.Key, 
                                        paramsTuple.Item1, 
                                        paramsTuple.Item2, 
                                        paramsTuple.Item3), 
                                    new ResultInfo(ecuConfig, this));
                                // This skips the generic message, so each duplicate is reported
                                // only once.
                                continue;
                            }
                        }
                        ruleResult.AddMessage(SoftwareSystemsMessages.SingleClientInterfaceConnectionMessage(comp, kvp.Key, kvp2.Key), new ResultInfo(comp, this));
                    }
                }
            }
            
            // Pass-through duplicates are counted per port only, without the component prototype.
            foreach (var kvp2 in passThroughCount)
            {
                if (kvp2.Value > 1)
                {
                    ruleResult.AddMessage(SoftwareSystemsMessages.SingleClientInterfaceConnectionMessage3(comp, kvp2.Key), new ResultInfo(comp, this));
                }
            }
        }

        private void TestPassThroughConnector(IPassThroughSwConnector d, Dictionary<IPortPrototype, int> passThroughCount)
        {
            // Connectors that fail the basic property check are not counted at all.
            if (!d.CheckThisBasicProperties())
            {
                return;
            }
            var leftPort = d.GetLeftPortPrototype();
            var rightPort = d.GetRightPortPrototype();
            // Each end is tested on its own, so one connector whose two ends are both
            // client/server provider ports adds to two entries.
            if (leftPort is IPPortPrototype && leftPort.GetInterface() is IClientServerInterface)
            {
                SingleModeReceiverInterfaceConnection.IncCount(passThroughCount, leftPort);
            }
            if (rightPort is IPPortPrototype && rightPort.GetInterface() is IClientServerInterface)
            {
                SingleModeReceiverInterfaceConnection.IncCount(passThroughCount, rightPort);
            }
        }

        private void TestDelegationConnector(IDelegationSwConnector d, IDictionary<ISwComponentPrototype, IDictionary<IPortPrototype, int>> delegationCount)
        {
            if (!d.CheckThisBasicProperties())
            {
                return;
            }
            var port = d.InnerPortIref.Value.GetPortPrototype();
            // Only the inner requester port of a delegation is counted, keyed by its inner
            // component prototype, in the same map as the assembly counts.
            if (port is IRPortPrototype && port.GetInterface() is IClientServerInterface)
            {
                SingleModeReceiverInterfaceConnection.IncCount(delegationCount, d.InnerPortIref.Value.GetComponentPrototype(), port);
            }
        }

        private void TestAssemblyConnector(IAssemblySwConnector a, IDictionary<ISwComponentPrototype, IDictionary<IPortPrototype, int>> assemblyCount)
        {
            if (!a.CheckThisBasicProperties())
            {
                return;
            }
            var port = a.RequesterIref.Value.GetPortPrototype();
            // Only the requester side of an assembly connector is counted. A provider port can
            // therefore be connected to many requesters without a message.
            if (!(port.GetInterface() is IClientServerInterface))
            {
                return;
            }
            SingleModeReceiverInterfaceConnection.IncCount(assemblyCount, a.RequesterIref.Value.GetComponentPrototype(), port);
        }
    }
}
