/*
 * Within one software component type, finds application errors that share the same interface and
 * error short names across the client/server interfaces of its ports but carry different error
 * codes. Execute walks every port and visits each distinct client/server interface once. It keys
 * each possible error as "InterfaceName.ErrorName" through createName and compares later errors
 * with the first one stored under the same key. Each conflict becomes a child message, and when
 * there is at least one, all of them are grouped under a single parent message for the component.
 * Entities that are not component types cause an internal-error exception.
 */
using System;
using System.Collections.Generic;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// Validation rule of <see cref="ISwComponentType">SwComponentType</see>.
    /// </summary>
    public class SwComponentTypeApplicationErrorScopeValidation : ValidationRuleNormalBase
    {
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources.RuleDescriptionSwComponentTypeApplicationErrorScopeValidation;
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var validationRuleResult = new ValidationRuleResult();

            //Validate entity can cast to ISwComponentType 
            ISwComponentType internalSwComponentType = entity as ISwComponentType;
            // Conflicts are gathered first so the parent message is created only when there is
            // something to report.
            List<RawMessage> childMessages = new List<RawMessage>();
            if (internalSwComponentType != null)
            {
                // Holds the interfaces already visited. Because the same interface object reached
                // through several ports is skipped, a key can collide only between distinct
                // interfaces with equal short names or between errors with equal names in one
                // interface.
                List<IPortInterface> allPortInterfaces = new List<IPortInterface>();
                // Maps each key to the first error seen under it; later errors with that key are
                // compared against this one.
                Dictionary<string, IApplicationError> existedApplicationErrorMap = new Dictionary<string, IApplicationError>();
                // Holds errors already named in a message, so the same conflict is not reported
                // twice.
                HashSet<IApplicationError> applicationErrorHasDifferentValue = new HashSet<IApplicationError>();
                //Check all port by port interface
                foreach (IPortPrototype port in internalSwComponentType.Ports)
                {
                    // Ports whose interface is not a client/server interface give null here and
                    // are skipped.
                    IClientServerInterface clientServerPortInterface = port.GetInterface() as IClientServerInterface;
                    if (clientServerPortInterface != null && !allPortInterfaces.Contains(clientServerPortInterface))
                    {
                        allPortInterfaces.Add(clientServerPortInterface);
                        foreach (var applicationError in clientServerPortInterface.PossibleErrors)
                        {
                            IApplicationError existedApplicationError;
                            // The key is built again for the Add below and yields the same string.
                            if (!existedApplicationErrorMap.TryGetValue(createName(clientServerPortInterface, applicationError), out existedApplicationError))
                            {
                                //It is still not exist, then remember the all checked application error.
                                existedApplicationErrorMap.Add(createName(clientServerPortInterface, applicationError), applicationError);
                            }
                            else
                            {
                                // Equal codes produce nothing. Only the stored error is marked as
                                // reported, so with codes 1, 2 and 3 under "If.E", 1 against 2 is
                                // reported and 3 is then skipped because the stored error is
                                // already in the set.
                                if (existedApplicationError.ErrorCode.Value != applicationError.ErrorCode.Value
                                   && !applicationErrorHasDifferentValue.Contains(existedApplicationError) && !applicationErrorHasDifferentValue.Contains(applicationError))
                                {
                                    //If both of them do not exist at applicationErrorHasDifferentValue.
                                    //First of all we will cache the duplicate result.
                                    //And then avoid duplicate reporting, we will remember the already reported application error.
                                    childMessages.Add(SoftwareSystemsMessages.SwComponentTypeApplicationErrorScopeValidationMessage1(existedApplicationError.Owner, existedApplicationError, applicationError.Owner, applicationError
                                        , existedApplicationError.ErrorCode.Value.ToString(), applicationError.ErrorCode.Value.ToString()));
                                    // Marking the stored error blocks any further messages for
                                    // this key, since every later error is compared against it.
                                    applicationErrorHasDifferentValue.Add(existedApplicationError);
                                }
                            }
                        }
                    }
                }
                if (childMessages.Count > 0)
                {
                    // One parent message per component carries every conflict as a child.
                    RawMessage parentMessage = SoftwareSystemsMessages.SwComponentTypeApplicationErrorScopeValidationMessage(entity);
                    //Add all child message to the parent message.
                    foreach (var childMessage in childMessages)
                    {
                        parentMessage.AddChild(childMessage);
                    }
                    // The whole group is added as a single message tied to the component.
                    validationRuleResult.AddMessage(parentMessage, new ResultInfo(entity, this));
                }

                return validationRuleResult;


            }
            // Reached only when the entity is not a software component type.
            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }

        /// <summary>
        /// The identifier of the port defined interface, read from port interface.
        /// </summary>
        private string createName(IIdentifiable iface, IIdentifiable applicationError)
        {
            // An interface "If" and an error "E" give the key "If.E".
            return iface.ShortName.Value + "." + applicationError.ShortName.Value;
        }
    }
}
