/*
 * Checks assembly connectors that join two PR ports and whose provider side uses a sender-receiver
 * interface. For each provider data element that has a matching receiver element, the init value
 * of the provider's nonqueued sender com spec is compared with that of the requester's nonqueued
 * receiver com spec. The first difference adds one message and ends the check. That message names
 * the context ECU configuration when its flat view owns the connector and both ports' original
 * parameters resolve; otherwise it names the connector's owner. Entities that are not assembly
 * connectors raise an internal error exception.
 */
using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition;


/// <summary>
/// Implementation of rule 'PrPortInitvalueConsistency'.
/// </summary>
public class PrPortInitvalueConsistency : ValidationRuleNormalBase
{
  /// <inheritdoc />
  public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
  {
    base.Initialize(type, ruleAttribute, iIndex);
    RuleDescription = Resources.PrPortInitvalueConsistency;
  }

  /// <inheritdoc />
  public override ValidationRuleResult Execute(IBaseElement entity)
  {
    ValidationRuleResult ruleResult = new();

    IAssemblySwConnector? assembly = entity as IAssemblySwConnector;
    if (assembly != null)
      Execute(assembly, ruleResult);
    else
      throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);

    return ruleResult;
  }

  private void Execute(IAssemblySwConnector assembly, ValidationRuleResult ruleResult)
  {
    // Without both instance references there is no pair of ports to compare, so the result stays
    // empty.
    if (assembly.ProviderIref.Value == null || assembly.RequesterIref.Value == null)
      return;

    // Both ends must be PR ports; if either target is not one, the method returns before any
    // comparison.
    IPRPortPrototype? provider = assembly.ProviderIref.Value.TargetPPortRef.Value as IPRPortPrototype;
    IPRPortPrototype? requester;
    if (provider != null)
    {
      requester = assembly.RequesterIref.Value.TargetRPortRef.Value as IPRPortPrototype;
      if (requester == null)
        return;
    }
    else
      return;

    // A provider interface that is not sender-receiver adds no message.
    if (provider.ProvidedRequiredInterfaceTref.Value is not ISenderReceiverInterface senderReceiver)
      return;

    foreach (IVariableDataPrototype variableDataPrototype in senderReceiver.DataElements)
    {
      // Provider elements with no matching receiver element are skipped rather than reported.
      IVariableDataPrototype? receiverDataElement = assembly.GetMatchingReceiverDataPrototype(variableDataPrototype) as IVariableDataPrototype;
      if (receiverDataElement == null)
        continue;

      var senderComSpec = provider.GetNonqueuedSenderComSpec(variableDataPrototype);

      var receiverComSpec = requester.GetNonqueuedReceiverComSpec(receiverDataElement);

      // A missing com spec or init value on either side counts as consistent; a message needs two
      // present values that ValueEquals finds different.
      if (senderComSpec != null && receiverComSpec != null && senderComSpec.InitValue.Value != null && receiverComSpec.InitValue.Value != null && !senderComSpec.InitValue.Value.ValueEquals(receiverComSpec.InitValue.Value))
      {
        IEcuConfiguration? ecuConfigurationType = ValidationManager.ContextEcuConfiguration;
        // The ECU-level message applies only when the connector belongs to the flat view of the
        // context ECU configuration.
        if (ecuConfigurationType != null && ecuConfigurationType.GetEcuFlatViewType() == assembly.Owner)
        {
          InstanceRefTuple? firstTuple = ecuConfigurationType.GetOriginalPortMsgParams(assembly.GetLeftComponentPrototype(), assembly.GetLeftPortPrototype());
          InstanceRefTuple? secondTuple = ecuConfigurationType.GetOriginalPortMsgParams(assembly.GetRightComponentPrototype(), assembly.GetRightPortPrototype());
          // If either original port tuple is missing, control falls through to the connector-level
          // message below.
          if (firstTuple != null && secondTuple != null)
          {
            ruleResult.AddMessage(SoftwareSystemsMessages.PrPortInitvalueConsistencyMessage2(ecuConfigurationType, assembly, firstTuple.Item1, firstTuple.Item2, firstTuple.Item3, secondTuple.Item1, secondTuple.Item2, secondTuple.Item3), new ResultInfo(ecuConfigurationType, this));
            return;
          }
        }

        ruleResult.AddMessage(SoftwareSystemsMessages.PrPortInitvalueConsistencyMessage(assembly.Owner, assembly, assembly.GetLeftComponentPrototype(), assembly.GetLeftPortPrototype(), variableDataPrototype, assembly.GetRightComponentPrototype(), assembly.GetRightPortPrototype(), receiverDataElement), new ResultInfo(assembly, this));
        // Returning here means each connector reports at most its first inconsistent data element.
        return;
      }
    }
  }
}
