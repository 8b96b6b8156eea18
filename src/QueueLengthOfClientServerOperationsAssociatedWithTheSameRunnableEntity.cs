using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
  /// <summary>
  /// This class implements the software system validation rule.<br/>
  /// QueueLengthOfClientServerOperationsAssociatedWithTheSameRunnableEntity. <br/>
  /// If a RunnableEntity is triggered by more than one OperationInvoked event, the operations in question must have the same queue length
  /// for callers using this instance of the callee. If none of the callers has a queue length value, a value of 1 is valid.
  /// Reference ID: A0001068
  /// </summary>
  public class QueueLengthOfClientServerOperationsAssociatedWithTheSameRunnableEntity : ValidationRuleNormalBase
  {
    public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
    {
      base.Initialize(type, ruleAttribute, iIndex);

      RuleDescription = Properties.Resources.RuleDescRunnableOperationInvokedSameQueueLength;
    }

    public override ValidationRuleResult Execute(IBaseElement entity)
    {
      ValidationRuleResult res = new ValidationRuleResult();
      IRunnableEntity re = entity as IRunnableEntity;
      if (re != null)
      {
        // The comparison only runs when the runnable has at least two triggering events of any
        // kind, since with one there is nothing to compare.
        if (re.GetTriggeringRteEvents().Count() >= 2)
        {
          ISwcInternalBehavior sib = re.Owner as ISwcInternalBehavior;
          ISwComponentType swc = sib?.Owner as ISwComponentType;
          // Runnables that are not owned by an internal behavior inside a component type are
          // skipped without a message.
          if (sib != null && swc != null)
          {
            // get all records with all triggering clientservers
            List<IClientServerOperation> css = re.GetOperationsFromTriggeredOperationInvokedEvents();
            List<IAbstractProvidedPortPrototype> providedPorts = swc.Ports.OfType<IAbstractProvidedPortPrototype>().ToList();

            List<IServerComSpec> scsList = new List<IServerComSpec>();
            // Ports without provided com specs cannot contribute anything.
            foreach (var port in providedPorts.Where(t => t.ProvidedComSpecs.Count > 0))
            {
              // Each port adds at most one spec per operation, and operations with no matching
              // spec on that port add nothing.
              scsList.AddRange(css.Select(t => GetServerComSpecForOperation(port, t)).Where(t => t != null));
            }
            // The first spec that has a queue length becomes the reference value.
            IServerComSpec scsOne = scsList.FirstOrDefault(t => t.QueueLength.Value != null);

            // With no queue length set anywhere the reference is 0, but the check below compares
            // only set values, so that case passes. Example: lengths 2, unset and 3 give reference
            // 2, and the 3 is reported.
            uint queueLength = scsOne?.QueueLength.Value != null ? (uint)scsOne.QueueLength.Value : 0;
            if (scsList.Any(t => t.QueueLength.Value != null && t.QueueLength.Value != queueLength))
            {
              RawMessage rawMessage = SoftwareSystemsMessages.RunnableOperationInvokedSameQueueLengthMessage(re, ((IBaseElement)re).Owner.Owner);
              // Every spec with a set length is listed, including those equal to the reference, so
              // the user sees all values. The ?? 0 never applies because unset values are filtered
              // out first, and an owner that is not a port throws InvalidCastException.
              foreach (KeyValuePair<IPortPrototype, uint> serverCommunicationSpecification in scsList.Where(t => t.QueueLength.Value != null).Select(e => new KeyValuePair<IPortPrototype, uint>((IPortPrototype)e.Owner, e.QueueLength.Value ?? 0)))
              {
                // The invariant culture keeps the number independent of the user's locale.
                rawMessage.AddChild(SoftwareSystemsMessages.RunnableOperationInvokedSameQueueLengthMessage2(serverCommunicationSpecification.Key, serverCommunicationSpecification.Value.ToString(CultureInfo.InvariantCulture)));
              }
              res.AddMessage(rawMessage, new ResultInfo(re, this));
            }
          }
        }
        return res;
      }
      // Should never be thrown, because the validation is only executed with correct entity type
      throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
    }

    /// <summary>
    /// Returns null when the port has no server com spec for the operation; the operation is
    /// matched by reference.
    /// </summary>
    private static IServerComSpec GetServerComSpecForOperation(IAbstractProvidedPortPrototype port, IClientServerOperation interfaceElement)
    {
      return port.ProvidedComSpecs.OfType<IServerComSpec>().FirstOrDefault(i => i.OperationRef.Value == interfaceElement);
    }
  }
}
