/*
 * Reports trigger receiver ports in a composition that are connected more than once. Execute walks
 * the composition's connectors and finds each connector's logical receiver port and its instance
 * id on that side. TryAddPortToSet counts occurrences per id, so each over-connected port yields
 * one message. When the composition is the flat view of the ECU configuration in context, the
 * message also carries three original parameters looked up from that configuration.
 */
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using System;
using System.Collections.Generic;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition
{
    /// <summary>
    /// Class representing the rule SingleTriggerConnection.
    /// </summary>
    public class SingleTriggerConnection : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initializes the rule.
        /// </summary>
        /// <param name="type">Type of the enclosing class.</param>
        /// <param name="ruleAttribute">Validation rule metadata.</param>
        /// <param name="iIndex">Rule index.</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Properties.Resources2.SingleTriggerConnection;
        }

        /// <summary>
        /// Executes the rule.
        /// </summary>
        /// <param name="entity">The entity to be validated.</param>
        /// <returns>The result of the rule execution.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            // Create result object.
            ValidationRuleResult result = new ValidationRuleResult();

            // Try to cast the entity to the type specified by the rule's scope.
            ICompositionSwComponentType castedEntity = entity as ICompositionSwComponentType;
            if (castedEntity == null)
            {
                Exception e = new ValidationRulesInternalErrorException(
                    Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);

                throw e;
            }

            // Continue with Execute overload taking the casted entity.
            Execute(castedEntity, result);

            return result;
        }

        private void Execute(ICompositionSwComponentType comp, ValidationRuleResult ruleResult)
        {
            // Maps a receiver port instance id to whether it has already been reported, shared by
            // all connectors of this composition.
            var portIdSet = new Dictionary<string, bool>();
            var ecu = ValidationManager.ContextEcuConfiguration;
            // The flat-view message is possible only when an ECU configuration is in context and
            // its flat-view type is this exact composition.
            bool isEcuFlatView = ecu != null && ecu.GetEcuFlatViewType() == comp;

            foreach (var connector in comp.Connectors)
            {
                var logRPort = connector.GetLogicalReceiverPort();
                // isLeft picks the side whose instance id and component prototype belong to the
                // receiver; otherwise the right side is used.
                bool isLeft = logRPort == connector.GetLeftPortPrototype();
                // A delegation connector whose receiver is a P or PR port on its left side is
                // skipped and not counted.
                if (connector is IDelegationSwConnector && (logRPort is IPPortPrototype || logRPort is IPRPortPrototype) && isLeft)
                {
                    continue;
                }

                if (TryAddPortToSet(portIdSet, logRPort, isLeft ? connector.GetLeftPortInstanceId() : connector.GetRightPortInstanceId()))
                {
                    var childCompProto = isLeft ? connector.GetLeftComponentPrototype() : connector.GetRightComponentPrototype();
                    InstanceRefTuple origNames;
                    // The assignment in this condition runs only in flat view; a null child
                    // prototype switches to the delegation-port lookup, and a null lookup result
                    // falls back to the plain message.
                    if (isEcuFlatView && ((origNames = childCompProto != null ? ecu.GetOriginalPortMsgParams(childCompProto, logRPort) : ecu.GetOriginalDelegationPortMsgParams(logRPort)) != null))
                    {
                        ruleResult.AddMessage(Messages.SoftwareSystemsMessages.SingleTriggerConnectionMessage2(comp, (IIdentifiable)childCompProto ?? comp, logRPort, origNames.Item1, origNames.Item2, origNames.Item3), new ResultInfo(comp, this));
                        continue;
                    }

                    // With no child prototype the composition itself is named in its place.
                    ruleResult.AddMessage(Messages.SoftwareSystemsMessages.SingleTriggerConnectionMessage(comp, (IIdentifiable)childCompProto ?? comp, logRPort), new ResultInfo(comp, this));
                }
            }
        }

        private static bool TryAddPortToSet(Dictionary<string, bool> set, IPortPrototype port, string portId)
        {
            // Null ports, null ids and ports whose interface is not a trigger interface are never
            // recorded or reported.
            if (port == null || portId == null || !(port.GetInterface() is ITriggerInterface))
            {
                return false;
            }

            bool alreadyExistedAsReceiver;
            // Example for one id connected three times: the calls return false (stored false),
            // true (set to true), then false, so the port is reported once.
            if (set.TryGetValue(portId, out alreadyExistedAsReceiver))
            {
                set[portId] = true;
                return !alreadyExistedAsReceiver;
            }
            
            // A first sighting records the id without reporting it.
            set[portId] = false;
            return false;
        }
    }
}
