using System;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
	/// <summary>
	/// Validationrule to check that the number of sub elements of the ImplementationDataType matches its category
	/// </summary>
	public class ValidationRuleImplementationDataTypeSubElementCountMatchCategory : ValidationRuleNormalBase
	{
        /// <summary>
        /// Overrides method <see cref="torneTec.SystemDesk.ValidationRulesBase.Initialize(System.Type,IValidationRuleAttribute,System.Int32)"/>.
        /// </summary>
        /// <param name="type">The type of the validation rule.</param>
        /// <param name="ruleAttribute">The attribute of the validation rule.</param>
        /// <param name="iIndex">The index of the validation rule in the dictionary</param>
        /// <seealso cref="torneTec.SystemDesk.ValidationRulesBase.Initialize(System.Type,IValidationRuleAttribute,System.Int32)"/>
		public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, Int32 iIndex)
		{
			base.Initialize(type, ruleAttribute, iIndex);

         RuleDescription = SoftwareSystems.Properties.Resources.RuleDescriptionValidationRuleImplementationDataTypeSubElementCountMatchCategory;
		}

        
        ///<summary>Implements the execution of the validation rule.
        ///<para>Overrides method <see cref="torneTec.SystemDesk.ValidationRulesBase.ValidationRuleNormalBase.Execute(IBaseElement)"/>.</para>
        ///</summary>
        ///<param name="entity">The entity to get checked for validation.</param>
        ///<returns>The validation rule results.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
		{
			var result = new ValidationRuleResult();

			var implementationDataType = entity as IImplementationDataTypeContent;

         if (implementationDataType != null)
			{
				// The category is matched as an exact, case-sensitive string. A category not
				// listed below, or a null value, matches no case and produces no message.
				var category = implementationDataType.Category.Value;
				var elementCount = implementationDataType.SubElements.Count;
				switch (category)
				{
					case "STRUCTURE":
					case "UNION":

						#region [category == "STRUCTURE" or "UNION"

						// Structures and unions need at least one sub element. Count is never
						// negative, so this only fires when there are none.
						if (elementCount <= 0)
						{
							result.AddMessage(SoftwareSystemsMessages.ImplementationDataTypeSubElementCountMatchCategoryMessage(entity), new ResultInfo(entity, this));
						}

						#endregion
						break;

					case "ARRAY":

						#region [category == "ARRAY"

						// An array must have exactly one sub element, so both zero and two or more
						// are reported.
						if (elementCount != 1)
						{
							// The repair runs later, when the solution is applied, and it acts on
							// the captured data type. The category is already ARRAY at this point,
							// so the repair first sets a placeholder and then sets ARRAY again
							// from a different value.
							result.AddMessage(SoftwareSystemsMessages.ImplementationDataTypeSubElementCountMatchCategoryMessage1(entity), new ResultInfo(entity, this, new Solution(SoftwareSystems.Properties.Resources.RepairArrayStructure, () => { implementationDataType.Category.Set("DUMMYFORCHANGETEST"); implementationDataType.TrySetCategory("ARRAY"); })));
						}

						#endregion
						break;

					case "VALUE":
					case "DATA_REFERENCE":
					case "TYPE_REFERENCE":
					case "FUNCTION_REFERENCE":

						#region [category == "VALUE" or "DATA_REFERENCE" or "TYPE_REFERENCE" or "FUNCTION_REFERENCE"]

						// Value and reference categories must have no sub elements. The category
						// string is passed to the message so it can name the offending kind.
						if (elementCount > 0)
						{
							result.AddMessage(SoftwareSystemsMessages.ImplementationDataTypeSubElementCountMatchCategoryMessage2(entity, category), new ResultInfo(entity, this));
						}

						#endregion
						break;
				}
			}
			else
			{
				throw new ValidationRulesInternalErrorException(SoftwareSystems.Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
			}

			return result;
		}
	}
}
