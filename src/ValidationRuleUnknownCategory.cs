/*
 * Checks that an element's category keyword is one of the valid categories the element reports.
 * When it is not, the rule reports the value together with the valid list joined by ", ". Execute
 * first passes the entity to HandleIdentifiable. If that returns false, Execute goes on to pointer
 * target properties and application value specifications. Any other entity type raises an internal
 * error exception. Element kinds differ in whether an empty category is checked or skipped.
 */
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;
using AsamHdo = torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo;
using CommonStructure = torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure;
using DataDictionary = torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using GenericStructure = torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure;
using SWComponentTemplate = torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
	/// <summary>
	/// Checks objects for not existing category.
	/// </summary>
	public class ValidationRuleUnknownCategory : ValidationRuleNormalBase
	{
		public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
		{
			base.Initialize(type, ruleAttribute, iIndex);

			this.RuleDescription = Resources.RuleDescriptionValidationRuleUnknownCategory;
		}

		#region Overrides of ValidationRuleBase

		/// <summary>
		/// Executes the rule for the given Entity and checks if Entity type has existing category keyword.
		/// </summary>
		/// <param name="entity">Entity which should be checked.</param>
		/// <returns>The result of the ValidationRule</returns>
		public override ValidationRuleResult Execute(IBaseElement entity)
		{
			ValidationRuleResult ret = new ValidationRuleResult();

			// HandleIdentifiable returns true for every IIdentifiable, so the branches below only
			// see entities that are not identifiable.
			if (this.HandleIdentifiable(entity, ret))
			{
				return ret;
			}

			// An empty or null target category is skipped, and so is a valid one. For example,
			// target category "X" with valid categories A and B is reported as invalid with the
			// list "A, B".
			if (entity is ISwPointerTargetProps pointerTargetProps)
			{
				if (!string.IsNullOrEmpty(pointerTargetProps.TargetCategory.Value)
					&& !pointerTargetProps.IsTargetCategoryValid())
				{
					ret.AddMessage(SoftwareSystemsMessages.ValidationRuleUnknownCategoryMessage5(pointerTargetProps,
						pointerTargetProps.TargetCategory.Value, string.Join(", ", pointerTargetProps.GetValidTargetCategories()),
						pointerTargetProps.ElementType), new ResultInfo(pointerTargetProps, this));
				}

				return ret;
			}

			// Same pattern as the pointer target branch, applied to the Category property and
			// using message variant 8.
			if (entity is IApplicationValueSpecification applicationValueSpecification)
			{
				if (!string.IsNullOrEmpty(applicationValueSpecification.Category.Value)
					&& !applicationValueSpecification.IsCategoryValid())
				{
					ret.AddMessage(SoftwareSystemsMessages.ValidationRuleUnknownCategoryMessage8(applicationValueSpecification,
						applicationValueSpecification.Category.Value, 
						string.Join(", ", applicationValueSpecification.GetValidCategories()),
						applicationValueSpecification.ElementType), new ResultInfo(applicationValueSpecification, this));
				}


				return ret;
			}
			
			// Reached only for entities that are neither identifiable, pointer target properties
			// nor application value specifications.
			throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
		}

		/// <summary>
		/// Returns true when the entity is identifiable, whether or not a message was added, and
		/// false otherwise. The first matching type branch wins and each branch returns at once.
		/// </summary>
		private bool HandleIdentifiable(IBaseElement entity, ValidationRuleResult ruleResult)
		{
			if (!(entity is GenericStructure.GeneralTemplateClasses.IIdentifiable identifiable))
			{
				return false;
			}

			if (identifiable is SWComponentTemplate.Datatype.IAutosarDataType autosarDataType)
			{
				// There is no empty check here, so an empty category is passed to IsCategoryValid
				// as well.
				if (!identifiable.IsCategoryValid())
				{
					ruleResult.AddMessage(SoftwareSystemsMessages.ValidationRuleUnknownCategoryMessage2(identifiable,
						identifiable.Category.Value, string.Join(", ", identifiable.GetValidCategories())),
						new ResultInfo(identifiable, this));
				}

				return true;
			}

			// For implementation data type elements and application composite element prototypes,
			// an empty category is allowed and skipped.
			if (identifiable is CommonStructure::ImplementationDataTypes.IImplementationDataTypeElement 
				|| identifiable is SWComponentTemplate.Datatype.IApplicationCompositeElementDataPrototype)
			{
				if (!string.IsNullOrEmpty(identifiable.Category.Value) && !identifiable.IsCategoryValid())
				{
					ruleResult.AddMessage(SoftwareSystemsMessages.ValidationRuleUnknownCategoryMessage7(identifiable,
						identifiable.Category.Value, string.Join(", ", identifiable.GetValidCategories())),
						new ResultInfo(identifiable, this));
				}

				return true;
			}

			// Computation methods are checked even when their category is empty.
			if (identifiable is AsamHdo.ComputationMethod.ICompuMethod compuMethod)
			{
				if (!identifiable.IsCategoryValid())
				{
					ruleResult.AddMessage(SoftwareSystemsMessages.ValidationRuleUnknownCategoryMessage3(identifiable,
						identifiable.Category.Value, string.Join(", ", identifiable.GetValidCategories())),
						new ResultInfo(identifiable, this));
				}

				return true;
			}
			
			// The message is built from swBaseType, which is the same object as identifiable
			// viewed through its base-type interface.
			if (identifiable is AsamHdo.BaseTypes.ISwBaseType swBaseType)
			{
				if (!identifiable.IsCategoryValid())
				{
					ruleResult.AddMessage(SoftwareSystemsMessages.ValidationRuleUnknownCategoryMessage4(swBaseType,
						swBaseType.Category.Value, string.Join(", ", identifiable.GetValidCategories())),
						new ResultInfo(identifiable, this));
				}

				return true;
			}
			
			// Mode declaration groups are checked even when their category is empty.
			if (identifiable is CommonStructure::ModeDeclaration.IModeDeclarationGroup modeDeclaration)
			{
				if (!identifiable.IsCategoryValid())
				{
					ruleResult.AddMessage(SoftwareSystemsMessages.ValidationRuleUnknownCategoryMessage6(modeDeclaration,
						modeDeclaration.Category.Value, string.Join(", ", modeDeclaration.GetValidCategories())),
						new ResultInfo(identifiable, this));
				}

				return true;
			}
			
			// Measurement data instances and system constants skip an empty category and include
			// the element type in message variant 5.
			if (identifiable is CommonStructure::MeasurementCalibrationSupport.IMcDataInstance mcDataInstance
				 || identifiable is DataDictionary.ISwSystemconst)
			{
				if (!string.IsNullOrEmpty(identifiable.Category.Value) && !identifiable.IsCategoryValid())
				{
					ruleResult.AddMessage(SoftwareSystemsMessages.ValidationRuleUnknownCategoryMessage5(identifiable,
						identifiable.Category.Value, string.Join(", ", identifiable.GetValidCategories()), identifiable.ElementType),
						new ResultInfo(identifiable, this));
				}

				return true;
			}
			
			// Service arguments skip an empty category and use message variant 9, which also
			// includes the element type.
			if (identifiable is torneTec.SystemDesk.DomainModel.AUTOSAR.AUTOSARExplorer.ISwServiceArg swServiceArg)
			{
				if (!string.IsNullOrEmpty(identifiable.Category.Value) && !identifiable.IsCategoryValid())
				{
					ruleResult.AddMessage(SoftwareSystemsMessages.ValidationRuleUnknownCategoryMessage9(identifiable,
						identifiable.Category.Value, string.Join(", ", identifiable.GetValidCategories()), identifiable.ElementType),
						new ResultInfo(identifiable, this));
				}

				return true;
			}

			// An identifiable of any other type is accepted without a check, so Execute returns an
			// empty result for it instead of throwing.
			return true;
		}
		#endregion
	}
}
