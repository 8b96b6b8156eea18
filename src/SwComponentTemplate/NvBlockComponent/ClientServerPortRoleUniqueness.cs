/*
 * Checks an NV block component type for client-server ports that are assigned to roles more than
 * once across its NV block descriptors. Execute walks each descriptor's client-server port
 * assignments and sorts each referenced port into a first-seen set or a repeated set. If any port
 * repeats, it emits one parent message for the component with a child message per repeated port.
 */
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.NvBlockComponent
{
    public class ClientServerPortRoleUniqueness
        : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initializes the validation rule instance
        /// </summary>
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            // Set rule description from resource
            this.RuleDescription = Resources.RuleDescriptionClientServerPortRoleUniqness;
        }

        /// <summary>
        /// Performs the actual rule check for the current workspace
        /// </summary>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();
            // The cast throws an InvalidCastException if the entity is not an
            // INvBlockSwComponentType.
            var nvBlock = (INvBlockSwComponentType)entity;
            // The first set holds every port seen so far. The second receives a port on its second
            // and later sightings, and because it is a set it lists a port once even if that port
            // is assigned three times.
            HashSet<IPortPrototype> clientServerPortsSet = new HashSet<IPortPrototype>();
            HashSet<IPortPrototype> multiClientServerPortsSet = new HashSet<IPortPrototype>();

            foreach (var nvDescriptor in nvBlock.NvBlockDescriptors)
            {
                foreach (var roleBasedPortAssignment in nvDescriptor.ClientServerPorts)
                {
                    IPortPrototype port = roleBasedPortAssignment.PortPrototypeRef.Value;

                    // Assignments whose port reference does not resolve are skipped and never
                    // count toward a duplicate.
                    if (port != null)
                    {
                        if (clientServerPortsSet.Contains(port))
                        {
                            multiClientServerPortsSet.Add(port);
                        }
                        else
                        {
                            clientServerPortsSet.Add(port);
                        }
                    }
                }
            }

            // Example: descriptors D1 and D2 both assign port P, and D1 also assigns Q, so only P
            // is reported, as one child under the component message.
            if (multiClientServerPortsSet.Any())
            {
                RawMessage parent = SoftwareSystemsMessages.ClientServerPortRoleUniqnessMessage(nvBlock);
                foreach (IPortPrototype port in multiClientServerPortsSet)
                {
                    parent.AddChild(SoftwareSystemsMessages.ClientServerPortRoleUniqnessChildMessage(port));
                }
                result.AddMessage(parent, new ResultInfo(nvBlock, this));
            }

            return result;
        }
    }
}
