/*
 * Reports application constants that are mapped more than once. For a mapping set itself, it finds
 * repeated constants within that set's mappings and offers a solution that deletes the repeats.
 * For an owner (an internal behavior, composition, NvBlock descriptor or parameter component), it
 * scans the referenced mapping sets and reports each constant mapped from more than one distinct
 * set as a nested message tree. Any other entity type throws an internal error exception.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.NvBlockComponent;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

#endregion

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.CommonStructure.Constants
{
   public class NonUniqueConstantSpecificationMappingSetEntries : ValidationRuleNormalBase
   {
      public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
      {
         base.Initialize(type, ruleAttribute, iIndex);
         this.RuleDescription = Resources.RuleDescriptionNonUniqueConstantMappingSetEntries;
      }

      /// <summary>
      /// Each owner type passes its own list of mapping-set references, plus a label that names the
      /// owner kind in the message.
      /// </summary>
      public override ValidationRuleResult Execute(IBaseElement entity)
      {
         var ruleResult = new ValidationRuleResult();
         if (entity is IConstantSpecificationMappingSet set)
         {
            this.Execute(set, ruleResult);
         }
         else if (entity is IInternalBehavior ib)
         {
            this.Execute(ib, ib.ConstantValueMappingRefs, ruleResult, Resources.InternalBehaviorLabel);
         }
         else if (entity is ICompositionSwComponentType csct)
         {
            this.Execute(csct, csct.ConstantValueMappingRefs, ruleResult, Resources.CompositionLabel);
         }
         else if (entity is INvBlockDescriptor nvbd)
         {
            this.Execute(nvbd, nvbd.ConstantValueMappingRefs, ruleResult, Resources.NvBlockDescriptorLabel);
         }
         else if (entity is IParameterSwComponentType pct)
         {
            this.Execute(pct, pct.ConstantMappingRefs, ruleResult, Resources.ParameterComponentLabel);
         }
         else
         {
            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
         }
         return ruleResult;
      }

      private void Execute(IIdentifiable owner, IARListDescriptor<IConstantSpecificationMappingSet> list, ValidationRuleResult ruleResult, string typeName)
      {
         // Maps each application constant to the distinct sets that map it. Because the value is a
         // HashSet, a constant repeated inside one set counts once here. That case is left to the
         // per-set overload.
         var entityMappingSets = new Dictionary<IBaseElement, HashSet<IConstantSpecificationMappingSet>>();
         foreach (var set in list)
         {
            foreach (var mapping in set.Mappings)
            {
               // Mappings without an application constant reference are ignored.
               if (mapping.ApplConstantRef.Value != null)
               {
                  if (entityMappingSets.TryGetValue(mapping.ApplConstantRef.Value, out var mappingSets))
                  {
                     mappingSets.Add(set);
                  }
                  else
                  {
                     mappingSets = new HashSet<IConstantSpecificationMappingSet>();
                     mappingSets.Add(set);
                     entityMappingSets[mapping.ApplConstantRef.Value] = mappingSets;
                  }
               }
            }
         }

         // The root message is built up front but added to the result only if some constant
         // collects children.
         var msg = SoftwareSystemsMessages.NonUniqueConstantSpecificationMappingSetEntriesRoot2Message(owner, typeName);
         foreach (var entityMappingSet in entityMappingSets)
         {
            // Example: constant C mapped in sets A and B gives a count of 2 and produces root → C
            // → A, B. C mapped twice in A only gives a count of 1 and is not reported.
            if (entityMappingSet.Value.Count > 1)
            {
               var constantMsg = SoftwareSystemsMessages.NonUniqueConstantSpecificationMappingSetChild1Message(entityMappingSet.Key);
               foreach (var set in entityMappingSet.Value)
               {
                  var setMsg = SoftwareSystemsMessages.NonUniqueConstantSpecificationMappingSetChild2Message(set);
                  constantMsg.AddChild(setMsg);
               }
               msg.AddChild(constantMsg);
            }
         }
         if (msg.ChildMessages.Any())
         {
            ruleResult.AddMessage(msg, new ResultInfo(owner, this));
         }
      }

      private void Execute(IConstantSpecificationMappingSet realEntity, ValidationRuleResult ruleResult)
      {
         var root = SoftwareSystemsMessages.NonUniqueConstantSpecificationMappingSetEntriesRootMessage(realEntity);
         // The bool records whether a message for that constant has already been added. False
         // means the constant has been seen once and has no message yet.
         var entities = new Dictionary<IBaseElement, bool>();
         var toDelete = new System.Collections.Generic.List<IConstantSpecificationMapping>();
         foreach (var mapping in realEntity.Mappings)
         {
            if (mapping.ApplConstantRef.Value != null)
            {
               // Example: mappings C, C, C. The first adds C as false. The second is queued for
               // deletion, adds one child message and sets the flag to true. The third is only
               // queued. So each constant gets one message, and only the first occurrence survives
               // the solution.
               if (entities.TryGetValue(mapping.ApplConstantRef.Value, out var firstOccurrence))
               {
                  toDelete.Add(mapping);

                  if (!firstOccurrence)
                  {
                     root.AddChild(SoftwareSystemsMessages.NonUniqueConstantSpecificationMappingSetEntriesChildMessage(mapping.ApplConstantRef.Value));
                     entities[mapping.ApplConstantRef.Value] = true;
                  }
               }
               else
               {
                  entities.Add(mapping.ApplConstantRef.Value, false);
               }
            }
         }

         if (root.ChildMessages.Any())
         {
            ruleResult.AddMessage(root, new ResultInfo(realEntity, this,
               new Solution(Resources.SolutionDeleteNonuniqueConstantSpecificationMappingSetEntries, () =>
               {
                  // The solution deletes the list captured during validation, not a fresh scan.
                  // The first occurrence of each constant is never in that list.
                  toDelete.ForEach(item => item.Delete());
               })));
         }
      }
   }
}
