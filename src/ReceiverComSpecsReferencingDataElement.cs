namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    using System;
    using System.Linq;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
    using torneTec.SystemDesk.ValidationRulesBase;
    using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
    using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;

    /// <summary>
    ///   
    ///    ReceiverComSpecsReferencingDataElement rule.
    ///    
    ///    @ASR431.ECUC_TOOL.Constr_EndToEndE2EProtectionReceiverComSpecstoNotReferenceAnotherData
    ///    
    ///    Abbreviated form:
    ///      ReceiverComSpecsReferencingDataElement()
    ///    
    /// </summary>
    public class ReceiverComSpecsReferencingDataElement : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initializes this instance for a certain rule.
        /// </summary>
        /// <param name="type">
        ///   Type of entity that is validated by this rule. This type must fit to the return value of
        ///   <see cref="ValidationRuleBase.GetEntityType"/>.
        /// </param>
        /// <param name="ruleAttribute">
        ///   The rule attribute containing the rule customization parameters. This is needed for rules that can
        ///   be customized via attributes.
        ///   <para>
        ///     Its type is <see cref="IValidationRuleAttribute"/>, identical to the <c>ValidationRuleAttribute</c> ​class type.
        ///   </para>
        /// </param>
        /// <param name="iIndex">The index of this rule, given during the rule loading process ​at the startup of SystemDesk.</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            // Setup the rule description
            this.RuleDescription = Resources.RuleDescReceiverComSpecsReferencingDataElement;
        }

        /// <summary>
        /// Executes the validation for a certain entity.
        /// </summary>
        /// <param name="entity"> The entity to validate. It is ensured that this is of the type that is returned use by <see cref="ValidationRuleBase.GetEntityType"/>.</param>
        /// <returns>A validation rule result. Its value should not be null.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            // Create validation result object
            var result = new ValidationRuleResult();

            var receiverComSpec = entity as INonqueuedReceiverComSpec;

            if (receiverComSpec != null)
            {
                // An unset EnableUpdate is treated like false, so only an explicit true leads to
                // the runnable check.
                if (receiverComSpec.EnableUpdate.Value.HasValue)
                {
                    if (receiverComSpec.EnableUpdate.Value.Value == true)
                    {
                        // Here check if DataElementRef references a data element.
                        var dataElement = receiverComSpec.DataElementRef.Value as IVariableDataPrototype;

                        // A reference that is empty or not a variable data prototype gives no
                        // message.
                        if (dataElement != null)
                        {
                            var port = receiverComSpec.Owner as IPortPrototype;
                            IAtomicSwComponentType owner = port?.Owner as IAtomicSwComponentType;

                            // A com spec whose port is not owned by an atomic component has no
                            // internal behavior to search, so it passes with an empty result
                            // rather than an error.
                            if (owner == null)
                            {
                                return result;
                            }

                            // Runnables of all internal behaviors are searched as one flat
                            // sequence.
                            foreach (IRunnableEntity runnable in owner.InternalBehaviors.ToList().SelectMany((t) => t.Runnables))
                            {
                                // A non-null access means this runnable reads the data element
                                // that the com spec refers to.
                                IVariableAccess access = runnable.GetDataReadAccessTargetDataPrototypeRef(dataElement);
                                if (access != null)
                                {
                                    result.AddMessage(SoftwareSystemsMessages.NonqueuedReceiverComSpecsReferencingDataElementMessage(receiverComSpec, access, runnable), new ResultInfo(receiverComSpec, this));
                                    // Stop at the first runnable found, so each com spec yields at
                                    // most one message even when several runnables read the same
                                    // data element.
                                    break;
                                }
                            }

                        }
                    }
                }

                return result;
            }

            // Reached only when the entity is not a nonqueued receiver com spec, which breaks the
            // entity type contract.
            throw new ValidationRulesBase.Exceptions.ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }
    }
}
