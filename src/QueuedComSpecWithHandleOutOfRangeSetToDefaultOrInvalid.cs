/*
 * Reports a queued sender com spec whose handle-out-of-range setting is DEFAULT, INVALID or NONE,
 * provided the com spec is linked to an interface element. A com spec without a related interface
 * element is skipped with an empty result.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using System;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// RuleDescription is in the resource and depends on the current culture
    /// </summary>
    public class QueuedComSpecWithHandleOutOfRangeSetToDefaultOrInvalid : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            // Loading RuleDescription from resource depending on the current culture
            this.RuleDescription = Properties.Resources.RuleDescriptionQueuedSenderComSpecWithHandleOutOfRangeSetToDefaultOrInvalid;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult oValidationResult = new ValidationRuleResult();

            // The entity is cast rather than type-tested, so an entity that is not an IPortComSpec
            // ends in an InvalidCastException instead of a ValidationRulesInternalErrorException.
            if (((IPortComSpec)entity).RelatedInterfaceElement() is null)
            {
                return oValidationResult;
            }

            // A port com spec that is not a queued sender com spec also fails here, with an
            // InvalidCastException.
            var comSpec = (IQueuedSenderComSpec)entity;
            HandleOutOfRangeEnum handleOutOfRange = comSpec.HandleOutOfRange.Value;
            // NONE is reported in the same way as DEFAULT and INVALID, and any other value passes.
            if (handleOutOfRange == HandleOutOfRangeEnum.DEFAULT ||
                handleOutOfRange == HandleOutOfRangeEnum.INVALID ||
                handleOutOfRange == HandleOutOfRangeEnum.NONE)
            {
                // The null-forgiving operator relies on RelatedInterfaceElement returning a
                // non-null element again, as it did in the check at the top.
                oValidationResult.AddMessage(SoftwareSystemsMessages.QueuedSenderComSpecWithHandleOutOfRangeSetToDefaultOrInvalidMessage(entity.Owner, entity, comSpec.RelatedInterfaceElement()!),
                                                new ResultInfo(entity, this));
            }

            return oValidationResult;
        }
    }
}
