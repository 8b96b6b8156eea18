/*
 * Checks that an application primitive data type of category STRING has a complete text
 * definition: a text-properties block, an array size semantics value and a maximum text size. A
 * missing block yields one message and ends the check. The two field checks after it are
 * independent, so one run can report both. A type of any other category passes with an empty
 * result.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.AUTOSARExplorer;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;
using System;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType
{
    public class StringDataTypeConsistency : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Properties.Resources.StringDataTypeConsistencyDescription;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();

            // This is a direct cast, so any other element type throws an invalid cast exception
            // instead of producing a result.
            IApplicationPrimitiveDataType appPrimDataType = (IApplicationPrimitiveDataType)entity;

            // check validation is necessary
            if (appPrimDataType.Category.Value != "STRING")
            {
                // The category comparison is exact and case-sensitive, so a category written as
                // "string" is skipped here.
                return result;
            }

            // check whether string type definition exists
            ISwTextProps swTextProps = appPrimDataType.GetSwDataDefProps()?.SwTextProps.Value;

            // The null-conditional call puts a missing data-def props block and a missing
            // text-props value into the same null case, and both are reported with the first
            // message.
            if (swTextProps == null)
            {
                result.AddMessage(SoftwareSystemsMessages.StringDataTypeConsistency1(appPrimDataType), new ResultInfo(appPrimDataType, this));
                // Returning here keeps the two field checks below from reading members of a null
                // text-props value.
                return result;
            }

            // check beginning-determined string length
            if (swTextProps.ArraySizeSemantics.Value == ArraySizeSemanticsEnum.NOTSET)
            {
                result.AddMessage(SoftwareSystemsMessages.StringDataTypeConsistency2(appPrimDataType), new ResultInfo(appPrimDataType, this));
            }

            // check absence of maximum text size
            if (swTextProps.SwMaxTextSize.Value == null)
            {
                // Only an absent size is reported; any present value, including zero, passes this
                // check.
                result.AddMessage(SoftwareSystemsMessages.StringDataTypeConsistency3(appPrimDataType), new ResultInfo(appPrimDataType, this));
            }

            return result;
        }
    }
}
