using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Units;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.AsamHdo.ComputationMethod
{
	/// <summary>
	/// <para>Generated rule 'CompuMethodHasUnit'.</para>
	/// <para>Class implementing validation rule for checking if a compu method shall have a reference to a unit.</para>
	/// </summary>
	public class CompuMethodHasUnit : ValidationRuleNormalBase
	{

		/// <summary>
		/// <para>Initializes validation rule.</para>
		/// <para>This method is used to set the validation rule description which is displayed on the Checks and Measures panel in the user interface, zero or more than one stereotypes, which must be assigned to the element, validation rule criticality .</para>
		/// </summary>
		/// <param name="type">Asset type for which the rule was defined.</param>
		/// <param name="ruleAttribute">Rule attributes, which were collected from Excel file and supplied to rule by execution engine.</param>
		/// <param name="iIndex">Rule index. Generated rules always have zero value.</param>
		public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
		{
			base.Initialize(type, ruleAttribute, iIndex);
			this.RuleDescription = Resources2.CompuMethodHasUnit;
		}

		/// <summary>
		/// <para>Executes the validation rule.</para>
		/// </summary>
		/// <param name="entity">Entity on which validation rule has to be performed.</param>
		/// <returns>Returns result of validation rule execution.</returns>
		public override ValidationRuleResult Execute(IBaseElement entity)
		{
			ValidationRuleResult retValue = new ValidationRuleResult();

			// A wrong entity type is an internal error, not a validation finding.
			ICompuMethod casted = entity as ICompuMethod;
			
			if (casted != null)
			{
				Execute(casted, retValue);
			}
			else
			{
				string msg = Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage;
				throw new ValidationRulesInternalErrorException(msg);
			}

			return retValue;
		}

		private void Execute(ICompuMethod casted, ValidationRuleResult ruleResult)
		{
			// Only these seven categories require a unit. Matching is exact and case-sensitive.
			// Any other category, or no category, is never reported.
			if ((((IIdentifiable)casted).Category.Value == "LINEAR")
				|| (((IIdentifiable)casted).Category.Value == "RAT_FUNC")
				|| (((IIdentifiable)casted).Category.Value == "SCALE_LINEAR_AND_TEXTTABLE")
				|| (((IIdentifiable)casted).Category.Value == "SCALE_LINEAR")
				|| (((IIdentifiable)casted).Category.Value == "SCALE_RAT_FUNC")
				|| (((IIdentifiable)casted).Category.Value == "SCALE_RATIONAL_AND_TEXTTABLE")
				|| (((IIdentifiable)casted).Category.Value == "TAB_NOINTP"))
			{
				// A missing unit reference is reported without an offered solution.
				if (casted.UnitRef.Value == null)
				{
					ruleResult.AddMessage(SoftwareSystemsMessages.CompuMethodHasUnitMessage(casted), new ResultInfo(casted, this));
				}
			}
		}

	}

}
