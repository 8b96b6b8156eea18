/*
 * Validates the calibration axis set of an application primitive data type against its category,
 * and collects each problem as a message rather than stopping. Execute reads the data type's
 * category and its axis set, then checks the number of axes and the axis indices for the
 * categories MAP, CURVE and COM_AXIS. After that, for any category, it checks every axis whose own
 * category is COM_AXIS for a missing data constraint reference. Initialize must run first so the
 * rule carries its description.
 */
using System;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Constraints;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// Validation rule for <see cref="IApplicationPrimitiveDataType"/>, checks the values of the <see cref="ISwCalprmAxisSet"/> element
    /// </summary>
    public class ApplicationDataTypeSwCalprmAxisSet : ValidationRuleNormalBase
    {
        /// <summary>
        /// Sets the rule description
        /// </summary>
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            // The description text comes from a resource entry, so it is set after the base setup
            // has stored the type, attribute and index.
            base.RuleDescription = Resources2.SwCalprmAxisSetApplicationDataTypeInvalidation;
        }

        /// <summary>
        /// Executes this validation rule
        /// </summary>
        /// <param name="entity">The entity to be validated (<see cref="IApplicationPrimitiveDataType"/>).</param>
        /// <returns>the results of the validation</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult results = new ValidationRuleResult();

            IApplicationPrimitiveDataType applicationDataType = entity as IApplicationPrimitiveDataType;
            if (applicationDataType != null)
            {
                string dataCategory = applicationDataType.Category.Value;
                // If the data type has no SwDataDefProps, the null-conditional yields a null axis
                // set, so the block at 45 is skipped and an empty result is returned.
                ISwCalprmAxisSet swCalprmAxisSet = applicationDataType.GetSwDataDefProps()?.SwCalprmAxisSet.Value;
                // A count of 0 when there is no axis set only fills the variable; every check
                // below runs only when the set exists.
                int numberAxes = swCalprmAxisSet?.SwCalprmAxis.Count ?? 0;
                // A data type without an axis set passes this rule, whatever its category.
                if (swCalprmAxisSet != null)
                {
                    // Categories other than the three below get no count or index check but still
                    // go through the loop at 101.
                    switch (dataCategory)
                    {
                        case "MAP":
                            if (numberAxes != 2)
                            {
                                results.AddMessage(
                                    SoftwareSystemsMessages.InvalidNumberofCalprmAxesApplicationDataType(applicationDataType,
                                        dataCategory, swCalprmAxisSet, 2, numberAxes),
                                    new ResultInfo(applicationDataType, this));
                                // This break leaves the switch, so a wrong count reports only the
                                // count and skips the index check; the loop at 101 still runs.
                                break;
                            }
                            // Starting at 0 means the first axis is never treated as a duplicate,
                            // because the comparison needs a non-zero previous index.
                            uint? lastSwAxisIndex = 0;
                            foreach (ISwCalprmAxis swCalprmAxis in swCalprmAxisSet.SwCalprmAxis)
                            {
                                // Each index must be 1 or 2 and differ from the one before it.
                                // Indices 1,2 and 2,1 both pass; 1,1 fails on the second axis, and
                                // 1,3 fails because 3 is out of range.
                                if (!((swCalprmAxis.SwAxisIndex.Value == 1) || (swCalprmAxis.SwAxisIndex.Value == 2)) ||
                                    ((lastSwAxisIndex != 0) && (lastSwAxisIndex == swCalprmAxis.SwAxisIndex.Value)))
                                {
                                    results.AddMessage(
                                        SoftwareSystemsMessages.InvalidAxisIndexCalprmAxesApplicationDataType(applicationDataType,dataCategory,swCalprmAxisSet),
                                        new ResultInfo(applicationDataType, this));
                                    // Leaves the axis loop after the first bad index, so a MAP
                                    // gets at most one index message.
                                    break;
                                }
                                lastSwAxisIndex = swCalprmAxis.SwAxisIndex.Value;
                            }
                            break;

                        case "CURVE":
                            if (numberAxes != 1)
                            {
                                results.AddMessage(
                                    SoftwareSystemsMessages.InvalidNumberofCalprmAxesApplicationDataType(applicationDataType,
                                        dataCategory, swCalprmAxisSet, 1, numberAxes),
                                    new ResultInfo(applicationDataType, this));
                            }
                            else if (swCalprmAxisSet.SwCalprmAxis.FirstOrDefault()?.SwAxisIndex.Value != 1)
                            {
                                results.AddMessage(
                                    SoftwareSystemsMessages.InvalidAxisIndexCalprmAxesApplicationDataType(applicationDataType,
                                        dataCategory, swCalprmAxisSet),
                                    new ResultInfo(applicationDataType, this));
                            }
                            break;

                        // COM_AXIS checks only that there is exactly one axis; the index is not
                        // checked.
                        case "COM_AXIS":
                            if (numberAxes != 1)
                            {
                                results.AddMessage(
                                    SoftwareSystemsMessages.InvalidNumberofCalprmAxesApplicationDataType(applicationDataType,
                                        dataCategory, swCalprmAxisSet, 1, numberAxes),
                                        new ResultInfo(applicationDataType, this));
                            }
                            break;
                    }

                    // This loop runs after the switch for every category and can add one message
                    // per axis.
                    foreach (ISwCalprmAxis swCalprmAxis in swCalprmAxisSet.SwCalprmAxis)
                    {
                        if (swCalprmAxis.Category.Value == CalprmAxisCategoryEnum.COM_AXIS)
                        {
                            // Only an axis whose grouped axis is an ISwAxisIndividual is checked;
                            // any other kind of grouped axis is skipped.
                            ISwAxisIndividual swAxisIndividual = swCalprmAxis.SwAxisGrouped.Value as ISwAxisIndividual;
                            if ((swAxisIndividual != null) && (swAxisIndividual.DataConstrRef.Value == null))
                            {
                                results.AddMessage(
                                    SoftwareSystemsMessages.ValidationRuleDataConstNotSetMessage(swAxisIndividual),
                                    new ResultInfo(applicationDataType, this));
                            }
                        }

                    }
                }
            }
            else
            {
                // Any other entity type, including null, is treated as an internal error of the
                // rule, not as a validation message.
                throw new ValidationRulesInternalErrorException(
                Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }
            return results;
        }
    }
}
