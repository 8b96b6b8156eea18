/*
 * Checks a SwRecordLayoutV's prop against the list in SwRecordLayoutVInfo.ValidProps and warns
 * when a RESERVED entry uses a base type whose size is not 8, 16 or 32. Execute first walks up the
 * owner chain to find the enclosing SwRecordLayout so that both messages can name it. The two
 * checks are independent, so one entity can receive both messages. Entities of another type throw.
 */
using System;
using System.Linq;

using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// Validation rule of <see cref="ISwRecordLayoutV">SwRecordLayoutV</see>.
    /// </summary>
    public class SwRecordLayoutVPropValidation : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources.SwRecordLayoutVPropValidationDescription;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult validationRuleResult = new ValidationRuleResult();
            ISwRecordLayoutV sWRecordLayoutV = entity as ISwRecordLayoutV;
            if (sWRecordLayoutV != null)
            {
                // The prop may be null or empty; both cases are reported by the first check.
                string prop = sWRecordLayoutV.SwRecordLayoutVProp.Value;
                IBaseElement parent = sWRecordLayoutV.Owner;
                // Stops at the nearest SwRecordLayout ancestor, or at null when there is none.
                while (!(parent is ISwRecordLayout)
                    && parent != null)
                {
                    parent = parent.Owner;
                }
                // When no ancestor was found the cast of null gives null, so the name passed to
                // the messages is null instead of an exception.
                string swRecordLayoutName = ((ISwRecordLayout)parent)?.ShortName.Value;

                // Null, empty and unlisted values all report the same message, for example "FOO"
                // when it is not in ValidProps.
                if (string.IsNullOrEmpty(prop) || !SwRecordLayoutVInfo.ValidProps.Contains(prop))
                {
                    // The accepted values are joined with ", " so the message can list them.
                    string validProps = string.Join(", ", SwRecordLayoutVInfo.ValidProps);
                    validationRuleResult.AddMessage(SoftwareSystemsMessages.SwRecordLayoutVPropValidationMessage(sWRecordLayoutV, swRecordLayoutName, validProps),
                                          new ResultInfo(sWRecordLayoutV, this));
                }

                // show warn message and recommendations for RESERVED prop and non 8,16,32 bit primitive type
                if (prop == "RESERVED" &&
                    sWRecordLayoutV.BaseTypeRef.Value != null &&
                    sWRecordLayoutV.BaseTypeRef.Value.BaseTypeSize.Value != 8 &&
                    sWRecordLayoutV.BaseTypeRef.Value.BaseTypeSize.Value != 16 && 
                    sWRecordLayoutV.BaseTypeRef.Value.BaseTypeSize.Value != 32)
                {
                    // With RESERVED, a size of 12 reports while 16 does not; an entry without a
                    // base type reference is not checked.
                    validationRuleResult.AddMessage(SoftwareSystemsMessages.SwRecordLayoutVPropReservedValidationMessage(sWRecordLayoutV, swRecordLayoutName),
                                          new ResultInfo(sWRecordLayoutV, this));
                }
            }
            else
            {
                // Reached only when the entity is not a SwRecordLayoutV.
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            // Holds zero, one or two messages.
            return validationRuleResult;
        }
    }
}
