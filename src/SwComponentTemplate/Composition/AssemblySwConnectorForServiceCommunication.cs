/*
 * Flags an assembly connector that joins two components over a service interface when neither
 * component is typed as a service component. Execute reads the provider and requester instance
 * references of the connector. It resolves each side's context component prototype and port
 * interface. It reports only when all four values are present. An entity that is not an
 * IAssemblySwConnector gives an empty result, not an exception.
 */
using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition
{
  [ValidationRuleMetaData(ValidationRuleClass.Normal)]
  public class AssemblySwConnectorForServiceCommunication : ValidationRuleNormalBase
  {
    public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
    {
      // The base class must store the type, attribute and index before the description is set.
      base.Initialize(type, ruleAttribute, iIndex);
      RuleDescription = Resources.RuleDescriptionAssemblySwConnectorForServiceCommunication;
    }

    public override ValidationRuleResult Execute(IBaseElement entity)
    {
      ValidationRuleResult valRes = new ValidationRuleResult();

      if (entity is IAssemblySwConnector conn)
      {
        // The null-conditional chains turn a missing instance reference or context reference into
        // null, and that null later skips the check instead of throwing.
        ISwComponentPrototype? cProv = conn.ProviderIref.Value?.ContextComponentRef.Value;
        ISwComponentPrototype? cReq = conn.RequesterIref.Value?.ContextComponentRef.Value;

        IPPortInCompositionInstanceRef? pRef = conn.ProviderIref.Value;
        IPortInterface? pIf = pRef == null ? null : pRef.TargetPPortRef.Value?.GetInterface();

        IRPortInCompositionInstanceRef? rRef = conn.RequesterIref.Value;
        IPortInterface? rIf = rRef == null ? null : rRef.TargetRPortRef.Value?.GetInterface();

        if (pIf != null && rIf != null && cProv != null && cReq != null)
        {
          // An IsService value that is unset or does not compute to true counts as not a service.
          // Example: a service interface on the provider side, a plain interface on the requester
          // side, and two ordinary component types make both conditions false, so the connector is
          // reported.
          if ((!(pIf.IsService.Value?.CalculatedValue() == true) &&
              !(rIf.IsService.Value?.CalculatedValue() == true)) ||
              (cProv.TypeTref.Value is IServiceSwComponentType ||
              cReq.TypeTref.Value is IServiceSwComponentType))
            return valRes;

          valRes.AddMessage(SoftwareSystemsMessages.AssemblySwConnectorForServiceCommunication(conn),
            new ResultInfo(conn, this));
        }
      }

      // Reached with an empty result for other entity types and for connectors with any unresolved
      // side.
      return valRes;
    }
  }
}
