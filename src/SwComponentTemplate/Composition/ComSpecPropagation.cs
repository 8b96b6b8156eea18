/*
 * Checks whether com specs set on the ports of a composition reach the ports of atomic components
 * connected inside it, and offers a solution that applies replacements for the missing ones.
 * Execute builds an instance view of the composition. CheckComSpecPropagation walks each port's
 * interface elements and their inside connections. For every atomic-component element that has the
 * matching port direction but no com spec of its own, it adds a child message and a replacement
 * record. The root message is reported only if it received children, and its solution runs the
 * collected replacements inside a delayed-target-resolve scope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties.Resources2;
using torneTec.SystemDesk.SystemAnalysis.ComSpecPropagation;
using torneTec.SystemDesk.SystemAnalysis.InstanceStructure;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition;

[ValidationRuleMetaData(ValidationRuleClass.Normal)]
public class ComSpecPropagation : ValidationRuleNormalBase
{
  public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
  {
    base.Initialize(type, ruleAttribute, iIndex);
    RuleDescription = RuleComSpecPropagation;
  }

  public override ValidationRuleResult Execute(IBaseElement entity)
  {
    // Any entity other than a composition type is an internal error, not a validation finding.
    ICompositionSwComponentType? composition = entity as ICompositionSwComponentType;
    if (composition == null)
      throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);

    RawMessage rootMessage = SoftwareSystemsMessages.ComSpecPropagationMessage(composition);
    IList<ReplacementData> replacements = CheckComSpecPropagation(composition, rootMessage);

    ValidationRuleResult ruleResult = new ValidationRuleResult();
    // Children are added only by ReportMissingComSpec, so an empty child list means nothing is
    // missing and the result stays empty.
    if (rootMessage.ChildMessages.Any())
    {
      // The lambda captures the project and the replacement list computed in this run; it runs
      // only when the solution is applied.
      Solution solution = new Solution(ComSpecPropagationSolution, () => ApplySolution(composition.GetProject(), replacements))
      {
        CanApplyToAllOccurrences = false
      };
      ruleResult.AddMessage(rootMessage, new ResultInfo(composition, this, solution));
    }
    return ruleResult;
  }

  private IList<ReplacementData> CheckComSpecPropagation(ICompositionSwComponentType composition,
    RawMessage rootMessage)
  {
    IList<ReplacementData> replacements = new List<ReplacementData>();

    // The instance view lets each outer port element be followed to the elements connected to it
    // inside the composition.
    ComponentInstance compositionInstance = new(composition);
    foreach (PortInstance portInstance in compositionInstance.Ports.Values)
    {
      if (portInstance.Interface == null)
        continue;

      // A port with no com spec in either direction has nothing to propagate.
      if (!portInstance.PPortComSpecs.Any() && !portInstance.RPortComSpecs.Any())
        continue;

      foreach (InterfaceElementInstance elem in portInstance.Interface.Elements.Values)
      {
        IPPortComSpec? pPortComSpec = elem.PPortComSpec;
        IRPortComSpec? rPortComSpec = elem.RPortComSpec;
        // An element is skipped only when it carries neither a provided nor a required com spec.
        if ((pPortComSpec == null) && (rPortComSpec == null))
          continue;

        foreach (InterfaceElementInstance connectedElem in elem.InsideConnectedElements)
        {
          // Connected elements whose component has no atomic type are skipped, so only atomic
          // components are checked.
          if (connectedElem.Interface.Port.Component.AtomicType == null)
            continue;

          // The local function captures elem and connectedElem, so each call records exactly one
          // message and one matching replacement for this pair.
          void ReportMissingComSpec(IPortComSpec portComSpec)
          {
            rootMessage.AddChild(SoftwareSystemsMessages.ComSpecPropagationSubMessage(
              elem.Interface.Port.Prototype, elem.Element,
              portComSpec,
              connectedElem.Interface.Port.Component.ToPathString(compositionInstance),
              connectedElem.Interface.Port.Prototype, connectedElem.Element));

            replacements.Add(CreateReplacement(portComSpec, connectedElem));
          }

          // A provided com spec counts as missing only if the inner port has a provided prototype
          // and no provided com spec of its own. The required case below mirrors this. Example: an
          // outer element with both com specs, connected to an inner port that has only a required
          // prototype and no required com spec, yields one message and one replacement.
          if ((pPortComSpec != null) && (connectedElem.Interface.Port.AbstractPPrototype != null) && connectedElem.PPortComSpec == null)
            ReportMissingComSpec(pPortComSpec);

          if ((rPortComSpec != null) && (connectedElem.Interface.Port.AbstractRPrototype != null) && connectedElem.RPortComSpec == null)
            ReportMissingComSpec(rPortComSpec);
        }
      }
    }

    return replacements;
  }

  /// <summary>
  /// Pairs the source com spec with a single target made of the inner port prototype and its
  /// interface element.
  /// </summary>
  private ReplacementData CreateReplacement(IPortComSpec comSpec, InterfaceElementInstance target)
  {
    return new ReplacementData(comSpec)
    {
      Targets = { new KeyValuePair<IPortPrototype, IReferrable>(target.Interface.Port.Prototype, target.Element) }
    };
  }

  internal static void ApplySolution(IProject project, IEnumerable<ReplacementData> replacements)
  {
    // The using block ends the delayed-resolve scope even if a Replace call throws.
    using (project.DelayTargetResolve())
    {
      foreach (ReplacementData replacement in replacements)
        replacement.Replace();
    }
  }
}
