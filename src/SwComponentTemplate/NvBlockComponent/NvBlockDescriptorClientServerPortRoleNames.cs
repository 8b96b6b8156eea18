/*
 * Checks that every client-server port assignment of an NvBlock descriptor carries one of five
 * fixed role names. Execute first collects every assignment whose role is not in the list. It then
 * reports all of them under one message for the descriptor. Any entity that is not an NvBlock
 * descriptor causes an internal-error exception instead of a result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.NvBlockComponent;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.NvBlockComponent
{
    public class NvBlockDescriptorClientServerPortRoleNames : ValidationRuleNormalBase
    {
        /// <summary>
        /// The allowed roles are compared exactly, so spelling and letter case must match.
        /// </summary>
        private static readonly string[] RoleNames = { "NvMNotifyJobFinished", "NvMNotifyInitBlock", "NvMService", "NvMAdmin", "NvMMirror" };

        /// <inheritdoc />
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Properties.Resources.RuleDescriptionNvBlockDescriptorClientServerPortRoleNames;
        }

        /// <inheritdoc />
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();
            if (entity is INvBlockDescriptor nv)
            {
                var wrongNames = new List<IRoleBasedPortAssignment>();
                foreach (var porta in nv.ClientServerPorts)
                {
                    // Contains uses default string equality, which is ordinal and case-sensitive.
                    // A null role matches no entry and is reported as wrong.
                    if (!RoleNames.Contains(porta.Role.Value))
                    {
                        wrongNames.Add(porta);
                    }
                }

                // A descriptor with no wrong roles, including one with no client-server ports,
                // returns an empty result.
                if (wrongNames.Count > 0)
                {
                    var msg = SoftwareSystemsMessages.NvBlockDescriptorClientServerPortRoleNamesMessage(nv);
                    foreach (var porta in wrongNames)
                    {
                        // Each child names the offending assignment together with its actual role
                        // value.
                        msg.AddChild(SoftwareSystemsMessages.NvBlockDescriptorClientServerPortRoleNamesMessage2(porta, porta.Role.Value));
                    }

                    result.AddMessage(msg, new ResultInfo(nv, this));
                }

                return result;
            }

            // Reached only when the entity is not an INvBlockDescriptor.
            throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }
    }
}
