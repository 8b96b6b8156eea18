using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using Properties = torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using Messages = torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.ForTargetLink
{
    /// <summary>
    /// Every COMPU-SCALE of a compu method of category "TEXTTABLE" (and every COMPU-SCALE after the first one
    /// for the categories "SCALE_LINEAR_AND_TEXTTABLE" and "SCALE_RATIONAL_AND_TEXTTABLE") must have a
    /// non-empty Compu Const VT value.
    /// </summary>
    public class TlAcceptsConstantValueTexttableOnly : ValidationRuleNormalBase
    {
        /// <summary>
        /// The rule initialization. We can set the RuleDescription here to a custom value.
        /// Note: If any exception is thrown during this phase, the rule won't be executed.
        /// </summary>
        /// <param name="type">Type of the object type the defined attribute will be attached to.</param>
        /// <param name="ruleAttribute">Custom attribute containing the rule parameters.</param>
        /// <param name="iIndex">Index specifies the how'th instance of this rule for the given type is initialized.</param>
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            // The base initialization runs before the description is set, so this assignment is
            // the value that stays in effect.
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Properties.Resources2.TlAcceptsConstantValueTexttableOnlyDescription;
        }

        /// <summary>
        /// Override this method for the rule implementation. This method will be called for every element of the given taget type.
        /// Note: To return results, use the method validationRuleResult.AddMessage(...)!
        /// </summary>
        /// <param name="entity">the entity to be validated</param>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();

            // Only compu methods are handled here. Any other entity type skips every branch and
            // reaches the internal-error exception at the end.
            var cm = entity as ICompuMethod;
            if (cm != null)
            {
                // is internal to physical compu method
                if (cm.Category.Value == "TEXTTABLE")
                {
                    // Either conversion direction may be absent. A missing direction is skipped
                    // silently and is not reported as a problem.
                    if (cm.CompuInternalToPhys.Value != null)
                    {
                        foreach (var scale in cm.CompuInternalToPhys.Value.CompuScales)
                        {
                            // The first scale without a text value adds one message and ends the
                            // whole check. The rest of this direction and the other direction are
                            // not examined, so a compu method gets at most one message.
                            if (!TestScale(scale, result))
                            {
                                return result;
                            }
                        }
                    }

                    // is physical to internal compu method
                    if (cm.CompuPhysToInternal.Value != null)
                    {
                        foreach (var scale in cm.CompuPhysToInternal.Value.CompuScales)
                        {
                            if (!TestScale(scale, result))
                            {
                                return result;
                            }
                        }
                    }
                    return result;
                }
                if ((cm.Category.Value == "SCALE_LINEAR_AND_TEXTTABLE") || (cm.Category.Value == "SCALE_RATIONAL_AND_TEXTTABLE"))
                {
                    // is internal to physical compu method
                    if (cm.CompuInternalToPhys.Value != null)
                    {
                        // The first scale is exempt for these categories. An empty scale list or a
                        // list with only one scale yields no message.
                        foreach (var scale in cm.CompuInternalToPhys.Value.CompuScales.Skip(1))
                        {
                            if (!TestScale(scale, result))
                            {
                                return result;
                            }
                        }
                    }
                    // is physical to internal compu method
                    if (cm.CompuPhysToInternal.Value != null)
                    {
                        foreach (var scale in cm.CompuPhysToInternal.Value.CompuScales.Skip(1))
                        {
                            if (!TestScale(scale, result))
                            {
                                return result;
                            }
                        }
                    }
                }
                // Categories other than the three compared here produce an empty result. The
                // comparison is exact and case-sensitive.
                return result;
            }
            throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }

        private bool TestScale(ICompuScale scale, ValidationRuleResult ruleResult)
        {
            // A missing CompuConst counts as an empty value, and so does a null or empty Vt. A Vt
            // made only of whitespace passes.
            if (scale.CompuConst.Value == null || string.IsNullOrEmpty(scale.CompuConst.Value.Vt.Value))
            {
                // The message is attached two levels up the scale's ownership chain, not to the
                // scale itself.
                ruleResult.AddMessage(Messages.SoftwareSystemsMessages.TlAcceptsConstantValueTexttableOnlyMessage(scale.Owner.Owner), new ResultInfo(scale.Owner.Owner, this));
                return false;
            }
            return true;
        }
    }
}
