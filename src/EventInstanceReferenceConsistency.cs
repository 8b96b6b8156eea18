/*
 * Validates an event's instance reference by checking two things: that the referenced element
 * belongs to the interface of the context port, and that the context port belongs to the atomic
 * software component that owns the event. Execute picks one branch by the reference's type. Each
 * branch runs CheckSimpleOwnerRelation, or CheckModeRelations for mode references, and then
 * CheckPortOwner. The owning component comes either from a fixed number of Owner steps or from
 * FindOwningAswc. All findings collect in one ValidationRuleResult per call, and an entity of any
 * other type raises an internal error exception.
 */
using System;

using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.SwcBswMapping;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.TriggerDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// Validate the referenced elements of an event, check for their consistency.
    /// </summary>
    public class EventInstanceReferenceConsistency : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initialize rulename and description
        /// </summary>
        /// <param name="type">Type</param>
        /// <param name="ruleAttribute">RuleAttribute</param>
        /// <param name="iIndex">Index</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            RuleDescription = Resources.RuleDescriptionEventInstanceReferenceConsistency;
        }

        /// <summary>
        /// Validate the rule.
        /// </summary>
        /// <param name="entity">One of the entity the rule tests.</param>
        /// <returns>Validation Result</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            // One result object collects the messages from both checks of the chosen branch; if it
            // comes back with no messages, the reference is consistent.
            ValidationRuleResult ruleResult = new ValidationRuleResult();

            // The type tests run in sequence, and each matching branch returns at once, so an
            // entity is handled only by the first interface it matches.
            IRVariableInAtomicSwcInstanceRef? irVarAtInstRef = entity as IRVariableInAtomicSwcInstanceRef;
            if (irVarAtInstRef != null)
            {
                this.CheckSimpleOwnerRelation(entity, ruleResult, irVarAtInstRef.TargetDataElementRef.Value, irVarAtInstRef.ContextRPortRef.ValueAs<IPortPrototype>());
                // Three Owner steps above the reference are expected to reach the atomic
                // component; if they reach something else, CheckPortOwner throws an
                // ArgumentException instead of reporting a message.
                this.CheckPortOwner(entity, entity.Owner.Owner.Owner, ruleResult, irVarAtInstRef.ContextRPortRef.ValueAs<IPortPrototype>());
                return ruleResult;
            }

            IRTriggerInAtomicSwcInstanceRef? irTriggerAtInstRef = entity as IRTriggerInAtomicSwcInstanceRef;
            if (irTriggerAtInstRef != null)
            {
                this.CheckSimpleOwnerRelation(entity, ruleResult, irTriggerAtInstRef.TargetTriggerRef.Value, irTriggerAtInstRef.ContextRPortRef.ValueAs<IPortPrototype>());
                this.CheckPortOwner(entity, entity.Owner.Owner.Owner, ruleResult, irTriggerAtInstRef.ContextRPortRef.ValueAs<IPortPrototype>());
                return ruleResult;
            }

            IROperationInAtomicSwcInstanceRef? irOpAtInstRef = entity as IROperationInAtomicSwcInstanceRef;
            if (irOpAtInstRef != null)
            {
                this.CheckSimpleOwnerRelation(entity, ruleResult, irOpAtInstRef.TargetRequiredOperationRef.Value, irOpAtInstRef.ContextRPortRef.ValueAs<IPortPrototype>());
                // Operation references sit one level deeper than variable and trigger references,
                // so four Owner steps are taken here to reach the component.
                this.CheckPortOwner(entity, entity.Owner.Owner.Owner.Owner, ruleResult, irOpAtInstRef.ContextRPortRef.ValueAs<IPortPrototype>());
                return ruleResult;
            }

            IRModeGroupInAtomicSWCInstanceRef? irModeGroupAtInstRef = entity as IRModeGroupInAtomicSWCInstanceRef;
            if (irModeGroupAtInstRef != null)
            {
                this.CheckSimpleOwnerRelation(entity, ruleResult, irModeGroupAtInstRef.TargetModeGroupRef.Value, irModeGroupAtInstRef.ContextRPortRef.ValueAs<IPortPrototype>());
                this.CheckPortOwner(entity, entity.Owner.Owner.Owner.Owner, ruleResult, irModeGroupAtInstRef.ContextRPortRef.ValueAs<IPortPrototype>());
                return ruleResult;
            }

            IPOperationInAtomicSwcInstanceRef? pOpAtInstRef = entity as IPOperationInAtomicSwcInstanceRef;
            if (pOpAtInstRef != null)
            {
                this.CheckSimpleOwnerRelation(entity, ruleResult, pOpAtInstRef.TargetProvidedOperationRef.Value, pOpAtInstRef.ContextPPortRef.ValueAs<IPortPrototype>());
                this.CheckPortOwner(entity, entity.Owner.Owner.Owner, ruleResult, pOpAtInstRef.ContextPPortRef.ValueAs<IPortPrototype>());
                return ruleResult;
            }

            IPTriggerInAtomicSwcTypeInstanceRef? pTriggerAtTypeInstRef = entity as IPTriggerInAtomicSwcTypeInstanceRef;
            if (pTriggerAtTypeInstRef != null)
            {
                this.CheckSimpleOwnerRelation(entity, ruleResult, pTriggerAtTypeInstRef.TargetTriggerRef.Value, pTriggerAtTypeInstRef.ContextPPortRef.ValueAs<IPortPrototype>());
                // Provided trigger references may hang below a SWC-BSW mapping rather than below
                // the component, so the component is searched instead of reached by a fixed depth.
                // If none is found, only the port check is skipped.
                var aswc = FindOwningAswc(entity);
                if (aswc != null)
                {
                    this.CheckPortOwner(entity, aswc, ruleResult, pTriggerAtTypeInstRef.ContextPPortRef.ValueAs<IPortPrototype>());
                }
                return ruleResult;
            }

            IRModeInAtomicSwcInstanceRef? rModeInInstRef = entity as IRModeInAtomicSwcInstanceRef;
            if (rModeInInstRef != null)
            {
                // A mode reference has three parts (mode declaration, mode group prototype and
                // port), so it needs the chained mode check rather than the simple owner check.
                var targetModeDeclaration = rModeInInstRef.TargetModeDeclarationRef.Value;
                var contextPortPrototype = rModeInInstRef.ContextPortRef.ValueAs<IPortPrototype>();
                var contextGroupPrototype = rModeInInstRef.ContextModeDeclarationGroupPrototypeRef.Value;
                this.CheckModeRelations(entity, ruleResult, targetModeDeclaration, contextGroupPrototype, contextPortPrototype);
                this.CheckPortOwner(entity, entity.Owner.Owner.Owner, ruleResult, contextPortPrototype);
                return ruleResult;
            }

            IPModeGroupInAtomicSwcInstanceRef? pModeGroupInInstRef = entity as IPModeGroupInAtomicSwcInstanceRef;
            if (pModeGroupInInstRef != null)
            {
                this.CheckSimpleOwnerRelation(entity, ruleResult, pModeGroupInInstRef.TargetModeGroupRef.Value, pModeGroupInInstRef.ContextPPortRef.ValueAs<IPortPrototype>());
                var aswc = FindOwningAswc(entity);
                if (aswc != null)
                {
                    this.CheckPortOwner(entity, aswc, ruleResult, pModeGroupInInstRef.ContextPPortRef.ValueAs<IPortPrototype>());
                }
                return ruleResult;
            }

            // Should not be reached
            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }

        /// <summary>
        /// Find the aswc via the abstract swc mapping
        /// </summary>
        private static IAtomicSwComponentType? FindOwningAswc(IBaseElement entity)
        {
            IBaseElement myOwner;
            myOwner = entity.Owner;
            // For synchronized triggers and mode groups, the component is taken as the owner of
            // the behavior referenced by the mapping. A null anywhere along that path returns
            // null, and the caller then skips the port check.
            if ((myOwner is ISwcBswSynchronizedTrigger) || (myOwner is ISwcBswSynchronizedModeGroupPrototype))
            {
                return (myOwner.Owner as ISwcBswMapping)?.SwcBehaviorRef.Value?.Owner as IAtomicSwComponentType;
            }
            // In every other case, the loop walks up the owner chain and returns the first owner
            // that is an atomic software component.
            while (true)
            {
                if (myOwner is IAtomicSwComponentType)
                {
                    return myOwner as IAtomicSwComponentType;
                }
                myOwner = myOwner.Owner;
            }
        }

        /// <summary>
        /// Check if the port of an entity points tio a port of a specific ASWC
        /// </summary>
        private void CheckPortOwner(IBaseElement entity, IBaseElement myAswc, ValidationRuleResult ruleResult, IPortPrototype portPrototype)
        {
            // The parameter is typed as IBaseElement, so the component type is enforced at run
            // time; the fixed-depth callers rely on this to surface a wrong model depth.
            if (myAswc is not IAtomicSwComponentType)
            {
                throw new ArgumentException("Must be of type IAtomicSwComponentType", nameof(myAswc));
            }

            // A missing port produces no message. The comparison is by identity: the port must be
            // owned by exactly this component object.
            if ((portPrototype != null) && (myAswc != portPrototype.Owner))
            {
                ruleResult.AddMessage(
                    SoftwareSystemsMessages.EventInstanceReferenceConsistencyMessage6(entity, entity.Owner, portPrototype.Owner, myAswc),
                    new ResultInfo(entity, this));
            }
        }

        /// <summary>
        /// Checks that the target element is owned directly by the port's interface. It does
        /// nothing unless both the target and the context port are set, so unresolved references
        /// are left to other checks.
        /// </summary>
        private void CheckSimpleOwnerRelation(IBaseElement entity, ValidationRuleResult ruleResult, IBaseElement? targetElement, IPortPrototype? contextPort)
        {
            if (targetElement != null && contextPort != null)
            {
                IPortInterface? portInterface = contextPort.GetInterface();

                IBaseElement ownerOfEntity;
                // When the reference sits directly under an RTE event, that event is named in the
                // message; otherwise the element one level further up is named.
                if (entity.Owner is IRTEEvent)
                {
                    ownerOfEntity = entity.Owner;
                }
                else
                {
                    ownerOfEntity = entity.Owner.Owner;
                }

                // A port with no resolvable interface gets Message2, because no ownership can be
                // compared; a target owned by any other element gets Message1.
                if (portInterface != null)
                {
                    if (targetElement.Owner != portInterface)
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.EventInstanceReferenceConsistencyMessage1(entity, contextPort, targetElement.Owner, entity.Owner, targetElement, portInterface, ownerOfEntity),
                            new ResultInfo(entity, this));
                    }
                }
                else
                {
                    ruleResult.AddMessage(
                        SoftwareSystemsMessages.EventInstanceReferenceConsistencyMessage2(entity, contextPort, targetElement.Owner, entity.Owner, targetElement, ownerOfEntity),
                        new ResultInfo(entity, this));
                }
            }
        }

        /// <summary>
        /// Follows the chain port → interface → mode group prototype → mode declaration group →
        /// mode declaration, and checks each link in turn. It runs only when the target, port and
        /// group prototype are all set.
        /// </summary>
        private void CheckModeRelations(IBaseElement entity, ValidationRuleResult ruleResult, IModeDeclaration? targetElement, IModeDeclarationGroupPrototype? contextGroupPrototype, IPortPrototype? contextPort)
        {
            if (targetElement != null && contextPort != null && contextGroupPrototype != null)
            {
                IPortInterface? portInterface = contextPort.GetInterface();
                if (portInterface != null)
                {
                    // Only the first broken link is reported. For example, a group prototype owned
                    // by another interface yields Message5, and the mode declaration is then not
                    // checked at all.
                    if (contextGroupPrototype.Owner == portInterface)
                    {
                        IModeDeclarationGroup? mdg = contextGroupPrototype.TypeTref.Value;
                        // A group prototype without a type cannot be matched against the
                        // declaration, so Message4 reports the missing type instead.
                        if (mdg != null)
                        {
                            // The declaration must be owned directly by the group type of the
                            // prototype; a declaration from any other group gives Message3.
                            if (targetElement.Owner != mdg)
                            {
                                ruleResult.AddMessage(
                                    SoftwareSystemsMessages.EventInstanceReferenceConsistencyMessage3(entity, mdg, targetElement, entity.Owner, entity.Owner),
                                    new ResultInfo(entity, this));
                            }
                        }
                        else
                        {
                            ruleResult.AddMessage(
                                SoftwareSystemsMessages.EventInstanceReferenceConsistencyMessage4(entity, contextGroupPrototype, entity.Owner.Owner, entity.Owner),
                                new ResultInfo(entity, this));
                        }
                    }
                    else
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.EventInstanceReferenceConsistencyMessage5(entity, portInterface, contextPort, contextGroupPrototype, entity.Owner, entity.Owner),
                            new ResultInfo(entity, this));
                    }
                }
                else
                {
                    // As in the simple check, a port with no interface reuses Message2, but here
                    // it passes the reference's direct owner where the simple check passes the
                    // element it determined earlier.
                    ruleResult.AddMessage(
                        SoftwareSystemsMessages.EventInstanceReferenceConsistencyMessage2(entity, contextPort, targetElement.Owner, entity.Owner, targetElement, entity.Owner),
                        new ResultInfo(entity, this));
                }
            }
        }
    }
}
