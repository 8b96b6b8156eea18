using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using System;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.AsamHdo.ComputationMethod
{
	/// <summary>
	/// <para>Generated rule 'CompuScaleAttributeExclusivity'.</para>
	/// <para>Class implementing the validation rule for checking if two attributes (referencing other entities) of an AUTOSAR entity are being set to a value at the same time.</para>
	/// </summary>
	public class CompuScaleAttributeExclusivity : ValidationRuleNormalBase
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
			this.RuleDescription = Resources.CompuScaleAttributeExclusivityDescription;
		}

		/// <summary>
		/// <para>Executes the validation rule.</para>
		/// </summary>
		/// <param name="entity">Entity on which validation rule has to be performed.</param>
		/// <returns>Returns result of validation rule execution.</returns>
		public override ValidationRuleResult Execute(IBaseElement entity)
		{
			ValidationRuleResult retValue = new ValidationRuleResult();
			// Any entity that is not an ICompuScale throws InvalidCastException here.
			ICompuScale casted = (ICompuScale)entity;
			// A message is raised only when both CompuConst and CompuRationalCoeffs are set.
			// Either one alone, or neither, gives an empty result.
			if (casted.CompuConst.Value != null)
			{
				if (casted.CompuRationalCoeffs.Value != null)
				{
					RawMessage currentInfo = SoftwareSystemsMessages.CompuScaleAttributeExclusivity(casted, casted.CompuConst.PropertyName, casted.CompuRationalCoeffs.PropertyName);
					// Each solution clears one of the two attributes. The lambdas capture the
					// scale and run only when the user applies that solution, not during
					// validation.
					retValue.AddMessage(currentInfo, new ResultInfo(casted, this,
						new Solution(String.Format(Resources.CompuConstAttributeExclusivitySolution1, casted.CompuConst.PropertyName), new Action(()=>{casted.CompuConst.Clear();})),
						new Solution(String.Format(Resources.CompuConstAttributeExclusivitySolution1, casted.CompuRationalCoeffs.PropertyName), new Action(()=>{casted.CompuRationalCoeffs.Clear();}))
					));

					return retValue;
				}
			}
			return retValue;
		}

	}

}
