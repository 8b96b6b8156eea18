/*
 * Checks that the role-based port assignments of a service dependency do not reuse a role.
 * Assignments are grouped by role string, and each role held by more than one assignment adds
 * child entries to one shared message. Entities of other kinds, and dependencies with no
 * assignments, get an empty result.
 */
using System;
using System.Collections.Generic;

using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;
using Resources = torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties.Resources;
using System.Linq;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.SwcInternalBehavior
{
/// Port roles of the contained role based port assignments need to be unique
    public class SwcPortRoleUniqueness : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Resources.RuleDescriptionSwcPortRoleIniqueness;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult vrResult = new ValidationRuleResult();
   
            // Other entity kinds and empty assignment lists pass without messages.
            ISwcServiceDependency swcServiceDependency = entity as ISwcServiceDependency;
            if (swcServiceDependency == null) { return vrResult; }
            if (swcServiceDependency.AssignedPorts == null || swcServiceDependency.AssignedPorts.Count == 0) { return vrResult; }
            
            // Maps each role string to every assignment, and its resolved port, that uses it; the
            // default comparer makes "A" and "a" distinct roles.
            Dictionary<string, IList<Tuple<IRoleBasedPortAssignment, IPortPrototype>>> roleUsage = new Dictionary<string, IList<Tuple<IRoleBasedPortAssignment, IPortPrototype>>>();

            foreach (IRoleBasedPortAssignment pa in swcServiceDependency.AssignedPorts)
            {
                IPortPrototype prototype = pa.PortPrototypeRef.Value;
                // Assignments with no resolved port or no role are skipped, so they never count
                // toward a duplicate.
                if (prototype != null && pa.Role.Value != null)
                {
                    var id = pa.Role.Value;
                    if (roleUsage.ContainsKey(id))
                        roleUsage[id].Add(new Tuple<IRoleBasedPortAssignment, IPortPrototype>(pa, prototype));
                    else
                        roleUsage.Add(id, new List<Tuple<IRoleBasedPortAssignment, IPortPrototype>> { new Tuple<IRoleBasedPortAssignment, IPortPrototype>(pa, prototype) });
                }
            }

            // Only roles with two or more entries are reported; for roles A, A, B, only A
            // qualifies.
            var invalidPorts = roleUsage.Where(x => x.Value.Count > 1);
            if(invalidPorts.Any())
            {
                // One parent message covers all duplicated roles; each offending assignment
                // becomes a child, so roles A, A, B give two children.
                var message = SoftwareSystemsMessages.SwcPortRoleUniqunessMessage(swcServiceDependency);
                foreach (var portGroup in invalidPorts)
                {
                    foreach(var paPort in portGroup.Value)
                    {
                        message.AddChild(SoftwareSystemsMessages.SwcPortRoleUniquenessChildMessage(paPort.Item2, paPort.Item1));
                    }
                }
                // The result points back at the dependency and this rule.
                vrResult.AddMessage(message, new ResultInfo(swcServiceDependency, this));
            }

            return vrResult;
        }
    }
} 
