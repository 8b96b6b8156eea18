/*
 * Checks that an application error carries an error code in the range 0 to 63 inclusive. Execute
 * accepts only IApplicationError and throws for other entities. It reports a missing code the same
 * way as an out-of-range one, and passes the error's owner, cast to a client-server interface,
 * into the message.
 */
using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
	/// <summary>
	/// Checks if the ClientServerOperation errorCode is out of the valid range
	/// AUTOSAR_5-14-0_TPS_SWComponentTemplate_R23-11
	/// [constr_3902]
	/// </summary>
	public class ClientServerOperationErrorCodeOutOfRange : ValidationRuleNormalBase
	{
		public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
		{
			base.Initialize(type, ruleAttribute, iIndex);
			this.RuleDescription = Resources.RuleDescriptionClientServerOperationErrorCodeOutOfRange;
		}

		public override ValidationRuleResult Execute(IBaseElement entity)
		{
			ValidationRuleResult result = new ValidationRuleResult();
			var element = entity as IApplicationError;
			if (element == null)
			{
				throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
			}
			// The HasValue test makes an unset code fail, since the lifted comparisons alone would
			// be false for null. For example, 0 and 63 pass, while -1 and 64 fail.
			if (!element.ErrorCode.Value.HasValue || element.ErrorCode.Value < 0 || element.ErrorCode.Value > 63)
			{
				// The owner is cast with "as", so an owner that is not an IClientServerInterface
				// reaches the message builder as null.
				result.AddMessage(
					SoftwareSystemsMessages.ClientServerOperationErrorCodeOutOfRangeMessage(element, element.Owner as IClientServerInterface),
					new ResultInfo(element, this));
			}
			// An empty result means the error code is set and lies within 0 to 63.
			return result;
		}
	}
}
