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
    /// Class InvalidationPolicyReference which implements invalidation policy reference rule
    /// </summary>
    /// <superClass><see cref="ValidationRuleNormalBase"/></superClass>
    public class InvalidationPolicyReference : ValidationRuleNormalBase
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

            RuleDescription = torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties.Resources2.InvalidationPolicyReferenceDescription;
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


            // Any other entity type is treated as an internal error and throws, rather than
            // returning an empty result.
            IInvalidationPolicy _Cast = entity as IInvalidationPolicy;
            if (_Cast != null)
            {
            Execute(_Cast, _Result);
            }
            else
            {
            throw new ValidationRulesInternalErrorException(torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            return _Result;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Executes the rule for the given object.
        /// </summary>
        /// <param name="casted">Already casted entity</param>
        /// <param name="ruleResult">Rule result object</param>
        /// <include file='..\Documentation\Help_ValidationRules\dox_ValidationRules.xml' path='//method[@name="Execute_Casted"]/*' />
        private void Execute (IInvalidationPolicy casted, ValidationRuleResult ruleResult)
        {
            // At most one of the two messages is added: one for a missing data element reference,
            // one for a reference to an element with a different owner.
            if (casted.DataElementRef.Value == null)
            {
                ruleResult.AddMessage(torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages.SoftwareSystemsMessages.InvalidationPolicyReferenceMessage1(casted.Owner, casted), new ResultInfo(casted, this));
            }
            else
            {
                // The referenced data element must have the same owner as this policy, compared by
                // reference. An element reached from another owner is reported even if it has the
                // same name.
                if (casted.DataElementRef.Value.Owner != casted.Owner)
                {
                    ruleResult.AddMessage(torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages.SoftwareSystemsMessages.InvalidationPolicyReferenceMessage2(casted.Owner, casted, casted.DataElementRef.Value), new ResultInfo(casted, this));
                }
            }
        }

        #endregion
    }
}
