/*
 * Reports a read-side variable access whose accessed variable resolves to a variable data
 * prototype with implementation policy MEASUREMENT_POINT. Read-side means that the owning runnable
 * entity lists the access among its read local variables, data read accesses, or data receive
 * points by argument or by value. Accesses with another owner or with no accessed variable produce
 * an empty result. The message comes without a solution.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;
using System.Linq;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
	/// <summary>
	/// This class tests if the entity is assigned to a data variable and referenced to a measurement point. In this case it creates a message saying reading variables are not allowed to reference measurement points.
	/// </summary>
	public class ReadingVariableAccessesShallNotReferenceMeasurementPoint : ValidationRuleNormalBase
	{
		public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
		{
			base.Initialize(type, ruleAttribute, iIndex);

			this.RuleDescription = Resources.RuleDescVariableAccessesNoMeasurementPoint;
		}

		#region Overrides of ValidationRuleBase

		public override ValidationRuleResult Execute(IBaseElement entity)
		{
			ValidationRuleResult ret = new ValidationRuleResult();

			// Non-variable-access entities fall through to an empty result.
			if (entity is IVariableAccess realEntity)
			{
				IRunnableEntity runnableEntity = realEntity.Owner as IRunnableEntity;

				if (runnableEntity == null)
				{
					return ret;
				}

				// Write-side lists are not checked, so an access that only writes is never flagged
				// here. The null check on AccessedVariable guards the dereference below.
				if ((
					runnableEntity.ReadLocalVariables.Contains(realEntity) ||
					runnableEntity.DataReadAccesss.Contains(realEntity) ||
					runnableEntity.DataReceivePointByArguments.Contains(realEntity) ||
					runnableEntity.DataReceivePointByValues.Contains(realEntity)) &&
					realEntity.AccessedVariable.Value != null)
				{
					// Any other kind of resolved variable is skipped without a message.
					if (realEntity.AccessedVariable.Value.GetVariable() is IVariableDataPrototype data) 
					{
						// Missing data definition properties mean no policy to compare, so the
						// access passes.
						ISwDataDefPropsConditional defProps = data.GetSwDataDefProps();
						// Only MEASUREMENT_POINT triggers the message; any other policy value
						// passes.
						if (defProps != null && defProps.SwImplPolicy.Value == SwImplPolicyEnum.MEASUREMENT_POINT)
						{
							ret.AddMessage(
							SoftwareSystemsMessages.VariableAccessesNoMeasurementPointMessage(realEntity),
							new ResultInfo(realEntity, this));
						}
					}
				}
			}

			return ret;
		}
		#endregion
	}
	
}
