using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior
{
    /// <summary>
    /// Check for duplicates in PortAPIOptions
    /// </summary>
    /// <remarks>
    /// Checks that the PortRef of each PortAPIOption of the internal behavior is unique.
    /// For each port referenced more than once, one error message is created.
    /// </remarks>
    public class DuplicatePortApiOptions : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initializes the rule object
        /// </summary>
        /// <param name="type"></param>
        /// <param name="ruleAttribute">The Rule Attribute</param>
        /// <param name="iIndex"> The Rule Index</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources.RuleDescriptionDuplicatePortApiOptions;
        }

        /// <summary>
        /// Executes the DuplicatePortApiOptions check
        /// </summary>
        /// <param name="entity">The internal behavior</param>
        /// <returns>The ValidationRuleResult object holding the information.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();

            var swcInternalBehavior = entity as ISwcInternalBehavior;
            if (swcInternalBehavior != null)
            {
                // Ports are compared by SdId, not by object reference.
                var portRefs = new HashSet<Guid>();
                var erroneousPortRefs = new HashSet<Guid>();
                // Options without a port reference are skipped, so any number of them never counts
                // as a duplicate.
                foreach (var casted in swcInternalBehavior.PortApiOptions.Where(e => e.PortRef.Value != null))
                {
                    var portRef = casted.PortRef.Value;
                    // A port counts as a duplicate when the first Add fails. The second Add is
                    // evaluated only then, and succeeds only the first time that port repeats, so
                    // a port referenced three times yields one message, not two.
                    if (!portRefs.Add(portRef.SdId) && erroneousPortRefs.Add(portRef.SdId))
                    {
                        result.AddMessage(SoftwareSystemsMessages.DuplicatePortApiOptionsMessage(swcInternalBehavior, portRef), new ResultInfo(swcInternalBehavior, this));
                    }
                }

                return result;
            }
            // Null or any entity that is not an internal behavior throws instead of returning an
            // empty result.
            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }
    }
}
