/*
 * Reports each mode that a mode switch event both reacts to and disables. Both the event's mode
 * instance references and its disabled mode instance references are reduced to (port, mode
 * declaration) pairs. Instance references that lack either part are dropped. Every reacted pair is
 * then compared with every disabled pair. Each match adds one message on the event. Any entity
 * other than a mode switch event is treated as an internal error.
 */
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
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;
using System.Linq;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior
{
    /// <summary>
    /// Rule to check that a Mode Switch Event does not disable Mode Declarations that it uses itself.
    /// </summary>
    public class SwcModeSwitchEventAndModeDisabling : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initializes the validation rule
        /// </summary>
        /// <param name="type">the type being validated</param>
        /// <param name="ruleAttribute">the rule attribute</param>
        /// <param name="iIndex">the unique index</param>
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Resources.RuleDescriptionSwcModeSwitchEventAndModeDisabling;
        }

        /// <summary>
        /// Executes the rule
        /// </summary>
        /// <param name="entity">the entity being validated</param>
        /// <returns>the result of the validation</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();

            // The rule must only be registered for mode switch events, because any other entity
            // reaches the throw at the end.
            ISwcModeSwitchEvent swcModeSwitchEvent = entity as ISwcModeSwitchEvent;
            if (swcModeSwitchEvent != null)
            {
                // Both queries are deferred LINQ, so the disabled pairs are evaluated again for
                // each reacted pair. An empty list on either side means the loops add nothing.
                var disabledModeIrefWithBothContextPortAndMode = from iref in swcModeSwitchEvent.DisabledModeIrefs
                                            where iref.ContextPortRef.Value != null && iref.TargetModeDeclarationRef.Value != null
                                            select new { Port = iref.ContextPortRef.Value, Mode = iref.TargetModeDeclarationRef.Value };

                var modeIrefWithBothContextPortAndMode = from iref in swcModeSwitchEvent.ModeIrefs
                                                         where iref.ContextPortRef.Value != null && iref.TargetModeDeclarationRef.Value != null
                                                         select new { Port = iref.ContextPortRef.Value, Mode = iref.TargetModeDeclarationRef.Value };


                foreach (var modeIrefInfo in modeIrefWithBothContextPortAndMode)
                {
                    foreach (var disabledModeIrefInfo in disabledModeIrefWithBothContextPortAndMode)
                    {
                        // A pair matches only when both the port and the mode declaration are
                        // equal. For example, a reacted pair (P1, M1) against disabled pairs (P1,
                        // M1) and (P1, M2) gives one message. If (P1, M1) appeared twice among the
                        // disabled references, two messages would be added.
                        if ((modeIrefInfo.Port == disabledModeIrefInfo.Port) && (modeIrefInfo.Mode == disabledModeIrefInfo.Mode))
                        {
                            result.AddMessage(SoftwareSystemsMessages.SwcModeSwitchEventAndModeDisablingMessage(swcModeSwitchEvent, modeIrefInfo.Port, modeIrefInfo.Mode), new ResultInfo(swcModeSwitchEvent, this));
                        }
                    }
                }

                return result;
            }
            // Reached only when the cast failed, so the caller passed a type this rule was not
            // registered for.
            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }
    }
}
