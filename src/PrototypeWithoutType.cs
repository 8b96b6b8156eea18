using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core.InterfaceTable;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// The Type of an DataPrototype, Sw ComponentPrototype or ModeDeclaration should be defined
    /// </summary>
    public class PrototypeWithoutType : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initialize the validation rule.
        /// </summary>
        /// <param name="type">Type of the entity to check.</param>
        /// <param name="ruleAttribute">Validation rule attribute of this rule.</param>
        /// <param name="iIndex">Index of this validation rule.</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            // All three prototype kinds share this description and the same message below.
            this.RuleDescription = Resources.RuleDescriptionSwComponentPrototypeImpliesMissingTypeRef;
        }

        /// <summary>
        /// Perform the validation, i.e. check the passed entity
        /// </summary>
        /// <param name="entity">The entity to be checked.</param>
        /// <returns>The validation result belonging to the passed entity.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            // A result with no messages means the entity has a type.
            ValidationRuleResult result = new ValidationRuleResult();

            // The checks run in this order and only the first matching kind is tested, so an
            // entity that is both a data prototype and another kind is checked only through
            // GetPrototypeType.
            if (entity is IDataPrototype dataPrototype)
            {
                if (dataPrototype.GetPrototypeType() is null)
                {
                    result.AddMessage(SoftwareSystemsMessages.SwComponentPrototypeImpliesMissingTypeRefMessage(dataPrototype), new ResultInfo(dataPrototype, this));
                }
            }
            else if (entity is ISwComponentPrototype swComponentPrototype)
            {
                // Component and mode group prototypes are judged by the value behind TypeTref,
                // while data prototypes use GetPrototypeType.
                if (swComponentPrototype.TypeTref.Value is null)
                {
                    result.AddMessage(SoftwareSystemsMessages.SwComponentPrototypeImpliesMissingTypeRefMessage(swComponentPrototype), new ResultInfo(swComponentPrototype, this));
                }
            }
            else if (entity is IModeDeclarationGroupPrototype modeDeclaration)
            {
                if (modeDeclaration.TypeTref.Value is null)
                {
                    result.AddMessage(SoftwareSystemsMessages.SwComponentPrototypeImpliesMissingTypeRefMessage(modeDeclaration), new ResultInfo(modeDeclaration, this));
                }
            }
            else
            {
                // Any entity other than the three prototype kinds throws instead of returning an
                // empty result, so this rule must only be run on entities of those kinds.
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            return result;
        }
    }
}
