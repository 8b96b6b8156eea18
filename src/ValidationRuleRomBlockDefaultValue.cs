/*
 * Checks an NV block needs element whose owner is a service dependency, and adds up to two
 * messages to the result. One is added when ROM blocks are requested but no assigned data of the
 * owner has the role "defaultValue". The other is added when there are more ROM blocks than data
 * sets. Initialize sets the rule's description from resources.
 */
using System;

using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    public class ValidationRuleRomBlockDefaultValue : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            RuleDescription = Resources.RuleDescriptionRomBlockDefaultValueRoles;
        }

        public override ValidationRuleResult Execute(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement entity)
        {
            // The result is returned empty when the entity or its owner has a different type.
            ValidationRuleResult result = new ValidationRuleResult();


            torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ServiceNeeds.INvBlockNeeds invBlockNeeds = entity as torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ServiceNeeds.INvBlockNeeds;
            if(invBlockNeeds != null)
            {
                torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.ISwcServiceDependency serviceNeeds = invBlockNeeds.Owner as torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.ISwcServiceDependency;
                if(serviceNeeds != null)
                {
                    bool defaultFlag = false;
                    // Every entry is scanned. An entry whose Role or Role.Value is null is skipped
                    // instead of throwing.
                    foreach (var assignedData in serviceNeeds.AssignedDatas)
                    {
                        if(assignedData.Role is not null && assignedData.Role.Value is not null && assignedData.Role.Value.Equals("defaultValue"))
                        {
                            defaultFlag = true;

                        }
                    }

                    if(!defaultFlag)
                    {
                        // For example, two ROM blocks with no "defaultValue" role give one
                        // message.
                        if (invBlockNeeds.NRomBlocks.Value > 0)
                        {//error nRomBlocks exists
                            result.AddMessage(Messages.SoftwareSystemsMessages.RomBlockDefaultValue(invBlockNeeds, invBlockNeeds.Owner), new ResultInfo(invBlockNeeds, this));
                        }
                    }


                    // This check runs independently of the role check, so both messages can occur.
                    // For example, three ROM blocks with two data sets trigger this one.
                    if (invBlockNeeds.NRomBlocks.Value > invBlockNeeds.NDataSets.Value)
                    {
                        result.AddMessage(Messages.SoftwareSystemsMessages.ValidateNumberOfNvRomBlocksMessage(invBlockNeeds, invBlockNeeds.Owner), new ResultInfo(invBlockNeeds, this));
                    }

                }
            }

            return result;
        }

    }
}
