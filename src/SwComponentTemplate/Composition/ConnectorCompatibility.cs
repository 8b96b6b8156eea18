/*
 * Validates a single SW connector by having it append compatibility problems to a fresh list, then
 * gathering any problems as children of one summary message whose severity is the largest child
 * severity. When validation runs with a context ECU configuration and the connector is owned by
 * that ECU's flat view type, the summary is rebuilt with instance references from the ECU
 * configuration and attached to the configuration instead of the connector. The public Execute
 * accepts only ISwConnector entities and forwards to the private overload, which fills the result
 * object that Execute returns.
 */
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using Resources = torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties.Resources2;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition
{
    /// <summary>
    /// Validation rule to check SW connector compatibility.
    /// </summary>
    public class ConnectorCompatibility : ValidationRuleNormalBase
    {
        #region Public methods
        /// <inheritdoc />
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            base.RuleDescription = Resources.ConnectorCompatibility;
        }
        #endregion

        #region IValidationRule members
        /// <inheritdoc />
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ISwConnector connector;

            // A new result object is made per call, and it stays empty when the connector reports
            // no problems.
            ValidationRuleResult result = new ValidationRuleResult();

            connector = entity as ISwConnector;
            if (connector != null)
            {
                this.Execute(connector, result);
            }
            else
            {
                //should never happen:
                System.Diagnostics.Debug.Fail("Unexpected entity type!");
                // Any entity that is not an ISwConnector ends here, so calling the rule on another
                // element type fails with an exception instead of returning an empty result.
                throw new ValidationRulesInternalErrorException(DomainRules.SoftwareSystems.Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            return result;
        }
        #endregion

        #region Private methods
        private void Execute(ISwConnector connector, ValidationRuleResult ruleResult)
        {
            IList<RawMessage> subMessages = new List<RawMessage>();
            // The connector appends its own findings to this empty list, and an empty list after
            // the call means nothing is reported.
            connector.CheckCompatibility(subMessages);

            if (subMessages != null && subMessages.Count > 0)
            {
                // This default message and the connector as the target are kept unless the flat
                // view branch below finds instance references for both connector ends.
                RawMessage message = SoftwareSystemsMessages.ConnectorCompatibilityMessage(connector);

                IBaseElement elementForResult = connector;

                // Only the flat view case changes the message; without a context ECU
                // configuration, or for connectors owned by any other composition, the default
                // stays.
                IEcuConfiguration contextEcuConfiguration = base.ValidationManager.ContextEcuConfiguration;

                if (contextEcuConfiguration is not null &&
                    contextEcuConfiguration.GetEcuFlatViewType() == connector.Owner)
                {
                    //show the FLatViewID in the connector rtade error message
                    if (connector is IAssemblySwConnector)
                    {
                        // An assembly connector joins two inner component prototypes, so each end
                        // is resolved through its own component and port prototype.
                        var swComponentPrototype0 = connector.GetLeftComponentPrototype();
                        var swComponentPrototype1 = connector.GetRightComponentPrototype();

                        var portPrototype0 = connector.GetLeftPortPrototype();
                        var portPrototype1 = connector.GetRightPortPrototype();

                        InstanceRefTuple flatViewIDs0 = contextEcuConfiguration.GetOriginalPortMsgParams(
                            swComponentPrototype0, portPrototype0);
                        InstanceRefTuple flatViewIDs1 = contextEcuConfiguration.GetOriginalPortMsgParams(
                            swComponentPrototype1, portPrototype1);

                        // Both ends need instance references; if either lookup returns null, this
                        // branch changes nothing and the default message on the connector is used.
                        if (flatViewIDs0 is not null && flatViewIDs1 is not null)
                        {
                            //create the message using the FlatInstanceDescriptor
                            message = SoftwareSystemsMessages.ConnectorCompatibilityMessage2(contextEcuConfiguration, connector, swComponentPrototype0,
                                portPrototype0,
                                swComponentPrototype1,
                                portPrototype1, flatViewIDs0.Item1, flatViewIDs0.Item2, flatViewIDs0.Item3, 
                                flatViewIDs1.Item1, flatViewIDs1.Item2, flatViewIDs1.Item3);

                            //make sure to report the result on the ECU mapping and NOT the component inside the ECU flat view
                            elementForResult = contextEcuConfiguration;
                        }
                    }
                    else if (connector is IDelegationSwConnector)
                    {
                        // For a delegation connector the left end is a port of the flat view
                        // composition itself, so the flat view type stands in for the left
                        // component and its port is resolved with the delegation lookup.
                        var compositionSwComponentType0 = contextEcuConfiguration.GetEcuFlatViewType();
                        var swComponentPrototype1 = connector.GetRightComponentPrototype();

                        var portPrototype0 = connector.GetLeftPortPrototype();
                        var portPrototype1 = connector.GetRightPortPrototype();

                        InstanceRefTuple flatViewIDs0 =
                            contextEcuConfiguration.GetOriginalDelegationPortMsgParams(
                                portPrototype0);

                        InstanceRefTuple flatViewIDs1 =
                            contextEcuConfiguration.GetOriginalPortMsgParams(swComponentPrototype1,
                                portPrototype1);

                        // As in the assembly case, a null lookup on either end keeps the default
                        // message and target.
                        if (flatViewIDs0 is not null && flatViewIDs1 is not null)
                        {
                            //create the message using the FlatInstanceDescriptor
                            message = SoftwareSystemsMessages.ConnectorCompatibilityMessage2(contextEcuConfiguration, connector, compositionSwComponentType0,
                                portPrototype0,
                                swComponentPrototype1,
                                portPrototype1, flatViewIDs0.Item1, flatViewIDs0.Item2, flatViewIDs0.Item3, 
                                flatViewIDs1.Item1, flatViewIDs1.Item2, flatViewIDs1.Item3);

                            //make sure to report the result on the ECU mapping and NOT the component inside the ECU flat view
                            elementForResult = contextEcuConfiguration;
                        }
                    }
                }
                // Subproblems are attached in the order the connector added them to the list.
                foreach (RawMessage childMessage in subMessages)
                {
                    message.AddChild(childMessage);
                }

                // The summary takes the largest Severity value among its children, so it is never
                // ranked below its worst child.
                message.Severity = message.ChildMessages.Select(x => x.Severity).Max();

                // The result is attached to the connector, or to the ECU configuration when the
                // flat view message was built.
                ruleResult.AddMessage(message, new ResultInfo(elementForResult, this));
            }
        }
        #endregion
    }
}
