using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
	/// <summary>
	/// Validation rule to check that init values fit to the data type they are specified for
	/// </summary>
	public class ValidationRuleInitValueStructureFitsToDataType : ValidationRuleNormalBase
	{
        /// <summary>
        /// Overrides method <see cref="torneTec.SystemDesk.ValidationRulesBase.Initialize(System.Type,IValidationRuleAttribute,System.Int32)"/>.
        /// </summary>
        /// <param name="type">The type of the validation rule.</param>
        /// <param name="ruleAttribute">The attribute of the validation rule.</param>
        /// <param name="iIndex">The index of the validation rule in the dictionary</param>
        /// <seealso cref="torneTec.SystemDesk.ValidationRulesBase.Initialize(System.Type,IValidationRuleAttribute,System.Int32)"/>
		public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
		{
			base.Initialize(type, ruleAttribute, iIndex);

            RuleDescription = SoftwareSystems.Properties.Resources2.RuleDescriptionInitValueStructureFitsToDataType;
		}

        /// <summary>
	   /// Validation rule to check that the init values of each data prototype in a software system fit to the data type of the data prototype
	   /// </summary>
	   /// <param name="entity">Entity for validation execution</param>
	   /// <returns>Container with result information</returns>
	   public override ValidationRuleResult Execute(IBaseElement entity)
		{
			var result = new ValidationRuleResult();

			// The type tests run in this order and the first match returns. An entity implementing
			// more than one of these interfaces is checked only by the first matching branch.
			var prototype = entity as IAutosarDataPrototype;
			if (prototype != null)
			{
				// A data prototype is checked against its own init value. Messages are attached to
				// the prototype itself.
				Execute(prototype, prototype.GetInitValue(), result);
            
				return result;
			}

			var ssBase = entity as INonqueuedSenderComSpec;
			if (ssBase != null)
			{
				// The owner, not the com spec, is passed as the port context, so messages are
				// attached to the owner.
				ExecuteForComSpec(ssBase.Owner, ssBase.DataElementRef.Value, ssBase.InitValue.Value, result);
            
				return result;
			}

			var senderComSpec = entity as INonqueuedReceiverComSpec;
            if (senderComSpec != null)
            {
                ExecuteForComSpec(senderComSpec.Owner, senderComSpec.DataElementRef.Value, senderComSpec.InitValue.Value, result);

                return result;
            }

            var nvProvideComSpec = entity as INvProvideComSpec;
            if (nvProvideComSpec != null)
            {
                // The RAM and ROM block init values are each checked against the same variable.
                // Each check can add its own message, so this branch can report twice.
                ExecuteForComSpec(nvProvideComSpec.Owner, nvProvideComSpec.VariableRef.Value, nvProvideComSpec.RamBlockInitValue.Value, result);
                ExecuteForComSpec(nvProvideComSpec.Owner, nvProvideComSpec.VariableRef.Value, nvProvideComSpec.RomBlockInitValue.Value, result);

                return result;
            }

            var parameterProvideComSpec = entity as IParameterProvideComSpec;
            if (parameterProvideComSpec != null)
            {
                ExecuteForComSpec(parameterProvideComSpec.Owner, parameterProvideComSpec.ParameterRef.Value, parameterProvideComSpec.InitValue.Value, result);

                return result;
            }

            var nvRequireComSpec = entity as INvRequireComSpec;
            if (nvRequireComSpec != null)
            {
                ExecuteForComSpec(nvRequireComSpec.Owner, nvRequireComSpec.VariableRef.Value, nvRequireComSpec.InitValue.Value, result);

                return result;
            }

            var parameterRequireComSpec = entity as IParameterRequireComSpec;
            if (parameterRequireComSpec != null)
            {
                ExecuteForComSpec(parameterRequireComSpec.Owner, parameterRequireComSpec.ParameterRef.Value, parameterRequireComSpec.InitValue.Value, result);

                return result;
            }

            var portDefinedArgumentValue = entity as IPortDefinedArgumentValue;
            if (portDefinedArgumentValue != null)
            {
                ExecuteForPortDefinedArgumentValue(portDefinedArgumentValue, result);

                return result;
            }

            // Reached for null and for every entity type not handled above.
            throw new ValidationRulesInternalErrorException(SoftwareSystems.Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
		}

        /// <summary>
        /// Validation rule to check that the init values of port defined argument fits to the data type of the port defined argument
        /// </summary>
        /// <param name="pdav">Port defined argument value</param>
        /// <param name="ruleResult">Container with result information</param>
        private void ExecuteForPortDefinedArgumentValue(IPortDefinedArgumentValue pdav, ValidationRuleResult ruleResult)
        {
            // A missing type reference or a missing value is not reported by this rule; the check
            // is skipped.
            if (pdav.ValueTypeTref.Value != null && pdav.Value.Value != null)
            {
                IImplementationDataType idt = pdav.ValueTypeTref.Value;
                IValueSpecification vs = pdav.Value.Value;
                ElementCheckResult res, res2;
                // Unlike the prototype and com spec paths, this check passes no SwDataDefProps.
                // The result in res2 is reported only when the structure check in res succeeds.
                res = idt.CheckConstantValueStructure(vs, out res2);
                if (!res)
                {
                    // A structural mismatch takes precedence, and the detail from res is folded
                    // into the message through ExtendMessage.
                    ruleResult.AddMessage(ExtendMessage(SoftwareSystemsMessages.InitValueStructureFitsToDataTypeMessage4(pdav, vs, idt), res), new ResultInfo(pdav, this));
                }
                else if (!res2)
                {
                    // The secondary result's child messages are copied under the new message, so
                    // its detail is kept.
                    ruleResult.AddMessage(SoftwareSystemsMessages.InitValueStructureFitsToDataTypeMessage2(pdav, res2.MessageText).AddChildren(res2.Message.ChildMessages), new ResultInfo(pdav, this));
                }
            }
        }

        /// <summary>
        /// Validation rule to check that the init values of an comspec fit to the data type of the data prototype
        /// </summary>
        /// <param name="port">Port context of the comspec</param>
        /// <param name="dataPrototype">Variable / parameter data prototype data type</param>
        /// <param name="value">Value to check</param>
        /// <param name="ruleResult">Container with result information</param>
        private void ExecuteForComSpec(IBaseElement port, IAutosarDataPrototype dataPrototype, IValueSpecification value, ValidationRuleResult ruleResult)
        {
            // A missing value, data prototype or data type skips the check silently instead of
            // producing a message.
            if (value != null && dataPrototype != null && dataPrototype.TypeTref.Value != null)
            {
                IAutosarDataType adt = dataPrototype.TypeTref.Value;
                ElementCheckResult res, res2;
                // The prototype's resulting SwDataDefProps are passed in, so properties set on the
                // prototype take part in the structure check.
                res = adt.CheckConstantValueStructure(value, out res2, dataPrototype.GetResultingSwDataDefProps());
                if (!res)
                {
                    // The result is attached to the port context rather than to the com spec or
                    // the data prototype.
                    ruleResult.AddMessage(ExtendMessage(SoftwareSystemsMessages.InitValueStructureFitsToDataTypeMessage1(port, value, dataPrototype, adt), res), new ResultInfo(port, this));
                }
                else if (!res2)
                {
                    ruleResult.AddMessage(SoftwareSystemsMessages.InitValueStructureFitsToDataTypeMessage3(port, value, dataPrototype, adt, res2.MessageText).AddChildren(res2.Message.ChildMessages), new ResultInfo(port, this));
                }
            }

        }

        /// <summary>
        /// Validation rule to check that the init values of the entity fit to the data type of the entity
        /// </summary>
        /// <param name="dataPrototype">data prototype with data type</param>
        /// <param name="value">Value to check</param>
        /// <param name="ruleResult">Container with result information</param>
        private void Execute(IAutosarDataPrototype dataPrototype, IValueSpecification value, ValidationRuleResult ruleResult)
        {
            if (value != null && dataPrototype != null && dataPrototype.TypeTref.Value != null)
            {
                IAutosarDataType adt = dataPrototype.TypeTref.Value;
                ElementCheckResult res, res2;
                res = adt.CheckConstantValueStructure(value, out res2, dataPrototype.GetResultingSwDataDefProps());
                if (!res)
                {
                    ruleResult.AddMessage(ExtendMessage(SoftwareSystemsMessages.InitValueStructureFitsToDataTypeMessage(dataPrototype, value, adt), res), new ResultInfo(dataPrototype, this));
                }
                else if (!res2)
                {
                    ruleResult.AddMessage(SoftwareSystemsMessages.InitValueStructureFitsToDataTypeMessage2(dataPrototype, res2.MessageText).AddChildren(res2.Message.ChildMessages), new ResultInfo(dataPrototype, this));
                }
            }
        }

        /// <summary>
        /// Adds the child message to the root message and increases the severity of the root message if needed
        /// </summary>
        /// <param name="root">Root message where child should be added</param>
        /// <param name="child">Child added to root</param>
        /// <returns>The root message including the child message</returns>
        private static RawMessage ExtendMessage(RawMessage root, ElementCheckResult child)
        {
            // Without a child message the root is returned unchanged, including its severity.
            RawMessage childMessage = child.Message;
            if (childMessage == null)
            {
                return root;
            }
            // The root's severity is replaced by the child's, whichever of the two is higher.
            root.Severity = childMessage.Severity;
            root.AddChild(childMessage);

            return root;
        }

	}
}
