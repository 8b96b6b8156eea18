using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.SystemAnalysis.InstanceStructure;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
using System;
using System.Collections.Generic;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.Core;
using System.Linq;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Component
{
    /// <summary>
    /// Class representing the rule AtomicSwComponentSymbolCollision.<br/>
    /// </summary>
    public class AtomicSwComponentSymbolCollision : ValidationRuleNormalBase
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
            RuleDescription = Properties.Resources2.ResultingSymbolCollisionDescription;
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
            IEcuInstance castedEntity = entity as IEcuInstance;
            // Only an ECU instance inside a context system with at least one root composition is
            // checked, and only the first root composition is used to build the hierarchy.
            if (castedEntity != null && ValidationManager.ContextSystem != null && ValidationManager.ContextSystem.RootSoftwareCompositions.Count > 0)
            {
                try
                {
                    // Create component instance hierarchy
                    var instance = new ComponentInstance(ValidationManager.ContextSystem.RootSoftwareCompositions.First());
                    // Continue with Execute overload taking the casted entity.
                    Execute(castedEntity, instance, result, ValidationManager.ContextSystem);
                } catch (Exception) { 
                    // Any exception while building or walking the hierarchy ends the check;
                    // messages already added stay in the returned result.
                    return result; 
                }
            }

            ISystem system = entity as ISystem;
            // This branch runs only without a context system. Every ECU instance of the system is
            // then checked against the same hierarchy.
            if (system != null && system.RootSoftwareCompositions.Count > 0 && ValidationManager.ContextSystem == null)
            {
                // The hierarchy is built once here and shared by all ECUs of the loop below.
                var instance = new ComponentInstance(system.RootSoftwareCompositions.First());
                foreach (var ecu in SystemExtension.GetFibexElementOfType<IEcuInstance>(system))
                {
                    // Continue with Execute overload taking the casted entity.
                    Execute(ecu, instance, result, system);
                }
            }

            return result;
        }

        /// <summary>
        /// Adds at most one root message per ECU, with one child for each distinct atomic type
        /// involved in a collision.
        /// </summary>
        private void Execute(IEcuInstance ecu, ComponentInstance instance, ValidationRuleResult ruleResult, ISystem system)
        {
            // Group all atomic components mapped to the ECU by their resulting symbol. Cannot use multimap because there could be two different AtomicSwComponentTypes with the same symbol
            var dict = new Dictionary<string, HashSet<IReferrable>>();
            // Only instances that have an atomic type and are mapped to this ECU take part.
            foreach (var atomicInstance in instance.GetComponents(true).Where(i => i.AtomicType != null && i.Ecu == ecu))
            {
                HashSet<IReferrable> set;
                // The set removes duplicates, so several prototypes of one type never collide with
                // themselves. Two prototypes of type A and one of type B, all with symbol "X",
                // give {A, B} and two child messages.
                if (dict.TryGetValue(atomicInstance.AtomicType.GetResultingSymbol(), out set))
                {
                    set.Add(atomicInstance.AtomicType);
                }
                else
                {
                    set = new HashSet<IReferrable>();
                    set.Add(atomicInstance.AtomicType);
                    dict.Add(atomicInstance.AtomicType.GetResultingSymbol(), set);
                }
            }



            // Now inspect sets for size of > 1
            var childMessages = new List<RawMessage>();
            foreach (var kvp in dict)
            {
                // A symbol used by only one distinct type is not a collision.
                if (kvp.Value.Count > 1)
                {
                    // Add all childs to childMessages
                    foreach (var child in kvp.Value)
                    {
                        childMessages.Add(Messages.SoftwareSystemsMessages.AtomicSwComponentSymbolCollisionChild(child, kvp.Key));
                    }
                }
            }

            // No root message is created for an ECU without collisions.
            if (childMessages.Count > 0)
            {
                // At this point the root message is added to the parent ruleResult object.
                var parentMessage = Messages.SoftwareSystemsMessages.AtomicSwComponentSymbolCollisionRoot(system, ecu);
                foreach (var child in childMessages)
                {
                    parentMessage.AddChild(child);
                }
                // The result is attached to the system, not to the ECU.
                ruleResult.AddMessage(parentMessage, new ResultInfo(system, this));
            }
        }
    }
}
