/*
 * Finds application data types used by atomic or parameter components that have no implementation
 * data type mapping, and reports them grouped by component type. Execute(IBaseElement) runs in one
 * of two modes. For an ECU instance, it walks the system's root software composition and keeps
 * only components on that ECU. For a system, it walks the ECU configuration's flat view and checks
 * all of its components. In both modes the private Execute gathers the unmapped types into one
 * dictionary and then emits a single root message with one child per component type and data type
 * pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.SystemAnalysis.InstanceStructure;
using torneTec.SystemDesk.SystemAnalysis.WarningBehavior;
using torneTec.SystemDesk.ValidationRulesBase;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Component
{

  /// <summary>
  /// 'Incomplete application data type mapping'
  /// </summary>
  public class IncompleteApplicationDataTypeMapping : ValidationRuleNormalBase
  {

    #region ValidationRuleBase methods

    /// <summary>
    /// Initializes after registration is finished
    /// </summary>
    /// <param name="type"></param>
    /// <param name="ruleAttribute"></param>
    /// <param name="iIndex"></param>
    public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
    {
      base.Initialize(type, ruleAttribute, iIndex);
      RuleDescription = Properties.Resources2.IncompleteApplicationDataTypeMappingDescription;
    }

    /// <summary>
    /// Execution of the rule
    /// </summary>
    /// <param name="entity"></param>
    /// <returns></returns>
    public override ValidationRuleResult Execute(IBaseElement entity)
    {
      var result = new ValidationRuleResult();

      var ecuInstance = entity as IEcuInstance;
      // ECU mode: the system context must have a root software composition; the component instance
      // tree is built from it.
      if (ecuInstance != null && ValidationManager.ContextSystem != null && ValidationManager.ContextSystem.GetRootSoftwareCompositionTref() != null)
      {
        // The counter warning behaviour is in effect only inside this using block, so it ends when
        // the check is done.
        using (WarningManager.SetBehavior(new CounterWarningBehavior(true)))
        {
          var rootComponentInstance = new ComponentInstance(ValidationManager.ContextSystem.GetRootSoftwareComposition());
          // The ECU instance both filters the components and is the second element of the root
          // message; the context system is the first.
          Execute(ecuInstance, rootComponentInstance, result, ValidationManager.ContextSystem, ValidationManager.ContextSystem, ecuInstance);
        }
      }
      else
      {
        // System mode: it needs an ECU configuration that references an ECU instance and has a
        // flat view prototype.
        var system = entity as ISystem;
        if (system != null && ValidationManager != null && ValidationManager.ContextEcuConfiguration != null && ((IPropertyDescriptor<IEcuInstance>)ValidationManager.ContextEcuConfiguration.EcuInstanceRef).Value != null && ValidationManager.ContextEcuConfiguration.GetEcuFlatViewPrototype() != null)
        {
          using (WarningManager.SetBehavior(new CounterWarningBehavior(true)))
          {
            ComponentInstance rootComponentInstance = new ComponentInstance(ValidationManager.ContextEcuConfiguration.GetEcuFlatViewPrototype());
            // Passing null for the ECU turns off the ECU filter, because the flat view already
            // holds only this configuration's components; the configuration and flat view become
            // the message elements.
            Execute(null, rootComponentInstance, result, system, ValidationManager.ContextEcuConfiguration, ValidationManager.ContextEcuConfiguration.GetEcuFlatViewPrototype());
          }
        }
        // Any other entity type falls through to an empty result.
        return result;
      }
      return result;
    }
    #endregion // ValidationRuleBase

    #region Private methods

    /// <summary>
    /// This method evaluates the rule check.
    /// </summary>
    /// <param name="ecu"></param>
    /// <param name="instance"></param>
    /// <param name="ruleResult"></param>
    private void Execute(IEcuInstance ecu, ComponentInstance instance, ValidationRuleResult ruleResult, ISystem system, IBaseElement messageRoot, IBaseElement messageSecond)
    {
      // The dictionary is keyed by component type, so several instances of one type merge their
      // findings, and the hash set keeps each unmapped data type once per type.
      var unmappedAdts = new Dictionary<ISwComponentType, HashSet<IApplicationDataType>>();

      // A component qualifies when it has an atomic type and either lies on the given ECU or no
      // ECU filter is set.
      foreach (var item in instance.GetComponents(true).Where(i => i.AtomicType != null && (i.Ecu == ecu || ecu == null)))
      {
        var usedAdts = new HashSet<IApplicationDataType>();

        item.AtomicType.GatherUsedAdts(usedAdts, null);
        foreach (var usedAdt in usedAdts)
        {
          // A null result from TryGetIdtForAdt means the component type has no implementation type
          // for this application type, which is what the rule reports.
          if (item.AtomicType.TryGetIdtForAdt(usedAdt) == null)
          {
            HashSet<IApplicationDataType> hashSet;
            if (unmappedAdts.TryGetValue(item.AtomicType, out hashSet))
            {
              hashSet.Add(usedAdt);
            }
            else
            {
              hashSet = new HashSet<IApplicationDataType>();
              hashSet.Add(usedAdt);
              unmappedAdts.Add(item.AtomicType, hashSet);
            }
          }
        }

        // Enhance rule 'Incomplete application data type mapping' to parameter components
      }

      // Parameter components go through the same collection as atomic ones and share the same
      // dictionary, so a type used in both roles is reported once per data type.
      foreach (var item in instance.GetComponents(true).Where(i => i.ParameterType != null && (i.Ecu == ecu || ecu == null)))
      {
        var usedParameterAdts = new HashSet<IApplicationDataType>();

        item.ParameterType.GatherUsedAdts(usedParameterAdts, null);
        foreach (var usedAdt in usedParameterAdts)
        {
          if (item.ParameterType.TryGetIdtForAdt(usedAdt) == null)
          {
            HashSet<IApplicationDataType> hashSet;
            if (unmappedAdts.TryGetValue(item.ParameterType, out hashSet))
            {
              hashSet.Add(usedAdt);
            }
            else
            {
              hashSet = new HashSet<IApplicationDataType>();
              hashSet.Add(usedAdt);
              unmappedAdts.Add(item.ParameterType, hashSet);
            }
          }
        }
      }

      var messageList = new List<RawMessage>(); // create a message list
      // Example: type X missing mappings for A and B plus type Y missing A gives three child
      // messages.
      foreach (var parameter in unmappedAdts)
      {
        foreach (var data in parameter.Value)
        {
          messageList.Add(Messages.SoftwareSystemsMessages.IncompleteApplicationDataTypeMappingChild(parameter.Key, data));
        }
      }
      // Nothing is reported when every used application data type is mapped; otherwise the root
      // message names the two mode-dependent elements and the result is anchored at the system.
      if (messageList.Count > 0)
      {
        RawMessage rawMessage = Messages.SoftwareSystemsMessages.IncompleteApplicationDataTypeMappingRoot(messageRoot, messageSecond);
        foreach (var childToAdd in messageList)
        {
          rawMessage.AddChild(childToAdd);
        }
        ruleResult.AddMessage(rawMessage, new ResultInfo(system, this));
      }
    }
    #endregion // Private methods

  }
}
