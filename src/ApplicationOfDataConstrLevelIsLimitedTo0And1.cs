/*
 * Reports a data constraint rule whose constraint level is neither 0 nor 1.
 */
using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Constraints;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems;

public class ApplicationOfDataConstrLevelIsLimitedTo0And1 : ValidationRuleNormalBase
{
    public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
    {
        base.Initialize(type, ruleAttribute, iIndex);
        RuleDescription = Resources.RuleDescriptionApplicationOfDataConstrLevelIsLimitedTo0And1;
    }

    /// <summary>
    /// Adds one message per offending rule, attached to the rule itself; a level of 2, for example,
    /// is reported.
    /// </summary>
    public override ValidationRuleResult Execute(IBaseElement entity)
    {
        var result = new ValidationRuleResult();

        if (entity is IDataConstrRule dataConstrRule)
        {
            if (dataConstrRule.ConstrLevel.Value != 0 && dataConstrRule.ConstrLevel.Value != 1)
            {
                result.AddMessage(
                    SoftwareSystemsMessages.ApplicationOfDataConstrLevelIsLimitedTo0And1Message(dataConstrRule),
                    new ResultInfo(dataConstrRule, this));
            }
            // A rule with level 0 or 1 returns an empty result.
            return result;
        }

        // Any other entity type is an internal error and throws instead of returning a result.
        throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
    }
}
