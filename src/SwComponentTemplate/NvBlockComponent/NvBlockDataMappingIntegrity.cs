/*
 * Checks that every data element of an NV block component's NvData ports is mapped by at least one
 * NV block data mapping. Execute keeps only ports with an NvData interface that has elements,
 * gathers the mappings of all descriptors, and reports a single nothing-mapped message if there
 * are none. Otherwise GetMappedDataElements fills a dictionary keyed by element SdId from each
 * mapping's read, written and written-read references, through CheckMappedDataElements and
 * AddToDict. CheckDataElementMapping then adds a child message for each port element whose id is
 * absent, and these are gathered under one parent message.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.NvBlockComponent;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.NvBlockComponent
{
    public class NvBlockDataMappingIntegrity
        : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initializes the validation rule instance
        /// </summary>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex); // Set rule description from resource 
            this.RuleDescription = Resources.RuleDescriptionNvBlockDataMappingIntegrity;
        }

        /// <summary>
        /// Performs the actual rule check for the current workspace
        /// </summary>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();
            // Because this uses as rather than a cast, a non-NV-block entity produces an empty
            // result instead of an exception.
            var nvBlock = entity as INvBlockSwComponentType;
            if (nvBlock == null)
            {
                //Everything alright, no nvblock, so leave
                return result;
            }
            if (nvBlock.Ports.Count == 0)
            {
                //Everything alright, no ports
                return result;
            }

            // Ports with another interface kind, or an NvData interface with no elements, are left
            // out and can never yield a child message.
            IEnumerable<IPortPrototype> dataPorts = nvBlock.Ports.Where(x => x.GetInterface() is INvDataInterface && x.GetInterface().GetInterfaceElements().Any());
            if (!dataPorts.Any())
            {
                return result;
            }

            List<INvBlockDataMapping> nvDataMappings = nvBlock.NvBlockDescriptors.SelectMany(blockDescr => blockDescr.NvBlockDataMappings).ToList();
            RawMessage parentMsg = null;
            // Used as a set of mapped element ids: only the keys are read, and every stored value
            // is true.
            Dictionary<Guid, bool> elemntMappedDict = new Dictionary<Guid, bool>();
            List<RawMessage> childMsgs = new List<RawMessage>();

            // With no mappings every element would be unmapped, so one summary message replaces a
            // child message per element.
            if (nvDataMappings.Count == 0)
            {
                RawMessage message = SoftwareSystemsMessages.NvBlockDataMappingIntegrityNothingMappedMessage(nvBlock);
                result.AddMessage(message, new ResultInfo(entity, this));
                return result;
            }
            
            GetMappedDataElements(elemntMappedDict, nvDataMappings);

            // Example: a port whose interface has elements A and B, with mappings that reach only
            // A, yields one child message for B on that port.
            foreach (IPortPrototype port in dataPorts)
            {
                IEnumerable<IIdentifiable> interfaceElements = port.GetInterface().GetInterfaceElements();
                CheckDataElementMapping(port, interfaceElements, elemntMappedDict, childMsgs);
            }

            if (childMsgs.Count > 0)
            {
                parentMsg = SoftwareSystemsMessages.NvBlockDataMappingIntegrityMessage(nvBlock);
                foreach (RawMessage childMsg in childMsgs)
                {
                    parentMsg.AddChild(childMsg);
                }
                result.AddMessage(parentMsg, new ResultInfo(entity, this));
            }
            
            return result;
        }

        private void CheckDataElementMapping(IPortPrototype port, IEnumerable<IIdentifiable> interfaceElements, Dictionary<Guid, bool> elemntMappedDict, List<RawMessage> childMsgs)
        {
            foreach (IIdentifiable dataElement in interfaceElements)
            {
                // Elements are matched by SdId, so an element reached through two ports is
                // reported once per port, judged against the same mapped set.
                Guid guid = dataElement.SdId;
                if (!elemntMappedDict.ContainsKey(guid))
                {
                    childMsgs.Add(SoftwareSystemsMessages.NvBlockDataMappingIntegrityChildMessage(port, dataElement));
                }
            }
        }

        private void GetMappedDataElements(Dictionary<Guid, bool> elemntMappedDict, List<INvBlockDataMapping> nvDataMappings)
        {
            foreach (INvBlockDataMapping nvDataMapping in nvDataMappings)
            {
                // Each of the three references is optional, so one mapping can add up to three
                // element ids to the dictionary.
                IAutosarVariableRef readNvData = nvDataMapping.ReadNvData.Value;
                IAutosarVariableRef writtenNvData = nvDataMapping.WrittenNvData.Value;
                IAutosarVariableRef writtenReadNvData = nvDataMapping.WrittenReadNvData.Value;

                if (readNvData != null)
                {
                    CheckMappedDataElements(elemntMappedDict, readNvData);
                }
                if (writtenNvData != null)
                {
                    CheckMappedDataElements(elemntMappedDict, writtenNvData);
                }
                if (writtenReadNvData != null)
                {
                    CheckMappedDataElements(elemntMappedDict, writtenReadNvData);
                }
            }
        }

        private void CheckMappedDataElements(Dictionary<Guid, bool> elemntMappedDict, IAutosarVariableRef portRoleMapping)
        {
            IVariableInAtomicSWCTypeInstanceRef portRoleMappingVariable = portRoleMapping.AutosarVariableIref.Value;
            IArVariableInImplementationDataInstanceRef implMappingVariable;

            // The instance-reference path takes precedence: when it resolves to a target data
            // prototype, the implementation-data-type path is not consulted.
            if (portRoleMappingVariable != null)
            {
                var targetVariable = portRoleMappingVariable.TargetDataPrototypeRef.Value;
                if (targetVariable != null)
                {
                    Guid id = targetVariable.SdId;
                    AddToDict(elemntMappedDict, id);
                    return;
                }
            }

            // Reached only when the instance reference is missing or its target does not resolve.
            // A mapping that resolves through neither path adds nothing.
            implMappingVariable = portRoleMapping.AutosarVariableInImplDatatype.Value;

            if (implMappingVariable != null)
            {
                IVariableDataPrototype variable = implMappingVariable.RootVariableDataPrototypeRef.Value;
                if (variable != null)
                {
                    AddToDict(elemntMappedDict, variable.SdId);
                    return;
                } 
            }
        }

        private void AddToDict(Dictionary<Guid, bool> elemntMappedDict, Guid value)
        {
            // The key check keeps Add from throwing when several mappings reach the same element.
            if (!elemntMappedDict.ContainsKey(value))
            {
                elemntMappedDict.Add(value, true);
                return;
            }
        }
    }
}
