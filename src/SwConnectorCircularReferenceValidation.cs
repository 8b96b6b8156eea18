/*
 * Reports circular paths through pass-through connectors inside a composition component type.
 * Execute returns an empty result at once when CheckIsCirculary flags the composition. Otherwise
 * it builds the component instance tree and, for each nested composition, follows every
 * pass-through connector outward from its provided or outer port. Each walk uses a
 * CyclicGraphValidationStrategy that writes findings into the shared result. Warning handling is
 * set only for the span of the using block, whose object is disposed when the block exits,
 * including on an exception. Non-composition entities cause an internal-error exception.
 */
using System;
using System.Linq;

using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.SystemHelper.InstanceStructure;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.SystemAnalysis.InstanceStructure;
using torneTec.SystemDesk.SystemAnalysis.WarningBehavior;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// Validation rule of <see cref="ISwConnector">SwConnector</see>.
    /// </summary>
    public class SwConnectorCircularReferenceValidation : ValidationRuleNormalBase
    {
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources.RuleDescriptionSwConnectorCircularReferenceValidation;
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var validationRuleResult = new ValidationRuleResult();

            //Validate entity can cast to ICompositionSwComponentType 
            var realEntity = entity as ICompositionSwComponentType;
            if (realEntity != null)
            {
                // A composition flagged by CheckIsCirculary gets no messages from this rule; the
                // instance walk below runs only for the rest.
                if (realEntity.CheckIsCirculary())
                {
                    return validationRuleResult;
                }

                //Build all pass-through connectors
                using (WarningManager.SetBehavior(new CounterWarningBehavior(true)))
                {
                    // Only instances with a composition type are kept, since only they own
                    // connectors to inspect.
                    foreach (var swc in new ComponentInstance(realEntity).GetComponents(true).Where(swc => swc.CompositionType != null))
                    {
                        // Of each composition's connectors, only those with a pass-through type
                        // are followed.
                        foreach (var conn in swc.Connectors.Values.Where(conn => conn.PassThroughType != null))
                        {
                            //Validate current pass-through connector
                            conn.ProvidedOrOuterPort.FollowOut(new CyclicGraphValidationStrategy(conn, validationRuleResult, swc.Prototype, this));
                        }
                    }
                }
                // Holds whatever messages the strategies added during the walks, possibly none.
                return validationRuleResult;
            }

            // Reached only when the entity is not a composition component type.
            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }

    }
}
