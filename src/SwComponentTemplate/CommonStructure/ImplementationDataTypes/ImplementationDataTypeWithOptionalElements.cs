/*
 * Checks that a STRUCTURE implementation data type with optional sub-elements has a correct
 * availability bitfield, and reports each deviation, usually with a solution. The bitfield must be
 * the first sub-element and be named availabilityBitfield. It must be a fixed-size ARRAY of uint8
 * with one byte per eight optional elements, and it must not be optional itself. The struct must
 * also have IsStructWithOptionalElement set. A wrong name stops the other bitfield checks, and a
 * wrong category stops the array checks. The struct-flag check runs whenever optional elements
 * exist. Each solution is a closure over the checked elements and the byte count computed during
 * validation.
 */
using System;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ImplementationDataTypes
{
    /// <summary>
    /// Validation rule to check the consistency of an implementation data type that is containing an availability bitfield.
    /// </summary>
    public class ImplementationDataTypeWithOptionalElements : ValidationRuleNormalBase
    {
        /// <inheritdoc/>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Resources2.RuleDescriptionImplementationDataTypeWithOptionalElements;
        }

        /// <inheritdoc/>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();
            if (entity is IImplementationDataType casted)
            {
                Execute(casted, result);
                return result;
            }
            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }

        private void Execute(IImplementationDataType casted, ValidationRuleResult ruleResult)
        {
            // Only structures are checked. Other categories, and structures without optional
            // sub-elements, give an empty result.
            if ("STRUCTURE".Equals(casted.Category.Value, StringComparison.InvariantCulture))
            {
                // Only an explicit true counts, not null or false. The first element is counted
                // too if it is flagged, and the IsOptional check below reports that case.
                var numOfSubElementsWithOptionalFlag = casted.SubElements.Count(e => e.IsOptional.Value == true);
                if (numOfSubElementsWithOptionalFlag > 0)
                {
                    // numBytes is the bit count divided by eight, rounded up. With 8 optional
                    // elements, 8>>3 gives 1 byte and the remainder 8&7 is 0. With 9 optional
                    // elements, 9>>3 gives 1 and the remainder 9&7 is 1, so one more byte makes 2.
                    var numOfBits = numOfSubElementsWithOptionalFlag;
                    var numBytes = numOfBits >> 3;
                    if ((numOfBits & 7) != 0)
                    {
                        numBytes += 1;
                    }
                    // First cannot throw here, because the count above shows that at least one
                    // sub-element exists.
                    var bitfield = casted.SubElements.First();
                    if (!"availabilityBitfield".Equals(bitfield.ShortName.Value, StringComparison.InvariantCulture))
                    {
                        ruleResult.AddMessage(SoftwareSystemsMessages.InvalidBitfieldNameForOptionalElementsMessage(casted),
                            new ResultInfo(casted, this, new Solution(torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties.Resources.SolutionCreateNewAvailabilityBitfield,
                                () =>
                                {
                                    // The solution adds a new bitfield instead of renaming the
                                    // current first element. The new element is a fixed-size array
                                    // of numBytes uint8 elements, moved to index 0.
                                    var newBitfield = casted.SubElements.AddNew(false);
                                    newBitfield.ShortName.Set("availabilityBitfield");
                                    newBitfield.TrySetCategory("ARRAY");
                                    newBitfield.GetArrayElement().ArraySizeSemantics.Set(ArraySizeSemanticsEnum.FIXED_SIZE);
                                    newBitfield.GetArrayElement().ArraySize.SetNew(false).TrySetValue((uint)numBytes);
                                    // The uint8 type is looked up by its AUTOSAR path in the
                                    // checked type's project when the solution runs.
                                    // FirstOrDefault yields null if it is not there.
                                    var uint8BaseType = casted.GetProject().GetElementsByArPath("/AUTOSAR_Platform/ImplementationDataTypes/uint8", '/').OfType<IImplementationDataType>().FirstOrDefault();
                                    newBitfield.GetArrayElement().TrySetTypeReference(uint8BaseType);
                                    // The name check looks only at the first sub-element, so
                                    // moving the new element to index 0 is what makes it pass.
                                    casted.SubElements.TryMove(newBitfield, 0);
                                })));
                    }
                    else
                    {
                        // If the name is right but the category is not ARRAY, this is reported.
                        // The solution converts the existing element in place, using the same
                        // array settings as a new bitfield.
                        if (!"ARRAY".Equals(bitfield.Category.Value, StringComparison.InvariantCulture))
                        {
                            ruleResult.AddMessage(SoftwareSystemsMessages.InvalidBitfieldCategoryForOptionalElementsMessage(casted),
                                new ResultInfo(casted, this, new Solution(torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties.Resources.SolutionSetBitfieldCategoryToArray,
                                    () =>
                                    {
                                        bitfield.TrySetCategory("ARRAY");
                                        bitfield.GetArrayElement().ArraySizeSemantics.Set(ArraySizeSemanticsEnum.FIXED_SIZE); 
                                        bitfield.GetArrayElement().ArraySize.SetNew(false).TrySetValue((uint)numBytes);
                                        var uint8BaseType = casted.GetProject().GetElementsByArPath("/AUTOSAR_Platform/ImplementationDataTypes/uint8", '/').OfType<IImplementationDataType>().FirstOrDefault();
                                        bitfield.GetArrayElement().TrySetTypeReference(uint8BaseType);
                                    })));
                        }
                        else
                        {
                            // The semantics, size and base-type checks below are independent, so
                            // one run can report all three.
                            if (bitfield.GetEffectiveArraySizeSemantics() != ArraySizeSemanticsEnum.FIXED_SIZE)
                            {
                                ruleResult.AddMessage(SoftwareSystemsMessages.InvalidBitfieldArraySizeSemanticForOptionalElementsMessage(casted),
                                    new ResultInfo(casted, this, new Solution(torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties.Resources.SolutionSetArraySizeSemanticToFixed,
                                        () =>
                                        {
                                            bitfield.GetArrayElement().ArraySizeSemantics.Set(ArraySizeSemanticsEnum.FIXED_SIZE);
                                        })));
                            }
                            // A missing effective array size leaves this null. Null never equals
                            // numBytes, so the case is reported as a size mismatch.
                            var numOfArrayElements = bitfield.GetEffectiveArraySize()?.CalculatedValue();
                            if (numOfArrayElements != numBytes)
                            {
                                ruleResult.AddMessage(SoftwareSystemsMessages.InvalidBitfieldArraySizeForOptionalElementsMessage(casted),
                                    new ResultInfo(casted, this, new Solution(torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties.Resources.SolutionSetArraySizeForAvailabilityBitfield,
                                        () =>
                                        {
                                            bitfield.GetArrayElement().ArraySize.SetNew(false).TrySetValue((uint)numBytes);
                                        })));
                            }
                            var elementType = bitfield.GetArrayElement().ResolveReference();
                            // An array element type that cannot be resolved is reported the same
                            // way as a wrong base type.
                            if (elementType is null || elementType.GetBaseTypeEnum() != BaseTypeEnum.UINT8)
                            {
                                var uint8BaseType = casted.GetProject().GetElementsByArPath("/AUTOSAR_Platform/ImplementationDataTypes/uint8", '/').OfType<IImplementationDataType>().FirstOrDefault();
                                // A solution is offered only when the platform uint8 type exists
                                // in the project. Otherwise only the message is reported.
                                if (uint8BaseType != null)
                                {
                                    ruleResult.AddMessage(SoftwareSystemsMessages.InvalidBitfieldBaseTypeForOptionalElementsMessage(casted),
                                    new ResultInfo(casted, this, new Solution(torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties.Resources.SolutionSetDataTypeOfAvailabilityBitfield,
                                        () =>
                                        {
                                            bitfield.GetArrayElement().TrySetTypeReference(uint8BaseType);
                                        })));
                                }
                                else
                                {
                                    ruleResult.AddMessage(SoftwareSystemsMessages.InvalidBitfieldBaseTypeForOptionalElementsMessage(casted), new ResultInfo(casted, this));
                                }
                            }
                        }
                        // This check runs whenever the first element has the right name, whatever
                        // its category.
                        if (bitfield.IsOptional.Value == true)
                        {
                            ruleResult.AddMessage(SoftwareSystemsMessages.IsOptionalMustNotBeTrueForAvailabilityBitfieldMessage(casted),
                                new ResultInfo(casted, this, new Solution(torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties.Resources.SolutionClearIsOptionalForAvailabilityBitfield,
                                    () =>
                                    {
                                        // The flag is cleared to null rather than set to false.
                                        bitfield.IsOptional.Set((bool?)null);
                                    })));
                        }
                    }
                    // This check runs for every structure with optional elements, apart from the
                    // bitfield checks above. Null counts as not set.
                    if (casted.IsStructWithOptionalElement.Value != true)
                    {
                        ruleResult.AddMessage(SoftwareSystemsMessages.IsStructWithOptionalElementNotSetForOptionalElementsMessage(casted),
                            new ResultInfo(casted, this, new Solution(torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties.Resources.SolutionSetIsStructWithOptionalElement,
                                () =>
                                {
                                    casted.IsStructWithOptionalElement.Set(true);
                                })));
                    }
                }
            }
        }
    }
}
