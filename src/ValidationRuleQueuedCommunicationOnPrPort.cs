/*
 * Flags PR ports whose data interface has at least one queued element, and adds one child message
 * for each queued element. Execute throws an internal error for entities that are not port
 * prototypes. It ignores ports that are not PR ports and interfaces that are not data interfaces.
 * It then picks one of two reports. If an ECU configuration context is set and the port belongs to
 * the ECU flat-view component, it follows the delegation connector to the inner port and reports
 * against the ECU, using the original parameter tuples of both ports. If any step of that chain
 * yields null, it falls back to a plain report on the port itself.
 */
using System;
using System.Linq;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
  /// <summary>
  /// Defines the <see cref="ValidationRuleQueuedCommunicationOnPrPort" />.
  /// </summary>
  public class ValidationRuleQueuedCommunicationOnPrPort : ValidationRuleNormalBase
  {
    #region Protected Methods

    /// <summary>
    /// Initializes the ruleAttribute.
    /// </summary>
    /// <param name="type">The type<see cref="Type"/>.</param>
    /// <param name="ruleAttribute">The ruleAttribute<see cref="IValidationRuleAttribute"/>.</param>
    /// <param name="iIndex">The iIndex<see cref="int"/>.</param>
    public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
    {
      base.Initialize(type, ruleAttribute, iIndex);
      RuleDescription = Properties.Resources.RuleDescriptionQueuedCommunicationOnPrPort;
    }

    #endregion Protected Methods

    #region Public Methods

    /// <summary>
    /// Executes the entity.
    /// </summary>
    /// <param name="entity">The entity<see cref="IBaseElement"/>.</param>
    /// <returns>The <see cref="ValidationRuleResult"/>.</returns>
    public override ValidationRuleResult Execute(IBaseElement entity)
    {
      // A wrong entity type is treated as an internal error, not as a validation finding.
      IPortPrototype iPortPrototype = entity as IPortPrototype;
      if (iPortPrototype == null)
      {
        throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
      }

      ValidationRuleResult ruleResult = new ValidationRuleResult();

      // Ports that are not PR ports, and ports whose interface is not a data interface, pass with
      // an empty result.
      if (!(iPortPrototype is IPRPortPrototype) || !(iPortPrototype.GetInterface() is IDataInterface))
      {
        return ruleResult;
      }

      IDataInterface iDataInterface = ((IDataInterface)iPortPrototype.GetInterface());

      // One queued element is enough to produce a finding. An interface with no elements, or with
      // none queued, returns an empty result.
      if (iDataInterface.GetDataInterfaceElements().Any(item => item.GetSwImplPolicy() == SwImplPolicyEnum.queued))
      {
        // Without an ECU configuration context the ECU-level report is skipped and the generic
        // message below is used.
        var ecu = this.ValidationManager.ContextEcuConfiguration;
        if (ecu != null)
        {
          var rootSWComponent = ecu.GetEcuFlatViewType();
          // Only ports owned directly by the ECU flat-view component can get the ECU-level report;
          // ports on other components go to the generic message.
          if (rootSWComponent == iPortPrototype.Owner)
          {
            var originalDelegationPortMsgParams = ecu.GetOriginalDelegationPortMsgParams(iPortPrototype);
            if (originalDelegationPortMsgParams != null)
            {
              // Takes the first delegation connector whose left end is this port and which passes
              // its basic property check. Its right end gives the inner component prototype and
              // port.
              var delegationConnecor = rootSWComponent.Connectors.OfType<IDelegationSwConnector>().
                FirstOrDefault(d => d.GetLeftPortPrototype() == iPortPrototype && d.CheckThisBasicProperties());
              if (delegationConnecor != null)
              {
                var iPortRight = delegationConnecor.GetRightPortPrototype();
                var iSwComponentPrototype = delegationConnecor.GetRightComponentPrototype();
                var originalPortMsgParams = ecu.GetOriginalPortMsgParams(iSwComponentPrototype, iPortRight);
                // Each failed step in this chain drops through to the generic message instead of
                // returning empty. The failed steps are: no original delegation parameters, no
                // matching connector, or no original inner-port parameters.
                if (originalPortMsgParams != null)
                {
                  // The message receives the three items of each tuple, first those for the
                  // delegation port and then those for the inner port.
                  var message = SoftwareSystemsMessages.QueuedCommunicationOnPrPortMessage2(ecu, rootSWComponent, iPortPrototype, originalDelegationPortMsgParams.Item1, originalDelegationPortMsgParams.Item2, originalDelegationPortMsgParams.Item3, originalPortMsgParams.Item1, originalPortMsgParams.Item2, originalPortMsgParams.Item3);

                  foreach (var dataElem in iDataInterface.GetDataInterfaceElements().Where(i => i.GetSwImplPolicy() == SwImplPolicyEnum.queued))
                  {
                    message.AddChild(SoftwareSystemsMessages.QueuedCommunicationOnPrPortMessage3(dataElem));
                  }

                  // The finding is attached to the ECU, and the early return keeps the generic
                  // message from being added as well.
                  ruleResult.AddMessage(message, new ResultInfo(ecu, this));
                  return ruleResult;
                }
              }
            }
          }
        }

        // Fallback report on the port itself, reached whenever the ECU-level chain did not
        // complete.
        var msg = SoftwareSystemsMessages.QueuedCommunicationOnPrPortMessage(entity);
        foreach (var dataElem in iDataInterface.GetDataInterfaceElements().Where(i => i.GetSwImplPolicy() == SwImplPolicyEnum.queued))
        {
          msg.AddChild(SoftwareSystemsMessages.QueuedCommunicationOnPrPortMessage3(dataElem));
        }

        ruleResult.AddMessage(msg, new ResultInfo(entity, this));
      }

      return ruleResult;
    }
    #endregion Public Methods
  }
}
