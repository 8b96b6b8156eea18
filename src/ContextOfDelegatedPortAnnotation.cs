/*
 * Validates port prototypes and flags any port that has a delegated port annotation while its
 * owner is not a composition component type. Each flagged port gets one message that names both
 * the port and its annotation, together with a solution that clears the annotation.
 */
using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

using IBaseElement = torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    public class ContextOfDelegatedPortAnnotation : ValidationRuleNormalBase
    {
        public override void Initialize(
            Type type, 
            IValidationRuleAttribute ruleAttribute, 
            int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources.RuleDescriptionContextOfDelegatedPortAnnotation;
        }

        /// <summary>
        /// Any entity that is not a port prototype throws an internal error instead of returning an
        /// empty result.
        /// </summary>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();

            if (entity is not IPortPrototype realEntity)
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            // Both conditions must hold. A port without the annotation passes no matter who owns
            // it, and a port owned by a composition may carry the annotation.
            if (realEntity.DelegatedPortAnnotation.Value != null &&
                realEntity.Owner is not ICompositionSwComponentType)
            {
                // The solution's lambda holds on to the port, so the annotation is removed only
                // when the user applies the fix.
                result.AddMessage(
                    SoftwareSystemsMessages.ContextOfDelegatedPortAnnotationMessage(
                        realEntity,
                        realEntity.DelegatedPortAnnotation.Value),
                    new ResultInfo(realEntity, this, new Solution(
                        Resources.DeleteUnsupportedAnnotationsSolution,
                        () => DeleteUnsupportedAnnotations(realEntity))));
            }

            return result;
        }

        /// <summary>
        /// Clears only the delegated port annotation reference and leaves the port and its other
        /// annotations in place.
        /// </summary>
        private static void DeleteUnsupportedAnnotations(IPortPrototype port)
        {
            port.DelegatedPortAnnotation.Clear();
        }
    }
}
