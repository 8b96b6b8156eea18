/*
 * Checks an ECU state manager user-needs element whose owner is a service dependency, and reports
 * each role-based port assignment of that dependency whose role is set but is not one of a fixed
 * list of allowed names. Execute filters the owner's AssignedPorts through InvalidRole and adds
 * one message per offending assignment, each message listing all allowed names. An entity of any
 * other type raises an internal error instead of returning a result.
 */
using System;
using System.Linq;

using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ServiceNeeds;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ServiceNeeds
{
/// Port roles of RoleBasedPortAssignments of the ISwcServiceDependency of an IEcuStateMgrUserNeeds need to be set to one of 
/// EcuM_CurrentMode, EcuM_BootTarget, EcuM_ShutdownTarget, EcuM_StateRequest, EcuM_ApplicationMode, 
/// EcuM_AlarmClock, or EcuM_Time.
    public class EcuStateMgrUserNeedsPortRoles : ValidationRuleNormalBase
    {
        /// <summary>
        /// Matched with Contains, so comparison is exact and case-sensitive; the same array, joined
        /// with ", ", gives the allowed-names text in every message.
        /// </summary>
        private readonly string[] allowedRoles = new string[] { "EcuM_CurrentMode",
            "EcuM_BootTarget",
            "EcuM_ShutdownTarget",
            "EcuM_StateRequest",
            "EcuM_ApplicationMode",
            "EcuM_AlarmClock",
            "EcuM_Time" };

        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Properties.Resources.RuleDescriptionEcuStateMgrUserNeedsPortRoles;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult vrResult = new ValidationRuleResult();

            IEcuStateMgrUserNeeds uNeeds = entity as IEcuStateMgrUserNeeds;
            if (uNeeds != null)
            {
                // Needs owned by anything other than a service dependency pass with an empty
                // result.
                if (uNeeds.Owner is ISwcServiceDependency)
                {
                    var swcServiceDependency = (ISwcServiceDependency)uNeeds.Owner;
                    foreach (IRoleBasedPortAssignment pa in swcServiceDependency.AssignedPorts.Where(InvalidRole))
                    {
                        // Each message names the assignment, its owner and the rejected role, so
                        // two bad assignments give two separate messages.
                        RawMessage msg = SoftwareSystemsMessages.EcuStateMgrUserNeedsPortRolesMessage(pa, pa.Owner, pa.Role.Value, String.Join(", ", allowedRoles));
                        vrResult.AddMessage(msg, new ResultInfo(pa, this));
                    }
                }

                return vrResult;
            }
            throw new ValidationRulesBase.Exceptions.ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }

        private bool InvalidRole(IRoleBasedPortAssignment pa)
        {
            // An unset or empty role is not reported by this rule, so assignments without a role
            // always pass here.
            if (String.IsNullOrEmpty(pa.Role.Value))
            {
                return false;
            }
            return !allowedRoles.Contains(pa.Role.Value);
        }
    }
}
