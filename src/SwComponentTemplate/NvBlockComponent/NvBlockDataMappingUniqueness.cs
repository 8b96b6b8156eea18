/*
 * Checks an NvBlock software component for port data elements that more than one of its data
 * mappings targets. Execute casts the entity and hands it to TestRamBlockMappings. That method
 * goes through the mappings of every descriptor and groups them in a dictionary keyed by port and
 * element short names. The grouping draws on each mapping's read, written and written-read
 * references. Each key that holds two or more mappings yields one message with a child per
 * mapping, and a result without messages means no element is shared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.NvBlockComponent;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.NvBlockComponent
{
    public class NvBlockDataMappingUniqueness : ValidationRuleNormalBase
    {
        /// <inheritdoc />
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Properties.Resources.NvBlockDataMappingUniquenessDescription;
        }

        /// <inheritdoc />
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();
            // The cast is unchecked, so an entity of any other type throws InvalidCastException
            // here instead of producing a rule message.
            var nvSwc = (INvBlockSwComponentType)entity;
            TestRamBlockMappings(nvSwc, result);
            return result;
        }

        private void TestRamBlockMappings(INvBlockSwComponentType nvSwc, ValidationRuleResult ruleResult)
        {
            // The dictionary is shared across all descriptors, so two mappings in different
            // descriptors that target the same element still collide.
            var mappedPortElements = new Dictionary<string, List<INvBlockDataMapping>>();
            foreach (var descriptor in nvSwc.NvBlockDescriptors)
            {
                GetMappedPortElementsSet(descriptor, mappedPortElements);
            }

            foreach (var elementMappings in mappedPortElements)
            {
                // A single entry is the normal case; only lists of two or more are reported.
                if (elementMappings.Value.Count > 1)
                {
                    // The port and element for the parent message come from the first mapping in
                    // the group, through the overload that tries its references in read, written,
                    // written-read order.
                    GetMappedPort(elementMappings.Value.First(), out var port, out var element);
                    var msg = SoftwareSystemsMessages.UniqueRamBlockElementMessage(nvSwc, port, element);
                    foreach (var m in elementMappings.Value)
                    {
                        msg.AddChild(SoftwareSystemsMessages.RamBlockMappingChildMessage(m.Owner, m));
                    }

                    ruleResult.AddMessage(msg, new ResultInfo(nvSwc, this));
                }
            }
        }

        private static void GetMappedPortElementsSet(INvBlockDescriptor descriptor, Dictionary<string, List<INvBlockDataMapping>> result)
        {
            foreach (var mapping in descriptor.NvBlockDataMappings)
            {
                // Each of the three references is keyed separately, so one mapping can add itself
                // under up to three different keys.
                AddMappedPort(result, mapping, mapping.ReadNvData.Value);
                AddMappedPort(result, mapping, mapping.WrittenNvData.Value);
                AddMappedPort(result, mapping, mapping.WrittenReadNvData.Value);
            }
        }

        private static void AddMappedPort(Dictionary<string, List<INvBlockDataMapping>> result, INvBlockDataMapping m, IAutosarVariableRef r)
        {
            // Incomplete references are skipped silently. This covers a missing reference, a
            // missing instance reference, or one without a port or target element, and none of
            // these counts toward duplicates.
            if (r?.AutosarVariableIref.Value == null || r.AutosarVariableIref.Value.PortPrototypeRef.Value == null || r.AutosarVariableIref.Value.TargetDataPrototypeRef.Value == null)
            {
                return;
            }

            // The key joins the two short names with a dot, so port "NvPort" and element "Value"
            // give "NvPort.Value". Elements with equal names on the same port therefore share a
            // key.
            var name = r.AutosarVariableIref.Value.PortPrototypeRef.Value.ShortName.Value + "." + r.AutosarVariableIref.Value.TargetDataPrototypeRef.Value.ShortName.Value;
            if (result.TryGetValue(name, out var mappings))
            {
                mappings.Add(m);
            }
            else
            {
                var list = new List<INvBlockDataMapping> { m };
                result[name] = list;
            }
        }

        private static void GetMappedPort(INvBlockDataMapping m, out IBaseElement port, out IBaseElement element)
        {
            // Stops at the first complete reference; if none of the three is complete, both port
            // and element end up null.
            if (GetMappedPort(m.ReadNvData.Value, out port, out element))
            {
                return;
            }

            if (GetMappedPort(m.WrittenNvData.Value, out port, out element))
            {
                return;
            }

            GetMappedPort(m.WrittenReadNvData.Value, out port, out element);
        }

        /// <summary>
        /// Sets both outputs and returns true only for a reference that has a port and a target
        /// element. Otherwise both outputs are null.
        /// </summary>
        private static bool GetMappedPort(IAutosarVariableRef r, out IBaseElement port, out IBaseElement element)
        {
            port = null;
            element = null;
            if (r?.AutosarVariableIref.Value == null || r.AutosarVariableIref.Value.PortPrototypeRef.Value == null || r.AutosarVariableIref.Value.TargetDataPrototypeRef.Value == null)
            {
                return false;
            }

            port = r.AutosarVariableIref.Value.PortPrototypeRef.Value;
            element = r.AutosarVariableIref.Value.TargetDataPrototypeRef.Value;
            return true;
        }
    }
}
