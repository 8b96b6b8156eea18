/*
 * Checks software connectors: an ISwConnector whose basic property check fails with message code
 * 1770 is reported with a quickfix, while a passing connector or any other failure gives an empty
 * result. The quickfix treats the connector as an IDelegationSwConnector. When its inner reference
 * is an R-port instance reference pointing at a PR port, the quickfix replaces it with a P-port
 * instance reference to the same component and port. Any other entity type raises an internal
 * error exception.
 */
using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition;


/// <summary>
/// Implementation of rule 'PrPortDelegationSwConnectorIntegrity'.
/// </summary>
public class PrPortDelegationSwConnectorIntegrity : ValidationRuleNormalBase
{
  /// <inheritdoc />
  public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
  {
    base.Initialize(type, ruleAttribute, iIndex);
    RuleDescription = Resources.PrPortDelegationSwConnectorIntegrityRuleDescription;
  }

  /// <inheritdoc />
  public override ValidationRuleResult Execute(IBaseElement entity)
    {
        ValidationRuleResult ruleResult = new();

        if (entity is ISwConnector connector)
        {
            // The check result converts to true when the connector passes, so a valid connector
            // returns the still empty result.
            ElementCheckResult result = connector.CheckThisBasicProperties();
            if (result)
                return ruleResult;

            // Only this one message code is reported; a failed check with any other code leaves
            // the result empty.
            if (result.Message.MessageCode == 1770)
            {
                // The solution's lambda captures the connector, so FixConnector runs only when the
                // quickfix is applied, not during validation.
                ruleResult.AddMessage(SoftwareSystemsMessages.InvalidSwConnectorMessage2(connector), new ResultInfo(connector, this, CreateQuickfixForStructureProblem((IDelegationSwConnector)connector)));
            }
        }
        else
            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);

        return ruleResult;
    }


    /// <summary>
    /// Creates the <see cref="Solution"/> with a fix for the structure problem.
    /// </summary>
    /// <param name="connector">Affected <see cref="IDelegationSwConnector"/>.</param>
    /// <returns>Created <see cref="Solution"/> to fix the problem.</returns>
    private Solution CreateQuickfixForStructureProblem(IDelegationSwConnector connector) => new(Resources.BasicSwConnectorIntegritySolution, () => FixConnector(connector));

    /// <summary>
    /// Fixes the <paramref name="connector"/>.
    /// </summary>
    /// <param name="connector">The faulty <see cref="IDelegationSwConnector"/>.</param>
    private static void FixConnector(IDelegationSwConnector connector)
    {
        // Returns without change unless the inner reference exists, is an R-port instance
        // reference and targets a PR port.
        if (connector.InnerPortIref.Value == null || !(connector.InnerPortIref.Value is IRPortInCompositionInstanceRef) || !(connector.InnerPortIref.Value.GetPortPrototype() is IPRPortPrototype))
            return;

        // Component and port are read from the current reference before a new reference is set on
        // InnerPortIref.
        ISwComponentPrototype component = connector.InnerPortIref.Value.GetComponentPrototype();
        IPortPrototype port = connector.InnerPortIref.Value.GetPortPrototype();

        // The new reference starts empty and is filled with the saved component and port in the
        // two lines below.
        IPPortInCompositionInstanceRef iref = connector.InnerPortIref.SetNewPPortInCompositionInstanceRef(false);
        iref.ContextComponentRef.Set(component);
        iref.TargetPPortRef.Set((ITargetPPortRef)port);
    }
}
