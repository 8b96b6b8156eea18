using System;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
	/// <summary>
	/// Rule checks that value set for timeout for ModeSwitchSenderComSpec is envelope of values set for wait point if such is present.
	/// </summary>
	public class ModeSwitchSenderComSpecTimeoutValue : ValidationRuleNormalBase
	{
		/// <summary>
		/// Hook for initialization. Must be called before building is allowed.
		/// </summary>
		/// <param name="type">Type that was passed to the attribute for RuleClass</param>
		/// <param name="ruleAttribute">Attribute that was configured with the ruleClass attribute.</param>
		/// <param name="iIndex">Rule index.</param>
		public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
		{
			base.Initialize(type, ruleAttribute, iIndex);

			RuleDescription = Resources.RuleDescriptionModeSwitchSenderComSpecTimeoutValue;
		}

		/// <summary>
		/// Executes the rule validation
		/// </summary>
		/// <param name="entity">Base entity.</param>
		/// <returns>The result of the rule validation</returns>
		public override ValidationRuleResult Execute(IBaseElement entity)
		{
			// Entities other than wait points reach the internal error exception at the end.
			var wp = entity as IWaitPoint;

			var result = new ValidationRuleResult();

			if (wp != null)
			{

				// This matches only an ack event whose event source and mode group iref are both
				// non-null. Any other trigger produces no message.
				if (wp.TriggerRef.Value is IModeSwitchedAckEvent { EventSourceRef.Value.ModeGroupIref.Value: { } } ack)
				{
					var provider = ack.EventSourceRef.Value.ModeGroupIref.Value.ContextPPortRef.Value;

					if (provider is { })
					{
						// Each mode switch sender com spec on the port is checked on its own, so
						// each differing one adds its own message.
						foreach (var comSpec in provider.ProvidedComSpecs.OfType<IModeSwitchSenderComSpec>())
						{
							if (comSpec.ModeSwitchedAck.Value is { })
							{
								// Com specs without a ModeSwitchedAck are skipped. Any difference
								// is reported, whether the wait point timeout is larger or
								// smaller.
								if (comSpec.ModeSwitchedAck.Value.Timeout.Value != wp.Timeout.Value)
								{
                                    // The solution copies this iteration's com spec timeout onto
                                    // the wait point.
                                    result.AddMessage(SoftwareSystemsMessages.UnequalModeSwitchSenderComSpecTimeoutValuesMessage(entity, comSpec), new ResultInfo(entity, this,
                                        new[] { new Solution(Resources.SolutionSetWaitPointTimeoutToModeSwiAckReqTimeout, () => wp.Timeout.Set(comSpec.ModeSwitchedAck.Value.Timeout.Value)) }));
								}
                            }
						}
					}
				}

				return result;
			}

			throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
		}
	}
}
