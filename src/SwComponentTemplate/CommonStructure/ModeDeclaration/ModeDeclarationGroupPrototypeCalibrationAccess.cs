/*
 * Reports a mode declaration group prototype whose calibration access is set to READ_WRITE.
 * Execute accepts only that entity type and throws an internal error for anything else. The typed
 * overload adds at most one message to the result, which is returned to the caller.
 */
using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ModeDeclaration
{
    /// <summary>
    /// Validation rule for <see cref="IModeDeclarationGroupPrototype"/>
    /// </summary>
    public class ModeDeclarationGroupPrototypeCalibrationAccess : ValidationRuleNormalBase
    {
        /// <inheritdoc />
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            // The rule description comes from Resources2, while the wrong-type error text below
            // comes from Resources.
            RuleDescription = Resources2.ModeDeclarationGroupPrototypeCalibrationAccess;
        }

        /// <inheritdoc />
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();

            // Any other entity type skips the check and reaches the exception, so the rule should
            // only be run on mode declaration group prototypes.
            if (entity is IModeDeclarationGroupPrototype casted)
            {
                Execute(casted, result);

                return result;
            }

            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }
        
        private void Execute(IModeDeclarationGroupPrototype casted, ValidationRuleResult ruleResult)
        {
            // Only READ_WRITE produces a message. Any other access value leaves the result empty.
            if (casted.SwCalibrationAccess.Value == SwCalibrationAccessEnum.READ_WRITE)
            {
                ruleResult.AddMessage(SoftwareSystemsMessages.ModeDeclarationGroupPrototypeCalibrationAccessMessage(casted), new ResultInfo(casted, this));
            }
        }
    }
}
