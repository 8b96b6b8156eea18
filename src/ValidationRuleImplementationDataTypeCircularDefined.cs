using System;
using System.Collections.Generic;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
   /// <summary>
   /// Validationrule to check is the ImplementationDataType is circular defined
   /// </summary>
   public class ValidationRuleImplementationDataTypeCircularDefined : ValidationRuleNormalBase
	{
        /// <summary>
        /// Overrides method <see cref="torneTec.SystemDesk.ValidationRulesBase.Initialize(System.Type,IValidationRuleAttribute,System.Int32)"/>.
        /// </summary>
        /// <param name="type">The type of the validation rule.</param>
        /// <param name="ruleAttribute">The attribute of the validation rule.</param>
        /// <param name="iIndex">The index of the validation rule in the dictionary</param>
        /// <seealso cref="torneTec.SystemDesk.ValidationRulesBase.Initialize(System.Type,IValidationRuleAttribute,System.Int32)"/>
		public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
		{
			base.Initialize(type, ruleAttribute, iIndex);

         RuleDescription = SoftwareSystems.Properties.Resources2.RuleDescriptionImplementationDataTypeCircularDefined;
		}

        
        ///<summary>Implements the execution of the validation rule.
        ///<para>Overrides method <see cref="torneTec.SystemDesk.ValidationRulesBase.ValidationRuleNormalBase.Execute(IBaseElement)"/>.</para>
        ///</summary>
        ///<param name="entity">The entity to get checked for validation.</param>
        ///<returns>The validation rule results.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
		{
			var result = new ValidationRuleResult();

			var type = entity as IImplementationDataType;

			if (type != null)
			{
				// A new, empty set is created for each entity, so nothing is carried over from
				// checking earlier types.
				var hashType = new HashSet<IAutosarDataType>();

				if (type.IsCirculary(hashType))
				{
					// At most one message is added per entity, and it is attached to the data type
					// itself.
					result.AddMessage(SoftwareSystemsMessages.ValidationRuleImplementationDataTypeCircularDefinedElementMessage(type), new ResultInfo(type, this));
				}
			}
			else
			{
				// Any entity that is not an IImplementationDataType, including null, throws here
				// instead of returning an empty result.
				throw new ValidationRulesInternalErrorException(SoftwareSystems.Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
			}

			return result;
		}
	}
}
