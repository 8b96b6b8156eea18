/*
 * Checks a transformer hard error event. Exactly one of its operation instance reference and its
 * required trigger instance reference must be set. Both set, or neither set, gives one message and
 * stops. Otherwise the one set reference is checked for completeness. Each missing context port or
 * target adds its own message through the shared helper, so up to two messages are possible.
 */
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Types;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.VariantHandling;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior
{
    /// <summary>
    /// Rule to check the integrity of a Transformer Hard Error Event.
    /// </summary>
    public class TransformerHardErrorEventIntegrity : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initializes the validation rule
        /// </summary>
        /// <param name="type">the type being validated</param>
        /// <param name="ruleAttribute">the rule attribute</param>
        /// <param name="iIndex">the unique index</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Resources.RuleDescriptionTransformerHardErrorEventIntegrity;
        }

        /// <summary>
        /// Executes the rule
        /// </summary>
        /// <param name="entity">the entity being validated</param>
        /// <returns>the result of the validation</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult ruleResult = new ValidationRuleResult();
            // This is a direct cast, so an entity of another type throws InvalidCastException
            // rather than the rule's internal error exception used elsewhere.
            ITransformerHardErrorEvent hardErrorEvent = (ITransformerHardErrorEvent)entity;
            // The && operators bind tighter than ||, so this is "neither set" or "both set". For
            // example, an operation reference with no trigger reference passes on to the
            // completeness checks. Returning here avoids completeness messages on a structure that
            // is already invalid.
            if (hardErrorEvent.OperationIref.Value == null && hardErrorEvent.RequiredTriggerIref.Value == null ||
                hardErrorEvent.OperationIref.Value != null && hardErrorEvent.RequiredTriggerIref.Value != null)
            {
                ruleResult.AddMessage(SoftwareSystemsMessages.TransformerHardErrorEventIntegrityMessage(entity), new ResultInfo(entity, this));
                return ruleResult;
            }

            // After the exclusivity check, only one of this block and the trigger block below can
            // run.
            if (hardErrorEvent.OperationIref.Value != null)
            {
                // Both the provided port context and the provided operation target are checked,
                // and each missing one is reported separately.
                IPOperationInAtomicSwcInstanceRef operationIRef = hardErrorEvent.OperationIref.Value;
                if (operationIRef.ContextPPortRef.Value == null)
                {
                    AddIncompleteMessage(ruleResult, operationIRef, operationIRef.ContextPPortRef);
                }

                if (operationIRef.TargetProvidedOperationRef.Value == null)
                {
                    AddIncompleteMessage(ruleResult, operationIRef, operationIRef.TargetProvidedOperationRef);
                }
            }

            // Mirrors the operation check for the required port context and the trigger target.
            IRTriggerInAtomicSwcInstanceRef triggerIRef = hardErrorEvent.RequiredTriggerIref.Value;
            if (triggerIRef != null)
            {
                if (triggerIRef.ContextRPortRef.Value == null)
                {
                    AddIncompleteMessage(ruleResult, triggerIRef, triggerIRef.ContextRPortRef);
                }

                if (triggerIRef.TargetTriggerRef.Value == null)
                {
                    AddIncompleteMessage(ruleResult, triggerIRef, triggerIRef.TargetTriggerRef);
                }
            }
            return ruleResult;
        }

        /// <summary>
        /// Reports an incomplete instance reference. The descriptor of the missing reference
        /// property supplies the GUI property name used in the text. The reference's owner is named
        /// as the parent element. The message is attached to the instance reference, not to the
        /// event.
        /// </summary>
        private void AddIncompleteMessage(ValidationRuleResult ruleResult, IBaseElement baseElement, IBaseDescriptor descriptor)
        {
            RawMessage message = SoftwareSystemsMessages.SwcInternalBehaviorCompletenessWithParentElementMessage(baseElement, descriptor.GetGuiPropertyName, baseElement.Owner);
            ruleResult.AddMessage(message, new ResultInfo(baseElement, this));
        }
    }
}
