/*
 * Reports, for each ECU instance, the atomic software component types mapped to it that use a mode
 * declaration group for which TryGetIdtForModeDeclarationGroup returns null. The public Execute
 * accepts either an ECU instance, checked against the validation context system, or a system,
 * whose ECU instances are each checked in turn. Both routes build a ComponentInstance tree from
 * the root software composition and pass it to the private Execute. That method collects the
 * missing groups per component type and adds one root message per affected ECU, with one child
 * message per type and group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.SystemAnalysis.InstanceStructure;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Component
{
    public class IncompleteModeDeclarationGroupMapping : ValidationRuleNormalBase
    {
        /// <inheritdoc/>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, Int32 iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Resources2.IncompleteModeDeclarationGroupMappingDescription;
        }

        /// <inheritdoc/>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();
            IEcuInstance ecuInstance = entity as IEcuInstance;
            // An ECU is only checked when a context system with a root composition exists;
            // otherwise the entity falls through to the system test below, which fails for an ECU,
            // and an empty result is returned.
            if ((ecuInstance != null) && (ValidationManager.ContextSystem != null) && (ValidationManager.ContextSystem.GetRootSoftwareCompositionTref() != null))
            {
                // Analysis warnings go through a CounterWarningBehavior while the tree is built
                // and walked; the behavior object is disposed when the block exits, including on
                // the return inside it.
                using (SystemAnalysis.WarningBehavior.AbstractWarningBehavior behavierWarnings =
                        SystemAnalysis.WarningBehavior.WarningManager.SetBehavior(new SystemAnalysis.WarningBehavior.CounterWarningBehavior(true)))
                {
                    // The whole root composition is instantiated; the private Execute filters it
                    // down to the components mapped to this ECU.
                    var topLevelInstance = new ComponentInstance(ValidationManager.ContextSystem.GetRootSoftwareComposition());
                    Execute(ecuInstance, topLevelInstance, result, ValidationManager.ContextSystem);
                    return result;
                }
            }

            ISystem system = entity as ISystem;
            if ((system != null) && (system.GetRootSoftwareCompositionTref() != null))
            {
                // When a context system is set, the system-level call adds nothing, and findings
                // come only from the ECU branch above.
                if ((this.ValidationManager != null) && (this.ValidationManager.ContextSystem != null))
                {
                    return result;
                }
                ISystem executeOnSystem;
                // Inside an ECU configuration context, its source system, if set, is the system
                // named in messages and results, while the component tree is still built from the
                // validated system.
                if ((this.ValidationManager != null) && (this.ValidationManager.ContextEcuConfiguration != null))
                {
                    executeOnSystem = this.ValidationManager.ContextEcuConfiguration.SourceSystemRef.Value ?? system;
                }
                else
                {
                    executeOnSystem = system;
                }

                using (SystemAnalysis.WarningBehavior.AbstractWarningBehavior behavierWarnings =
                    SystemAnalysis.WarningBehavior.WarningManager.SetBehavior(new SystemAnalysis.WarningBehavior.CounterWarningBehavior(true)))
                {
                    var topLevelInstance = new ComponentInstance(system.GetRootSoftwareComposition());
                    // Each ECU gets its own pass over the same tree, so each ECU's findings become
                    // a separate root message.
                    foreach (IEcuInstance ecu in system.GetFibexElementOfType<IEcuInstance>())
                    {
                        Execute(ecu, topLevelInstance, result, executeOnSystem);
                    }
                }
            }
            return result;
        }

        private void Execute(IEcuInstance ecu, ComponentInstance instance, ValidationRuleResult ruleResult, ISystem system)
        {
            // Keyed by component type, not instance: two instances of one type on this ECU that
            // both lack group G produce a single entry for G, and the sets drop repeated groups.
            Dictionary<ISwComponentType, HashSet<IModeDeclarationGroup>> missingMesurementData = new Dictionary<ISwComponentType, HashSet<IModeDeclarationGroup>>();

            // Instances with a null AtomicType or mapped to a different ECU are skipped.
            foreach (ComponentInstance component in instance.GetComponents(true).Where(i => (i.AtomicType != null) && (i.Ecu == ecu)))
            {
                HashSet<IModeDeclarationGroup> usedGroups = new HashSet<IModeDeclarationGroup>();
                // usedGroups starts empty for each instance, so it holds only the groups this
                // instance's type uses.
                component.AtomicType.GatherUsedModeDeclarationGroups(usedGroups);
                foreach (IModeDeclarationGroup group in usedGroups)
                {
                    // A null result marks the group as missing for this type.
                    if (component.AtomicType.TryGetIdtForModeDeclarationGroup(group) == null)
                    {
                        HashSet<IModeDeclarationGroup> groups;
                        // The set for a type is created on the first missing group and reused for
                        // later ones.
                        if (missingMesurementData.TryGetValue(component.AtomicType, out groups))
                        {
                            groups.Add(group);
                        }
                        else
                        {
                            groups = new HashSet<IModeDeclarationGroup>();
                            groups.Add(group);
                            missingMesurementData.Add(component.AtomicType, groups);
                        }
                    }
                }
            }

            // One child message per type and group pair; for example, type A missing G1 and G2
            // plus type B missing G1 gives three children.
            List<RawMessage> childMessages = new List<RawMessage>();
            foreach (var childData in missingMesurementData)
            {
                foreach (var missingGroup in childData.Value)
                {
                    childMessages.Add(SoftwareSystemsMessages.IncompleteModeDeclarationGroupMappingChild(childData.Key, missingGroup));
                }
            }
            
            // A root message is added only when something is missing, so an ECU whose groups all
            // resolve adds nothing to the result.
            if (childMessages.Count > 0)
            {
                RawMessage message = SoftwareSystemsMessages.IncompleteModeDeclarationGroupMappingRoot(system, ecu);
                foreach (var child in childMessages)
                {
                    message.AddChild(child);
                }
                ruleResult.AddMessage(message, new ResultInfo(system, this));
            }
        }
    }
}
