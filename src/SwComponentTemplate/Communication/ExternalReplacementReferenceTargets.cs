#if NET    
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Communication
{
    using System;
    using System.Linq;

    using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.VariableInAtomicSWCTypeInstanceRefSubtypes;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
    using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
    using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
    using torneTec.SystemDesk.ValidationRulesBase;
    using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

    /*
    ** ReplaceWith: replaceWithReferenceTargets 
    ** Make sure that the targets of the ReplaceWith role refer include VariableAccess elements that access variables that are part of the atomic software component that realizes the context port mapping
    */

    /// <summary>
    /// Class defining the rule
    /// </summary>
    public class ExternalReplacementReferenceTargets : ValidationRuleNormalBase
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
            this.RuleDescription = Resources2.RuleDescriptionExternalReplacementReferenceTargets;
        }

        /// <summary>
        /// Executes a list of provided rules.
        /// </summary>
        /// <param name="entity">Entity.</param>
        /// <returns>Result of the check.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var casted = entity as INonqueuedReceiverComSpec;
            if (casted == null)
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            var ruleResult = new ValidationRuleResult();
            this.Exectute(casted, ruleResult);
            return ruleResult;
        }

        private void Exectute(INonqueuedReceiverComSpec comSpec, ValidationRuleResult ruleResult)
        {
            // Only check when the relevant information is present, otherwise a message from "Incomplete Specification" or "Resolution of Replace With Target" should be given              
            if (comSpec.ReplaceWith.Value != null &&
                comSpec.RelatedInterfaceElement() != null)
            {
                if (comSpec.ReplaceWith.Value != null &&
                         comSpec.ReplaceWith.Value.AccessedVariable.Value != null)
                {
                    this.TestLocalVariableRef(comSpec, ruleResult);
                    this.TestAutosarVariableIref(comSpec, ruleResult);
                }
            }
        }

        private void TestAutosarVariableIref(INonqueuedReceiverComSpec comSpec, ValidationRuleResult ruleResult)
        {
            // Because it is a ReceiverComSpec we know that the owner is a SwComponentType
            var swComponentType = (ISwComponentType)comSpec.Owner.Owner;

            var reference = comSpec.ReplaceWith.Value.AccessedVariable.Value.AutosarVariableIref.Value;

            // Just skip the check if one of them is not specified. Another rule will issue an error for it.
            if (reference == null)
            {
                return;
            }

            var port = reference.PortPrototypeRef.Value;
            var dataPrototype = reference.TargetDataPrototypeRef.Value;

            // Do not evaluate further if the required target data prototype ref cannot be resolved
            if (port == null || dataPrototype == null)
            {
                var message = SoftwareSystemsMessages.ReplaceWithIncompleteMessage(
                    comSpec,
                    comSpec.RelatedInterfaceElement(),
                    reference,
                    comSpec.Owner);
                ruleResult.AddMessage(message, new ResultInfo(comSpec, this));

                return;
            }

            var targetPortInterface = port.GetInterface();

            // The port interface of the PortPrototype referenced by the IRef that is contained by replaceWith or replaceWithReceives needs to be the same PortInterface as the data prototype is part of. And the PortPrototype needs to point to the prototype SwComponentType
            if (targetPortInterface == null ||
                dataPrototype.Owner != targetPortInterface ||
                port.Owner != swComponentType)
            {
                // Get error because of invalid configuration
                var message = SoftwareSystemsMessages.ExternalReplacementReferenceTargetsMessage2(
                        comSpec,
                        comSpec.RelatedInterfaceElement(),
                        port,
                        dataPrototype,
                        comSpec.Owner);
                ruleResult.AddMessage(message, new ResultInfo((IBaseElement)comSpec, this));
            }
        }


        private void TestLocalVariableRef(INonqueuedReceiverComSpec comSpec, ValidationRuleResult ruleResult)
        {
            // Because it is a ReceiverComSpec we know that the owner is a SwComponentType
            var componentType = (ISwComponentType)comSpec.Owner.Owner;

            var value = comSpec.ReplaceWith.Value.AccessedVariable.Value.LocalVariableRef.Value;

            // Just return of the local var ref is missing in the local config, another rule will complain
            if (value == null)
            {
                return;
            }

            if (componentType != value.Owner.Owner)
            {
                var message = SoftwareSystemsMessages.ExternalReplacementReferenceTargetsMessage(
                    comSpec,
                    comSpec.RelatedInterfaceElement(),
                    value,
                    value.Owner,
                    comSpec.Owner);
                ruleResult.AddMessage(message, new ResultInfo(comSpec, this));
            }
            else
            {
                // The target needs to be part of the mutable components internalBehavior
                var internalBehavior = value.Owner as ISwcInternalBehavior;
                if (internalBehavior != null &&
                    !internalBehavior.ArTypedPerInstanceMemorys.Contains(value) &&
                    !internalBehavior.StaticMemorys.Contains(value))
                {
                    var message = SoftwareSystemsMessages.ExternalReplacementReferenceTargetsMessage1(
                        comSpec,
                        comSpec.RelatedInterfaceElement(),
                        comSpec.Owner);
                    ruleResult.AddMessage(message, new ResultInfo(comSpec, this));
                }
            }
        }
    }
}
#endif
