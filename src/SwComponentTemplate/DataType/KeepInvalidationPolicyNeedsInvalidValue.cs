using System;

using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;

using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using static System.Collections.Specialized.BitVector32;
using System.Linq.Expressions;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;


namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType
{
	/// <summary>
	/// Every invalid received or read invalid data for Invalidation Policy 'Keep' lead to a bug
	/// </summary>
	public class KeepInvalidationPolicyNeedsInvalidValue : ValidationRuleNormalBase
	{
		#region Methods

		/// <summary>
		/// Initializes for use
		/// </summary>
		/// <param name="type">the entity type the rule can be applied to</param>
		/// <param name="ruleAttribute">the attributesIValidationRuleAttribute</param>
		/// <param name="iIndex">the 0 based index</param>
		public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
		{
			base.Initialize(type, ruleAttribute, iIndex);
			RuleDescription =Resources.KeepInvalidationPolicyNeedsInvalidValueDescription;

		}


		/// <summary>
		/// Executes the rule
		/// </summary>
		/// <param name="entity">the entity to check</param>
		/// <returns>the result object</returns>
		public override ValidationRuleResult Execute(IBaseElement entity)
		{
			ValidationRuleResult result = new ValidationRuleResult();

			// owner define in arxml no sendreceiverinterface
			if (entity.Owner is not ISenderReceiverInterface owner) return result;

			// Entities whose owner is a sender-receiver interface are cast directly. Any other
			// entity type would throw InvalidCastException here.
			var variableDataPrototype = (IVariableDataPrototype)entity;

			// Only the Keep policy requires an invalid value. Other policies never produce a
			// message.
			if(owner.GetInvalidationPolicy(variableDataPrototype) == HandleInvalidEnum.Keep)
			{
				var dataType = variableDataPrototype.TypeTref.Value;
				// Non-primitive or untyped elements are not checked. For primitive types, the
				// resolved props are dereferenced without a null check.
				if(dataType != null && dataType.IsPrimitive() && dataType.GetResultingSwDataDefProps()!.InvalidValue==null) result.AddMessage(SoftwareSystemsMessages.KeepInvalidationPolicyNeedsInvalidValue(entity, dataType), new ResultInfo(entity, this));
			}
			
			return result;
		}
		#endregion

	}
}
