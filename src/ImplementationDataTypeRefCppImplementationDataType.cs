/*
 * Flags an implementation data type element whose data definition properties point to an
 * implementation data type that is not a classic data type. Elements of any other type yield an
 * empty result instead of an error, and a missing properties object or missing reference also
 * yields no message.
 */
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    using System;

    using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
    using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
    using torneTec.SystemDesk.ValidationRulesBase;
    using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

    using DomainRules.SoftwareSystems.Messages;
    using DomainRules.SoftwareSystems.Properties;

    /// <summary>
    /// Software system related validation rules.
    /// Checks that an implementation data type reference in ImplementationDataTypeRef does not reference a C++ implementation data type.
    /// </summary>
    /// <seealso cref="torneTec.SystemDesk.DomainRules.SoftwareSystems.ImplementationDataTypeRefCppImplementationDataType" />
    public class ImplementationDataTypeRefCppImplementationDataType : ValidationRuleNormalBase
    {
        /// <inheritdoc />
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Resources2.RuleDescriptionImplementationDataTypeRefCppImplementationDataType;
        }

        /// <inheritdoc />
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();

            if (!(entity is IImplementationDataTypeContent implementationDataType))
            {
                return result;
            }

            // The null-conditional chain turns a missing properties object into a null reference,
            // so such elements fall through to the empty result.
            var impDataTypeRef = implementationDataType.GetSwDataDefProps()?.ImplementationDataTypeRef.Value;

            if (impDataTypeRef != null)
            {
                // Only the non-classic case is reported; the message names both the referencing
                // element and the referenced type, and it is attached to the referencing element.
                if (!impDataTypeRef.IsClassicDataType)
                {
                    var raw = SoftwareSystemsMessages.ImplementationDataTypeRefCppImplementationDataTypeMessage(implementationDataType, impDataTypeRef);

                    result.AddMessage(
                        raw,
                        new ResultInfo(implementationDataType, this));
                }
            }

            return result;
        }
    }
}
