/*
 * Checks that variable accesses owned by a runnable entity reference a port of the right direction
 * and a port whose interface is sender-receiver or NV data. Execute runs CheckPortType and then
 * CheckPortInterface, and both resolve the port through GetPort. When no port can be resolved,
 * both checks are skipped. Because the two checks are independent, one access can get up to two
 * messages.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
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
	/// Checks that variable accesses reference ports of the proper direction with a sender-receiver or NV data interface.
	/// </summary>
	public class VariableAccessesReferenceWrongPortTypeOrInterfaceType : ValidationRuleNormalBase
	{
		public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
		{
			base.Initialize(type, ruleAttribute, iIndex);

			this.RuleDescription = Resources.RuleDescriptionVariableAccessesReferenceWrongInterfaceType;
		}

		#region Overrides of ValidationRuleBase

		public override ValidationRuleResult Execute(IBaseElement entity)
		{
			ValidationRuleResult ret = new ValidationRuleResult();

			// Other entity types, and accesses not owned by a runnable entity, produce an empty
			// result.
			if (entity is IVariableAccess realEntity)
			{
				IRunnableEntity runnableEntity = realEntity.Owner as IRunnableEntity;

				if (runnableEntity == null)
				{
					return ret;
				}

				// CheckPortType needs the runnable entity to tell which access lists contain the
				// access. CheckPortInterface only needs the port.
				this.CheckPortType(realEntity, runnableEntity, ret);
				this.CheckPortInterface(realEntity, ret);
			}

			return ret;
		}

		private void CheckPortInterface(IVariableAccess realEntity, ValidationRuleResult ruleResult)
		{
			// A null port fails the pattern as well, so accesses without a resolvable port are not
			// reported.
			if (GetPort(realEntity) is not IPortPrototype port)
			{
				return;
			}

			// A null interface matches neither type test, so it is reported as wrong.
			IPortInterface portInterface = port.GetInterface();

			if (!(portInterface is ISenderReceiverInterface) && !(portInterface is INvDataInterface))
			{
				ruleResult.AddMessage(SoftwareSystemsMessages.VariableAccessesReferenceWrongPortTypeOrInterfaceTypeMessage1(realEntity),
					new ResultInfo(realEntity, this));
			}
		}

		/// <summary>
		/// Read and receive accesses require a required port, and write and send accesses require a
		/// provided port. The early returns mean at most one direction message per call.
		/// </summary>
		private void CheckPortType(IVariableAccess realEntity, IRunnableEntity runnableEntity, ValidationRuleResult ruleResult)
		{
			if (GetPort(realEntity) is not IPortPrototype port)
			{
				return;
			}

			// An access in a read list on a non-required port gets message 2, and the write-side
			// check is then skipped.
			if ((runnableEntity.DataReadAccesss.Contains(realEntity) 
				|| runnableEntity.DataReceivePointByValues.Contains(realEntity)
				|| runnableEntity.DataReceivePointByArguments.Contains(realEntity)) 
				&& port is not IAbstractRequiredPortPrototype)
			{
				ruleResult.AddMessage(SoftwareSystemsMessages.VariableAccessesReferenceWrongPortTypeOrInterfaceTypeMessage2(realEntity), new ResultInfo(realEntity, this));
				return;
			}

			// Reached only if the read-side check did not fire, for example a write access on a
			// required port.
			if ((runnableEntity.DataWriteAccesss.Contains(realEntity) 
				|| runnableEntity.DataSendPoints.Contains(realEntity)) 
				&& port is not IAbstractProvidedPortPrototype)
			{
				ruleResult.AddMessage(SoftwareSystemsMessages.VariableAccessesReferenceWrongPortTypeOrInterfaceTypeMessage3(realEntity), new ResultInfo(realEntity, this));
				return;
			}
		}

		/// <summary>
		/// Resolves the port from the accessed variable reference. The instance reference is tried
		/// first and the reference into an implementation data type second, so when both are set
		/// the first one wins. Returns null when neither is set or nothing is accessed.
		/// </summary>
		private IPortPrototype GetPort(IVariableAccess realEntity)
		{
			if (realEntity.AccessedVariable.Value == null)
			{
				return null;
			}

			IAutosarVariableRef varroef = realEntity.AccessedVariable.Value;
			if (varroef.AutosarVariableIref.Value != null)
			{
				return varroef.AutosarVariableIref.Value.PortPrototypeRef.Value;
			}

			if (varroef.AutosarVariableInImplDatatype.Value != null)
			{
				return varroef.AutosarVariableInImplDatatype.Value.PortPrototypeRef.Value;
			}

			return null;
		}
		#endregion
	}
}
