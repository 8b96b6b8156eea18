using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

#pragma warning disable

#pragma warning restore

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.PortInterface
{
    /// <summary>
    /// Class OperationArgumentDirectionDefined which implements operation argument direction rule
    /// </summary>
    /// <superClass><see cref="ValidationRuleNormalBase"/></superClass>
    public class OperationArgumentDirectionDefined : ValidationRuleNormalBase
    {
        #region Public methods
        
        /// <summary>
        /// Initialize rule
        /// </summary>
        /// <param name="type">Type of menu object for rule targets</param>
        /// <param name="ruleAttribute">Rule attribute from rule module or rule set</param>
        /// <param name="iIndex">Rule index according to 'ValidationRuleInfoResult' from 'OnValidationRuleList' method</param>
        /// <include file='..\Documentation\dox_ValidationRules.xml' path='//method[@name="Initialize"]/*' />
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            RuleDescription = torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties.Resources2.OperationArgumentDirectionDefinedDescription;
        }
        /// <summary>
        /// Execute rule
        /// </summary>
        /// <param name="entity">Target object of the rule</param>
        /// <returns>Validation result of running the rule</returns>
        /// <include file='..\Documentation\dox_ValidationRules.xml' path='//method[@name="Execute_Entity"]/*' />
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult _Result = new ValidationRuleResult();


            // A non-argument entity throws an internal error exception instead of being skipped.
            IArgumentDataPrototype _Cast = entity as IArgumentDataPrototype;
            if (_Cast != null)
            {
            // Only the INVALID direction is reported. Every other enum value counts as defined.
            if (_Cast.Direction.Value == torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses.ArgumentDirectionEnum.INVALID)
            {
                _Result.AddMessage(torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages.SoftwareSystemsMessages.OperationArgumentDirectionDefinedMessage(_Cast), new ResultInfo(_Cast, this));
            }
            }
            else
            {
            throw new ValidationRulesInternalErrorException(torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            return _Result;
        }

        #endregion
    }
}
