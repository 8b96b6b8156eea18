/*
 * Checks each port assigned to a software component service dependency against whether its
 * interface is a service interface. The check also depends on whether the dependency's service
 * needs are NV block needs, and on the assignment's role. A non-service port is accepted only when
 * the needs are NV block needs or the role is "NvDataPort". A service port with the role
 * "NvDataPort" is rejected when the needs are NV block needs. Messages are attached to the
 * individual port assignment. Assignments whose port or interface cannot be resolved are skipped.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ServiceNeeds;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Types;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.VariantHandling;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior
{
    /// <summary>
    /// Rule to check that a Service Dependency only assigns ports whose interfaces are service interfaces.
    /// </summary>
    public class SwcServiceDependencyCanOnlyUseServicePorts : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initializes the validation rule
        /// </summary>
        /// <param name="type">the type being validated</param>
        /// <param name="ruleAttribute">the rule attribute</param>
        /// <param name="iIndex">the unique index</param>
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Resources.RuleDescriptionSwcServiceDependencyCanOnlyUseServicePorts;
        }

        /// <summary>
        /// Executes the rule
        /// </summary>
        /// <param name="entity">the entity being validated</param>
        /// <returns>the result of the validation</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();

            ISwcServiceDependency swcServiceDependency = entity as ISwcServiceDependency;
            if (swcServiceDependency != null)
            {
                foreach (IRoleBasedPortAssignment roleBasedPortAssignment in swcServiceDependency.AssignedPorts)
                {
                    IPortPrototype portPrototype = roleBasedPortAssignment.PortPrototypeRef.Value;
                    // An unresolved port or an unresolved interface gives no message for that
                    // assignment, because there is nothing to classify.
                    if (portPrototype != null)
                    {
                        IPortInterface portInterface = portPrototype.GetInterface();
                        if (portInterface != null)
                        {
                            string role = roleBasedPortAssignment.Role.Value;
                            // A missing IsService value counts as not a service. Otherwise the
                            // calculated value must be exactly true, so a calculated null also
                            // counts as not a service.
                            bool isService = portInterface.IsService.Value == null ? false : portInterface.IsService.Value.CalculatedValue() == true;
                            // Case 1: non-service port, and the needs are not NV block needs. For
                            // example, a non-service port with the role "Foo" under non-NV needs
                            // is reported. The same port with NV block needs, or with the role
                            // "NvDataPort", is not.
                            if (!isService && !(swcServiceDependency.ServiceNeeds.Value is torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ServiceNeeds.INvBlockNeeds))
                            {
                                // The role comparison is case-sensitive and ordinal. A null role
                                // is treated like any other role that is not "NvDataPort". The
                                // continue moves on to the next assignment once a message is
                                // added.
                                if ((role == null) || (!role.Equals("NvDataPort")))
                                {
                                    result.AddMessage(SoftwareSystemsMessages.SwcServiceDependencyCanOnlyUseServicePortsMessage(roleBasedPortAssignment, roleBasedPortAssignment.Owner, portInterface), new ResultInfo(roleBasedPortAssignment, this));
                                    continue;
                                }
                            }

                            // Case 2: service port with NV block needs. Only the role "NvDataPort"
                            // is rejected here, and the message names that role. A service port
                            // under non-NV needs is never reported.
                            if (isService && swcServiceDependency.ServiceNeeds.Value is torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ServiceNeeds.INvBlockNeeds)
                            {
                                if ((role != null) && (role.Equals("NvDataPort")))
                                {
                                    result.AddMessage(SoftwareSystemsMessages.SwcServiceDependencyCanOnlyUseServicePortsNvDataPortMessage(roleBasedPortAssignment, roleBasedPortAssignment.Owner, "NvDataPort", portInterface), new ResultInfo(roleBasedPortAssignment, this));
                                }
                            }
                        }
                    }
                }
                return result;
            }
            // Any entity other than a service dependency reaches this line.
            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }
    }
}
