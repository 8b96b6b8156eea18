/*
 * Reports component types used by more than one component prototype in a composition when that
 * type declares a service dependency with an NvDataPort port role. Execute counts prototypes per
 * relevant type in a dictionary whose flag turns true on the second occurrence, then adds one
 * message per flagged type. ContainsRelevantNvServiceNeed decides which types count.
 */
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.NvBlockComponent
{
    public class MultiInstanceNvServiceNeedsNotAllowed
         : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initializes the validation rule instance
        /// </summary>
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            // Set rule description from resource
            this.RuleDescription = Resources.MultiInstanceNvServiceNeedsNotAllowedDescription;
        }

        /// <summary>
        /// Performs the actual rule check for the current workspace
        /// </summary>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();

            // Any other entity type is treated as an internal error rather than a rule finding, so
            // an exception is thrown instead of a message.
            if (!(entity is ICompositionSwComponentType composition))
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }
            // The value is false after the first prototype of a type and becomes true once a
            // further prototype of the same type is found.
            Dictionary<ISwComponentType, bool> multiInstanceComponents = new Dictionary<ISwComponentType, bool>();

            foreach (var component in composition.Components)
            {
                // The as cast turns non-atomic types into null, and the helper then returns false,
                // so only atomic types take part.
                if (component.TypeTref.Value != null && ContainsRelevantNvServiceNeed(component.TypeTref.Value as IAtomicSwComponentType))
                {
                    if (multiInstanceComponents.ContainsKey(component.TypeTref.Value))
                    {
                        multiInstanceComponents[component.TypeTref.Value] = true;
                    }
                    else
                    {
                        multiInstanceComponents[component.TypeTref.Value] = false;
                    }
                }
            }

            // Example: prototypes C1, C2 and C3 all typed by A give A the flag true, and A is
            // reported once. A type used by a single prototype stays false and is not reported.
            foreach (KeyValuePair<ISwComponentType, bool> kvp in multiInstanceComponents)
            {
                if (kvp.Value)
                {
                    result.AddMessage(SoftwareSystemsMessages.MultiInstanceNvServiceNeedsNotAllowedMessage(composition, kvp.Key), new ResultInfo(composition, this));
                }
            }
            return result;
        }

        private bool ContainsRelevantNvServiceNeed(IAtomicSwComponentType app)
        {
            if (app == null)
            {
                return false;
            }
            // Only the first internal behavior is inspected, and a type without any yields false.
            var internalBehavior = app.InternalBehaviors.FirstOrDefault();
            if (internalBehavior == null)
            {
                return false;
            }

            foreach (var serviceDependecy in internalBehavior.ServiceDependencys)
            {
                foreach (var port in serviceDependecy.AssignedPorts)
                {
                    // The role is compared as an exact, case-sensitive string, and the first
                    // matching port ends the search.
                    if (port.Role.Value == "NvDataPort")
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
