namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using torneTec.SystemDesk.Core;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.NvBlockComponent;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.VariableInAtomicSWCTypeInstanceRefSubtypes;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.SWmapping;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
    using torneTec.SystemDesk.SystemAnalysis.InstanceStructure;
    using torneTec.SystemDesk.ValidationRulesBase;
    using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
    using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;

    /// <summary>
    ///   
    ///    RamBlockDifferentEcuPartions rule.
    ///    
    ///    @(A) If two sw-component-prototypes (tSwComponentPrototype), which are connected by an assembly-connector (tAssemblySwConnector)
    ///      reference a RAM block implementation with non-empty content (NvBlockSwComponentType with NvBlockDescriptors that contain NvBlockDataMappings)
    ///      both must be mapped to an equal ecu-partition (tEcuPartition).
    ///      
    ///    Abbreviated form:
    ///      RamBlockDifferentEcuPartions()
    ///    
    /// </summary>
    public class RamBlockDifferentEcuPartions : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initializes this instance for a certain rule.
        /// </summary>
        /// <param name="type">
        ///   Type of entity that is validated by this rule. This type must fit to the return value of
        ///   <see cref="ValidationRuleBase.GetEntityType"/>.
        /// </param>
        /// <param name="ruleAttribute">
        ///   The rule attribute containing the rule customization parameters. This is needed for rules that can
        ///   be customized via attributes.
        ///   <para>
        ///     Its type is <see cref="IValidationRuleAttribute"/>, identical to the <c>ValidationRuleAttribute</c> ​class type.
        ///   </para>
        /// </param>
        /// <param name="iIndex">The index of this rule, given during the rule loading process ​at the startup of SystemDesk.</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            // Setup the rule description
            RuleDescription = Resources.RuleDescriptionRamBlockDifferentEcuPartions;
        }



        /// <summary>
        /// Executes the validation for a certain entity.
        /// </summary>
        /// <param name="entity"> The entity to validate. It is ensured that this is of the type that is returned use by <see cref="ValidationRuleBase.GetEntityType"/>.</param>
        /// <returns>A validation rule result. Its value should not be null.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            // Create validation result object
            ValidationRuleResult result = new ValidationRuleResult();

            // The direct cast expects the rule to be registered for systems. Any other entity
            // throws.
            ISystem system = (ISystem)entity;
            List<RawMessage> childMsgs = new List<RawMessage>();

            // Without a root composition there is no instance tree to walk, so the result stays
            // empty.
            IRootSwCompositionPrototype root = system.GetRootSoftwareComposition();
            if (root == null)
            {
                return result;
            }

            ComponentInstance rootInstance = new ComponentInstance(root);
            ComponentInstance[] nvSwcInstance = rootInstance.GetComponents(true).Where((x) => x.Type is INvBlockSwComponentType).ToArray();
            // Return early when there are no NvBlock component instances, or when no instance at
            // all is mapped to an ECU partition. In either case no two partitions can differ.
            if (nvSwcInstance.Length == 0 || rootInstance.GetComponents(true).All((x) => x.EcuPartition == null))
            {
                return result;
            }

            foreach (ComponentInstance nvSwc in nvSwcInstance)
            {
                // The list is reused for each NvBlock instance and cleared first. Each instance
                // with differing partitions gets its own message on the system, holding only its
                // own children.
                childMsgs.Clear();
                CheckRamBlock(nvSwc, childMsgs);
                if (childMsgs.Count > 0)
                {
                    // Birng the result
                    RawMessage msg = SoftwareSystemsMessages.RamBlockDifferentEcuPartionsMessage(system);
                    foreach (var item in childMsgs)
                    {
                        msg.AddChild(item);
                    }

                    result.AddMessage(msg, new ResultInfo(entity, this));
                }
            }

            // Return the result
            return result;
        }

        private void CheckRamBlock(ComponentInstance nvSwcComp, List<RawMessage> childMsg)
        {
            INvBlockSwComponentType nvSwType = (INvBlockSwComponentType)nvSwcComp.AtomicType;
            // Item1 is the connected component's atomic type, Item2 the variable data prototype
            // (may be null), Item3 the mapping and Item4 the partition. Entries from all
            // descriptors of this NvBlock component go into one list, so partitions are compared
            // across the whole component, not per descriptor.
            IList<Tuple<IBaseElement, IVariableDataPrototype, INvBlockDataMapping, IEcuPartition>> connectEcuPartitonList = new List<Tuple<IBaseElement, IVariableDataPrototype, INvBlockDataMapping, IEcuPartition>>();

            foreach (INvBlockDescriptor nvBlock in nvSwType.NvBlockDescriptors)
            {
                // Descriptors without data mappings count as empty RAM blocks and are skipped.
                if (nvBlock.NvBlockDataMappings.Count == 0)
                {
                    continue;
                }

                IEnumerable<ComponentInstance> connectedSwcs = nvSwcComp.GetConnectedComponents();
                foreach (INvBlockDataMapping nvBlockMapping in nvBlock.NvBlockDataMappings)
                {
                    Tuple<IVariableDataPrototype, IPortPrototype> targetData = GetTargetData(nvBlockMapping);
                    // Mappings without a resolvable port are skipped, because connected components
                    // are matched by the port's SdId.
                    if (targetData == null || targetData.Item2 == null)
                    {
                        continue;
                    }

                    foreach (ComponentInstance connectedSwc in connectedSwcs)
                    {
                        foreach (var item in connectedSwc.Ports)
                        {
                            // A connected component counts when any of its ports connects to a
                            // port whose prototype has the target port's SdId. One component can
                            // add several entries.
                            if (item.Value.GetConnectedPorts().Where(x => x.Prototype.SdId == targetData.Item2.SdId).Count() > 0)
                            {
                                // Components not mapped to an ECU partition take no part in the
                                // comparison.
                                if (connectedSwc.EcuPartition != null)
                                {
                                    connectEcuPartitonList.Add(new Tuple<IBaseElement, IVariableDataPrototype, INvBlockDataMapping, IEcuPartition>(connectedSwc.AtomicType, targetData.Item1, nvBlockMapping, connectedSwc.EcuPartition));
                                }
                            }
                        }
                    }
                }
            }

            CheckMappedSwc(connectEcuPartitonList, childMsg);
        }

        private void CheckMappedSwc(IList<Tuple<IBaseElement, IVariableDataPrototype, INvBlockDataMapping, IEcuPartition>> ecuPartitonList, List<RawMessage> childMsg)
        {
            // Fewer than two entries cannot disagree.
            if (ecuPartitonList.Count <= 1)
            {
                return;
            }

            // Partitions are compared by SdId. Example: entries on partitions A, A, B give two
            // distinct ids. That yields two children: the first A entry and the B entry.
            if (ecuPartitonList.Select(x => x.Item4.SdId).Distinct().Count() > 1)
            {
                foreach (var item in ecuPartitonList.GroupBy(x => x.Item4.SdId).Select(g => g.First()).ToList())
                {
                    childMsg.Add(SoftwareSystemsMessages.RamBlockDifferentEcuPartionsChildMessage(item.Item1, item.Item2, item.Item3, item.Item4));
                }
            }
        }


        private Tuple<IVariableDataPrototype, IPortPrototype> GetTargetData(INvBlockDataMapping mapping)
        {
            Tuple<IVariableDataPrototype, IPortPrototype> result = null;

            // The order is ReadNvData, then WrittenNvData, then WrittenReadNvData. The first
            // reference that resolves to a target wins.
            if (mapping.ReadNvData.Value != null)
            {
                result = GetTargetData(mapping.ReadNvData.Value);
                if (result != null)
                {
                    return result;
                }
            }
            
            if (mapping.WrittenNvData.Value != null)
            {
                result = GetTargetData(mapping.WrittenNvData.Value);
                if (result != null)
                {
                    return result;
                }
            }

            if (mapping.WrittenReadNvData.Value != null)
            {
                return GetTargetData(mapping.WrittenReadNvData.Value);
            }

            return null;
        }

        private Tuple<IVariableDataPrototype, IPortPrototype> GetTargetData(IAutosarVariableRef varRef)
        {
            IVariableInAtomicSWCTypeInstanceRef varInAtomicRef = varRef.AutosarVariableIref.Value;
            if (varInAtomicRef != null)
            {
                ITargetDataPrototypeRef targetDataProtypRef = varInAtomicRef.TargetDataPrototypeRef.Value;
                IPortPrototype portProt = varInAtomicRef.PortPrototypeRef.Value;

                if (targetDataProtypRef != null)
                {
                    IVariableDataPrototype varDataPrototype = targetDataProtypRef as IVariableDataPrototype;
                    // Either tuple item may be null. Item1 is null when the target is not a
                    // variable data prototype, which is why callers check Item2.
                    if (varDataPrototype != null || portProt != null)
                    {
                        Tuple<IVariableDataPrototype, IPortPrototype> data = new Tuple<IVariableDataPrototype, IPortPrototype>(varDataPrototype, portProt);
                        return data;
                    }
                }
            }

            return null;
        }
    }
}
