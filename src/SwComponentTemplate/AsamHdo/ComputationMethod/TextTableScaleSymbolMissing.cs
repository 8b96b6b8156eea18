using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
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
	/// <para>Generated rule 'TextTableScaleSymbolMissing'.</para>
	/// <para>Class implementing validation rule for checking if the symbol description is missing for a CompuScale.</para>
	/// </summary>
	public class TextTableScaleSymbolMissing : ValidationRuleNormalBase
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

			this.RuleDescription = Resources2.TextTableScaleSymbolMissing;
		}

		/// <summary>
		/// <para>Executes the validation rule.</para>
		/// </summary>
		/// <param name="entity">Entity on which validation rule has to be performed.</param>
		/// <returns>Returns result of validation rule execution.</returns>
		public override ValidationRuleResult Execute(IBaseElement entity)
		{
			ValidationRuleResult retValue = new ValidationRuleResult();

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
			// Categories are compared exactly, so any other spelling or casing, or a null
			// category, skips the check.
			if (casted.Category.Value == "TEXTTABLE" || casted.Category.Value == "BITFIELD_TEXTTABLE")
			{
				if (casted.CompuInternalToPhys.Value != null)
				{
					TestCompuScales(casted.CompuInternalToPhys.Value, false, false, ruleResult);
				}

				if (casted.CompuPhysToInternal.Value != null)
				{
					TestCompuScales(casted.CompuPhysToInternal.Value, false, true, ruleResult);
				}
			}
			else if (casted.Category.Value == "SCALE_LINEAR_AND_TEXTTABLE" || casted.Category.Value == "SCALE_RATIONAL_AND_TEXTTABLE")
			{
				if (casted.CompuInternalToPhys.Value != null)
				{
					// In the mixed categories, one scale may carry rational coefficients instead
					// of a symbol, so skipFirstScale is true.
					TestCompuScales(casted.CompuInternalToPhys.Value, true, false, ruleResult);
				}

				if (casted.CompuPhysToInternal.Value != null)
				{
					TestCompuScales(casted.CompuPhysToInternal.Value, true, true, ruleResult);
				}
			}
		}

		/// <summary>
		/// Reports at most one message per compu, because the loop breaks at the first symbol-less
		/// scale that is not exempt. physical picks the wording for the phys-to-internal direction.
		/// </summary>
		private void TestCompuScales(ICompu compu, bool skipFirstScale, bool physical, ValidationRuleResult ruleResult)
		{
			bool firstScaleFound = false;
			foreach (ICompuScale scale in compu.CompuScales)
			{
				if (String.IsNullOrEmpty(scale.GetResultingSymbol()))
				{
					// Only one symbol-less scale with a non-empty numerator and denominator is
					// exempted. A second such scale, or any symbol-less scale without
					// coefficients, is reported.
					if (skipFirstScale && (!firstScaleFound) && HasRationalCoeffs(scale.CompuRationalCoeffs.Value))
					{
						firstScaleFound = true;
						continue;
					}


					if (physical)
					{
						// The message is attached two owner levels above the scale, not to the
						// scale itself.
						ruleResult.AddMessage(SoftwareSystemsMessages.TextTableScaleSymbolMissingMessage(scale.Owner.Owner), new ResultInfo(scale.Owner.Owner, this));
					}
					else
					{
						ruleResult.AddMessage(SoftwareSystemsMessages.TextTableScaleSymbolMissingMessage1(scale.Owner.Owner), new ResultInfo(scale.Owner.Owner, this));
					}
					break;
				}
			}
		}

		/// <summary>
		/// True only when numerator and denominator both exist and each holds at least one V entry;
		/// an empty list counts as missing.
		/// </summary>
		private bool HasRationalCoeffs(ICompuRationalCoeffs value)
		{
			return (value != null) && (value.CompuDenominator.Value != null) && (value.CompuDenominator.Value.V.Count > 0) && (value.CompuNumerator.Value != null) && (value.CompuNumerator.Value.V.Count > 0);
		}
	}
}
