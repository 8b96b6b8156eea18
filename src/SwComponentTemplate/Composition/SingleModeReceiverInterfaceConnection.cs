/*
 * Checks a composition for mode switch ports that are reached by more than one connector, and
 * reports each such port once. Execute walks the composition's connectors a single time and hands
 * assembly, delegation and pass-through connectors to helpers, which fill four counting
 * dictionaries through IncCount. It then scans each dictionary and adds a message for every port
 * whose count is above one. If the context ECU configuration's flat view type is this composition
 * and it supplies original port parameters, a detailed message is built; otherwise a plain message
 * naming the composition is used.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptiveApplication.ServiceInstances;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System.Collections.Generic;
using System.Linq;
using IModeRequestPort = torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.IRPortPrototype;
using IModeProvidePort = torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.IPPortPrototype;
using DelegationSwConnectorSubtypes = torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.DelegationSwConnectorSubtypes;
using IModeManagerSwComponentType = torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.ICompositionSwComponentType;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition
{
    /// <summary>
    /// Implements the validation rule for checking that each mode switch port of a composition is connected only once.
    /// </summary>
    public class SingleModeReceiverInterfaceConnection : ValidationRuleNormalBase
    {
        #region ValidationRuleBase implementation

        /// <summary>
        /// Initialization.
        /// </summary>
        /// <param name="type">Apply this rule to this entity type.</param>
        /// <param name="ruleAttribute">Contains data from rule initialization functions.</param>
        /// <param name="iIndex">Index within list of rules applied to implementing that type.</param>
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            this.RuleDescription = Resources.SingleModeReceiverInterfaceConnection;
        }

        /// <summary>
        /// Validates an entity.
        /// </summary>
        /// <param name="entity">Entity to validate.</param>
        /// <returns>Rule check results.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            // A result is returned only for composition entities. Any other entity, including null
            // (since the `as` cast then yields null), leads to the internal error exception below
            // instead of an empty result.
            ValidationRuleResult result = new ValidationRuleResult();

            // Get mode manager
            IModeManagerSwComponentType comp = entity as IModeManagerSwComponentType;
            if (comp != null)
            {
                this.Execute(comp, result);
                return result;
            }

            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }

        private void Execute(IModeManagerSwComponentType comp, ValidationRuleResult ruleResult)
        {

            // Counts are keyed first by component prototype and then by requester port, so the
            // same port prototype on two different component prototypes is counted separately.
            // Example: two assembly connectors ending at port P of prototype A give A → {P: 2},
            // which produces one message for A/P.
            Dictionary<ISwComponentPrototype, IDictionary<IPortPrototype, int>> assemblyCount = new Dictionary<ISwComponentPrototype, IDictionary<IPortPrototype, int>>();
            // Counts inner requester ports of delegation connectors, with the same two-level
            // keying as the assembly counts.
            Dictionary<ISwComponentPrototype, IDictionary<IPortPrototype, int>> delegationCount = new Dictionary<ISwComponentPrototype, IDictionary<IPortPrototype, int>>();
            // Counts the composition's own outer provide ports. One level is enough because all of
            // them belong to comp.
            Dictionary<IPortPrototype, int> delegationOuterCount = new Dictionary<IPortPrototype, int>();
            // Counts mode switch provide ports found on either end of a pass-through connector.
            Dictionary<IPortPrototype, int> passThroughCount = new Dictionary<IPortPrototype, int>();

            foreach (ISwConnector connector in comp.Connectors)
            {
                // An assembly connector is never passed to the other helpers. A connector that is
                // both a delegation and a pass-through connector is tested by both of them,
                // because those two checks are independent ifs.
                var assemConnector = connector as IAssemblySwConnector;
                if (assemConnector != null)
                    this.TestAssemblyConnector(assemConnector, assemblyCount);
                else
                {
                    var delegationConnector = connector as IDelegationSwConnector;
                    if (delegationConnector != null)
                        this.TestDelegationConnector(delegationConnector, delegationCount, delegationOuterCount);

                    var passThrough = connector as IPassThroughSwConnector;
                    if (passThrough != null)
                        this.TestPassThroughConnector(passThrough, passThroughCount);
                }
            }

            IEcuConfiguration ecuConfiguration = this.ValidationManager.ContextEcuConfiguration;
            // Original port parameters are looked up only when a context ECU configuration exists
            // and its flat view type is this exact composition. Otherwise every message below
            // takes the plain form.
            bool origPortsAviable = (ecuConfiguration != null) && (ecuConfiguration.GetEcuFlatViewType() == comp);

            // Iterate over inner ports
            foreach (var keyValuePair1 in assemblyCount)
                foreach (var keyValuePair in keyValuePair1.Value)
                {
                    // A count of one is the single allowed connection. Two or more produce exactly
                    // one message for the port, not one per extra connector.
                    if (keyValuePair.Value > 1)
                    {
                        InstanceRefTuple origInfo;
                        // The lookup is assigned inside the condition. Because of short-circuit
                        // evaluation it runs only when origPortsAviable is true, and a null result
                        // falls back to the plain message.
                        if (origPortsAviable && (origInfo = ecuConfiguration.GetOriginalPortMsgParams(keyValuePair1.Key, keyValuePair.Key)) != null)
                            ruleResult.AddMessage(SoftwareSystemsMessages.SingleModeReceiverInterfaceConnectionMessage2(comp, keyValuePair1.Key, keyValuePair.Key, origInfo.Item1, origInfo.Item2, origInfo.Item3),
                                new ResultInfo(comp, this));
                        else
                            ruleResult.AddMessage(SoftwareSystemsMessages.SingleModeReceiverInterfaceConnectionMessage(comp, keyValuePair1.Key, keyValuePair.Key),
                                new ResultInfo(comp, this));
                    }
                }

            // Iterate over outer ports input
            foreach (var keyValuePair1 in delegationCount)
                foreach (var keyValuePair in keyValuePair1.Value)
                {
                    if (keyValuePair.Value > 1)
                    {
                        InstanceRefTuple origInfo;
                        // Unlike the assembly case, the detailed message and its ResultInfo refer
                        // to the ECU configuration rather than to comp.
                        if (origPortsAviable && (origInfo = ecuConfiguration.GetOriginalPortMsgParams(keyValuePair1.Key, keyValuePair.Key)) != null)
                            ruleResult.AddMessage(SoftwareSystemsMessages.SingleModeReceiverInterfaceConnectionMessage2(ecuConfiguration, keyValuePair1.Key, keyValuePair.Key, origInfo.Item1, origInfo.Item2, origInfo.Item3),
                                new ResultInfo(ecuConfiguration, this));
                        else
                            ruleResult.AddMessage(SoftwareSystemsMessages.SingleModeReceiverInterfaceConnectionMessage(comp, keyValuePair1.Key, keyValuePair.Key),
                                new ResultInfo(comp, this));
                    }
                }

            // Iterate over outer ports output
            foreach (var keyValuePair in delegationOuterCount)
            {
                // Outer ports have no component prototype, so comp is passed in both the
                // composition position and the owner position of the message.
                if (keyValuePair.Value > 1)
                {
                    InstanceRefTuple origInfo;
                    // Outer ports are looked up by port alone through the delegation variant of
                    // the original-parameter lookup.
                    if (origPortsAviable && (origInfo = ecuConfiguration.GetOriginalDelegationPortMsgParams(keyValuePair.Key)) != null)
                        ruleResult.AddMessage(SoftwareSystemsMessages.SingleModeReceiverInterfaceConnectionMessage2(ecuConfiguration, comp, keyValuePair.Key, origInfo.Item1, origInfo.Item2, origInfo.Item3),
                            new ResultInfo(ecuConfiguration, this));
                    else
                        ruleResult.AddMessage(SoftwareSystemsMessages.SingleModeReceiverInterfaceConnectionMessage(comp, comp, keyValuePair.Key),
                            new ResultInfo(comp, this));
                }
            }

            // Iterate over PassThrough ports
            foreach (var keyValuePair in passThroughCount)
            {
                if (keyValuePair.Value > 1)
                {
                    InstanceRefTuple origInfo;
                    // Pass-through ports reuse the same delegation lookup and message forms as
                    // outer delegation ports.
                    if (origPortsAviable && (origInfo = ecuConfiguration.GetOriginalDelegationPortMsgParams(keyValuePair.Key)) != null)
                        ruleResult.AddMessage(SoftwareSystemsMessages.SingleModeReceiverInterfaceConnectionMessage2(ecuConfiguration, comp, keyValuePair.Key, origInfo.Item1, origInfo.Item2, origInfo.Item3),
                            new ResultInfo(ecuConfiguration, this));
                    else
                        ruleResult.AddMessage(SoftwareSystemsMessages.SingleModeReceiverInterfaceConnectionMessage(comp, comp, keyValuePair.Key),
                            new ResultInfo(comp, this));
                }
            }
        }

        private void TestPassThroughConnector(IPassThroughSwConnector d, Dictionary<IPortPrototype, int> passThroughCount)
        {
            // A connector that fails its basic property check is skipped entirely and adds no
            // count.
            if (!d.CheckThisBasicProperties())
                return;

            IPortPrototype leftPortPrototype = d.GetLeftPortPrototype();
            IPortPrototype rightPortPrototype = d.GetRightPortPrototype();

            // The two ends are examined independently. Each end counts only if it is a provide
            // port whose interface is a mode switch interface, so one connector can add to two
            // ports.
            if (leftPortPrototype is IModeProvidePort &&
                leftPortPrototype.GetInterface() is torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface.IModeSwitchInterface)
            {
                IncCount(passThroughCount, leftPortPrototype);
            }
            if (rightPortPrototype is IModeProvidePort &&
                rightPortPrototype.GetInterface() is torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface.IModeSwitchInterface)
            {
                IncCount(passThroughCount, rightPortPrototype);
            }
        }


        private void TestDelegationConnector(IDelegationSwConnector d, IDictionary<ISwComponentPrototype, IDictionary<IPortPrototype, int>> delegationCount, IDictionary<IPortPrototype, int> delegationOuterCount)
        {
            if (!d.CheckThisBasicProperties())
                return;

            IPortPrototype innerPortPrototype = d.InnerPortIref.Value.GetPortPrototype();
            DelegationSwConnectorSubtypes.IOuterPortRef outerPortRef = d.OuterPortRef.Value;

            // The inner requester port takes precedence. The outer port is counted only when the
            // inner port is not a mode switch request port, so a single delegation connector adds
            // at most one count.
            if (innerPortPrototype is IModeRequestPort &&
                innerPortPrototype.GetInterface() is torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface.IModeSwitchInterface)
            {
                IncCount(delegationCount, d.InnerPortIref.Value.GetComponentPrototype(), innerPortPrototype);
            }
            else if (outerPortRef is IModeProvidePort &&
                (outerPortRef as IPortPrototype).GetInterface() is torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface.IModeSwitchInterface)
            {
                IncCount(delegationOuterCount, outerPortRef as IPortPrototype);
            }
        }

        private void TestAssemblyConnector(IAssemblySwConnector a, IDictionary<ISwComponentPrototype, IDictionary<IPortPrototype, int>> assemblyCount)
        {
            // Only the requester side of an assembly connector is counted. The provider side is
            // never examined.
            var requester = a.RequesterIref.Value;

            if (!a.CheckThisBasicProperties())
                return;

            // Only the requester port's interface is tested here, not its port kind. Any requester
            // whose interface is a mode switch interface is counted.
            if (!(requester.GetPortPrototype().GetInterface() is IModeSwitchInterface))
                return;

            IncCount(assemblyCount, requester.GetComponentPrototype(), requester.GetPortPrototype());
        }

        /// <summary>
        /// A key that is missing starts at 1, and a key that is present is incremented. Example:
        /// calls with P, P, Q leave {P: 2, Q: 1}.
        /// </summary>
        internal static void IncCount<T>(IDictionary<T, int> dict, T key)
        {
            int val;
            if (dict.TryGetValue(key, out val))
            {
                dict[key] = val = val + 1;
                return;
            }

            dict[key] = 1;
        }

        /// <summary>
        /// Two-level counter: the port is counted inside the inner dictionary of its component
        /// prototype. When the prototype is seen for the first time, that inner dictionary is
        /// created holding the port at 1.
        /// </summary>
        internal static void IncCount(IDictionary<ISwComponentPrototype, IDictionary<IPortPrototype, int>> dict, ISwComponentPrototype swc, IPortPrototype port)
        {
            IDictionary<IPortPrototype, int> found;
            if (dict.TryGetValue(swc, out found))
            {
                int val;
                if (found.TryGetValue(port, out val))
                {
                    found[port] = val = val + 1;
                    return;
                }

                // The component prototype is already known but this port is new for it, so the
                // port starts at 1 without affecting its sibling ports.
                found[port] = 1;
                return;
            }

            dict[swc] = new Dictionary<IPortPrototype, int> { { port, 1 } };
        }

        #endregion
    }
}
