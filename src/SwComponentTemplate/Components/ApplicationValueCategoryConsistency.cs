/*
 * Checks that an initial value given for data whose application primitive type has category
 * "STRING" also has category "STRING", and attaches a solution that sets it. The public Execute
 * dispatches on the entity: a data prototype is checked with its own init value, and sender,
 * receiver, NV and parameter com specs are checked with the element they reference and their init
 * value. Both private methods apply the same test. They differ only in the message used and in the
 * element the result is attached to. Any other entity type raises an internal error.
 */
using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Components
{
    /// <inheritdoc/>
    public class ApplicationValueCategoryConsistency : ValidationRuleNormalBase
    {
        /// <inheritdoc/>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, Int32 iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Resources2.ApplicationValueCategoryConsistency;
        }

        /// <inheritdoc/>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();
            IAutosarDataPrototype dataPrototype = entity as IAutosarDataPrototype;
            if (dataPrototype != null)
            {
                // For a data prototype, the result points at the prototype itself.
                Execute(dataPrototype, dataPrototype.GetInitValue(), result);
                return result;
            }
            
            
            // Each com spec route passes its Owner as the element the result is attached to,
            // together with the data element, variable or parameter the com spec references.
            INonqueuedSenderComSpec senderRef = entity as INonqueuedSenderComSpec;
            if (senderRef != null)
            {
                ExecuteForComSpec(senderRef.Owner, senderRef.DataElementRef.Value, senderRef.InitValue.Value, result);
                return result;
            }

            INonqueuedReceiverComSpec receiverComspec = entity as INonqueuedReceiverComSpec;
            if (receiverComspec != null)
            {
                ExecuteForComSpec(receiverComspec.Owner, receiverComspec.DataElementRef.Value, receiverComspec.InitValue.Value, result);
                return result;
            }

            INvProvideComSpec nvProvideComSpec = entity as INvProvideComSpec;
            if (nvProvideComSpec != null)
            {
                // An NV provide com spec has two init values, for the RAM block and the ROM block;
                // each is checked separately, so one com spec can yield two messages.
                ExecuteForComSpec(nvProvideComSpec.Owner, nvProvideComSpec.VariableRef.Value, nvProvideComSpec.RamBlockInitValue.Value, result);
                ExecuteForComSpec(nvProvideComSpec.Owner, nvProvideComSpec.VariableRef.Value, nvProvideComSpec.RomBlockInitValue.Value, result);
                return result;
            }

            IParameterProvideComSpec parameterProvideComSpec = entity as IParameterProvideComSpec;
            if (parameterProvideComSpec != null)
            {
                ExecuteForComSpec(parameterProvideComSpec.Owner, parameterProvideComSpec.ParameterRef.Value, parameterProvideComSpec.InitValue.Value, result);
                return result;
            }

            INvRequireComSpec nvRequireComSpec = entity as INvRequireComSpec;
            if (nvRequireComSpec != null)
            {
                ExecuteForComSpec(nvRequireComSpec.Owner, nvRequireComSpec.VariableRef.Value, nvRequireComSpec.InitValue.Value, result);
                return result;
            }

            IParameterRequireComSpec parameterRequireComSpec = entity as IParameterRequireComSpec;
            if (parameterRequireComSpec != null)
            {
                ExecuteForComSpec(parameterRequireComSpec.Owner, parameterRequireComSpec.ParameterRef.Value, parameterRequireComSpec.InitValue.Value, result);
                return result;
            }

            // An entity that matches none of the types above is treated as an internal error
            // rather than passing silently.
            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }

        private void ExecuteForComSpec(IBaseElement port, IAutosarDataPrototype dataPrototype, IValueSpecification value, ValidationRuleResult ruleResult)
        {
            // An unset reference yields no data prototype, and nothing is checked.
            if (dataPrototype == null)
            {
                return;
            }
            // Only application primitive types are considered; any other type leaves applTypeTref
            // null, and the value passes.
            IApplicationPrimitiveDataType applTypeTref = dataPrototype.TypeTref.Value as IApplicationPrimitiveDataType;
            if (value != null)
            {
                // The value is replaced by its resulting value, so the category that is compared,
                // and changed if the solution runs, belongs to that resolved value rather than to
                // the value passed in.
                value = value.GetResultingValue();
            }
            // Example: a type of category STRING with a resolved value of any other category gives
            // a message, while a STRING value, or a type of another category, gives none.
            if ((applTypeTref != null) && (applTypeTref.Category.Value == "STRING"))
            {
                // A null value, or one that is not an application value specification, is not
                // checked.
                IApplicationValueSpecification adtValue = value as IApplicationValueSpecification;
                if (adtValue != null)
                {
                    if (adtValue.Category.Value != "STRING")
                    {
                        // The solution captures adtValue, so applying it later writes STRING into
                        // that same resolved value object.
                        ruleResult.AddMessage(SoftwareSystemsMessages.ApplicationValueCategoryConsistencyMessage1(port, dataPrototype), new ResultInfo(port, this, new Solution(Resources.AdjustInitvalueCategorySolution, delegate()
                        {
                            adtValue.Category.Set("STRING");
                        })));
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same test as ExecuteForComSpec, but its message names only the prototype, and
        /// the result is attached to the prototype.
        /// </summary>
        private void Execute(IAutosarDataPrototype dataPrototype, IValueSpecification value, ValidationRuleResult ruleResult)
        {
            if (dataPrototype == null)
            {
                return;
            }
            IApplicationPrimitiveDataType applTypeTref = dataPrototype.TypeTref.Value as IApplicationPrimitiveDataType;
            if (value != null)
            {
                value = value.GetResultingValue();
            }
            if ((applTypeTref != null) && (applTypeTref.Category.Value == "STRING"))
            {
                IApplicationValueSpecification adtValue = value as IApplicationValueSpecification;
                if (adtValue != null)
                {
                    if (adtValue.Category.Value != "STRING")
                    {
                        
                        // Applying the solution sets the resolved init value's category to STRING,
                        // which makes it pass the next time the rule runs.
                        ruleResult.AddMessage(SoftwareSystemsMessages.ApplicationValueCategoryConsistencyMessage(dataPrototype), new ResultInfo(dataPrototype, this, new Solution(Resources.AdjustInitvalueCategorySolution, delegate()
                        {
                            adtValue.Category.Set("STRING");
                        })));
                    }
                }
            }
        }
    }
}
