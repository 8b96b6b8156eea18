using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.SystemHelper.Hierarchies;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.SystemAnalysis.InstanceStructure;
using torneTec.SystemDesk.ValidationRulesBase;
using System;
using System.Collections.Generic;
using System.Linq;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// Checks the variable accesses of connected component instances of one ECU instance.<br/>
    /// Variable accesses with the scope ecuPartition are reported when the component instances are mapped to different <see cref="IEcuPartition"/>.
    /// </summary>
    public class VariableAccessScopeEcuPartitions : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initialize the ValidationRule
        /// </summary>
        /// <param name="type">The type of entity</param>
        /// <param name="ruleAttribute">The rule attribute</param>
        /// <param name="iIndex">Can be used for bookmark</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Properties.Resources.VariableAccessScopeEcuPartitionsDescription;
        }

        /// <summary>
        /// Executes the validation rule.
        /// </summary>
        /// <param name="entity">The entity to analyze.</param>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var ruleResult = new ValidationRuleResult();

            if(!(entity is ISystem system))
            {
                return ruleResult;
            }


            var sysInst = new SystemInstance(system);

            // Without a root composition there are no component instances to compare, so the
            // system passes.
            if(sysInst.RootComposition == null)
            {
                return ruleResult;
            }

            var allAtomics = sysInst.RootComposition!.GetAtomicComponents(true);
            // Partitions are only compared within one ECU instance. Instances without an ECU are
            // dropped in SortByEcuInstance and are never checked.
            var atomicsByEcu = this.SortByEcuInstance(allAtomics);
            foreach(var item in atomicsByEcu)
            {
               // Instances without a partition are left out of this dictionary, so they are
               // neither checked nor counted as connected peers.
               var atomicsByPartition = this.CreateDictionaryByPartition(item.Value);
               // if the atomics are not mapped to more than one partition the rule is satisfied 
               if(atomicsByPartition.Count <= 1)
               {
                    continue;
               }
               var messages = this.CheckValueAccess(atomicsByPartition);
               if(messages.Count > 0)
               {
                    // One root message is added per ECU instance with findings, each attached to
                    // the system, so one system can collect several root messages.
                    var rootMsg = SoftwareSystemsMessages.VariableAccessScopeValueNotAllowedMessage(system);
                    messages.ForEach(x => rootMsg.AddChild(x));  
                    var sysInfo = new ResultInfo(system, this);
                    ruleResult.AddMessage(rootMsg, sysInfo);
               }
            }
 
            return ruleResult;
        }

        /// <summary>
        /// Each instance is checked from its own side, so a connected pair on different partitions
        /// can be reported twice. Example: one ECU has partitions P1 {A, B} and P2 {C}, A is
        /// connected to C, and A has two ecuPartition-scope accesses. A then yields two messages,
        /// each with child C, and C is reported only for its own such accesses.
        /// </summary>
        private List<RawMessage> CheckValueAccess(Dictionary<Guid, List<ComponentInstance>> dict)
        {
            var messages = new List<RawMessage>();
            // checks all checks for each value on all defined partitions
            foreach(var item in dict)
            {
                foreach(var componentInstance in item.Value)
                {
                    // gets the variable access within all atomics located on partitions except the checked partition
                    var controlComponents = this.GetConnectedComponentsFromDifferentPartitions(componentInstance, dict, item.Key);
                    // when the checked componentinstance is not connected, the rule ist satisfied
                    if(controlComponents.Count == 0)
                    {
                        continue;
                    }
                    // Every ecuPartition-scope data read or write access of the instance is
                    // reported, once per access, whichever connected instance it concerns.
                    var controlVarAccess = this.CheckVariableAccess(this.GetVariableAccess(componentInstance));
                    if(controlVarAccess.Count > 0)
                    {
                        foreach(var varAccess in controlVarAccess)
                        {
                            var msg = SoftwareSystemsMessages.VariableAccessScopeEcuPartitionsErrorChildMessage(componentInstance.Prototype, varAccess, componentInstance.Ecu, componentInstance.EcuPartition);
                            // add messages for each component instance which is mapped to another partition
                            foreach(var item2 in controlComponents)
                            {   
                                var msgChild = SoftwareSystemsMessages.VariableAccessScopeEcuPartitionsErrorConnectedChildMessage(item2.Prototype, item2.Ecu, item2.EcuPartition);
                                msg.AddChild(msgChild);
                            }
                            messages.Add(msg);
                        }
                    }
                }
            }
            return messages;

        }

        /// <summary>
        /// Returns all variable access which use scope VariableAccessScopeEnum.ecuPartition of a <see cref="IRunnableEntity"/>
        /// </summary>
        /// <param name="varAccess">The variable accesses</param>
        private List<IVariableAccess> CheckVariableAccess(List<IVariableAccess> varAccess)
        {
            return  varAccess.Where(varAcc => varAcc.Scope.Value == VariableAccessScopeEnum.ecuPartition).ToList();
        }

        /// <summary>
        /// Return all <see cref="ComponentInstance"/> which are connected to the checked componentinstance and are mapped to a different <see cref="IEcuPartition"/> than the checked componentinstance
        /// </summary>
        /// <param name="compInst">The checked componentinstance</param>
        /// <param name="dict">The list of all controlable componentsinstances mapped to different partitions.</param>
        /// <param name="componentKey">The id of the checked componentinstance</param>
        private List<ComponentInstance> GetConnectedComponentsFromDifferentPartitions(ComponentInstance compInst, Dictionary<Guid, List<ComponentInstance>> dict, Guid componentKey)
        {
            var controlComponentInstances = new List<ComponentInstance>();
            // if component is not connected return the empty list
            if(compInst.GetConnectedComponents().Count() == 0)
            {
                return controlComponentInstances;
            }
            var connectedComponents = compInst.GetConnectedComponents().ToList();
            // Connected instances on other ECUs or without a partition are not in dict, so they
            // are never returned.
            return this.GetComponentInstances(dict, componentKey).Where(x => connectedComponents.Contains(x)).ToList();
        }

        /// <summary>
        /// Return all component instances in the dictionary with the given componentKey.
        /// </summary>
        private List<ComponentInstance> GetComponentInstances(Dictionary<Guid, List<ComponentInstance>> dict, Guid componentKey)
        {
            var componentInstances = new List<ComponentInstance>();
            // Only the checked partition is excluded; instances of all other partitions are
            // collected.
            foreach(var entry in dict.Where(entry => entry.Key != componentKey))
            {
                componentInstances.AddRange(entry.Value);
            }
            return componentInstances;
        }

        /// <summary>
        /// Returns all variable accesses of a component instance.
        /// </summary>
        /// <param name="componentInstance">The checked componentinstance.</param>
        /// <remarks>Only the data write and data read accesses of the runnables will be returned.</remarks>
        private List<IVariableAccess> GetVariableAccess(ComponentInstance componentInstance)
        {
            var varAccess = new List<IVariableAccess>();
            var intBeh = componentInstance.SwcInternalBehavior;
            // A component without internal behavior contributes no accesses and is never reported.
            if(intBeh != null) 
            {
                foreach(IRunnableEntity run in intBeh.Runnables)
                {
                    varAccess.AddRange(run.DataWriteAccesss);
                    varAccess.AddRange(run.DataReadAccesss);
                }

            }
            return varAccess;
        }

        /// <summary>
        /// Create a dictionary by sorting ComponentInstances of an <see cref="IEcuInstance"/> into instances of <see cref="IEcuPartition"/>.<br/>
        /// Key: SdId of the <see cref="IEcuPartition"/><br/>
        /// Values: List of <see cref="ComponentInstance"/> on the with this key related <see cref="IEcuPartition"/>.
        /// </summary>
        private Dictionary<Guid, List<ComponentInstance>> CreateDictionaryByPartition(IEnumerable<ComponentInstance> componentInstances)
        {
            var ecuPartitionDict = new Dictionary<Guid, List<ComponentInstance>>();
            foreach(var item in componentInstances.Where(x => x.EcuPartition != null))
            {
                // Grouping is by SdId, so two partition objects with the same SdId share one list.
                if(ecuPartitionDict.ContainsKey(item.EcuPartition!.SdId))
                {
                    ecuPartitionDict[item.EcuPartition!.SdId].Add(item);
                }
                else
                {
                    ecuPartitionDict.Add(item.EcuPartition!.SdId, new List<ComponentInstance>() { item });
                }
            }
            return ecuPartitionDict;
        }

        /// <summary>
        /// Create a dictionary of atomic <see cref="ComponentInstance"/> sorted by the ECU instance.<br/>
        /// Key: The Guid of the ECU Instance.<br/>
        /// Value: List of <see cref="ComponentInstance"/> (Atomics) matching the key ECU Instance Guid.
        /// </summary>
        private Dictionary<Guid, List<ComponentInstance>> SortByEcuInstance(IEnumerable<ComponentInstance> componentInstances)
        {
        
            var ecuDict = new Dictionary<Guid, List<ComponentInstance>>();
            // Grouping is by the Ecu object, and the SdId check below merges groups whose distinct
            // ECU objects share an SdId. Instances with a null ECU form their own group, which is
            // skipped.
            foreach(var instanceGroup in componentInstances.GroupBy(x => x.Ecu))
            {
                if(instanceGroup.Key != null)
                {
                    if(ecuDict.ContainsKey(instanceGroup.Key!.SdId))
                    {
                        ecuDict[instanceGroup.Key!.SdId].AddRange(instanceGroup.ToList());
                    }
                    else
                    {
                        ecuDict.Add(instanceGroup.Key!.SdId, instanceGroup.ToList());
                    }
                }
            }
            return ecuDict;
        }
    }
}
