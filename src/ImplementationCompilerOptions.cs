/*
 * Validates an implementation's compiler entries against the vendor identifier that the
 * implementation itself reports. Execute counts the compilers whose vendor matches that
 * identifier, ignoring case and skipping entries with no vendor value, and reports a duplicate
 * when more than one matches. With exactly one match, it compares the implementation's compiler
 * options with its preprocessor macros and reports the matching compiler's option string when the
 * two counts differ. The two branches exclude each other, so one run adds at most one message.
 */
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    using System;
    using System.Linq;

    using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Implementation;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
    using torneTec.SystemDesk.ValidationRulesBase;
    using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

    using DomainRules.SoftwareSystems.Messages;
    using DomainRules.SoftwareSystems.Properties;

    /// <summary>
    /// Checks implementations if compiler options are set. 
    /// </summary>
    public class ImplementationCompilerOptions : ValidationRuleNormalBase
    {
        /// <inheritdoc />
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Resources.RuleDescriptionImplementationCompilerOptions;
        }

        /// <inheritdoc />
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();

            // Any entity other than an implementation is treated as an internal error rather than
            // producing an empty result.
            if (!(entity is IImplementation realEntity))
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            // Letter case is ignored, so two entries whose vendors differ from the identifier only
            // in case both count, giving 2 and the duplicate message.
            if (realEntity.Compilers.Count(t => t.Vendor.Value != null && t.Vendor.Value.Equals(realEntity.GetTorneTecVendorIdentifier(), StringComparison.InvariantCultureIgnoreCase)) > 1)
            {
                result.AddMessage(
                    SoftwareSystemsMessages.ToManyCompilerEntriesMessage(realEntity),
                    new ResultInfo(realEntity, this));
            }

            if (realEntity.Compilers.Count(t => t.Vendor.Value != null && t.Vendor.Value.Equals(realEntity.GetTorneTecVendorIdentifier(), StringComparison.InvariantCultureIgnoreCase)) == 1)
            {
                // Empty options pass without a message; otherwise 3 options against 2 macros is
                // reported, while 2 against 2 is not.
                if (realEntity.GetCompilerOptions().Any() &&
                    realEntity.GetCompilerOptions().Length != realEntity.GetPreprocessorMacros().Count)
                {
                    var compiler = realEntity.Compilers.FirstOrDefault(t => t.Vendor.Value != null && t.Vendor.Value.Equals(realEntity.GetTorneTecVendorIdentifier(), StringComparison.InvariantCultureIgnoreCase));

                    if (compiler != null)
                    {
                        result.AddMessage(
                            SoftwareSystemsMessages.NotSupportedCompilerOptionDetectedMessage(realEntity, compiler
                                .Options.Value),
                            new ResultInfo(realEntity, this));
                    }
                }
            }

            return result;
        }
    }
}
