/*
 * Checks every SubElementMapping of a DataPrototypeMapping against the mapping's two data
 * prototypes. Each first-side reference is checked against the first data prototype and each
 * second-side reference against the second. When CheckConsistency returns an error, it is wrapped
 * as a child of a side-specific message. A sub-element mapping without first elements is reported
 * separately.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;
using System;
using System.Linq;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.PortInterfaceMapping
{
    /// <summary>
    /// The rule checks if the assigned DataPrototypes for the elements SubElementMapping/FirstElements and
    /// SubElementMapping/SecondElement exist in the first and second DataPrototypes of a DataPrototypeMapping.
    /// </summary>
    public class SubElementMappingReferenceConsistency : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            RuleDescription = Properties.Resources.SubElementMappingReferenceConsistencyDescription;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();
            // The direct cast throws InvalidCastException if the rule is run on an entity that is
            // not a DataPrototypeMapping.
            IDataPrototypeMapping mapping = (IDataPrototypeMapping)entity;

            foreach (ISubElementMapping subElementMapping in mapping.SubElementMappings)
            {
                foreach (ISubElementRef subElementRef in subElementMapping.FirstElements)
                {
                    // A null return means the reference fits the prototype. A non-null return is a
                    // message that is nested as the child of this rule's message.
                    var refError = subElementRef.CheckConsistency(mapping.FirstDataPrototypeRef.Value);
                    if (refError != null)
                    {
                        var message = SoftwareSystemsMessages.FirstSubElementMappingReferenceConsistencyMessage(mapping, subElementRef);
                        message.AddChild(refError); 
                        result.AddMessage(message, new ResultInfo(mapping, this));
                    }
                }
                foreach (ISubElementRef subElementRef in subElementMapping.SecondElements)
                {
                    var refError = subElementRef.CheckConsistency(mapping.SecondDataPrototypeRef.Value);
                    if (refError != null)
                    {
                        var message = SoftwareSystemsMessages.SecondSubElementMappingReferenceConsistencyMessage(mapping, subElementRef);
                        message.AddChild(refError);
                        result.AddMessage(message, new ResultInfo(mapping, this));
                    }
                }
                // Only an empty FirstElements list is reported here; an empty SecondElements list
                // is not. Each sub-element mapping gets its own message, so two empty ones give
                // two messages.
                if (!subElementMapping.FirstElements.Any())
                {
                    result.AddMessage(SoftwareSystemsMessages.SubElementMappingReferenceConsistencyMessage(mapping), new ResultInfo(mapping, this));
                }
            }
            return result;
        }
    }
}
