using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior
{
    /// <summary>
    /// DataReceivePointByValueOnlyForPrimitiveDataType (AR-429)
    /// The DataReceivePointByValue shall be used only with primitive typed data since they are directly copied to local buffer. Complex typed data shall be accessed with DataReceivePointByRef
    /// </summary>
    public class DataReceivePointByValueOnlyForPrimitiveDataType : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initializes the rule object
        /// </summary>
        /// <param name="type"></param>
        /// <param name="ruleAttribute">The rule attribute</param>
        /// <param name="iIndex">The rule index</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources.RuleDescriptionDataReceiveByValueAccessNotForComplexDataType;
        }

        /// <summary>
        /// Executes the consistency check for runnable entity
        /// </summary>
        /// <param name="entity">The runnable entity</param>
        /// <returns>The ValidationRuleResult object holding the information.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();

            var runnable = entity as IRunnableEntity;
            if (runnable != null)
            {
                foreach (var dataReceivePointByValue in runnable.DataReceivePointByValues)
                {
                    // Any missing link in the reference chain, or a target that is not a variable
                    // data prototype, yields null, and that receive point is skipped.
                    var variableDataPrototype = dataReceivePointByValue.AccessedVariable.Value?.AutosarVariableIref.Value?.TargetDataPrototypeRef.Value as IVariableDataPrototype;
                    var autosarDataType = variableDataPrototype?.GetPrototypeType() as IAutosarDataType;
                    // Unresolved types and types that are not IAutosarDataType are skipped. Only a
                    // resolved, non-primitive type is reported.
                    if (autosarDataType != null && !autosarDataType.IsPrimitive())
                    {
                        // One message per offending receive point. Each is attached to the
                        // runnable, not to the receive point.
                        result.AddMessage(SoftwareSystemsMessages.DataReceivePointByValueOnlyForPrimitiveDataTypeMessage(dataReceivePointByValue, variableDataPrototype), new ResultInfo(runnable, this));
                    }
                }

                return result;
            }
            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }
    }
}
