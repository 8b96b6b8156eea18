/*
 * Checks an NvBlockSwComponentType for client-server ports that no NvBlockDescriptor references.
 * It gathers the ports typed by a client-server interface and every port referenced from any
 * descriptor's ClientServerPorts. Ports are matched by SdId, and the rule only asks whether a port
 * is referenced at all, not which role references it. The unreferenced ports are reported together
 * as one root message for the component, with one child message per port.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.NvBlockComponent;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;
using System;
using System.Collections.Generic;
using System.Linq;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.NvBlockComponent
{
    /// <summary>
    /// The rule checks that all the ClientServer ports typed by ClientServerInterface of an NvBlockSwComponentType are mapped 
    /// to either a read service (NvBlockDescriptor/RoleBasedPortAssignmentOfReadClientServerPort), or a write service (NvBlockDescriptor/RoleBasedPortAssignmentOfWriteClientServerPort)
    /// or a block service (NvBlockDescriptor/RoleBasedPortAssignmentOfBlockClientServerPort). Or both RoleBasedPortAssignmentOfReadClientServerPort/RoleBasedPortAssignmentOfWriteClientServerPort.
    /// </summary>
    public class ClientServerPortRolesIntegrity : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            RuleDescription = Properties.Resources.RuleDescriptionClientServerPortRolesIntegrity;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult res = new ValidationRuleResult();
            // Any entity that is not an NvBlockSwComponentType gets an empty result, so the rule
            // does nothing for other element kinds.
            INvBlockSwComponentType nvBlockComponent = entity as INvBlockSwComponentType;
            if (nvBlockComponent == null)
            {
                return res;
            }

            if (nvBlockComponent.Ports.Count == 0)
            {
                return res;
            }

            // Ports with no interface, or with a non-client-server interface, are left out. The
            // query is lazy and only runs after mappedPorts has been filled below.
            IEnumerable<IPortPrototype> clientServerPorts = nvBlockComponent.Ports.Where(x => x.GetInterface() != null && x.GetInterface() is IClientServerInterface);
            IList<IPortPrototype> mappedPorts = new List<IPortPrototype>();
            foreach (INvBlockDescriptor descriptor in nvBlockComponent.NvBlockDescriptors)
            {
                // Assignments with an empty port reference are dropped. A port referenced by
                // several descriptors is added once per reference, which is harmless because only
                // its presence is tested.
                descriptor.ClientServerPorts.ToList().Where(x => x.PortPrototypeRef.Value != null).Select(x => x.PortPrototypeRef.Value).ToList()
                    .ForEach(x => mappedPorts.Add(x));
            }

            // Example: the client-server ports are A, B and C, and the descriptors reference A and
            // C, so only B is left. Both Any and ToList below re-run this lazy query.
            IEnumerable<IPortPrototype> csPortsWithUnsatisfiedRoles = clientServerPorts.Where(p => mappedPorts.All(x => x.SdId != p.SdId));

            if (csPortsWithUnsatisfiedRoles.Any())
            {
                var rootMessage = SoftwareSystemsMessages.ClientServerPortRolesIntegrityMessage(nvBlockComponent);
                csPortsWithUnsatisfiedRoles.ToList().ForEach(x => rootMessage.AddChild((SoftwareSystemsMessages.ClientServerPortRolesIntegrityChildMessage(x))));
                res.AddMessage(rootMessage, new ResultInfo(nvBlockComponent, this));
            }
            return res;
        }
    }
}
