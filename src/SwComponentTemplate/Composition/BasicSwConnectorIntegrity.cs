/*
 * Turns the basic-property check of a software connector into validation messages. The public
 * Execute throws an internal-error exception for any entity that is not an ISwConnector. The
 * private overload asks the connector to check itself and maps the code of the returned message to
 * a message for the rule result.
 */
using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition
{
  [ValidationRuleMetaData(ValidationRuleClass.Normal)]
  public class BasicSwConnectorIntegrity : ValidationRuleNormalBase
  {
    public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
    {
      base.Initialize(type, ruleAttribute, iIndex);
      RuleDescription = Resources.BasicSwConnectorIntegrity;
    }

    public override ValidationRuleResult Execute(IBaseElement entity)
    {
      ValidationRuleResult valRes = new ValidationRuleResult();

      if (entity is ISwConnector conn)
      {
        Execute(conn, valRes);
      }
      else
        throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
      return valRes;
    }

    private void Execute(
      ISwConnector casted,
      ValidationRuleResult ruleResult)
    {
      // The connector checks its own basic properties, so this rule only interprets the outcome.
      ElementCheckResult res = casted.CheckThisBasicProperties();
      // The check result converts to a boolean, and true means the properties passed, so no
      // message is added.
      if (res)
        return;

      // Only the four codes below produce a message; a failing result with any other code leaves
      // the rule result empty.
      switch (res.Message.MessageCode)
      {
        case SmCodes.SwConnectorIncomplete:
          ruleResult.AddMessage(SoftwareSystemsMessages.SwConnectorIncompleteMessage(casted), new ResultInfo(casted, this));
          break;
        case SmCodes.SwConnectorInvalid:
          ruleResult.AddMessage(SoftwareSystemsMessages.SwConnectorInvalidMessage(casted), new ResultInfo(casted, this));
          break;
        case SmCodes.SwConnectorSelfLoop:
          ruleResult.AddMessage(SoftwareSystemsMessages.SwConnectorSelfLoopMessage(casted), new ResultInfo(casted, this));
          break;
        // For an invalid mode group reference, the message built by the check itself is passed on
        // unchanged, while the three connector codes above get messages built from the connector.
        case SmCodes.SwIrefInvalidModeGroupPrototype:
          ruleResult.AddMessage(res.Message, new ResultInfo(casted, this));
          break;
      }
    }
  }
}
