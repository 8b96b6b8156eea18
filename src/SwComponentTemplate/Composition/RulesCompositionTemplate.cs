/*
 * Two validation rules check a system's software composition against its ECU mapping, each
 * building a ComponentInstance graph from a root software composition. The first rule collects the
 * implementation data types used by the components on one ECU and groups them by symbol. It then
 * reports types that share a symbol but are not compatible, all under one root message per ECU.
 * The second rule warns about mode switch ports on the root composition, and it reports an error
 * when mode switch ports of atomic components on different ECUs are connected to each other.
 */
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
using torneTec.SystemDesk.DomainModel.SystemHelper.InstanceStructure;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.SystemAnalysis.InstanceStructure;
using torneTec.SystemDesk.ValidationRulesBase;
using System;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using System.Collections.Generic;
using System.Linq;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition
{
    #region ImplementationDataTypeSymbolCollision

    public class ImplementationDataTypeSymbolCollision : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            base.RuleDescription = Resources2.ImplementationDataTypeSymbolCollision;
        }

        /// <summary>
        /// There are two entry points. An ECU entity is checked against the first root composition
        /// of the validation manager's context system. A system entity checks all its ECUs, but
        /// only when no context system is available.
        /// </summary>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult ruleResult = new ValidationRuleResult();
            if (entity is IEcuInstance currentActiveEcuInstance &&
                ValidationManager != null &&
                ValidationManager.ContextSystem != null &&
                ValidationManager.ContextSystem.RootSoftwareCompositions.Count > 0)
            {
                // Building the instance graph can throw on broken references. In that case any
                // messages already added are returned and the rule stops.
                try
                {
                    var componentInstance = new ComponentInstance(
                        ValidationManager.ContextSystem.RootSoftwareCompositions.First());
                    Execute(currentActiveEcuInstance, componentInstance, ruleResult,
                        ValidationManager.ContextSystem);
                }
                catch (Exception)
                {
                    // do nothing, if the graph could not be build because of invalid references
                    return ruleResult;
                }
            }

            // The system branch runs on its own. When a context system exists, a system entity
            // adds nothing here.
            if (entity is ISystem system && system.RootSoftwareCompositions.Count > 0)
            {
                // we cannot be sure all necessary data references are resolvable in this rule therefore we just return 
                if (ValidationManager == null ||
                    ValidationManager.ContextSystem == null)
                {
                    var componentInstance =
                        new ComponentInstance(system.RootSoftwareCompositions.First());
                    foreach (IEcuInstance ecu in system.GetFibexElementOfType<IEcuInstance>())
                    {
                        Execute(ecu, componentInstance, ruleResult, system);
                    }
                }
            }

            return ruleResult;
        }

        /// <summary>
        /// Reports at most one root message per call, covering every symbol collision found among
        /// the data types used by components mapped to this ECU.
        /// </summary>
        private void Execute(IEcuInstance ecu, ComponentInstance instance, ValidationRuleResult ruleResult,
            ISystem system)
        {
            Dictionary<string, HashSet<IImplementationDataType>> symbols =
                new Dictionary<string, HashSet<IImplementationDataType>>();
            // GetComponents(true) is filtered to components that have a type and are mapped to
            // exactly this ECU instance.
            foreach (ComponentInstance swc in instance.GetComponents(true)
                         .Where(i => i.Type != null && i.Ecu == ecu))
            {
                // The set is new for each component. Types shared by several components still end
                // up only once per symbol, because the dictionary values are hash sets.
                HashSet<IAbstractImplementationDataType> usedTypes = new HashSet<IAbstractImplementationDataType>();
                swc.Type.GatherUsedIdts(usedTypes, null);
                foreach (IImplementationDataType idt in usedTypes.OfType<IImplementationDataType>())
                {
                    // store to dictionary
                    string symbol = idt.ShortName.Value;
                    // The symbol property wins over the short name when it is non-empty. For
                    // example, a type with short name "A" and symbol "S" is grouped under "S".
                    if (idt.SymbolProps.Value != null &&
                        !string.IsNullOrEmpty(idt.SymbolProps.Value.Symbol.Value))
                    {
                        symbol = idt.SymbolProps.Value.Symbol.Value;
                    }

                    if (symbols.TryGetValue(symbol, out HashSet<IImplementationDataType> list))
                    {
                        list.Add(idt);
                    }
                    else
                    {
                        list = new HashSet<IImplementationDataType>();
                        list.Add(idt);
                        symbols.Add(symbol, list);
                    }
                }
            }

            List<RawMessage> messageList = new List<RawMessage>();
            foreach (var idtCollision in symbols)
            {
                // Only symbols used by more than one distinct type can collide.
                if (idtCollision.Value.Count > 1)
                {
                    // first idt has added its own message
                    IImplementationDataType firstIdt = idtCollision.Value.First();
                    bool hasAdded = false;
                    // The first type becomes the reference. Every other type is compared with it
                    // only, not with each other.
                    idtCollision.Value.Remove(firstIdt);
                    foreach (IImplementationDataType idt in idtCollision.Value)
                    {
                        if (!firstIdt.CheckIsCompatible(idt, null, false, false))
                        {
                            // The reference type is reported once, and only if at least one other
                            // type is incompatible with it. For example, with A, B and C under one
                            // symbol, where only B is incompatible with A, the children are A and
                            // B.
                            if (!hasAdded)
                            {
                                messageList.Add(SoftwareSystemsMessages.ImplementationDataTypeSymbolCollisionChild(
                                    firstIdt, idtCollision.Key));
                                hasAdded = true;
                            }

                            messageList.Add(SoftwareSystemsMessages.ImplementationDataTypeSymbolCollisionChild(
                                idt, idtCollision.Key));
                        }
                    }
                }
            }

            // Children are grouped under a root naming the system and the ECU. When there are no
            // collisions, nothing is added.
            if (messageList.Count > 0)
            {
                RawMessage root = SoftwareSystemsMessages.ImplementationDataTypeSymbolCollisionRoot(system, ecu);
                foreach (RawMessage child in messageList)
                {
                    root.AddChild(child);
                }

                ruleResult.AddMessage(root, new ResultInfo(
                    system, this));
            }
        }
    }

    #endregion

    #region ModeSwitchInterEcuConnection

    public class ModeSwitchInterEcuConnection : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            base.RuleDescription = Resources2.ModeSwitchInterEcuConnectionDescription;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult ruleResult = new ValidationRuleResult();

            if (!(entity is ISystem system) ||
                system.GetRootSoftwareCompositionTref() == null)
            {
                return ruleResult;
            }

            // IgnoreInvalidSwcToEcuMappingPartition is set on the graph before any ports or
            // components are read.
            ComponentInstance softwareComposition = new ComponentInstance(system.GetRootSoftwareComposition())
            {
                IgnoreInvalidSwcToEcuMappingPartition = true
            };

            // A port counts as mode switch when its interface exists and has a non-null
            // ModeSwitchType.
            bool isModeSwitch(PortInstance port) =>
                port.Interface is {ModeSwitchType: not null};

            // Once the system has any cluster and any ECU, this gives a warning for every mode
            // switch port of the root composition itself. The mapping of the connected components
            // is not checked here.
            if (system.GetFibexElementOfType<ICommunicationCluster>().Any() &&
                system.GetFibexElementOfType<IEcuInstance>().Any())
            {
                //warn if mode is sent from/to ecu with unconnected clusters
                foreach (var port in softwareComposition.Ports.Values.Where(isModeSwitch))
                {
                    ruleResult.AddMessage(
                        SoftwareSystemsMessages.ModeSwitchInterEcuConnectionWarning(system, port.Prototype),
                        new ResultInfo(system, this));
                }
            }

            // Take(2).Count() == 2 checks for at least two ECUs without counting all of them. With
            // a single ECU, no inter-ECU connection is possible.
            if (system.GetFibexElementOfType<ICommunicationCluster>().Any() &&
                system.GetFibexElementOfType<IEcuInstance>().Take(2).Count() == 2)
            {
                // error if the connection graph contains swcs with msr ports of swcs on different ecus
                bool isComponentWithPartition(ComponentInstance swc) => swc.AtomicType != null;

                // A port goes into this set before its connections are scanned. If port A is
                // connected to port B, the pair is reported while visiting A, and B later skips A,
                // so each pair is reported only once.
                HashSet<PortInstance> visited = new HashSet<PortInstance>();
                foreach (PortInstance port in softwareComposition
                             .GetComponents(true)
                             .Where(isComponentWithPartition)
                             .SelectMany(swc => swc.Ports.Values)
                             .Where(port => isModeSwitch(port) && port.Component.Ecu != null))
                {
                    visited.Add(port);
                    // Both ends must be mode switch ports of atomic components with an ECU, and
                    // they must not be mapped to the same ECU.
                    foreach (PortInstance port2 in port.OutsideConnectedPorts
                                 .Where(port2 =>
                                     !visited.Contains(port2) &&
                                     port2.Component.AtomicType != null &&
                                     isModeSwitch(port2) &&
                                     port2.Component.Ecu != null &&
                                     !port2.Component.IsMappedToSameEcu(port.Component, true)))
                    {
                        // The error lists both ends: the parent path, component prototype, port
                        // prototype and ECU of each.
                        var message = SoftwareSystemsMessages.ModeSwitchInterEcuConnectionError(system,
                            port.Component.Parent.ToPathString(),
                            port.Component.Prototype, port.Prototype, port.Component.Ecu,
                            port2.Component.Parent.ToPathString(),
                            port2.Component.Prototype, port2.Prototype, port2.Component.Ecu);
                        ruleResult.AddMessage(message, new ResultInfo(system, this));
                    }
                }
            }

            return ruleResult;
        }
    }

    #endregion
}
