/*
 * Checks an implementation data type's data constraint against the value range of its base type
 * and reports at most one violation per call. Execute reads the base type's min and max and treats
 * a missing side as infinite. It compares the strongest internal limits first, and only if both
 * fit does it look at the strongest physical limits. Those are converted to internal values
 * through a linear compu method where one is usable, then compared the same way. Each message
 * carries the offending limit pair and the base-type range, all formatted with the invariant
 * culture.
 */
using System;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.VariantHandling;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CompuMethods;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// Validation rule - see rule description
    /// </summary>
    public class ValidationRuleDataTypeMinMaxBaseTypeLimits : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initializes the rule
        /// </summary>
        /// <param name="type">Type to be initialized</param>
        /// <param name="ruleAttribute">Rule attribute information</param>
        /// <param name="iIndex">Index of the attribute in the array in the validation rule exporter</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources2.RuleDescriptionDataTypeMinMaxBaseTypeLimits;
        }

        /// <summary>
        /// Validation rule execution method
        /// </summary>
        /// <param name="entity">Current entity the rule is executed for</param>
        /// <returns>Result of validation rule</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult retVal = new ValidationRuleResult();

            // Only implementation data types are accepted; any other entity reaches the else
            // branch and throws.
            IImplementationDataType condition = entity as IImplementationDataType;
            if (condition != null)
            {
                double? baseTypeMin = condition.GetBaseTypeMinValue();
                double? baseTypeMax = condition.GetBaseTypeMaxValue();

                // There is nothing to compare when the base type gives no limit at all or the type
                // has no data constraint, so the result stays empty and the rule passes.
                if( ( !baseTypeMin.HasValue && !baseTypeMax.HasValue ) ||
                    condition.GetDataConstr() == null )
                {
                    return retVal;
                }

                // A one-sided base range is made open on the missing side: a base min of 0 with no
                // max becomes [0, +∞), so no upper limit can exceed it.
                if( !baseTypeMin.HasValue )
                {
                    baseTypeMin = Double.NegativeInfinity;
                }

                if( !baseTypeMax.HasValue )
                {
                    baseTypeMax = Double.PositiveInfinity;
                }

                // Either strongest limit may be null; the null-conditional calls below then give a
                // null calculated value, and that side is skipped by the HasValue checks.
                ILimitValueVariationPoint internalMin = condition.GetDataConstr().StrongestInternalMin;
                ILimitValueVariationPoint internalMax = condition.GetDataConstr().StrongestInternalMax;

                double? internalMinCalc = internalMin?.CalculatedValue();
                double? internalMaxCalc = internalMax?.CalculatedValue();

                // Example: with base range [0, 255] and internal min −1, the test −1 < 0 holds, so
                // a message is added and the physical limits are never examined.
                if( internalMinCalc.HasValue &&
                    internalMinCalc.Value < baseTypeMin )
                {
                    // The message needs both ends of the constraint, so a missing max is shown as
                    // Infinity instead of being left out.
                    if( !internalMaxCalc.HasValue )
                    {
                        internalMaxCalc = Double.PositiveInfinity;
                    }

                    retVal.AddMessage(SoftwareSystemsMessages.ValidationRuleDataTypeMinMaxBaseTypeLimitsMessage(
                        condition, internalMinCalc.Value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo),
                        internalMaxCalc.Value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo), baseTypeMin.Value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo),
                        baseTypeMax.Value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo)), new ResultInfo(condition, this));

                    // Returning here keeps the result to a single message even if the internal max
                    // is also out of range.
                    return retVal;
                }

                // This check is reached only when the internal min is absent or in range; for
                // example, an internal max of 300 against a base max of 255 is reported here.
                if( internalMaxCalc.HasValue &&
                    internalMaxCalc.Value > baseTypeMax )
                {
                    // This mirrors the case above: a missing min is shown as -Infinity.
                    if( !internalMinCalc.HasValue )
                    {
                        internalMinCalc = Double.NegativeInfinity;
                    }

                    retVal.AddMessage(SoftwareSystemsMessages.ValidationRuleDataTypeMinMaxBaseTypeLimitsMessage(
                        condition, internalMinCalc.Value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo),
                        internalMaxCalc.Value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo), baseTypeMin.Value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo),
                        baseTypeMax.Value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo)), new ResultInfo(condition, this));

                    return retVal;
                }

                // Physical limits are read only when neither internal limit was reported.
                ILimitValueVariationPoint physMin = condition.GetDataConstr().StrongestPhysMin;
                ILimitValueVariationPoint physMax = condition.GetDataConstr().StrongestPhysMax;

                double? physMinCalc = physMin?.CalculatedValue();
                double? physMaxCalc = physMax?.CalculatedValue();

                // The whole physical check is skipped if neither physical limit calculates to a
                // value.
                if( physMinCalc.HasValue ||
                    physMaxCalc.HasValue )
                {
                    // Physical limits are converted to the internal scale only when the
                    // internal-to-physical conversion is linear. With no compu method, or with a
                    // conversion of another kind, the physical values are compared to the base
                    // range unchanged.
                    if( condition.GetCompuMethod() != null &&
                        condition.GetCompuMethod().CompuInternalToPhysProxy != null &&
                        condition.GetCompuMethod().CompuInternalToPhysProxy.Kind() ==
                        ConversionKind.LinearConversion )
                    {
                        // A non-empty physical-to-internal conversion is preferred and applied
                        // forward; the cast below expects it to be linear as well.
                        if( condition.GetCompuMethod().CompuPhysToInternalProxy != null &&
                            !condition.GetCompuMethod().CompuPhysToInternalProxy.IsEmpty() )
                        {
                            if( physMinCalc.HasValue )
                            {
                                physMinCalc = ((ILinearConversion)condition.GetCompuMethod().CompuPhysToInternalProxy).Compute(physMinCalc.Value);
                            }

                            if( physMaxCalc.HasValue )
                            {
                                physMaxCalc = ((ILinearConversion)condition.GetCompuMethod().CompuPhysToInternalProxy).Compute(physMaxCalc.Value);
                            }
                        }
                        else if( !condition.GetCompuMethod().CompuInternalToPhysProxy.IsEmpty() )
                        {
                            // Otherwise the internal-to-physical conversion is applied in reverse;
                            // if both conversions are empty, the values stay unconverted.
                            if( physMinCalc.HasValue )
                            {
                                physMinCalc = ((ILinearConversion)condition.GetCompuMethod().CompuInternalToPhysProxy).ComputeInverse(physMinCalc.Value);
                            }

                            if( physMaxCalc.HasValue )
                            {
                                physMaxCalc = ((ILinearConversion)condition.GetCompuMethod().CompuInternalToPhysProxy).ComputeInverse(physMaxCalc.Value);
                            }
                        }
                    }

                    // The physical min, converted or raw, is checked first, with the same Infinity
                    // substitution and early return as the internal checks.
                    if( physMinCalc.HasValue &&
                        baseTypeMin != Double.NaN &&
                        physMinCalc.Value < baseTypeMin )
                    {
                        if( !physMaxCalc.HasValue )
                        {
                            physMaxCalc = Double.PositiveInfinity;
                        }

                        retVal.AddMessage(SoftwareSystemsMessages.ValidationRuleDataTypeMinMaxBaseTypeLimitsMessage(
                            condition, physMinCalc.Value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo),
                            physMaxCalc.Value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo), baseTypeMin.Value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo),
                            baseTypeMax.Value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo)), new ResultInfo(condition, this));

                        return retVal;
                    }

                    // This is the last check. It adds its message and falls through to the final
                    // return, so the result still holds at most one message.
                    if( physMaxCalc.HasValue &&
                        baseTypeMax != Double.NaN &&
                        physMaxCalc.Value > baseTypeMax )
                    {
                        if( !physMinCalc.HasValue )
                        {
                            physMinCalc = Double.NegativeInfinity;
                        }

                        retVal.AddMessage(SoftwareSystemsMessages.ValidationRuleDataTypeMinMaxBaseTypeLimitsMessage(
                            condition, physMinCalc.Value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo),
                            physMaxCalc.Value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo), baseTypeMin.Value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo),
                            baseTypeMax.Value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo)), new ResultInfo(condition, this));
                    }
                }
            }
            else
            {
                // An entity that is not an implementation data type is an internal error, not a
                // rule violation.
                throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            return retVal;
        }
    }
}
