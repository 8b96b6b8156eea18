/*
 * Checks an ECU configuration's source system for NvBlock software components whose NvBlock
 * descriptors disagree with the NvBlockNeeds of components connected to them. For each descriptor
 * it builds one set of NvBlockNeeds: the descriptor's own plus those that service dependencies
 * declare on the ports at the far end of its mapped ports' connections. A series of per-attribute
 * checks compares the descriptor against that set and appends messages to one shared list. If the
 * list is non-empty, every entry becomes a child of a single message on the system root, which is
 * attached to the checked entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ServiceNeeds;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.NvBlockComponent;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.SystemHelper.InstanceStructure;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.SystemAnalysis.InstanceStructure;
using torneTec.SystemDesk.ValidationRulesBase;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ServiceNeeds
{
  /// <summary>
  /// Produces at most one top-level message per Execute call, with one child per failed attribute
  /// check per descriptor.
  /// </summary>
  public class NvBlockDependencies : ValidationRuleNormalBase
  {
    /// <summary>
    /// Initializes the rule with its attributes
    /// </summary>
    /// <param name="type">Type of the entity which is checked by the rule.</param>
    /// <param name="ruleAttribute">Rule attributes of this rule</param>
    /// <param name="iIndex">Index of this rule in the rule base registry.</param>
    public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
    {
      base.Initialize(type, ruleAttribute, iIndex);
      // The description shown for this rule comes from the resource table, not from the rule
      // attribute.
      this.RuleDescription = Resources.RuleDescriptionNvBlockDependencies;
    }

    /// <summary>
    /// Executes this rule on the specified entity.
    /// </summary>
    /// <param name="entity">The entity on which this rule is executed.</param>
    /// <returns>Result of the rule</returns>
    public override ValidationRuleResult Execute(IBaseElement entity)
    {
      // Every early return below hands back this empty result, meaning the entity is either not
      // applicable or has no findings.
      ValidationRuleResult ruleResult = new ValidationRuleResult();

      // Any entity that is not an ECU configuration yields no messages.
      IEcuConfiguration ecu = entity as IEcuConfiguration;
      List<RawMessage> childMsg = new List<RawMessage>();
      
      if (ecu == null)
      {
        return ruleResult;
      }
      // Without an extract system reference there is no source system to inspect.
      if (ecu.EcuExtractSystemRef.Value==null)
      {
        return ruleResult;
      }
      var systemRoot = ecu.GetSourceSystemRootPrototype();
      if (systemRoot == null)
      {
        return ruleResult;
      }
      // Only component instances whose type is an NvBlock software component type are examined.
      var nvSwcs = new ComponentInstance(systemRoot).GetComponents(true).Where(x => x.Type is INvBlockSwComponentType);

      if (!nvSwcs.Any())
      {
        return ruleResult;
      }       

      foreach (var nvSwcComp in nvSwcs)
      {
        // Each component appends its findings to the shared childMsg list rather than returning
        // them, so the order of components sets the order of the children.
        CheckNvBlockSwc(nvSwcComp,  childMsg);
      }
            
      if (!childMsg.Any())
      {
        return ruleResult;
      }
      // The parent message is built on the system root only when at least one check has failed.
      RawMessage ruleMessage = SoftwareSystemsMessages.NvBlockDependenciesMessage(systemRoot);
      foreach (var message in childMsg)
      {
        ruleMessage.AddChild(message);
      }
      // The message is tied to the ECU configuration that was passed in, not to the system root or
      // the descriptors.
      ruleResult.AddMessage(ruleMessage, new ResultInfo(entity, this));
      return ruleResult;
    }

    /// <summary>
    /// Casts AtomicType to the NvBlock component type, relying on the filter in Execute. Each
    /// descriptor's needs set is gathered once and shared by every check. A StoreAtShutdown
    /// conflict can therefore be reported twice, by CheckStoreAtShutdown and by
    /// CheckAttrStoreAtShutdown.
    /// </summary>
    private void CheckNvBlockSwc(
      ComponentInstance nvSwcComp,
      List<RawMessage> childMsg)
    {
      foreach (var descriptor in ((INvBlockSwComponentType)nvSwcComp.AtomicType).NvBlockDescriptors)
      {
        // The set includes the descriptor's own NvBlockNeeds when present, so every check below
        // must allow for the descriptor's value appearing among the collected values.
        IEnumerable<INvBlockNeeds> nvBlockNeeds = GetNvBlockNeeds(nvSwcComp, descriptor);
        CheckAttrReadonly(descriptor, nvBlockNeeds, childMsg);
        CheckAttrReliability(descriptor, nvBlockNeeds, childMsg);
        CheckResistantToChangedAttr(descriptor, nvBlockNeeds, childMsg);
        CheckRestoreAtStart(descriptor, nvBlockNeeds, childMsg);
        CheckStoreAtShutdown(descriptor, nvBlockNeeds, childMsg);
        CheckWriteOnlyOnce(descriptor, nvBlockNeeds, childMsg);

        CheckAttrWritingFrequency(descriptor, nvBlockNeeds, childMsg);
        CheckAttrWritingPriority(descriptor, nvBlockNeeds, childMsg);
        CheckAttrWriteVerification(descriptor, nvBlockNeeds, childMsg);
        CheckAttrCalcRamBlockCrc(descriptor, nvBlockNeeds, childMsg);
        CheckAttrCheckStaticBlockId(descriptor, nvBlockNeeds, childMsg);
        CheckAttrRamBlockStatusControl(descriptor, nvBlockNeeds, childMsg);
        CheckAttrStoreAtShutdown(descriptor, nvBlockNeeds, childMsg);
        CheckAttrStoreCyclic(descriptor, nvBlockNeeds, childMsg);
        CheckAttrStoreEmergency(descriptor, nvBlockNeeds, childMsg);
        CheckAttrStoreImmediate(descriptor, nvBlockNeeds, childMsg);
        CheckAttrStoreOnChange(descriptor, nvBlockNeeds, childMsg);
      }
    }

    /// <summary>
    /// Reports when any collected needs entity asks for StoreOnChange but the descriptor's own
    /// needs do not (false, null, or no needs object). Example: the descriptor is false and
    /// connected needs are true and null; one message results, with a single child for the needs
    /// entity set to true.
    /// </summary>
    private void CheckAttrStoreOnChange(INvBlockDescriptor descriptor,
      IEnumerable<INvBlockNeeds> nvBlockNeeds,
      List<RawMessage> childMsg)
    {
      // If the descriptor already requests the flag, the connected values are irrelevant and
      // nothing is reported.
      if (descriptor.NvBlockNeeds.Value?.StoreOnChange.Value == true)
      {
        return;
      }

      if (!nvBlockNeeds.Select(x => x.StoreOnChange.Value).Distinct().Any(x => x == true))
      {
        return;
      }
      RawMessage ruleMessage = SoftwareSystemsMessages.NvBlockDescriptorGeneralMessage(descriptor, "StoreOnChange");
      // Only entities with true get a child, so the descriptor's own needs never appear here,
      // since the check at the top returned if they held true.
      foreach (var entity in nvBlockNeeds)
      {
        if (entity.StoreOnChange.Value == true)
        {
          ruleMessage.AddChild(SoftwareSystemsMessages.NvBlockDependenciesNvDataReadOnlyChildMessage(entity.Owner, "StoreOnChange", BoolToString(entity.StoreOnChange.Value)));
        }
      }
      childMsg.Add(ruleMessage);
      return;
      
    }
    /// <summary>
    /// Same scheme as CheckAttrStoreOnChange, applied to StoreImmediate.
    /// </summary>
    private void CheckAttrStoreImmediate(INvBlockDescriptor descriptor,
      IEnumerable<INvBlockNeeds> nvBlockNeeds,
      List<RawMessage> childMsg)
    {
      if (descriptor.NvBlockNeeds.Value?.StoreImmediate.Value == true)
      {
        return;
      }

      if (!nvBlockNeeds.Select(x => x.StoreImmediate.Value).Distinct().Any(x => x == true))
      {
        return;
      }
      RawMessage ruleMessage = SoftwareSystemsMessages.NvBlockDescriptorGeneralMessage(descriptor, "StoreImmediate");
      foreach (var entity in nvBlockNeeds)
      {
        if (entity.StoreImmediate.Value == true)
        {
          ruleMessage.AddChild(SoftwareSystemsMessages.NvBlockDependenciesNvDataReadOnlyChildMessage(entity.Owner, "StoreImmediate", BoolToString(entity.StoreImmediate.Value)));
        }
      }
      childMsg.Add(ruleMessage);
      return;
      
    }
    /// <summary>
    /// Same scheme as CheckAttrStoreOnChange, applied to StoreEmergency.
    /// </summary>
    private void CheckAttrStoreEmergency(INvBlockDescriptor descriptor, 
      IEnumerable<INvBlockNeeds> nvBlockNeeds, 
      List<RawMessage> childMsg)
    {
      if (descriptor.NvBlockNeeds.Value?.StoreEmergency.Value == true)
      {
        return;
      }

      if (!nvBlockNeeds.Select(x => x.StoreEmergency.Value).Distinct().Any(x => x == true))
      {
        return;
      }
      RawMessage ruleMessage = SoftwareSystemsMessages.NvBlockDescriptorGeneralMessage(descriptor, "StoreEmergency");
      foreach (var entity in nvBlockNeeds)
      {
        if (entity.StoreEmergency.Value == true)
        {
          ruleMessage.AddChild(SoftwareSystemsMessages.NvBlockDependenciesNvDataReadOnlyChildMessage(entity.Owner, "StoreEmergency", BoolToString(entity.StoreEmergency.Value)));
        }
      }
      childMsg.Add(ruleMessage);
      return;
      
    }
    /// <summary>
    /// Same scheme as CheckAttrStoreOnChange, applied to StoreCyclic.
    /// </summary>
    private void CheckAttrStoreCyclic(INvBlockDescriptor descriptor,
      IEnumerable<INvBlockNeeds> nvBlockNeeds,
      List<RawMessage> childMsg)
    {
      if (descriptor.NvBlockNeeds.Value?.StoreCyclic.Value == true)
      {
        return;
      }

      if (!nvBlockNeeds.Select(x => x.StoreCyclic.Value).Distinct().Any(x => x == true))
      {
        return;
      }
      RawMessage ruleMessage = SoftwareSystemsMessages.NvBlockDescriptorGeneralMessage(descriptor, "StoreCyclic");
      foreach (var entity in nvBlockNeeds)
      {
        if (entity.StoreCyclic.Value == true)
        {
          ruleMessage.AddChild(SoftwareSystemsMessages.NvBlockDependenciesNvDataReadOnlyChildMessage(entity.Owner, "StoreCyclic", BoolToString(entity.StoreCyclic.Value)));
        }
      }
      childMsg.Add(ruleMessage);
      return;
      
    }

    /// <summary>
    /// Reports when some collected needs entity asks for Api status control but the descriptor's
    /// own needs do not. The message carries the expected Api and the descriptor's actual value.
    /// </summary>
    private void CheckAttrRamBlockStatusControl(
      INvBlockDescriptor descriptor, 
      IEnumerable<INvBlockNeeds> nvBlockNeeds,
      List<RawMessage> childMsg)
    {
      // Zero stands for the case where the descriptor has no needs object. Its ToString gives the
      // enum name for zero, or the digit if zero has no name.
      RamBlockStatusControlEnum valueInNeeds = 0;
      if(descriptor.NvBlockNeeds.Value!=null)
      {
        if(descriptor.NvBlockNeeds.Value.RamBlockStatusControl.Value == RamBlockStatusControlEnum.Api)
        {
          return;
        }
        valueInNeeds = descriptor.NvBlockNeeds.Value.RamBlockStatusControl.Value;
      }

      if (!nvBlockNeeds.Select(x => x.RamBlockStatusControl.Value).Distinct().Contains(RamBlockStatusControlEnum.Api))
      {
        return;
      }
      RawMessage ruleMessage = SoftwareSystemsMessages.NvBlockDescriptorFrequencyMessage(descriptor, "RamBlockStatusControl", "Api", valueInNeeds.ToString());
      childMsg.Add(ruleMessage);
      foreach (var entity in nvBlockNeeds)
      {
        // The descriptor's own needs are left out because they are already shown in the parent
        // message. Every other entity is listed, including those that are not Api.
        if (entity.Owner != descriptor)
        {
          ruleMessage.AddChild(SoftwareSystemsMessages.NvBlockDependenciesNvDataReadOnlyChildMessage(entity.Owner, "RamBlockStatusControl", entity.RamBlockStatusControl.Value.ToString()));
        }
      }

    }
    /// <summary>
    /// Same scheme as CheckAttrStoreOnChange for StoreAtShutdown. This differs from
    /// CheckStoreAtShutdown, which reports disagreement among the collected values.
    /// </summary>
    private void CheckAttrStoreAtShutdown(INvBlockDescriptor descriptor,
      IEnumerable<INvBlockNeeds> nvBlockNeeds,
      List<RawMessage> childMsg)
    {
      if (descriptor.NvBlockNeeds.Value?.StoreAtShutdown.Value == true)
      {
        return;
      }

      if (!nvBlockNeeds.Select(x => x.StoreAtShutdown.Value).Distinct().Any(x => x == true))
      {
        return;
      }
      RawMessage ruleMessage = SoftwareSystemsMessages.NvBlockDescriptorGeneralMessage(descriptor, "StoreAtShutdown");
      foreach (var entity in nvBlockNeeds)
      {
        if (entity.StoreAtShutdown.Value == true)
        {
          ruleMessage.AddChild(SoftwareSystemsMessages.NvBlockDependenciesNvDataReadOnlyChildMessage(entity.Owner, "StoreAtShutdown", BoolToString(entity.StoreAtShutdown.Value)));
        }
      }
      childMsg.Add(ruleMessage);
      return;
      
    }
    /// <summary>
    /// Same scheme as CheckAttrStoreOnChange, applied to CheckStaticBlockId.
    /// </summary>
    private void CheckAttrCheckStaticBlockId(INvBlockDescriptor descriptor,
      IEnumerable<INvBlockNeeds> nvBlockNeeds,
      List<RawMessage> childMsg)
    {
      if (descriptor.NvBlockNeeds.Value?.CheckStaticBlockId.Value == true)
      {
        return;
      }

      if (!nvBlockNeeds.Select(x => x.CheckStaticBlockId.Value).Distinct().Any(x => x == true))
      {
        return;
      }
      RawMessage ruleMessage = SoftwareSystemsMessages.NvBlockDescriptorGeneralMessage(descriptor, "CheckStaticBlockId");
      foreach (var entity in nvBlockNeeds)
      {
        if (entity.CheckStaticBlockId.Value == true)
        {
          ruleMessage.AddChild(SoftwareSystemsMessages.NvBlockDependenciesNvDataReadOnlyChildMessage(entity.Owner, "CheckStaticBlockId", BoolToString(entity.CheckStaticBlockId.Value)));
        }
      }
      childMsg.Add(ruleMessage);
      return;
      
    }
    /// <summary>
    /// Same scheme as CheckAttrStoreOnChange, applied to CalcRamBlockCrc.
    /// </summary>
    private void CheckAttrCalcRamBlockCrc(INvBlockDescriptor descriptor,
      IEnumerable<INvBlockNeeds> nvBlockNeeds,
      List<RawMessage> childMsg)
    {
      if (descriptor.NvBlockNeeds.Value?.CalcRamBlockCrc.Value == true)
      {
        return;
      }

      if (!nvBlockNeeds.Select(x => x.CalcRamBlockCrc.Value).Distinct().Any(x => x == true))
      {
        return;
      }
      RawMessage ruleMessage = SoftwareSystemsMessages.NvBlockDescriptorGeneralMessage(descriptor, "CalcRamBlockCrc");
      foreach (var entity in nvBlockNeeds)
      {
        if (entity.CalcRamBlockCrc.Value == true)
        {
          ruleMessage.AddChild(SoftwareSystemsMessages.NvBlockDependenciesNvDataReadOnlyChildMessage(entity.Owner, "CalcRamBlockCrc", BoolToString(entity.CalcRamBlockCrc.Value)));
        }
      }
      childMsg.Add(ruleMessage);
      return;
      
    }
    /// <summary>
    /// Same scheme as CheckAttrStoreOnChange, applied to WriteVerification.
    /// </summary>
    private void CheckAttrWriteVerification(INvBlockDescriptor descriptor,
      IEnumerable<INvBlockNeeds> nvBlockNeeds,
      List<RawMessage> childMsg)
    {
      if (descriptor.NvBlockNeeds.Value?.WriteVerification.Value == true)
      {
        return;
      }

      if (!nvBlockNeeds.Select(x => x.WriteVerification.Value).Distinct().Any(x => x == true))
      {
        return;
      }
      RawMessage ruleMessage = SoftwareSystemsMessages.NvBlockDescriptorGeneralMessage(descriptor, "WriteVerification");
      foreach (var entity in nvBlockNeeds)
      {
        if (entity.WriteVerification.Value == true)
        {
          ruleMessage.AddChild(SoftwareSystemsMessages.NvBlockDependenciesNvDataReadOnlyChildMessage(entity.Owner, "WriteVerification", BoolToString(entity.WriteVerification.Value)));
        }
      }
      childMsg.Add(ruleMessage);
      return;
      
    }
    /// <summary>
    /// The expected priority is the first of MaxPriority, MaxPriorityDeferred and
    /// MaxPriorityImmediate found among the collected values, or zero if none is present. Any
    /// difference from the descriptor's value is reported, including a non-zero descriptor value
    /// when none of the three occur.
    /// </summary>
    private void CheckAttrWritingPriority(INvBlockDescriptor descriptor, 
      IEnumerable<INvBlockNeeds> nvBlockNeeds, 
      List<RawMessage> childMsg)
    {
      NvBlockNeedsWritingPriorityEnum valueInNeeds = 0;
      if (descriptor.NvBlockNeeds.Value != null)
      {
        valueInNeeds = descriptor.NvBlockNeeds.Value.WritingPriority.Value;
      }
      NvBlockNeedsWritingPriorityEnum maxPriority = 0;
      var priorities = nvBlockNeeds.Select(x => x.WritingPriority.Value).Distinct();
      // Because the descriptor's own needs are in the set, a descriptor holding the top level
      // found always matches. Example: the descriptor holds MaxPriorityDeferred and a connected
      // entity holds MaxPriority; the expected value is MaxPriority and a message follows.
      if (priorities.Contains(NvBlockNeedsWritingPriorityEnum.MaxPriority))
      {
        maxPriority = NvBlockNeedsWritingPriorityEnum.MaxPriority;
      }
      else if (priorities.Contains(NvBlockNeedsWritingPriorityEnum.MaxPriorityDeferred))
      {
        maxPriority = NvBlockNeedsWritingPriorityEnum.MaxPriorityDeferred;
      }
      else if (priorities.Contains(NvBlockNeedsWritingPriorityEnum.MaxPriorityImmediate))
      {
        maxPriority = NvBlockNeedsWritingPriorityEnum.MaxPriorityImmediate;
      }
      if (maxPriority != valueInNeeds)
      {
        RawMessage ruleMessage = SoftwareSystemsMessages.NvBlockDescriptorFrequencyMessage(descriptor, "WritingPriority", maxPriority.ToString(), valueInNeeds.ToString());
        childMsg.Add(ruleMessage);
        foreach (var entity in nvBlockNeeds)
        {
          if (entity.Owner != descriptor)
          {
            ruleMessage.AddChild(SoftwareSystemsMessages.NvBlockDependenciesNvDataReadOnlyChildMessage(entity.Owner, "WritingPriority", entity.WritingPriority.Value.ToString()));
          }
        }
      }
    }

    /// <summary>
    /// Reports when the descriptor has no writing frequency, or one lower than the largest
    /// requested by any collected needs entity. Example: the descriptor has 10 and a connected
    /// entity has 20; the maximum is 20, 20 &gt; 10, and the message shows 20 against 10.
    /// </summary>
    private void CheckAttrWritingFrequency(INvBlockDescriptor descriptor, 
      IEnumerable<INvBlockNeeds> nvBlockNeeds, 
      List<RawMessage> childMsg)
    {
      uint? valueInNeeds = null;

      if (descriptor.NvBlockNeeds.Value != null)
      {
        valueInNeeds = descriptor.NvBlockNeeds.Value.WritingFrequency.Value;
      }
      // Max over nullable values skips nulls and yields null when every value is null. That case
      // returns at once, since no entity asks for a frequency.
      var maxValueInNeeds = nvBlockNeeds.Select(x => x.WritingFrequency.Value).Max();
      if (maxValueInNeeds == null)
        return;
      // A descriptor value equal to the maximum passes. Its own value is part of the set, so the
      // maximum can never be below it.
      if ((valueInNeeds == null) || maxValueInNeeds.Value > valueInNeeds.Value)
      {
        RawMessage ruleMessage = SoftwareSystemsMessages.NvBlockDescriptorFrequencyMessage(descriptor, "WritingFrequency", maxValueInNeeds.ToString(), valueInNeeds.ToString());
        childMsg.Add(ruleMessage);
        foreach (var entity in nvBlockNeeds)
        {
          if (entity.Owner != descriptor)
          {
            ruleMessage.AddChild(SoftwareSystemsMessages.NvBlockDependenciesNvDataReadOnlyChildMessage(entity.Owner, "WritingFrequency", entity.WritingFrequency.Value.ToString()));
          }
        }
      }
    }

    /// <summary>
    /// Flags WriteOnlyOnce when at least one collected entity has it true, and the values disagree
    /// or the descriptor has no needs object. The set {true, false} or {true, null} has two
    /// distinct values and is reported; {true} alone with a needs object on the descriptor passes.
    /// </summary>
    private void CheckWriteOnlyOnce(INvBlockDescriptor descriptor, IEnumerable<INvBlockNeeds> nvBlockNeeds, List<RawMessage> childMsg)
    {
      var writeOnceValues = nvBlockNeeds.Select(x => x.WriteOnlyOnce.Value).Distinct();

      if(!writeOnceValues.Contains(true))
      {
        return;
      }
      // The descriptor's value is not compared directly. If it has a needs object, that object is
      // in the set, so any mismatch with true shows up as a second distinct value.
      if (writeOnceValues.Count() > 1 || descriptor.NvBlockNeeds.Value == null)
      {
        RawMessage ruleMessage = SoftwareSystemsMessages.NvBlockDependenciesWriteOnlyOnceMessage();
        if (descriptor.NvBlockNeeds.Value == null)
        {
          // A missing descriptor needs object has no entity to list, so it is shown as a separate
          // child with the placeholder value.
          ruleMessage.AddChild(SoftwareSystemsMessages.NvBlockDependenciesNvDataReadOnlyChildMessage(descriptor, "WriteOnlyOnce", "<null>"));
        }
        // Unlike the attribute checks, every collected entity is listed here, the descriptor's own
        // needs included, so the reader sees all the values that conflict.
        foreach (var entity in nvBlockNeeds)
        {
          ruleMessage.AddChild(SoftwareSystemsMessages.NvBlockDependenciesNvDataReadOnlyChildMessage(entity.Owner, "WriteOnlyOnce", BoolToString(entity.WriteOnlyOnce.Value)));
        }
        childMsg.Add(ruleMessage);
      }
    }

    /// <summary>
    /// Same disagreement check as CheckWriteOnlyOnce, applied to StoreAtShutdown.
    /// </summary>
    private void CheckStoreAtShutdown(INvBlockDescriptor descriptor, IEnumerable<INvBlockNeeds> nvBlockNeeds, List<RawMessage> childMsg)
    {
      var storeAtShutdown = nvBlockNeeds.Select(x => x.StoreAtShutdown.Value).Distinct();

      if (!storeAtShutdown.Contains(true))
      {
        return;
      }
      if (storeAtShutdown.Count() > 1 || descriptor.NvBlockNeeds.Value == null)
      {
        RawMessage ruleMessage = SoftwareSystemsMessages.NvBlockDependenciesStoreAtShutdownMessage();
        if (descriptor.NvBlockNeeds.Value == null)
        {
          ruleMessage.AddChild(SoftwareSystemsMessages.NvBlockDependenciesNvDataReadOnlyChildMessage(descriptor, "StoreAtShutdown", "<null>"));
        }
        foreach (var entity in nvBlockNeeds)
        {
          ruleMessage.AddChild(SoftwareSystemsMessages.NvBlockDependenciesNvDataReadOnlyChildMessage(entity.Owner, "StoreAtShutdown", BoolToString(entity.StoreAtShutdown.Value)));
        }
        childMsg.Add(ruleMessage);
      }
    }

    /// <summary>
    /// Same disagreement check as CheckWriteOnlyOnce, applied to RestoreAtStart.
    /// </summary>
    private void CheckRestoreAtStart(INvBlockDescriptor descriptor, IEnumerable<INvBlockNeeds> nvBlockNeeds, List<RawMessage> childMsg)
    {
      var restoreAtStart = nvBlockNeeds.Select(x => x.RestoreAtStart.Value).Distinct();

      if (!restoreAtStart.Contains(true))
      {
        return;
      }
      if (restoreAtStart.Count() > 1 || descriptor.NvBlockNeeds.Value==null)
      {
        RawMessage ruleMessage = SoftwareSystemsMessages.NvBlockDependenciesRestoreAtStartMessage();
        if (descriptor.NvBlockNeeds.Value == null)
        {
          ruleMessage.AddChild(SoftwareSystemsMessages.NvBlockDependenciesNvDataReadOnlyChildMessage(descriptor, "RestoreAtStart", "<null>"));
        }
        foreach (var entity in nvBlockNeeds)
        {
          ruleMessage.AddChild(SoftwareSystemsMessages.NvBlockDependenciesNvDataReadOnlyChildMessage(entity.Owner, "RestoreAtStart", BoolToString(entity.RestoreAtStart.Value)));
        }
        childMsg.Add(ruleMessage);
      }
    }

    /// <summary>
    /// Same disagreement check as CheckWriteOnlyOnce, applied to ResistantToChangedSw.
    /// </summary>
    private void CheckResistantToChangedAttr(INvBlockDescriptor descriptor, IEnumerable<INvBlockNeeds> nvBlockNeeds, List<RawMessage> childMsg)
    {
      var resistanToChangedSw = nvBlockNeeds.Select(x => x.ResistantToChangedSw.Value).Distinct();

      if(!resistanToChangedSw.Contains(true))
      {
        return;
      }
      if (resistanToChangedSw.Count() > 1 || descriptor.NvBlockNeeds.Value == null)
      {
        RawMessage ruleMessage = SoftwareSystemsMessages.NvBlockDependenciesResistantToChangedSwMessage();
        if (descriptor.NvBlockNeeds.Value == null)
        {
          ruleMessage.AddChild(SoftwareSystemsMessages.NvBlockDependenciesNvDataReadOnlyChildMessage(descriptor, "ResistantToChangedSw", "<null>"));
        }
        foreach (var entity in nvBlockNeeds)
        {
          ruleMessage.AddChild(SoftwareSystemsMessages.NvBlockDependenciesNvDataReadOnlyChildMessage(entity.Owner, "ResistantToChangedSw", BoolToString(entity.ResistantToChangedSw.Value)));
        }

        childMsg.Add(ruleMessage);
      }
    }

    /// <summary>
    /// The expected reliability is the strongest level present, checked in the order HIGH, then
    /// MEDIUM, then LOW. Example: collected {LOW, HIGH} with the descriptor at MEDIUM gives the
    /// message "HIGH expected, MEDIUM found".
    /// </summary>
    private void CheckAttrReliability(INvBlockDescriptor descriptor, IEnumerable<INvBlockNeeds> nvBlockNeeds, List<RawMessage> childMsg)
    {
      NvBlockNeedsReliabilityEnum valueInNeeds = 0;
      if(descriptor.NvBlockNeeds.Value!=null)
      {
        valueInNeeds = descriptor.NvBlockNeeds.Value.Reliability.Value;
      }
      NvBlockNeedsReliabilityEnum minReliability = 0;
      var reliabilityRequested = nvBlockNeeds.Select(x => x.Reliability.Value).Distinct();

      if(reliabilityRequested.Contains(NvBlockNeedsReliabilityEnum.HIGH))
      {
        minReliability = NvBlockNeedsReliabilityEnum.HIGH;
      }
      else if (reliabilityRequested.Contains(NvBlockNeedsReliabilityEnum.MEDIUM))
      {
        minReliability = NvBlockNeedsReliabilityEnum.MEDIUM;
      }
      else if (reliabilityRequested.Contains(NvBlockNeedsReliabilityEnum.LOW))
      {
        minReliability = NvBlockNeedsReliabilityEnum.LOW;
      }

      // When no known level is requested, nothing is reported. WritingPriority instead still
      // compares against zero in that case.
      if (minReliability == 0)
      {
        return;
      }
      if (valueInNeeds != minReliability)
      {
        RawMessage ruleMessage = SoftwareSystemsMessages.NvBlockDependenciesBlockDescrReliabilityMessage(descriptor, minReliability.ToString(), valueInNeeds.ToString());
        childMsg.Add(ruleMessage);
        foreach (var entity in nvBlockNeeds)
        {
          if (entity.Owner != descriptor)
          {
            ruleMessage.AddChild(SoftwareSystemsMessages.NvBlockDependenciesNvDataReadOnlyChildMessage(entity.Owner, "Reliability", entity.Reliability.Value.ToString()));
          }
        }
      }
    }
    /// <summary>
    /// Gives "&lt;null&gt;" for an unset flag, the same placeholder used for a missing descriptor
    /// needs object.
    /// </summary>
    private static string BoolToString(bool? v)
    {
      if (v == null)
      {
        return "<null>";
      }
      return v.Value ? "true" : "false";
    }

    /// <summary>
    /// Same disagreement check as CheckWriteOnlyOnce, applied to Readonly_. It is reported under
    /// the attribute name "ReadOnly".
    /// </summary>
    private void CheckAttrReadonly(INvBlockDescriptor descriptor, IEnumerable<INvBlockNeeds> nvBlockNeeds, List<RawMessage> childMsg)
    {
      var readOnlyValues = nvBlockNeeds.Select(x => x.Readonly_.Value).Distinct();

      if (!readOnlyValues.Contains(true))
      {
        return;
      }
      if (readOnlyValues.Count() > 1 || descriptor.NvBlockNeeds.Value == null)
      {
        RawMessage ruleMessage = SoftwareSystemsMessages.NvBlockDependenciesBlockDescrOnlyMessage();
        if (descriptor.NvBlockNeeds.Value == null)
        {
          ruleMessage.AddChild(SoftwareSystemsMessages.NvBlockDependenciesNvDataReadOnlyChildMessage(descriptor, "ReadOnly", "<null>"));
        }
        foreach (var entity in nvBlockNeeds)
        {
          ruleMessage.AddChild(SoftwareSystemsMessages.NvBlockDependenciesNvDataReadOnlyChildMessage(entity.Owner, "ReadOnly", BoolToString(entity.Readonly_.Value)));
        }
        childMsg.Add(ruleMessage);
      }
    }
    /// <summary>
    /// The HashSet drops repeats, under the default equality of the needs type, when the same needs
    /// object is reached through several ports or is also the descriptor's own.
    /// </summary>
    private IEnumerable<INvBlockNeeds> GetNvBlockNeeds(ComponentInstance nvSwcComp, INvBlockDescriptor descriptor)
    {
      var result = new HashSet<INvBlockNeeds>();
      if (descriptor.NvBlockNeeds.Value != null)
      {
        result.Add(descriptor.NvBlockNeeds.Value);
      }
      AddConnectedNvBlockNeeds(result, nvSwcComp, descriptor);
      return result;
    }

    /// <summary>
    /// For each port prototype mapped by the descriptor, it resolves that port on this component
    /// instance and follows its connections. The needs on the connected components' ports are then
    /// added.
    /// </summary>
    private void AddConnectedNvBlockNeeds(HashSet<INvBlockNeeds> nvNeeds, ComponentInstance nvSwcComp, INvBlockDescriptor descriptor)
    {
      var portSet = GetMappedPortsSet(descriptor);

      foreach (var port in portSet)
      {
        var portInstance = nvSwcComp.GetPortInstance(port);

        foreach (var connectedPort in portInstance.GetConnectedPorts())
        {
          AddMappedPort(nvNeeds, connectedPort.Prototype);
        }
      }
    }

    /// <summary>
    /// Only ports owned by atomic component types can contribute. A needs object is added when a
    /// service dependency holding NvBlockNeeds assigns this exact port under the role "NvDataPort".
    /// </summary>
    private void AddMappedPort(HashSet<INvBlockNeeds> nvNeeds, IPortPrototype portPrototype)
    {
      if (!(portPrototype.Owner is IAtomicSwComponentType swc))
      {
        return;
      }

      // Only the first internal behavior of the component is searched; any other behaviors are
      // ignored.
      var swcInternalBehaviour = swc.InternalBehaviors.FirstOrDefault();

      if (swcInternalBehaviour == null)
      {
        return;
      }

      foreach (var serviceDependency in swcInternalBehaviour.ServiceDependencys)
      {
        // Service dependencies whose needs are of another kind are skipped.
        if (!(serviceDependency.ServiceNeeds.Value is INvBlockNeeds nvNeed))
        {
          continue;
        }

        foreach (var rolePort in serviceDependency.AssignedPorts)
        {
          // Both the role string and the port reference must match. The same needs object may
          // match several assigned ports, and the set keeps it once.
          if ((rolePort.Role.Value == "NvDataPort") &&
            (rolePort.PortPrototypeRef.Value == portPrototype))
          {
            nvNeeds.Add(nvNeed);
          }
        }
      }
    }

    /// <summary>
    /// Collects the port prototypes referenced by the read, written and written-read variable
    /// references of every data mapping. The set keeps a port once even when several mappings name
    /// it.
    /// </summary>
    private IEnumerable<IPortPrototype> GetMappedPortsSet(INvBlockDescriptor descriptor)
    {
      var portsSet = new HashSet<IPortPrototype>();

      foreach (var mapping in descriptor.NvBlockDataMappings)
      {
        AddMappedPort(portsSet, mapping.ReadNvData.Value);
        AddMappedPort(portsSet, mapping.WrittenNvData.Value);
        AddMappedPort(portsSet, mapping.WrittenReadNvData.Value);
      }
      return portsSet;
    }

    private void AddMappedPort(HashSet<IPortPrototype> result, IAutosarVariableRef r)
    {
      // Any missing link in the reference chain means the mapping slot is unused, so it adds no
      // port.
      if (r == null ||
        r.AutosarVariableIref.Value == null ||
        r.AutosarVariableIref.Value.PortPrototypeRef.Value == null)
      {
        return;
      }
      result.Add(r.AutosarVariableIref.Value.PortPrototypeRef.Value);
    }
  }
}
