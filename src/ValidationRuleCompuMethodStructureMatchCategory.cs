/*
 * Checks that a compu method's conversions match the shape its category string requires, and
 * collects every finding in one ValidationRuleResult. Execute switches on the category to test
 * which conversion directions are present. It then hands the internal-to-physical scales to
 * private helpers, each of which builds one root message with a child per offending scale. Some
 * findings carry a Solution whose lambda captures the compu method and clears or resets a
 * conversion when it is applied. Apart from IDENTICAL, which returns early, each category then has
 * its conversion proxies checked through CheckStructure.
 */
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    using System;
    using System.Linq;
    using torneTec.SystemDesk.Core;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
    using torneTec.SystemDesk.ValidationRulesBase;
    using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
    using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CompuMethods;

    /// <summary>
    /// Represents the rule that checks whether the structure of a compu method matches its category.
    /// </summary>
    public class ValidationRuleCompuMethodStructureMatchCategory : ValidationRuleNormalBase
    {
        #region Methods

        /// <inheritdoc/>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            // The description is assigned after the base call, so this resource text is what the
            // rule holds once Initialize returns, whatever the base may have set.
            base.Initialize(type, ruleAttribute, iIndex);

            RuleDescription = Properties.Resources.RuleDescriptionValidationRuleCompuMethodStructureMatchCategory;
        }

        /// <inheritdoc/>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            // Messages accumulate here across all checks below; a structurally valid compu method
            // yields this result with no messages added.
            ValidationRuleResult ruleResult = new();

            // Any entity that is not an ICompuMethod is treated as a rule-dispatch error and
            // raises ValidationRulesInternalErrorException rather than producing a message.
            if (entity is ICompuMethod compuMethod)
            {
                // Categories are matched by exact, case-sensitive string. A category not listed
                // here skips the switch entirely, and only the proxy structure checks after it
                // run.
                switch (compuMethod.Category.Value)
                {
                    // IDENTICAL allows no conversion in either direction; one message is raised if
                    // either or both are present.
                    case "IDENTICAL":
                        {
                            if (compuMethod.CompuInternalToPhys.Value != null || compuMethod.CompuPhysToInternal.Value != null)
                            {
                                ruleResult.AddMessage(
                                    Messages.SoftwareSystemsMessages.CompuMethodIdenticalStructureMessage(compuMethod),
                                    new ResultInfo(compuMethod, this, new Solution(Properties.Resources.ClearConversionProperties,
                                        () =>
                                        {
                                            // Both directions are cleared by the fix, whichever
                                            // one triggered the message, so the method ends with
                                            // no conversions at all.
                                            compuMethod.CompuPhysToInternal.Clear();
                                            compuMethod.CompuInternalToPhys.Clear();
                                        })));
                            }

                            // Returning here means IDENTICAL methods never reach the proxy
                            // CheckStructure calls below, even if a proxy exists.
                            return ruleResult;
                        }

                    // LINEAR expects exactly one direction. Both set gives one message and neither
                    // set gives the other, so with only internal-to-physical set this case adds
                    // nothing.
                    case "LINEAR":
                        {
                            if (compuMethod.CompuInternalToPhys.Value != null && compuMethod.CompuPhysToInternal.Value != null)
                            {
                                ruleResult.AddMessage(
                                    Messages.SoftwareSystemsMessages.CompuMethodLinearStructureMessage(compuMethod),
                                    new ResultInfo(compuMethod, this));
                            }

                            if (compuMethod.CompuInternalToPhys.Value == null && compuMethod.CompuPhysToInternal.Value == null)
                            {
                                ruleResult.AddMessage(
                                    Messages.SoftwareSystemsMessages.CompuMethodLinearStructureMessage1(compuMethod),
                                    new ResultInfo(compuMethod, this));
                            }

                            break;
                        }

                    // RAT_FUNC needs at least one direction; having both is accepted here.
                    case "RAT_FUNC":
                        {
                            if (compuMethod.CompuInternalToPhys.Value == null && compuMethod.CompuPhysToInternal.Value == null)
                            {
                                ruleResult.AddMessage(
                                    Messages.SoftwareSystemsMessages.CompuMethodRationalStructureMessage(compuMethod),
                                    new ResultInfo(compuMethod, this));
                            }

                            break;
                        }

                    // TEXTTABLE requires an internal-to-physical conversion with scales that carry
                    // both limits, and forbids a physical-to-internal conversion.
                    case "TEXTTABLE":
                        {
                            if (compuMethod.CompuInternalToPhys.Value == null)
                            {
                                ruleResult.AddMessage(
                                    Messages.SoftwareSystemsMessages.CompuMethodTexttableStructureMessage(compuMethod),
                                    new ResultInfo(compuMethod, this));
                            }
                            else
                            {
                                // An empty scale list is reported on its own; the limits check
                                // below then iterates nothing and adds no further message.
                                if (compuMethod.CompuInternalToPhys.Value.CompuScales.Count == 0)
                                {
                                    ruleResult.AddMessage(
                                        Messages.SoftwareSystemsMessages.CompuMethodTexttableStructureMessage2(compuMethod),
                                        new ResultInfo(compuMethod, this));
                                }

                                // Runs whenever the conversion exists, so a non-empty table can
                                // get both the empty-free pass here and a separate limit message.
                                this.CheckTexttableLimits(compuMethod, compuMethod.CompuInternalToPhys.Value, ruleResult);
                            }

                            // Checked independently of the branch above, so a method lacking
                            // internal-to-physical but having physical-to-internal gets two
                            // messages.
                            if (compuMethod.CompuPhysToInternal.Value != null)
                            {
                                ruleResult.AddMessage(
                                    Messages.SoftwareSystemsMessages.CompuMethodTexttableStructureMessage1(compuMethod),
                                    new ResultInfo(compuMethod, this, new Solution(Properties.Resources.ClearCompuPhysToInternal,
                                        () =>
                                        {
                                            compuMethod.CompuPhysToInternal.Clear();
                                        })));
                            }

                            break;
                        }

                    // BITFIELD_TEXTTABLE follows the TEXTTABLE checks and additionally requires a
                    // mask on every scale.
                    case "BITFIELD_TEXTTABLE":
                        {
                            if (compuMethod.CompuInternalToPhys.Value == null)
                            {
                                ruleResult.AddMessage(
                                    Messages.SoftwareSystemsMessages.CompuMethodBitfieldTexttableStructureMessage(compuMethod),
                                    new ResultInfo(compuMethod, this));
                            }
                            else
                            {
                                if (compuMethod.CompuInternalToPhys.Value.CompuScales.Count == 0)
                                {
                                    ruleResult.AddMessage(
                                        Messages.SoftwareSystemsMessages.CompuMethodBitfieldTexttableStructureMessage2(compuMethod),
                                        new ResultInfo(compuMethod, this));
                                }

                                this.CheckTexttableLimits(compuMethod, compuMethod.CompuInternalToPhys.Value, ruleResult);
                                // Limit and mask findings are reported as two separate root
                                // messages; a scale lacking both limits and mask appears as a
                                // child in each.
                                this.CheckBitfieldMask(compuMethod, compuMethod.CompuInternalToPhys.Value, ruleResult);
                            }

                            if (compuMethod.CompuPhysToInternal.Value != null)
                            {
                                ruleResult.AddMessage(
                                    Messages.SoftwareSystemsMessages.CompuMethodBitfieldTexttableStructureMessage1(compuMethod),
                                    new ResultInfo(compuMethod, this, new Solution(Properties.Resources.ClearCompuPhysToInternal,
                                        () =>
                                        {
                                            compuMethod.CompuPhysToInternal.Clear();
                                        })));
                            }

                            break;
                        }

                    // SCALE_LINEAR_AND_TEXTTABLE requires internal-to-physical and forbids
                    // physical-to-internal, but does not report an empty scale list.
                    case "SCALE_LINEAR_AND_TEXTTABLE":
                        {
                            if (compuMethod.CompuInternalToPhys.Value == null)
                            {
                                ruleResult.AddMessage(
                                    Messages.SoftwareSystemsMessages.CompuMethodTexttableLinStructureMessage(compuMethod),
                                    new ResultInfo(compuMethod, this));
                            }
                            else
                            {
                                // The `as` cast yields null when the proxy is not a
                                // linear-and-texttable conversion; the helper then labels no scale
                                // as the linear one.
                                this.CheckScaleLinearAndTexttableLimits(compuMethod, compuMethod.CompuInternalToPhys.Value, compuMethod.CompuInternalToPhysProxy as ILinearAndTexttableConversion, ruleResult);
                            }

                            if (compuMethod.CompuPhysToInternal.Value != null)
                            {
                                ruleResult.AddMessage(
                                    Messages.SoftwareSystemsMessages.CompuMethodTexttableLinStructureMessage1(compuMethod),
                                    new ResultInfo(compuMethod, this, new Solution(Properties.Resources.ClearCompuPhysToInternal,
                                        () =>
                                        {
                                            compuMethod.CompuPhysToInternal.Clear();
                                        })));
                            }

                            break;
                        }

                    // At least one direction must exist. A physical-to-internal conversion is not
                    // forbidden for this category, and it is still passed to the proxy structure
                    // check further down.
                    case "SCALE_RATIONAL_AND_TEXTTABLE":
                        {
                            if (compuMethod.CompuInternalToPhys.Value == null && compuMethod.CompuPhysToInternal.Value == null)
                            {
                                ruleResult.AddMessage(
                                    Messages.SoftwareSystemsMessages.CompuMethodRationalTexttableStructureMessage1(compuMethod),
                                    new ResultInfo(compuMethod, this, new Solution(Properties.Resources.ClearCompuPhysToInternal,
                                        () =>
                                        {
                                            compuMethod.CompuPhysToInternal.Clear();
                                        })));
                            }

                            // Limits are checked only on the internal-to-physical side; a method
                            // with just physical-to-internal passes this case silently.
                            if (compuMethod.CompuInternalToPhys.Value != null)
                            {
                                this.CheckScaleRationalAndTexttableLimits(compuMethod, compuMethod.CompuInternalToPhys.Value, compuMethod.CompuInternalToPhysProxy as IRationalAndTexttableConversion, ruleResult);
                            }

                            break;
                        }

                    // TAB_NOINTP mirrors TEXTTABLE and also rejects per-scale attributes that a
                    // plain table scale must not carry.
                    case "TAB_NOINTP":
                        {
                            if (compuMethod.CompuInternalToPhys.Value == null)
                            {
                                ruleResult.AddMessage(
                                    Messages.SoftwareSystemsMessages.CompuMethodRationalTexttableStructureMessage2(compuMethod),
                                    new ResultInfo(compuMethod, this));
                            }
                            else
                            {
                                if (compuMethod.CompuInternalToPhys.Value.CompuScales.Count == 0)
                                {
                                    ruleResult.AddMessage(
                                        Messages.SoftwareSystemsMessages.CompuMethodTableStructureMessage2(compuMethod),
                                        new ResultInfo(compuMethod, this));
                                }

                                this.CheckTexttableLimits(compuMethod, compuMethod.CompuInternalToPhys.Value, ruleResult);
                                // Limits and forbidden scale attributes go into separate root
                                // messages, so one scale can appear in both.
                                this.CheckTableScales(compuMethod, compuMethod.CompuInternalToPhys.Value, ruleResult);
                            }

                            if (compuMethod.CompuPhysToInternal.Value != null)
                            {
                                ruleResult.AddMessage(
                                    Messages.SoftwareSystemsMessages.CompuMethodTableStructureMessage1(compuMethod),
                                    new ResultInfo(compuMethod, this, new Solution(Properties.Resources.ClearCompuPhysToInternal,
                                        () =>
                                        {
                                            compuMethod.CompuPhysToInternal.Clear();
                                        })));
                            }

                            break;
                        }
                }

                // Reached for every category except IDENTICAL, including unknown ones, whenever an
                // internal-to-physical proxy exists.
                if (compuMethod.CompuInternalToPhysProxy != null)
                {
                    ElementCheckResult elementCheckResult = compuMethod.CompuInternalToPhysProxy.CheckStructure();
                    // ElementCheckResult is used as a boolean here; a failed check is reported
                    // with the proxy's own message text and severity.
                    if (!elementCheckResult)
                    {
                        Solution? solution = null;

                        // Only LINEAR failures get an automatic fix that replaces the conversion
                        // with a new default through TrySetNew; other categories get a message
                        // without a solution.
                        if (compuMethod.Category.Value == "LINEAR")
                        {
                            solution = new Solution(Properties.Resources.ClearToDeafault, () => { compuMethod.CompuInternalToPhysProxy.TrySetNew(); });
                        }

                        RawMessage message = Messages.SoftwareSystemsMessages.ValidationRuleCompuMethodStructureMatchCategoryMessage1(compuMethod, elementCheckResult.MessageText);
                        // Copying the severity lets the proxy decide whether its finding is an
                        // error or something milder, instead of the rule's default.
                        message.Severity = elementCheckResult.Message.Severity;
                        ruleResult.AddMessage(message, new ResultInfo(compuMethod, this, solution));
                    }
                }

                // The four listed categories already report any physical-to-internal conversion as
                // unwanted, so structure checking it would duplicate findings. LINEAR, RAT_FUNC,
                // SCALE_RATIONAL_AND_TEXTTABLE and unknown categories are still checked.
                if (compuMethod.Category.Value != "TEXTTABLE"
                    && compuMethod.Category.Value != "BITFIELD_TEXTTABLE"
                    && compuMethod.Category.Value != "SCALE_LINEAR_AND_TEXTTABLE"
                    && compuMethod.Category.Value != "TAB_NOINTP"
                    && compuMethod.CompuPhysToInternalProxy != null)
                {
                    ElementCheckResult elementCheckResult = compuMethod.CompuPhysToInternalProxy.CheckStructure();
                    if (!elementCheckResult)
                    {
                        Solution? solution = null;

                        if (compuMethod.Category.Value == "LINEAR")
                        {
                            // Same reset fix as for the internal-to-physical side, again limited
                            // to LINEAR.
                            solution = new Solution(Properties.Resources.ClearToDeafault, () => { compuMethod.CompuPhysToInternalProxy.TrySetNew(); });
                        }

                        RawMessage message = Messages.SoftwareSystemsMessages.ValidationRuleCompuMethodStructureMatchCategoryMessage1(compuMethod, elementCheckResult.MessageText);
                        message.Severity = elementCheckResult.Message.Severity;
                        ruleResult.AddMessage(message, new ResultInfo(compuMethod, this, solution));
                    }
                }
            }
            else
            {
                throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            return ruleResult;
        }

        /// <summary>
        /// Flags table scales that carry a mask, symbol, short label or rational coefficients. Each
        /// attribute set on a scale adds its own child, so a scale with mask and symbol contributes
        /// two children.
        /// </summary>
        private void CheckTableScales(ICompuMethod entity, ICompu compu, ValidationRuleResult ruleResult)
        {
            // The root message is created up front but added to the result only if at least one
            // child was attached.
            RawMessage message = Messages.SoftwareSystemsMessages.CompuMethodTableScaleRootMessage(entity);
            foreach (ICompuScale scale in compu.CompuScales)
            {
                if (scale.Mask.Value != null)
                {
                    message.AddChild(Messages.SoftwareSystemsMessages.TableScaleMaskMessage(scale));
                }

                if (scale.Symbol.Value != null)
                {
                    message.AddChild(Messages.SoftwareSystemsMessages.TableSymbolMessage(scale));
                }

                if (scale.ShortLabel.Value != null)
                {
                    message.AddChild(Messages.SoftwareSystemsMessages.TableShortLabelMessage(scale));
                }

                if (scale.CompuRationalCoeffs.Value != null)
                {
                    message.AddChild(Messages.SoftwareSystemsMessages.TableScaleCoeffsMessage(scale));
                }
            }

            if (message.ChildMessages.Any())
            {
                ruleResult.AddMessage(message, new ResultInfo(entity, this));
            }
        }

        /// <summary>
        /// Collects every scale missing a lower or upper limit. For example, with three scales
        /// where only the second lacks an upper limit, the result gets one root message with one
        /// child.
        /// </summary>
        private void CheckTexttableLimits(ICompuMethod entity, ICompu compu, ValidationRuleResult ruleResult)
        {
            RawMessage? message = null;
            foreach (ICompuScale scale in compu.CompuScales)
            {
                if (scale.LowerLimit.Value == null || scale.UpperLimit.Value == null)
                {
                    // The root is created lazily on the first offending scale, so a table with
                    // complete limits adds nothing.
                    if (message == null)
                    {
                        message = Messages.SoftwareSystemsMessages.CompuMethodTexttableLimitRootMessage(entity);
                    }

                    message.AddChild(Messages.SoftwareSystemsMessages.CompuMethodTexttableLimitChildMessage(scale));
                }
            }

            if (message != null)
            {
                ruleResult.AddMessage(message, new ResultInfo(entity, this));
            }
        }

        /// <summary>
        /// Same limit check as CheckTexttableLimits, but the scale the proxy reports as the linear
        /// one gets a distinct child message so it can be told apart from texttable entries.
        /// </summary>
        private void CheckScaleLinearAndTexttableLimits(ICompuMethod entity, ICompu compu, ILinearAndTexttableConversion? proxy, ValidationRuleResult ruleResult)
        {
            RawMessage? message = null;
            // With a null proxy this stays null, so each scale with a missing limit gets the plain
            // texttable child.
            ICompuScale? linearScale = proxy?.GetLinearScale();
            foreach (ICompuScale scale in compu.CompuScales)
            {
                if (scale.LowerLimit.Value == null || scale.UpperLimit.Value == null)
                {
                    if (message == null)
                    {
                        message = Messages.SoftwareSystemsMessages.CompuMethodTexttableLimitRootMessage(entity);
                    }

                    // Both operands are interface-typed, so this is a reference comparison: only
                    // the exact scale object returned by the proxy matches.
                    if (scale == linearScale)
                    {
                        message.AddChild(Messages.SoftwareSystemsMessages.CompuMethodLinearTexttableLimitChildMessage(scale));
                    }
                    else
                    {
                        message.AddChild(Messages.SoftwareSystemsMessages.CompuMethodTexttableLimitChildMessage(scale));
                    }
                }
            }

            if (message != null)
            {
                ruleResult.AddMessage(message, new ResultInfo(entity, this));
            }
        }

        /// <summary>
        /// Rational counterpart of the linear helper: a missing limit on the proxy's rational scale
        /// gets its own child message, and other scales get the plain texttable one.
        /// </summary>
        private void CheckScaleRationalAndTexttableLimits(ICompuMethod entity, ICompu compu, IRationalAndTexttableConversion? proxy, ValidationRuleResult ruleResult)
        {
            RawMessage? message = null;
            // A null proxy, from a failed `as` cast in Execute, leaves this null, and no scale is
            // singled out as rational.
            ICompuScale? rationalScale = proxy?.GetRationalScale();
            foreach (ICompuScale scale in compu.CompuScales)
            {
                if (scale.LowerLimit.Value == null || scale.UpperLimit.Value == null)
                {
                    if (message == null)
                    {
                        message = Messages.SoftwareSystemsMessages.CompuMethodTexttableLimitRootMessage(entity);
                    }

                    if (scale == rationalScale)
                    {
                        message.AddChild(Messages.SoftwareSystemsMessages.CompuMethodRationalTexttableLimitChildMessage(scale));
                    }
                    else
                    {
                        message.AddChild(Messages.SoftwareSystemsMessages.CompuMethodTexttableLimitChildMessage(scale));
                    }
                }
            }

            if (message != null)
            {
                ruleResult.AddMessage(message, new ResultInfo(entity, this));
            }
        }

        /// <summary>
        /// Each bitfield scale must have a mask. Scales without one are gathered as children under
        /// a single root message, added only when at least one is missing.
        /// </summary>
        private void CheckBitfieldMask(ICompuMethod entity, ICompu compu, ValidationRuleResult ruleResult)
        {
            RawMessage? message = null;
            foreach (ICompuScale scale in compu.CompuScales)
            {
                if (scale.Mask.Value == null)
                {
                    if (message == null)
                    {
                        message = Messages.SoftwareSystemsMessages.CompuMethodMaskRootMessage(entity);
                    }

                    message.AddChild(Messages.SoftwareSystemsMessages.CompuMethodMaskChildMessage(scale));
                }
            }

            if (message != null)
            {
                ruleResult.AddMessage(message, new ResultInfo(entity, this));
            }
        }
        #endregion Methods
    }
}
