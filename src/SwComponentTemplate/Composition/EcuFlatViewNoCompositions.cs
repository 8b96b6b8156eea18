/*
 * Checks that the composition serving as the current ECU's flat view holds no component prototypes
 * typed by another composition. The check applies only when the validation manager has a context
 * ECU configuration whose flat view type is this composition; any other composition gets an empty
 * result. Each offending prototype yields a child message, and all children are grouped under one
 * error message attached to the composition.
 */
using System.Collections.Generic;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using Resources = torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties.Resources2;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition
{
    /// <summary>
    /// Validation rule to ensure that an ECU flat view does not contain child composition software component types. 
    /// </summary>
    public class EcuFlatViewNoCompositions : ValidationRuleNormalBase
    {
        #region Public methods
        /// <inheritdoc />
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            base.RuleDescription = Resources.RuleDescEcuFlatViewNoCompositions;
        }
        #endregion

        #region IValidationRule members
        /// <inheritdoc />
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();

            var compositionSwComponentType = entity as ICompositionSwComponentType;
            if (compositionSwComponentType is not null)
            {
                var contextEcuConfiguration = base.ValidationManager.ContextEcuConfiguration;

                // Without a context ECU configuration, or for a composition that is not its flat
                // view, the empty result is returned.
                if (contextEcuConfiguration is not null && contextEcuConfiguration.GetEcuFlatViewType() ==
                    compositionSwComponentType)
                {
                    List<RawMessage> errorMessages = new List<RawMessage>();
                    foreach (var component in compositionSwComponentType.Components)
                    {
                        // Only direct children are examined; a prototype whose type reference does
                        // not resolve fails the type test and is not reported.
                        if (component.TypeTref.Value is ICompositionSwComponentType)
                        {
                            errorMessages.Add(SoftwareSystemsMessages.EcuFlatViewNoCompositionsChildErrorMessage(component));
                        }
                    }

                    // For example, a flat view with three prototypes, two of them typed by
                    // compositions, gives one error message with two children; with none, nothing
                    // is added.
                    if (errorMessages.Count > 0)
                    {
                        RawMessage errorMessage = SoftwareSystemsMessages.EcuFlatViewNoCompositionsErrorMessage(compositionSwComponentType);
                        foreach (var error in errorMessages)
                        {
                            errorMessage.AddChild(error);
                        }
                        result.AddMessage(errorMessage, new ResultInfo(compositionSwComponentType, this));
                    }
                }
            }
            else
            {
                //should never happen:
                System.Diagnostics.Debug.Fail("Unexpected entity type!");
                // Any entity that is not a composition type ends here with an exception instead of
                // an empty result.
                throw new ValidationRulesInternalErrorException(DomainRules.SoftwareSystems.Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }
            
            return result;
        }
        #endregion
    }
}
