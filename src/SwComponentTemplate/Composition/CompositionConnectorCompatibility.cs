/*
 * Reports two kinds of connector problem that a composition gathers about itself: illegal
 * delegations and non-unique delegation merges. Execute throws an internal-error exception for any
 * entity that is not a composition type. The private overload has
 * GatherIllegalDelegationMergeElements fill two lists of port-and-element pairs and folds both
 * lists into a single parent message.
 */
using System;
using System.Collections.Generic;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.Core;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition
{
  [ValidationRuleMetaData(ValidationRuleClass.Normal)]
  public class CompositionConnectorCompatibility : ValidationRuleNormalBase
  {
    public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
    {
      base.Initialize(type, ruleAttribute, iIndex);
      RuleDescription = Resources2.CompositionConnectorCompatibility;
    }

    public override ValidationRuleResult Execute(IBaseElement entity)
    {
      ValidationRuleResult valRes = new ValidationRuleResult();

      if (entity is ICompositionSwComponentType comp)
        Execute(comp, valRes);
      else
        throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
      return valRes;
    }

    private void Execute(ICompositionSwComponentType comp,
      ValidationRuleResult ruleResult)
    {
      // Each pair holds the port prototype and the element involved, and both lists are filled by
      // the single call below.
      IList<Tuple<IPortPrototype, IIdentifiable>> illegalDelegations = new List<Tuple<IPortPrototype, IIdentifiable>>();
      IList<Tuple<IPortPrototype, IIdentifiable>> nonuniqueMerging = new List<Tuple<IPortPrototype, IIdentifiable>>();
      comp.GatherIllegalDelegationMergeElements(illegalDelegations, nonuniqueMerging);

      // Whichever list first has entries creates the parent, so both kinds end up under one
      // message. Example: two illegal delegations and one non-unique merge give one parent with
      // three children, the delegations first.
      RawMessage? parent = null;
      if (illegalDelegations.Count > 0)
      {
        parent = SoftwareSystemsMessages.CompositionConnectorCompatibilityMessage(comp);
        foreach (Tuple<IPortPrototype, IIdentifiable> elem in illegalDelegations)
          parent.AddChild(SoftwareSystemsMessages.UnconnectedProvidedeDelegationElementMessage(elem.Item1, elem.Item2));
      }

      if (nonuniqueMerging.Count > 0)
      {
        if (parent == null)
          parent = SoftwareSystemsMessages.CompositionConnectorCompatibilityMessage(comp);
        foreach (Tuple<IPortPrototype, IIdentifiable> elem in nonuniqueMerging)
          parent.AddChild(SoftwareSystemsMessages.NonuniqueDelegationMergeMessage(elem.Item1, elem.Item2));
      }

      // When both lists are empty, the parent stays null and the rule result gets no message.
      if (parent != null)
        ruleResult.AddMessage(parent, new ResultInfo(comp, this));
    }
  }
}
