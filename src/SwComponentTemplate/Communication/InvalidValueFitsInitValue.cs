#if NET
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Communication
{
    using System;

    using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
    using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.SwDataDefProps;
    using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
    using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
    using torneTec.SystemDesk.ValidationRulesBase;
    using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

    /// <summary>
    /// Value shall fit the InvalidValue attribut
    /// </summary>
    public class InvalidValueFitsInitValue : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initializes an instance.
        /// </summary>
        /// <param name="type">Type.</param>
        /// <param name="ruleAttribute">Rule attribute.</param>
        /// <param name="iIndex">Index.</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Resources2.InvalidValueFitsInitValue;
        }

        /// <summary>
        /// Executes a list of provided rules.
        /// </summary>
        /// <param name="entity">Entity.</param>
        /// <returns>Result of the check.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();

            var casted = entity as INonqueuedReceiverComSpec;

            if (casted != null)
            {
                this.Execute(casted, result);
                return result;
            }

            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }

        private void Execute(INonqueuedReceiverComSpec casted, ValidationRuleResult ruleResult)
        {
            var senderReceiverPortInterface = ((IPortPrototype)casted.Owner).GetInterface() as ISenderReceiverInterface;
            if (senderReceiverPortInterface != null &&
                casted.DataElementRef.Value != null &&
                casted.InitValue.Value != null &&
                casted.DataElementRef.Value.Owner == senderReceiverPortInterface)
            {
                var props = ((ISwComponentType)casted.Owner.Owner).GetResultingSwDataDefProps((IDataPrototype)casted.DataElementRef.Value);
                var invalidValue = props.InvalidValue;
                if (invalidValue != null && senderReceiverPortInterface.GetInvalidationPolicy((IVariableDataPrototype)casted.DataElementRef.Value) == HandleInvalidEnum.REPLACE &&
                    this.AreInitValuesEqual(casted.InitValue.Value, props.InvalidValue, props.CompuMethodRef))
                {
                    string initValueString = casted.InitValue.Value.ReadableString();
                    if (initValueString.Length > 16)
                    {
                        initValueString = initValueString.Substring(0, 16) + "...";
                    }

                    var message = SoftwareSystemsMessages.InvalidValueFitsInitValueMessage(
                        casted.Owner,
                        casted.DataElementRef.Value,
                        initValueString,
                        ((IBaseElement)invalidValue).Owner.Owner.Owner);
                    ruleResult.AddMessage(message, new ResultInfo(casted.Owner, this));
                }
            }
        }

        private bool AreInitValuesEqual(IValueSpecification initValue, IValueSpecification invalidValue, ICompuMethod compuMethod)
        {
            var initScalar = invalidValue.GetResultingInternalScalar(compuMethod, false);
            var invalidScalar = initValue.GetResultingInternalScalar(compuMethod, false);

            if (invalidScalar.HasValue && initScalar.HasValue)
            {
                return invalidScalar == initScalar;
            }

            return false;
        }
    }
}
#endif
