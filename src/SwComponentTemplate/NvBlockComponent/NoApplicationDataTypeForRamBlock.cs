/*
 * Flags an NV block descriptor whose RAM block is typed by an application data type. Execute casts
 * the entity to INvBlockDescriptor and returns an empty result when no RAM block is set. Otherwise
 * it adds one message tied to the descriptor if the RAM block's type reference resolves to an
 * IApplicationDataType.
 */
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.NvBlockComponent;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.NvBlockComponent
{
    public class NoApplicationDataTypeForRamBlock
        : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initializes the validation rule instance
        /// </summary>
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex); // Set rule description from resource 
            this.RuleDescription = Resources.RuleDescriptionNoApplicationDataTypeForRamBlock;
        }

        /// <summary>
        /// Performs the actual rule check for the current workspace
        /// </summary>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();
            // The cast throws if the entity is not an NV block descriptor.
            var nvBlockDescriptor = (INvBlockDescriptor)entity;

            if (nvBlockDescriptor.RamBlock.Value == null)
            {
                return result;
            }

            // An unresolved type reference is null, so the is test fails and no message is
            // produced. Any type that is not an application data type passes as well.
            if (nvBlockDescriptor.RamBlock.Value.TypeTref.Value is IApplicationDataType)
            {
                result.AddMessage(SoftwareSystemsMessages.NoApplicationDataTypeForRamBlockMessage(nvBlockDescriptor, nvBlockDescriptor.RamBlock.Value), new ResultInfo(nvBlockDescriptor, this));
            }

            return result;
        }
    }
}
