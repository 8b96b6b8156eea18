/*
 * Checks an NV block descriptor's timing event against its NV block needs, its owning component
 * type and its data mappings, and offers fixes. Execute takes one of two paths depending on
 * whether a timing event is referenced. With an event, it checks the cyclic-store flag, the
 * writing period against the event period, that the event's behavior belongs to the owning
 * component, and that the triggered runnable reads every written mapped variable. Without an
 * event, it reports a cyclic-store flag that is set to true. GatherMappings feeds both the read
 * check and FixAccesses, and SetStoreCyclic is the quick fix for the flag.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.NvBlockComponent;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.Core;
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ServiceNeeds;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.VariableInAtomicSWCTypeInstanceRefSubtypes;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.NvBlockComponent
{
    public class NvBlockDescriptorTimingEventAvailable : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            RuleDescription = Resources.RuleDescriptionNvBlockDescriptorTimingEventAvailable;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult ruleResult = new ValidationRuleResult();

            // The cast assumes the rule is only run on NV block descriptors; any other entity
            // throws InvalidCastException here.
            INvBlockDescriptor casted = (INvBlockDescriptor)entity;

            var needs = casted.NvBlockNeeds.Value;

            if (casted.TimingEventRef.Value != null)
            {
                if (needs != null)
                {
                    // Comparing with true rather than testing for false means an unset (null) flag
                    // is reported too, not only an explicit false.
                    if (needs.StoreCyclic.Value != true)
                    {
                        RawMessage message1 = SoftwareSystemsMessages.NvBlockDescriptorTimingEventMessage(casted);
                        // The solution lambda captures the descriptor and only runs if the user
                        // applies it, so SetStoreCyclic must cope with needs that were removed in
                        // the meantime.
                        ruleResult.AddMessage(message1, new ResultInfo(casted, this, new Solution(Resources.SolutionTextStoreCyclicTrue, () => SetStoreCyclic(casted))));
                    }

                    // Both values must be set before comparing. For example, a writing period of
                    // 0.1 and an event period of 0.5 gives 0.1 < 0.5 and a message. Equal or
                    // longer periods pass. Values are formatted with the invariant culture, so the
                    // decimal separator is always a dot.
                    if (needs.CyclicWritingPeriod.Value != null && casted.TimingEventRef.Value.Period.Value != null)
                    {
                        if (needs.CyclicWritingPeriod.Value < casted.TimingEventRef.Value.Period.Value)
                        {
                            ruleResult.AddMessage(SoftwareSystemsMessages.NvBlockDescriptorTimingEventMessage3(casted, needs.CyclicWritingPeriod.Value.Value.ToString(NumberFormatInfo.InvariantInfo), casted.TimingEventRef.Value, casted.TimingEventRef.Value.Period.Value.Value.ToString(NumberFormatInfo.InvariantInfo)), new ResultInfo(casted, this));
                        }
                    }
                }

                // The owner is cast directly to INvBlockSwComponentType, so a descriptor owned by
                // anything else throws. A message is added when that type's internal behaviors do
                // not include the behavior owning the timing event.
                if (!((INvBlockSwComponentType)casted.Owner).InternalBehaviors.Contains(casted.TimingEventRef.Value.Owner as ISwcInternalBehavior))
                {
                    ruleResult.AddMessage(SoftwareSystemsMessages.NvBlockDescriptorTimingEventMessage2(casted, casted.TimingEventRef.Value), new ResultInfo(casted, this));
                }

                // TestDataAccessExistence
                TestDataAccessExistence(casted, ruleResult);
            }
            else
            {
                if (needs != null)
                {
                    // Without a timing event, only an explicit true is reported; an unset flag is
                    // accepted.
                    if (needs.StoreCyclic.Value == true)
                    {
                        ruleResult.AddMessage(SoftwareSystemsMessages.NvBlockDescriptorTimingEventMessage1(casted), new ResultInfo(casted, this));
                    }
                }
            }

            return ruleResult;
        }

        private void SetStoreCyclic(INvBlockDescriptor descriptor)
        {
            if (descriptor.NvBlockNeeds.Value == null)
            {
                // Creating the needs first gives the following Set call an object to write to.
                descriptor.NvBlockNeeds.SetNew();
            }
            descriptor.NvBlockNeeds.Value.StoreCyclic.Set(true);
        }

        private void TestDataAccessExistence(INvBlockDescriptor casted, ValidationRuleResult ruleResult)
        {
            // Without a triggered runnable there are no accesses to compare, so nothing is
            // reported.
            if (casted.TimingEventRef.Value.StartOnEventRef.Value == null) // check only if runnable is available
            {
                return;
            }

            IRunnableEntity runnable = casted.TimingEventRef.Value.StartOnEventRef.Value;

            List<IVariableInAtomicSWCTypeInstanceRef> writtenElements = new List<IVariableInAtomicSWCTypeInstanceRef>();
            List<IVariableInAtomicSWCTypeInstanceRef> readElements = new List<IVariableInAtomicSWCTypeInstanceRef>();
            GatherMappings(casted, writtenElements, readElements);

            // The parent message is built up front but only added to the result if at least one
            // child was attached below.
            RawMessage message = SoftwareSystemsMessages.NvBlockDescriptorTimingEventMessage4(casted, runnable);
            foreach (IVariableInAtomicSWCTypeInstanceRef writtenElement in writtenElements)
            {
                // Each written variable without a matching read access gets one child message. A
                // variable listed twice in writtenElements is reported twice.
                if (ContainsReadAcces(runnable, writtenElement) == false)
                {
                    message.AddChild(SoftwareSystemsMessages.NvBlockDescriptorTimingEventMessage7(writtenElement.PortPrototypeRef.Value, writtenElement.TargetDataPrototypeRef.Value));
                }
            }

            if (message.ChildMessages.Any())
            {
                ruleResult.AddMessage(message, new ResultInfo(casted, this, new Solution(Resources.CreateMissingDataAccesses, () => FixAccesses(casted))));
            }
        }

        private static void GatherMappings(INvBlockDescriptor casted, List<IVariableInAtomicSWCTypeInstanceRef> writtenElements, List<IVariableInAtomicSWCTypeInstanceRef> readElements)
        {
            foreach (INvBlockDataMapping dataMapping in casted.NvBlockDataMappings)
            {
                if (dataMapping.WrittenNvData.Value != null && dataMapping.WrittenNvData.Value.AutosarVariableIref.Value != null)
                {
                    writtenElements.Add(dataMapping.WrittenNvData.Value.AutosarVariableIref.Value);
                }

                if (dataMapping.ReadNvData.Value != null && dataMapping.ReadNvData.Value.AutosarVariableIref.Value != null)
                {
                    readElements.Add(dataMapping.ReadNvData.Value.AutosarVariableIref.Value);
                }

                // Read-written data counts as both read and written, so it goes into both lists.
                if (dataMapping.WrittenReadNvData.Value != null && dataMapping.WrittenReadNvData.Value.AutosarVariableIref.Value != null)
                {
                    readElements.Add(dataMapping.WrittenReadNvData.Value.AutosarVariableIref.Value);
                    writtenElements.Add(dataMapping.WrittenReadNvData.Value.AutosarVariableIref.Value);
                }
            }
        }

        /// <summary>
        /// Two instance refs match when both their port prototype and their target data prototype
        /// are the same references. This ignores whether the ref objects themselves are identical.
        /// Being static with two typed parameters, it is chosen here over object.Equals.
        /// </summary>
        private static bool Equals(IVariableInAtomicSWCTypeInstanceRef left, IVariableInAtomicSWCTypeInstanceRef right)
        {
            return left.PortPrototypeRef.Value == right.PortPrototypeRef.Value && left.TargetDataPrototypeRef.Value == right.TargetDataPrototypeRef.Value;
        }

        private bool ContainsReadAcces(IRunnableEntity runnable, IVariableInAtomicSWCTypeInstanceRef writtenElement)
        {
            // Only DataReceivePointByArguments accesses count as reads here. Accesses with an
            // unset variable or instance ref are skipped.
            foreach (IVariableAccess access in runnable.DataReceivePointByArguments)
            {
                if (access.AccessedVariable.Value != null && access.AccessedVariable.Value.AutosarVariableIref.Value != null)
                {
                    if (Equals(access.AccessedVariable.Value.AutosarVariableIref.Value, writtenElement))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private void FixAccesses(INvBlockDescriptor casted)
        {
            // The fix recomputes everything when it is applied, so it acts on the model as it is
            // then, not as it was when the message was created.
            if (casted.TimingEventRef.Value.StartOnEventRef.Value == null) // fix only if runnable is available
            {
                return;
            }

            IRunnableEntity runnable = casted.TimingEventRef.Value.StartOnEventRef.Value;

            List<IVariableInAtomicSWCTypeInstanceRef> writtenElements = new List<IVariableInAtomicSWCTypeInstanceRef>();
            List<IVariableInAtomicSWCTypeInstanceRef> readElements = new List<IVariableInAtomicSWCTypeInstanceRef>();
            GatherMappings(casted, writtenElements, readElements);

            foreach (IVariableInAtomicSWCTypeInstanceRef writtenElement in writtenElements)
            {
                // Newly added accesses are already in the list this rescans. A written variable
                // that appears twice therefore gets only one new read access.
                if (ContainsReadAcces(runnable, writtenElement) == false)
                {
                    IVariableAccess newRead = runnable.DataReceivePointByArguments.AddNew();
                    // Creates the accessed variable and then its instance ref, and returns the ref
                    // so its two references can be copied from the written element.
                    IVariableInAtomicSWCTypeInstanceRef newInstanceRef = newRead.AccessedVariable.SetNew().AutosarVariableIref.SetNew();
                    newInstanceRef.PortPrototypeRef.Set(writtenElement.PortPrototypeRef.Value);
                    newInstanceRef.TargetDataPrototypeRef.Set(writtenElement.TargetDataPrototypeRef.Value);
                    // A short name is attempted only after the references are set.
                    VariableAccessExtension.TrySetGeneratedShortName(newRead);
                }
            }
        }
    }
}
