/*
 * Checks that an NV block descriptor's RAM block and ROM block are typed with compatible
 * implementation data types. Execute follows both blocks' type references and returns an empty
 * result when either block is missing, either reference is missing, or either type is not an
 * implementation data type. Otherwise the RAM type's CheckIsCompatible compares it against the ROM
 * type and fills a list of raw messages. Any collected messages become children of one summary
 * message, so a descriptor gets at most one message.
 */
using System;
using System.Collections.Generic;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.NvBlockComponent;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// RuleDescription is in the resource and depends on the current culture
    /// </summary>
    public class CompatibilityOfImplementationDataTypesForRAMAndROMBlock : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            // Loading RuleDescription from resource depending on the current culture
            this.RuleDescription = Properties.Resources.RuleDescriptionRamAndRomBlockDatatypesNeedToBeCompatibleForNvBlockDescriptor;
        }

        /// <summary>
        /// Executes the validation rule.
        /// </summary>
        /// <param name="entity">Entity the rule is bound to.</param>
        /// <returns>Validation result.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            // Container for messages
            ValidationRuleResult oValidationResult = new ValidationRuleResult();

            // Check if the specified entity has the correct type
            var nvBlockDescriptor = entity as INvBlockDescriptor;
            // An entity that is not an INvBlockDescriptor skips this block and reaches the
            // internal-error exception at the end of the method.
            if (nvBlockDescriptor is not null)
            {
                // A missing block or type reference leaves nothing to compare, so the rule returns
                // an empty result (no messages) instead of reporting a problem.
                if (nvBlockDescriptor.RamBlock.Value is null || nvBlockDescriptor.RomBlock.Value is null ||
                    nvBlockDescriptor.RamBlock.Value.TypeTref.Value is null || nvBlockDescriptor.RomBlock.Value.TypeTref.Value is null)
                {
                    return oValidationResult;
                }

                // A type reference that does not cast to an implementation data type is also
                // skipped without a message.
                var ramBlockImplDataType = nvBlockDescriptor.RamBlock.Value.TypeTref.Value as DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes.IImplementationDataType;
                if (ramBlockImplDataType is null)
                {
                    return oValidationResult;
                }

                var romBlockImplDataType = nvBlockDescriptor.RomBlock.Value.TypeTref.Value as DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes.IImplementationDataType;
                if (romBlockImplDataType is null)
                {
                    return oValidationResult;
                }

                List<RawMessage> errors = new List<RawMessage>();
                // CheckIsCompatible fills the errors list, and an empty list afterwards counts as
                // compatible. The direction is the RAM type checked against the ROM type, and the
                // two false flags are passed through unchanged.
                ramBlockImplDataType.CheckIsCompatible(romBlockImplDataType, errors, false, false);
                if (errors.Count > 0)
                {
                    //create the message for RAM- and ROM-Block incompatible datatypes
                    var messageItem = SoftwareSystemsMessages.RamAndRomBlockDatatypesNeedToBeCompatibleMessage(entity);
                    // Every collected raw message is nested under the summary message, so three
                    // errors give the descriptor one message with three children.
                    foreach (var error in errors)
                    {
                        messageItem.AddChild(error);
                    }
                    //create the validation result
                    oValidationResult.AddMessage(messageItem, new ResultInfo(entity, this));
                    //.. and return
                    return oValidationResult;
                }

                // No incompatibilities were collected, so the result stays empty.
                return oValidationResult;
            }

            // Something went wrong
            throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }
    }
}
