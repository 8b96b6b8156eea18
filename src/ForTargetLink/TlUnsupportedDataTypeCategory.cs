using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using System.Collections.Generic;
using DM=torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using Properties = torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using Messages = torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.ForTargetLink
{
    /// <summary>
    /// TargetLink does not support the data type categories checked by this rule. Systems with these
    /// data type categories are not (yet) supported in roundtrip scenarios.
    /// </summary>
    public class TlUnsupportedDataTypeCategory : ValidationRuleNormalBase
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
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Properties.Resources.TlUnsupportedDataTypeCategoryDescription;
        }

        /// <summary>
        /// Override this method for the rule implementation. This method will be called for every element of the given taget type.
        /// Note: To return results, use the method validationRuleResult.AddMessage(...)!
        /// </summary>
        /// <param name="entity">the entity to be validated</param>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();

            // This is a direct cast, so an entity that is not an application primitive data type
            // throws an InvalidCastException.
            DM.IApplicationPrimitiveDataType dataType = (DM.IApplicationPrimitiveDataType)entity;

            // The list is rebuilt on every call. Contains matches exactly and case-sensitively, so
            // a lower-case or null category passes.
            List<string> unsupportedDataTypeCategory = new List<string>() { "STRING", "VAL_BLK", "RES_AXIS", "CUBOID",
                                                                            "CUBE_4", "CUBE_5", "MACRO", "ASSOCIATIVE_MAP"};
            if (unsupportedDataTypeCategory.Contains(dataType.Category.Value))
            {
                // The offending category string is passed into the message, so the text can name
                // which category was found.
                result.AddMessage(Messages.SoftwareSystemsMessages.TlUnsupportedDataTypeCategory(dataType, dataType.Category.Value), new ResultInfo(dataType, this));
            }
            return result;
        }
    }
}
