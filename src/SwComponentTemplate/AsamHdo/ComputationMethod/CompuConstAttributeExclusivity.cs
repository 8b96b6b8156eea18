using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.VariantHandling;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using System;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.AsamHdo.ComputationMethod
{
	/// <summary>
	/// <para>Generated rule 'CompuConstAttributeExclusivity'.</para>
	/// <para>Class implementing the validation rule for checking if the attribute 'V' or the attribute 'Vt' are being used exclusively inside a CompuConst element.</para>
	/// </summary>
	public class CompuConstAttributeExclusivity : ValidationRuleNormalBase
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
			this.RuleDescription = Resources.CompuConstAttributeExclusivityDescription;
		}

		/// <summary>
		/// <para>Executes the validation rule.</para>
		/// </summary>
		/// <param name="entity">Entity on which validation rule has to be performed.</param>
		/// <returns>Returns result of validation rule execution.</returns>
		public override ValidationRuleResult Execute(IBaseElement entity)
		{
			ValidationRuleResult retValue = new ValidationRuleResult();
			// The direct cast throws for any entity that is not a compu const.
			ICompuConst casted = (ICompuConst)entity;
			// Vf and V are set without Vt. Each solution removes one of the two.
			if (casted.Vf.Value != null)
			{
				if (casted.V.Value != null && casted.Vt.Value == null)
				{
					RawMessage currentInfo = SoftwareSystemsMessages.CompuConstAttributeExclusivity1(casted, casted.Vf.PropertyName, casted.V.PropertyName);
					retValue.AddMessage(currentInfo, new ResultInfo(casted, this,
						new Solution(String.Format(Resources.CompuConstAttributeExclusivitySolution1, casted.Vf.PropertyName), new Action(()=>{casted.Vf.Clear();})),
						new Solution(String.Format(Resources.CompuConstAttributeExclusivitySolution1, casted.V.PropertyName), new Action(()=>{casted.V.Set(null);}))
					));

					return retValue;
				}
			}
			// Vf and Vt are set without V. Each solution removes one of the two.
			if (casted.Vf.Value != null)
			{
				if (casted.V.Value == null && casted.Vt.Value != null)
				{
					RawMessage currentInfo = SoftwareSystemsMessages.CompuConstAttributeExclusivity1(casted, casted.Vf.PropertyName, casted.Vt.PropertyName);
					retValue.AddMessage(currentInfo, new ResultInfo(casted, this,
						new Solution(String.Format(Resources.CompuConstAttributeExclusivitySolution1, casted.Vf.PropertyName), new Action(()=>{casted.Vf.Clear();})),
						new Solution(String.Format(Resources.CompuConstAttributeExclusivitySolution1, casted.Vt.PropertyName), new Action(()=>{casted.Vt.Set(null);}))
					));

					return retValue;
				}
			}
			// V and Vt are set without Vf. Each solution removes one of the two.
			if (casted.Vf.Value == null)
			{
				if (casted.V.Value != null && casted.Vt.Value != null)
				{
					RawMessage currentInfo = SoftwareSystemsMessages.CompuConstAttributeExclusivity1(casted, casted.V.PropertyName, casted.Vt.PropertyName);
					retValue.AddMessage(currentInfo, new ResultInfo(casted, this,
						new Solution(String.Format(Resources.CompuConstAttributeExclusivitySolution1, casted.V.PropertyName), new Action(()=>{casted.V.Set(null);})),
						new Solution(String.Format(Resources.CompuConstAttributeExclusivitySolution1, casted.Vt.PropertyName), new Action(()=>{casted.Vt.Set(null);}))
					));

					return retValue;
				}
			}
			// All three are set. Here each solution names the attribute it keeps and clears the
			// other two. In the pair cases above, the name is the attribute that gets removed.
			if (casted.Vf.Value != null)
			{
				if (casted.V.Value != null && casted.Vt.Value != null)
				{
					RawMessage currentInfo = SoftwareSystemsMessages.CompuConstAttributeExclusivity2(casted, casted.Vf.PropertyName, casted.V.PropertyName, casted.Vt.PropertyName);
					retValue.AddMessage(currentInfo, new ResultInfo(casted, this,
						new Solution(String.Format(Resources.CompuConstAttributeExclusivitySolution2, casted.Vf.PropertyName), new Action(()=>{casted.V.Set(null); casted.Vt.Set(null);})),
						new Solution(String.Format(Resources.CompuConstAttributeExclusivitySolution2, casted.V.PropertyName), new Action(()=>{casted.Vf.Clear(); casted.Vt.Set(null);})),
						new Solution(String.Format(Resources.CompuConstAttributeExclusivitySolution2, casted.Vt.PropertyName), new Action(()=>{casted.Vf.Clear(); casted.V.Set(null);}))
					));

					return retValue;
				}
			}
			// The four cases exclude each other, so at most one message is added. With at most one
			// attribute set, nothing is reported.
			return retValue;
		}

	}

}
