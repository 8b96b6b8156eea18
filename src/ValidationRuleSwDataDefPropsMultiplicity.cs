/*
 * Checks the SwDataDefProps multiplicities of a model element and reports each one that is out of
 * range. Execute casts the element to IHasSwDataDefProps and then runs a fixed sequence of
 * per-property Check...Multiplicity calls, each of which reports a violation through a shared out
 * RawMessage. Each non-null message becomes a rule message built from the element, the message
 * text and the element's GetSwDataDefProps text. When that property's multiplicity Max is 0, the
 * message also carries a Solution that calls FixActiveMultiplicities. Two special cases follow: a
 * text-props finding without a fix is dropped for primitive types of category STRING, and an array
 * type with no element is reported. Initialize chooses the rule description from the rule
 * identifier being set up.
 */
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text;
    using global::System.Threading.Tasks;
    using torneTec.SystemDesk.DomainModel.AUTOSAR;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
    using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
    using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
    using torneTec.SystemDesk.ValidationRulesBase;
    using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

    /// <summary>
    /// The class declares no fields of its own, so each Execute call works only on its argument and
    /// the fresh result it builds. Execute never reads the rule identifier, so every identifier
    /// handled in Initialize runs the full set of checks; the identifier changes only the
    /// description.
    /// </summary>
    public class ValidationRuleSwDataDefPropsMultiplicity : ValidationRuleNormalBase
    {
        /// <summary>
        /// Performs the supported validation rules.
        /// </summary>
        /// <param name="entity">The entity on which the rule is applied.</param>
        /// <returns>Returns the result <see cref="ValidationRuleResult"/>.</returns>
        public override ValidationRuleResult Execute(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement entity)
        {
            // A new result is created on every call, so findings from one entity never mix with
            // another's. When no check fires, it is returned with no messages added.
            ValidationRuleResult ruleResult = new ValidationRuleResult();
            // The as-cast gives null both for a null entity and for one that does not implement
            // IHasSwDataDefProps. Both cases go to the exception in the else branch instead of
            // failing later on a member access.
            var castEntity = entity as torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary.IHasSwDataDefProps;
            if (castEntity != null)
            {
                // One variable is shared by every check below. Each Check method takes it as an
                // out parameter, so the callee must assign it, and a message from the previous
                // check cannot carry over into the next null test.
                torneTec.SystemDesk.Core.RawMessage message;

                // This gets the element's SwDataDefProps text before the check and passes it as
                // the third argument of the rule message. Every later block fetches the same text
                // again under its own variable name.
                var additionalNativeTypeQualifierMultiplicityText = castEntity.GetSwDataDefProps();
                // A check reports a violation by setting message to a non-null RawMessage and a
                // pass by leaving it null. Only the non-null case produces output.
                castEntity.CheckAdditionalNativeTypeQualifierMultiplicity(out message);
                if (message != null)
                {
                    // The multiplicity's Max decides whether a quick fix is offered. A Max equal
                    // to 0 gets a Solution; any other Max, for example 1, gets a plain message
                    // with no Solution.
                    if (castEntity.AdditionalNativeTypeQualifierMultiplicity.Max == 0)
                    {
                        // The lambda is not run during validation. It captures castEntity and runs
                        // only when the Solution is applied, and it calls FixActiveMultiplicities
                        // on the entity, not a method specific to this one property.
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), additionalNativeTypeQualifierMultiplicityText),
                            new ResultInfo(entity, this,
                            new Solution(Resources.ClearInvalidValueSolution, () => castEntity.FixActiveMultiplicities())));
                    }
                    else
                    {
                        // The text here matches the branch above, but the ResultInfo has no
                        // Solution, so nothing can be applied automatically for this finding.
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), additionalNativeTypeQualifierMultiplicityText),
                            new ResultInfo(entity, this));
                    }
                }

                // Base-type multiplicity follows the same three steps: capture the props text, run
                // the check, then choose the message with or without a fix by
                // BaseTypeMultiplicity.Max.
                var baseTypeMultiplicityText = castEntity.GetSwDataDefProps();
                castEntity.CheckBaseTypeMultiplicity(out message);
                if (message != null)
                {
                    // Example: if the base-type check returns a message and
                    // BaseTypeMultiplicity.Max is 0, one message with a Solution is added; with
                    // Max 1, one message without a Solution.
                    if (castEntity.BaseTypeMultiplicity.Max == 0)
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), baseTypeMultiplicityText),
                            new ResultInfo(entity, this,
                            new Solution(Resources.ClearInvalidValueSolution, () => castEntity.FixActiveMultiplicities())));
                    }
                    else
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), baseTypeMultiplicityText),
                            new ResultInfo(entity, this));
                    }
                }

                // The compu-method check is independent of the two above. An element that fails
                // several checks gets one message per failing check, in the order the blocks
                // appear here.
                var compuMethodMultiplicityText = castEntity.GetSwDataDefProps();
                castEntity.CheckCompuMethodMultiplicity(out message);
                if (message != null)
                {
                    // When several failing checks each have Max 0, each message carries its own
                    // Solution, but every one of them calls the same FixActiveMultiplicities.
                    if (castEntity.CompuMethodMultiplicity.Max == 0)
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), compuMethodMultiplicityText),
                            new ResultInfo(entity, this,
                            new Solution(Resources.ClearInvalidValueSolution, () => castEntity.FixActiveMultiplicities())));
                    }
                    else
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), compuMethodMultiplicityText),
                            new ResultInfo(entity, this));
                    }
                }

                // The data-constraint multiplicity is checked next. Its text and message are kept
                // separate from the earlier blocks, so this block's outcome does not depend on
                // them.
                var dataConstrMultiplicityText = castEntity.GetSwDataDefProps();
                castEntity.CheckDataConstrMultiplicity(out message);
                if (message != null)
                {
                    if (castEntity.DataConstrMultiplicity.Max == 0)
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), dataConstrMultiplicityText),
                            new ResultInfo(entity, this,
                            new Solution(Resources.ClearInvalidValueSolution, () => castEntity.FixActiveMultiplicities())));
                    }
                    else
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), dataConstrMultiplicityText),
                            new ResultInfo(entity, this));
                    }
                }

                // The display-format block follows the same pattern. Only
                // DisplayFormatMultiplicity.Max decides whether this particular finding offers the
                // clear-invalid-value Solution.
                var displayFormatMultiplicityText = castEntity.GetSwDataDefProps();
                castEntity.CheckDisplayFormatMultiplicity(out message);
                if (message != null)
                {
                    if (castEntity.DisplayFormatMultiplicity.Max == 0)
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), displayFormatMultiplicityText),
                            new ResultInfo(entity, this,
                            new Solution(Resources.ClearInvalidValueSolution, () => castEntity.FixActiveMultiplicities())));
                    }
                    else
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), displayFormatMultiplicityText),
                            new ResultInfo(entity, this));
                    }
                }

                // The implementation-data-type multiplicity comes next. A null message means this
                // property passed, and the block adds nothing to the result.
                var implementationDataTypeMultiplicityText = castEntity.GetSwDataDefProps();
                castEntity.CheckImplementationDataTypeMultiplicity(out message);
                if (message != null)
                {
                    if (castEntity.ImplementationDataTypeMultiplicity.Max == 0)
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), implementationDataTypeMultiplicityText),
                            new ResultInfo(entity, this,
                            new Solution(Resources.ClearInvalidValueSolution, () => castEntity.FixActiveMultiplicities())));
                    }
                    else
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), implementationDataTypeMultiplicityText),
                            new ResultInfo(entity, this));
                    }
                }

                // The invalid-value multiplicity uses the same pattern. Its fix offer uses the
                // same ClearInvalidValueSolution resource text as every other block in this
                // method.
                var invalidValueMultiplicityText = castEntity.GetSwDataDefProps();
                castEntity.CheckInvalidValueMultiplicity(out message);
                if (message != null)
                {
                    if (castEntity.InvalidValueMultiplicity.Max == 0)
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), invalidValueMultiplicityText),
                            new ResultInfo(entity, this,
                            new Solution(Resources.ClearInvalidValueSolution, () => castEntity.FixActiveMultiplicities())));
                    }
                    else
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), invalidValueMultiplicityText),
                            new ResultInfo(entity, this));
                    }
                }

                // The SwAddrMethod multiplicity check follows. As in every block, the message is
                // read only after the Check call has assigned it.
                var swAddrMethodMultiplicityText = castEntity.GetSwDataDefProps();
                castEntity.CheckSwAddrMethodMultiplicity(out message);
                if (message != null)
                {
                    if (castEntity.SwAddrMethodMultiplicity.Max == 0)
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swAddrMethodMultiplicityText),
                            new ResultInfo(entity, this,
                            new Solution(Resources.ClearInvalidValueSolution, () => castEntity.FixActiveMultiplicities())));
                    }
                    else
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swAddrMethodMultiplicityText),
                            new ResultInfo(entity, this));
                    }
                }

                // The SwAlignment multiplicity is checked in the same way. Only the Max of the
                // property just checked is compared with 0; Min is never read in this method.
                var swAlignmentMultiplicityText = castEntity.GetSwDataDefProps();
                castEntity.CheckSwAlignmentMultiplicity(out message);
                if (message != null)
                {
                    if (castEntity.SwAlignmentMultiplicity.Max == 0)
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swAlignmentMultiplicityText),
                            new ResultInfo(entity, this,
                            new Solution(Resources.ClearInvalidValueSolution, () => castEntity.FixActiveMultiplicities())));
                    }
                    else
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swAlignmentMultiplicityText),
                            new ResultInfo(entity, this));
                    }
                }

                // The SwBitRepresentation block follows the same pattern. A message here is added
                // after any from the blocks above, and the block does not stop the checks that
                // come after it.
                var swBitRepresentationMultiplicityText = castEntity.GetSwDataDefProps();
                castEntity.CheckSwBitRepresentationMultiplicity(out message);
                if (message != null)
                {
                    if (castEntity.SwBitRepresentationMultiplicity.Max == 0)
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swBitRepresentationMultiplicityText),
                            new ResultInfo(entity, this,
                            new Solution(Resources.ClearInvalidValueSolution, () => castEntity.FixActiveMultiplicities())));
                    }
                    else
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swBitRepresentationMultiplicityText),
                            new ResultInfo(entity, this));
                    }
                }

                // The SwCalibrationAccess multiplicity comes next. No block returns early, so
                // every remaining check still runs after a finding here.
                var swCalibrationAccessMultiplicityText = castEntity.GetSwDataDefProps();
                castEntity.CheckSwCalibrationAccessMultiplicity(out message);
                if (message != null)
                {
                    if (castEntity.SwCalibrationAccessMultiplicity.Max == 0)
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swCalibrationAccessMultiplicityText),
                            new ResultInfo(entity, this,
                            new Solution(Resources.ClearInvalidValueSolution, () => castEntity.FixActiveMultiplicities())));
                    }
                    else
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swCalibrationAccessMultiplicityText),
                            new ResultInfo(entity, this));
                    }
                }

                // The SwCalprmAxisSet multiplicity is checked the same way, with the props text
                // captured before the check.
                var swCalprmAxisSetMultiplicityText = castEntity.GetSwDataDefProps();
                castEntity.CheckSwCalprmAxisSetMultiplicity(out message);
                if (message != null)
                {
                    if (castEntity.SwCalprmAxisSetMultiplicity.Max == 0)
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swCalprmAxisSetMultiplicityText),
                            new ResultInfo(entity, this,
                            new Solution(Resources.ClearInvalidValueSolution, () => castEntity.FixActiveMultiplicities())));
                    }
                    else
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swCalprmAxisSetMultiplicityText),
                            new ResultInfo(entity, this));
                    }
                }

                // The SwComparisonVariable block follows. Its fix, when offered, is the same
                // deferred call on castEntity as in every other block.
                var swComparisonVariableMultiplicityText = castEntity.GetSwDataDefProps();
                castEntity.CheckSwComparisonVariableMultiplicity(out message);
                if (message != null)
                {
                    if (castEntity.SwComparisonVariableMultiplicity.Max == 0)
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swComparisonVariableMultiplicityText),
                            new ResultInfo(entity, this,
                            new Solution(Resources.ClearInvalidValueSolution, () => castEntity.FixActiveMultiplicities())));
                    }
                    else
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swComparisonVariableMultiplicityText),
                            new ResultInfo(entity, this));
                    }
                }

                // The SwDataDependency multiplicity is checked next, using the same fix-or-plain
                // choice by its Max.
                var swDataDependencyMultiplicityText = castEntity.GetSwDataDefProps();
                castEntity.CheckSwDataDependencyMultiplicity(out message);
                if (message != null)
                {
                    if (castEntity.SwDataDependencyMultiplicity.Max == 0)
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swDataDependencyMultiplicityText),
                            new ResultInfo(entity, this,
                            new Solution(Resources.ClearInvalidValueSolution, () => castEntity.FixActiveMultiplicities())));
                    }
                    else
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swDataDependencyMultiplicityText),
                            new ResultInfo(entity, this));
                    }
                }

                // The SwHostVariable block follows the same three steps. It adds at most one
                // message to the result.
                var swHostVariableMultiplicityText = castEntity.GetSwDataDefProps();
                castEntity.CheckSwHostVariableMultiplicity(out message);
                if (message != null)
                {
                    if (castEntity.SwHostVariableMultiplicity.Max == 0)
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swHostVariableMultiplicityText),
                            new ResultInfo(entity, this,
                            new Solution(Resources.ClearInvalidValueSolution, () => castEntity.FixActiveMultiplicities())));
                    }
                    else
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swHostVariableMultiplicityText),
                            new ResultInfo(entity, this));
                    }
                }

                // The SwImplPolicy multiplicity comes next. Example: the check sets a message and
                // SwImplPolicyMultiplicity.Max is 2, so the second branch adds a plain message
                // with no Solution.
                var swImplPolicyMultiplicityText = castEntity.GetSwDataDefProps();
                castEntity.CheckSwImplPolicyMultiplicity(out message);
                if (message != null)
                {
                    if (castEntity.SwImplPolicyMultiplicity.Max == 0)
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swImplPolicyMultiplicityText),
                            new ResultInfo(entity, this,
                            new Solution(Resources.ClearInvalidValueSolution, () => castEntity.FixActiveMultiplicities())));
                    }
                    else
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swImplPolicyMultiplicityText),
                            new ResultInfo(entity, this));
                    }
                }

                // The SwIntendedResolution block is checked the same way as the blocks before it.
                var swIntendedResolutionMultiplicityText = castEntity.GetSwDataDefProps();
                castEntity.CheckSwIntendedResolutionMultiplicity(out message);
                if (message != null)
                {
                    if (castEntity.SwIntendedResolutionMultiplicity.Max == 0)
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swIntendedResolutionMultiplicityText),
                            new ResultInfo(entity, this,
                            new Solution(Resources.ClearInvalidValueSolution, () => castEntity.FixActiveMultiplicities())));
                    }
                    else
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swIntendedResolutionMultiplicityText),
                            new ResultInfo(entity, this));
                    }
                }

                // The SwInterpolationMethod multiplicity follows. As elsewhere, message text comes
                // from message.GetMessageText() and is combined with the props text in the message
                // builder.
                var swInterpolationMethodMultiplicityText = castEntity.GetSwDataDefProps();
                castEntity.CheckSwInterpolationMethodMultiplicity(out message);
                if (message != null)
                {
                    if (castEntity.SwInterpolationMethodMultiplicity.Max == 0)
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swInterpolationMethodMultiplicityText),
                            new ResultInfo(entity, this,
                            new Solution(Resources.ClearInvalidValueSolution, () => castEntity.FixActiveMultiplicities())));
                    }
                    else
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swInterpolationMethodMultiplicityText),
                            new ResultInfo(entity, this));
                    }
                }

                // The SwIsVirtual multiplicity is checked in the same way.
                var swIsVirtualMultiplicityText = castEntity.GetSwDataDefProps();
                castEntity.CheckSwIsVirtualMultiplicity(out message);
                if (message != null)
                {
                    if (castEntity.SwIsVirtualMultiplicity.Max == 0)
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swIsVirtualMultiplicityText),
                            new ResultInfo(entity, this,
                            new Solution(Resources.ClearInvalidValueSolution, () => castEntity.FixActiveMultiplicities())));
                    }
                    else
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swIsVirtualMultiplicityText),
                            new ResultInfo(entity, this));
                    }
                }

                // The SwPointerTargetProps multiplicity is checked here. The two blocks that
                // follow check nested multiplicities under pointer target props, and each is
                // tested separately.
                var swPointerTargetPropsMultiplicityText = castEntity.GetSwDataDefProps();
                castEntity.CheckSwPointerTargetPropsMultiplicity(out message);
                if (message != null)
                {
                    if (castEntity.SwPointerTargetPropsMultiplicity.Max == 0)
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swPointerTargetPropsMultiplicityText),
                            new ResultInfo(entity, this,
                            new Solution(Resources.ClearInvalidValueSolution, () => castEntity.FixActiveMultiplicities())));
                    }
                    else
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swPointerTargetPropsMultiplicityText),
                            new ResultInfo(entity, this));
                    }
                }

                // The nested SwPointerTargetProps_SwDataDefProps multiplicity has its own Check
                // method and its own Max test, separate from the outer pointer-target block.
                var swPointerTargetPropsSwDataDefPropsMultiplicityText = castEntity.GetSwDataDefProps();
                castEntity.CheckSwPointerTargetProps_SwDataDefPropsMultiplicity(out message);
                if (message != null)
                {
                    if (castEntity.SwPointerTargetProps_SwDataDefPropsMultiplicity.Max == 0)
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swPointerTargetPropsSwDataDefPropsMultiplicityText),
                            new ResultInfo(entity, this,
                            new Solution(Resources.ClearInvalidValueSolution, () => castEntity.FixActiveMultiplicities())));
                    }
                    else
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swPointerTargetPropsSwDataDefPropsMultiplicityText),
                            new ResultInfo(entity, this));
                    }
                }

                // The nested SwPointerTargetProps_FunctionPointerSignature multiplicity is checked
                // on its own as well. Both nested blocks can fire for the same element together
                // with the outer one.
                var swPointerTargetPropsFunctionPointerSignatureMultiplicityText = castEntity.GetSwDataDefProps();
                castEntity.CheckSwPointerTargetProps_FunctionPointerSignatureMultiplicity(out message);
                if (message != null)
                {
                    if (castEntity.SwPointerTargetProps_FunctionPointerSignatureMultiplicity.Max == 0)
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swPointerTargetPropsFunctionPointerSignatureMultiplicityText),
                            new ResultInfo(entity, this,
                            new Solution(Resources.ClearInvalidValueSolution, () => castEntity.FixActiveMultiplicities())));
                    }
                    else
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swPointerTargetPropsFunctionPointerSignatureMultiplicityText),
                            new ResultInfo(entity, this));
                    }
                }


                // The SwRecordLayout multiplicity follows the same pattern.
                var swRecordLayoutMultiplicityText = castEntity.GetSwDataDefProps();
                castEntity.CheckSwRecordLayoutMultiplicity(out message);
                if (message != null)
                {
                    if (castEntity.SwRecordLayoutMultiplicity.Max == 0)
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swRecordLayoutMultiplicityText),
                            new ResultInfo(entity, this,
                            new Solution(Resources.ClearInvalidValueSolution, () => castEntity.FixActiveMultiplicities())));
                    }
                    else
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swRecordLayoutMultiplicityText),
                            new ResultInfo(entity, this));
                    }
                }



                // The SwRefreshTiming multiplicity is checked the same way.
                var swRefreshTimingMultiplicityText = castEntity.GetSwDataDefProps();
                castEntity.CheckSwRefreshTimingMultiplicity(out message);
                if (message != null)
                {
                    if (castEntity.SwRefreshTimingMultiplicity.Max == 0)
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swRefreshTimingMultiplicityText),
                            new ResultInfo(entity, this,
                            new Solution(Resources.ClearInvalidValueSolution, () => castEntity.FixActiveMultiplicities())));
                    }
                    else
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swRefreshTimingMultiplicityText),
                            new ResultInfo(entity, this));
                    }
                }

                // The SwTextProps block departs from the shared pattern in its no-fix branch,
                // shown below.
                var swTextPropsMultiplicityText = castEntity.GetSwDataDefProps();
                castEntity.CheckSwTextPropsMultiplicity(out message);
                if (message != null)
                {
                    // When the Max is 0, the message with a Solution is added for every entity
                    // type; the category exception below applies only to the other branch.
                    if (castEntity.SwTextPropsMultiplicity.Max == 0)
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swTextPropsMultiplicityText),
                            new ResultInfo(entity, this,
                            new Solution(Resources.ClearInvalidValueSolution, () => castEntity.FixActiveMultiplicities())));
                    }
                    else
                    {
                        // This is reached only when text props are flagged and
                        // SwTextPropsMultiplicity.Max is not 0. The as-cast gives null for any
                        // entity that is not an IApplicationPrimitiveDataType.
                        var castApplicationPrimitiveDataType = castEntity as IApplicationPrimitiveDataType;
                        // The condition short-circuits, so Category is read only for primitive
                        // types. Trace: a primitive type with Category.Value "STRING" makes the
                        // condition false and no message is added; a non-primitive entity or any
                        // other category adds it. The comparison is ordinal and case-sensitive, so
                        // "String" still gets the message.
                        if (castApplicationPrimitiveDataType == null || castApplicationPrimitiveDataType.Category.Value != "STRING")
                        {
                            ruleResult.AddMessage(
                                SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swTextPropsMultiplicityText),
                                new ResultInfo(entity, this));
                        }
                    }
                }

                // The SwValueBlockSize multiplicity follows the standard pattern again, with no
                // type-based exception.
                var swValueBlockSizeMultiplicityText = castEntity.GetSwDataDefProps();
                castEntity.CheckSwValueBlockSizeMultiplicity(out message);
                if (message != null)
                {
                    if (castEntity.SwValueBlockSizeMultiplicity.Max == 0)
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swValueBlockSizeMultiplicityText),
                            new ResultInfo(entity, this,
                            new Solution(Resources.ClearInvalidValueSolution, () => castEntity.FixActiveMultiplicities())));
                    }
                    else
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), swValueBlockSizeMultiplicityText),
                            new ResultInfo(entity, this));
                    }
                }

                // The unit multiplicity block follows the same pattern.
                var unitMultiplicityText = castEntity.GetSwDataDefProps();
                castEntity.CheckUnitMultiplicity(out message);
                if (message != null)
                {
                    if (castEntity.UnitMultiplicity.Max == 0)
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), unitMultiplicityText),
                            new ResultInfo(entity, this,
                            new Solution(Resources.ClearInvalidValueSolution, () => castEntity.FixActiveMultiplicities())));
                    }
                    else
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), unitMultiplicityText),
                            new ResultInfo(entity, this));
                    }
                }
                // The value-axis-data-type multiplicity is the last multiplicity check. After it,
                // only the array-element test remains.
                var valueAxisDataTypeMultiplicityText = castEntity.GetSwDataDefProps();
                castEntity.CheckValueAxisDataTypeMultiplicity(out message);
                if (message != null)
                {
                    if (castEntity.ValueAxisDataTypeMultiplicity.Max == 0)
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), valueAxisDataTypeMultiplicityText),
                            new ResultInfo(entity, this,
                            new Solution(Resources.ClearInvalidValueSolution, () => castEntity.FixActiveMultiplicities())));
                    }
                    else
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.ValidationRuleSwDataDefPropsMultiplicityMessageMod(entity, message.GetMessageText(), valueAxisDataTypeMultiplicityText),
                            new ResultInfo(entity, this));
                    }
                }

                // This test is independent of every multiplicity check above and runs after all of
                // them. Only array application types take part; every other entity skips this
                // step.
                var castApplicationArrayDataType = castEntity as IApplicationArrayDataType;
                if (castApplicationArrayDataType != null)
                {
                    // An array type whose Element has a null Value gets its own message, with no
                    // Solution, whatever the multiplicity checks found.
                    if (castApplicationArrayDataType.Element.Value == null)
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.MissingApplicationArrayElement(entity),
                            new ResultInfo(entity, this));
                    }
                }
            }
            else
            {
                // This is reached for a null entity and for any entity lacking IHasSwDataDefProps.
                // The rule signals the wrong entity type by throwing rather than by returning an
                // empty result.
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            // Returns every finding collected above, which may be none. Solutions inside it hold
            // deferred fixes that have not been run.
            return ruleResult;
        }

        /// <summary>
        /// Initializes the specific the specific validation rule.
        /// </summary>
        /// <param name="type">Type of the validation rule class.</param>
        /// <param name="ruleAttribute">The validation rule attribute.</param>
        /// <param name="iIndex">Current index of the supported validation rule.</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            // The base class is initialized first, so any RuleDescription chosen below is assigned
            // after base setup and is the value left in place.
            base.Initialize(type, ruleAttribute, iIndex);

            // iIndex selects which of the attribute's rule identifiers this instance represents.
            // The additional-native-type-qualifier, base-type and colocate identifiers share the
            // general description.
            if (ruleAttribute.RuleId[iIndex] == ValidationRulesIdentifier.ValidationRuleSwDataDefPropsMultiplicityAdditionalNativeTypeQualifier || ruleAttribute.RuleId[iIndex] == ValidationRulesIdentifier.ValidationRuleSwDataDefPropsMultiplicityBaseType || ruleAttribute.RuleId[iIndex] == ValidationRulesIdentifier.ValidationRuleSwDataDefPropsMultiplColocateEqArayElemTypes)
            {
                base.RuleDescription = Resources.RuleDescriptionValidationRuleSwDataDefPropsMultiplicity;

            }
            else if (ruleAttribute.RuleId[iIndex] == ValidationRulesIdentifier.ValidationRuleSwDataDefPropsMultiplicityCompuMethod || ruleAttribute.RuleId[iIndex] == ValidationRulesIdentifier.ValidationRuleSwDataDefPropsMultiplicitySwPointerTargtPr_FPSignat)
            {
                // The compu-method and function-pointer-signature identifiers get the second
                // description text.
                base.RuleDescription = Resources.RuleDescriptionValidationRuleSwDataDefPropsMultiplicity2;

            }
            else if (ruleAttribute.RuleId[iIndex] == ValidationRulesIdentifier.ValidationRuleSwDataDefPropsMultiplicityDataConstr || ruleAttribute.RuleId[iIndex] == ValidationRulesIdentifier.ValidationRuleSwDataDefPropsMultiplicitySwRecordLayout)
            {
                // The data-constraint and record-layout identifiers get the same description as
                // the first branch.
                base.RuleDescription = Resources.RuleDescriptionValidationRuleSwDataDefPropsMultiplicity;

            }
            else if (ruleAttribute.RuleId[iIndex] == ValidationRulesIdentifier.ValidationRuleSwDataDefPropsMultiplicityDisplayFormat || ruleAttribute.RuleId[iIndex] == ValidationRulesIdentifier.ValidationRuleSwDataDefPropsMultiplicityImplementationDataType || ruleAttribute.RuleId[iIndex] == ValidationRulesIdentifier.ValidationRuleSwDataDefPropsMultiplicityInvalidValue)
            {
                // The display-format, implementation-data-type and invalid-value identifiers get
                // the third description. An identifier that matches no branch leaves
                // RuleDescription as it was after base.Initialize.
                base.RuleDescription = Resources.RuleDescriptionValidationRuleSwDataDefPropsMultiplicity3;

            }
        }
    }
}
