using torneTec.Runtime.Utility;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Constraints;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.ValidationRulesBase.Messages;
using System;
using System.Numerics;


namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    #region Class ValidationRuleDataTypeMinMaxLimits
    /// <summary>
    /// Validation rule checking whether the min and max values of data types are properly defined.
    /// </summary>
    public class ValidationRuleDataTypeMinMaxLimits : ValidationRuleNormalBase
    {

        /// <summary>
        /// Validationrule initialization
        /// </summary>
        /// <param name="type">Type of validation rule</param>
        /// <param name="ruleAttribute">Attribute of validation rule</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Properties.Resources2.RuleDescriptionDataTypeMinMaxLimits;
        }

        /// <summary>
        /// This method corresponds to ValidationRuleDataTypeMinMaxLimits
        /// </summary>
        /// <param name="entity">The entity on which this Validation rule is executed</param>
        /// <returns>The result of evaluation of this ValidationRule</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult ruleResult = new ValidationRuleResult();
            // Any AUTOSAR data type is accepted, but limits are only judged for application and
            // implementation data types. Other subtypes always give an empty result.
            IAutosarDataType dataType = entity as IAutosarDataType;
            if (null != dataType)
            {
                // A missing link in the chain from data def props through the conditional to the
                // data constraint gives an empty result.
                ISwDataDefProps swDataDefProps = dataType.SwDataDefProps.Value;
                if (null != swDataDefProps)
                {
                    ISwDataDefPropsConditional swDataDefPropsConditional = swDataDefProps.GetConditional();
                    if (null != swDataDefPropsConditional)
                    {
                        IDataConstr dataConstrs = swDataDefPropsConditional.DataConstrRef.Value;
                        if (null != dataConstrs)
                        {

                            // Each constraint rule is checked separately. Several failing rules
                            // give several messages, all naming the same data constraint.
                            foreach (IDataConstrRule datacRule in dataConstrs.DataConstrRules)
                            {
                                // Application types are judged only by their physical limits and
                                // implementation types only by their internal limits; the other
                                // kind is ignored. Missing limits are not reported, only limits
                                // that are present and invalid.
                                IPhysConstrs physLimits = datacRule.PhysConstrs.Value;
                                IInternalConstrs internalLimits = datacRule.InternalConstrs.Value;

                                /// If Application DataType has physConstrs limits or if ImplementationDataType has internalConstrs limits, then limits are checked.
                                /// If Application DataType does not have physConstrs limits or if ImplementationDataType does not have internalConstrs limits , then no limits to check.
                                if ((entity is IApplicationDataType && null != physLimits && !physLimits.HasValidLimits()) ||
                                        (entity is IImplementationDataType && null != internalLimits && !internalLimits.HasValidLimits()))
                                {
                                    /// Hence report the message when the limits are invalid for the AppDataType having physConstrs limits or for ImplementationDataType having internalConstrs limits.
                                    ruleResult.AddMessage(new ValidationRuleDataTypeLimitsNotProperlyDefinedMessage(RuleName, dataType, dataConstrs));
                                }
                            }

                        }
                    }
                }
            }
            else
            {
                throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }
            return ruleResult;
        }

    }
    #endregion Class ValidationRuleDataTypeMinMaxLimits
}
