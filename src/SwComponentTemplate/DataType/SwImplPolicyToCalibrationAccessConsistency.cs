/*
 * Checks that the effective implementation policy of a variable data prototype agrees with its
 * calibration access, reporting a message but offering no fix. Execute first resolves both values.
 * When the referenced type yields resulting data-def properties, the prototype's own conditional
 * properties are handed to that helper through AddValues, and both values are read from the
 * helper. Otherwise they come from the prototype's own properties, and if neither exists both stay
 * not set. The resolved pair is then tested against rules for CONST, FIXED, QUEUED and
 * MEASUREMENT_POINT, and every other policy passes.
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
    public class SwImplPolicyToCalibrationAccessConsistency : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Properties.Resources.SwImplPolicyToCalibrationAccessConsistencyDescripton;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();

            // This is a direct cast, so any other element type throws an invalid cast exception.
            IVariableDataPrototype variableDataPrototype = (IVariableDataPrototype)entity;

            // With not set as the starting value, a prototype that has neither a type helper nor
            // its own properties produces no message, since not set is not a case of the switch
            // below.
            SwImplPolicyEnum swImplPolicy = SwImplPolicyEnum.NOTSET;
            SwCalibrationAccessEnum swCalibrationAccess = SwCalibrationAccessEnum.NOTSET;

            ISwDataDefPropsConditional swDataDefPropsConditional = variableDataPrototype.GetSwDataDefProps();
            DomainModel.SoftwareSystemHelper.SwDataDefProps.ISwDataDefPropsHelper swDataDefPropsHelper = null;
            swDataDefPropsHelper = variableDataPrototype.TypeTref.Value?.GetResultingSwDataDefProps();

            if (swDataDefPropsHelper != null)
            {
                // AddValues is called before the two reads, so they see the helper's state after
                // the prototype's own properties were handed to it.
                swDataDefPropsHelper.AddValues(swDataDefPropsConditional, variableDataPrototype);
                swImplPolicy = swDataDefPropsHelper.SwImplPolicy;
                swCalibrationAccess = swDataDefPropsHelper.SwCalibrationAccess;
            }
            else if(swDataDefPropsConditional != null)
            {
                swImplPolicy = swDataDefPropsConditional.SwImplPolicy.Value;
                swCalibrationAccess = swDataDefPropsConditional.SwCalibrationAccess.Value;
            }

            switch (swImplPolicy)
            {
                case SwImplPolicyEnum.CONST:
                {
                    // CONST permits no access or read-only; the expected-value text given to the
                    // message joins those two names with " or ".
                    if (swCalibrationAccess == SwCalibrationAccessEnum.READ_WRITE)
                    {
                        result.AddMessage(SoftwareSystemsMessages.SwImplPolicyToCalibrationAccessConsistency(variableDataPrototype, swImplPolicy.ToString(), swCalibrationAccess.ToString(), SwCalibrationAccessEnum.NO_ACCESS.ToString() + " or " + SwCalibrationAccessEnum.READ_ONLY.ToString()), new ResultInfo(variableDataPrototype, this));
                    }
                }
                break;
                case SwImplPolicyEnum.FIXED:
                case SwImplPolicyEnum.QUEUED:
                {
                    // Fixed and queued data may only have no access; for example QUEUED with
                    // READ_ONLY is reported with NO_ACCESS as the expected value.
                    if (swCalibrationAccess == SwCalibrationAccessEnum.READ_WRITE || swCalibrationAccess == SwCalibrationAccessEnum.READ_ONLY)
                    {
                        result.AddMessage(SoftwareSystemsMessages.SwImplPolicyToCalibrationAccessConsistency(variableDataPrototype, swImplPolicy.ToString(), swCalibrationAccess.ToString(), SwCalibrationAccessEnum.NO_ACCESS.ToString()), new ResultInfo(variableDataPrototype, this));
                    }
                }
                break;
                case SwImplPolicyEnum.MEASUREMENT_POINT:
                {
                    // This test also catches a not set access, so MEASUREMENT_POINT with no
                    // calibration access at all is reported, using the message variant without an
                    // expected-value argument.
                    if (swCalibrationAccess != SwCalibrationAccessEnum.READ_ONLY)
                    {
                        result.AddMessage(SoftwareSystemsMessages.SwImplPolicyToCalibrationAccessConsistency1(variableDataPrototype, swImplPolicy.ToString(), swCalibrationAccess.ToString()), new ResultInfo(variableDataPrototype, this));
                    }
                }
                break;
            }
            return result;
        }
    }
}
