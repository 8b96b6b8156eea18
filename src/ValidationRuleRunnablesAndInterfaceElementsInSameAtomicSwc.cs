/*
 * Checks that everything a runnable entity refers to belongs to the same atomic software component
 * as the runnable itself. Execute walks through the runnable's port-based variable accesses, its
 * local variable accesses, its parameter accesses and its wait points. For each referenced element
 * it compares the owner with the runnable's internal behavior or with the component type.
 * Port-based accesses also go to CheckCompositeDataPrototypeRef, which checks that the port's
 * interface kind fits the access and that the interface owns the targeted data prototype. All
 * problems are added to one ValidationRuleResult, so a single runnable can produce several
 * messages.
 */
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems {
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using torneTec.SystemDesk.DomainModel.AUTOSAR;
  using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
  using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
  using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
  using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
  using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
  using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
  using torneTec.SystemDesk.ValidationRulesBase;
  using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

  // <summary>
  // Validation rule: Checks if the runnables and the interface elements of an atomic software component are in the same
  // atomic software component
  // </summary>
  public class ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwc : ValidationRuleNormalBase {
    /// <summary>
    /// Runs the base initialization first and then sets the rule description from the resource
    /// table.
    /// </summary>
    public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex) {
      base.Initialize(type, ruleAttribute, iIndex);
      this.RuleDescription = Properties.Resources.RuleDescriptionValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwc;
    }

    /// <summary>
    /// Accepts only runnable entities; any other entity throws an internal error instead of
    /// producing a result. No check stops the run, so the returned result collects every message
    /// found.
    /// </summary>
    public override ValidationRuleResult Execute(IBaseElement entity) {
      var ruleResult = new ValidationRuleResult();
      var givenRunnableEntity = entity as IRunnableEntity;
      if (givenRunnableEntity != null) {
        // These are direct casts. The runnable must be owned by an internal behavior, and that
        // behavior by an atomic component type, or the cast throws. swcType is the expected owner
        // of ports, and swcInternalBehavior is the expected owner of local elements.
        var swcInternalBehavior = (ISwcInternalBehavior)givenRunnableEntity.Owner;
        var swcType = (IAtomicSwComponentType)swcInternalBehavior.Owner;

        // Check all variable accesses referring VariableDataPrototypes of
        //     (1) R-Ports
        //     (2) P-Ports
        var variableAccesses = new List<IVariableAccess>();
        // The five access kinds are merged into one list so that one loop applies the same port
        // checks to reads, writes, receive points and send points.
        variableAccesses.AddRange(givenRunnableEntity.DataReadAccesss);
        variableAccesses.AddRange(givenRunnableEntity.DataWriteAccesss);
        variableAccesses.AddRange(givenRunnableEntity.DataReceivePointByArguments);
        variableAccesses.AddRange(givenRunnableEntity.DataReceivePointByValues);
        variableAccesses.AddRange(givenRunnableEntity.DataSendPoints);
        // Accesses without an accessed variable are skipped with no message. If the instance
        // reference inside is missing, nothing is reported either.
        foreach (var variableAccess in variableAccesses.Where(variableAccess => variableAccess.AccessedVariable.Value != null)) {
          var arVariableInAtomicSwcTypeInstanceRef = variableAccess.AccessedVariable.Value;
          if (arVariableInAtomicSwcTypeInstanceRef.AutosarVariableIref.Value != null) {
            var variableInAtomicSwcTypeInstanceRef = arVariableInAtomicSwcTypeInstanceRef.AutosarVariableIref.Value;
            if (variableInAtomicSwcTypeInstanceRef.PortPrototypeRef.Value != null) {
              var portPrototype = variableInAtomicSwcTypeInstanceRef.PortPrototypeRef.Value;
              // A port owned by another component gives message 1, but checking goes on, so the
              // interface and target are still examined.
              if (portPrototype.Owner != swcType) {
                ruleResult.AddMessage(Messages.SoftwareSystemsMessages.ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage1(entity, "PortPrototype", portPrototype, swcType, portPrototype.Owner, "VariableAccess", variableAccess), new ResultInfo(entity, this));
              }

              this.CheckCompositeDataPrototypeRef(entity, variableInAtomicSwcTypeInstanceRef, "AutosarVariableRef", variableAccess, "VariableAccess", portPrototype, variableInAtomicSwcTypeInstanceRef.TargetDataPrototypeRef.Value, ruleResult);
            }
            else {
              // The instance reference exists but names no port.
              ruleResult.AddMessage(Messages.SoftwareSystemsMessages.ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage16(entity, variableAccess), new ResultInfo(entity, this));
            }
          }
        }

        // Check all variable accesses referring VariableDataPrototypes of
        //     (1) explicit inter-runnable variable(s) aka _VarImplicit_ aka _RunnableEntityArgument_
        //     (2) inter-runnable variable(s) in general aka _VarGroup_ aka _ImplicitReadAccess_/_ImplicitWriteAccess_
        //     (3) implicit inter-runnable variable(s) aka _VarImplicitArray_
        variableAccesses.Clear();
        // The list is cleared and reused for the local variable accesses, so the port accesses
        // above are not checked twice.
        variableAccesses.AddRange(givenRunnableEntity.ReadLocalVariables);
        variableAccesses.AddRange(givenRunnableEntity.WrittenLocalVariables);
        foreach (var variableAccess in variableAccesses.Where(variableAccess => variableAccess.AccessedVariable.Value != null)) {
          var arVariableInAtomicSwcTypeInstanceRef = variableAccess.AccessedVariable.Value;
          // A local access must point at a local variable and nothing else. If it has no local
          // reference, or also carries a port instance reference or an implementation datatype
          // reference, message 18 is reported and the ownership checks are skipped.
          if ((arVariableInAtomicSwcTypeInstanceRef.LocalVariableRef.Value != null) && (arVariableInAtomicSwcTypeInstanceRef.AutosarVariableIref.Value == null) && (arVariableInAtomicSwcTypeInstanceRef.AutosarVariableInImplDatatype.Value == null)) {
            var variableDataPrototype = arVariableInAtomicSwcTypeInstanceRef.LocalVariableRef.Value;
            var variableDataPrototypeOwner = variableDataPrototype.Owner;
            if (variableDataPrototypeOwner != swcInternalBehavior) {
              ruleResult.AddMessage(Messages.SoftwareSystemsMessages.ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage1(entity, "VariableDataPrototype", variableDataPrototype, swcInternalBehavior, variableDataPrototypeOwner, "VariableAccess", variableAccess), new ResultInfo(entity, this));
            }
            else if (!swcInternalBehavior.ExplicitInterRunnableVariables.Contains(variableDataPrototype) && !swcInternalBehavior.ImplicitInterRunnableVariables.Contains(variableDataPrototype)) {
              // The variable is owned by this behavior but appears in neither its explicit nor its
              // implicit inter-runnable variables.
              ruleResult.AddMessage(Messages.SoftwareSystemsMessages.ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage17(entity, variableAccess, variableDataPrototype), new ResultInfo(entity, this));
            }
          }
          else {
            ruleResult.AddMessage(Messages.SoftwareSystemsMessages.ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage18(entity, variableAccess), new ResultInfo(entity, this));
          }
        }

        // Check all parameter accesses referring ParameterDataPrototypes of R-Ports
        foreach (var parameterAccess in givenRunnableEntity.ParameterAccesss) {
          // Parameter accesses without an accessed parameter are skipped with no message.
          if (parameterAccess.AccessedParameter.Value != null) {
            var arParameterRef = parameterAccess.AccessedParameter.Value;
            if (arParameterRef.AutosarParameterIref.Value != null) {
              var arParameterInAtomicSwcTypeInstanceRef = arParameterRef.AutosarParameterIref.Value;
              if (arParameterInAtomicSwcTypeInstanceRef.PortPrototypeRef.Value != null) {
                var portPrototype = arParameterInAtomicSwcTypeInstanceRef.PortPrototypeRef.Value;
                // As with variable accesses, a foreign port gives message 1 and the interface
                // checks still run.
                if (portPrototype.Owner != swcType) {
                  ruleResult.AddMessage(Messages.SoftwareSystemsMessages.ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage1(entity, "PortPrototype", portPrototype, swcType, portPrototype.Owner, "ParameterAccess", parameterAccess), new ResultInfo(entity, this));
                }

                this.CheckCompositeDataPrototypeRef(entity, arParameterInAtomicSwcTypeInstanceRef, "AutosarParameterRef", parameterAccess, "ParameterAccess", portPrototype, arParameterInAtomicSwcTypeInstanceRef.TargetDataPrototypeRef.Value, ruleResult);
              }
              else {
                // The parameter instance reference exists but names no port.
                ruleResult.AddMessage(Messages.SoftwareSystemsMessages.ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage19(entity, parameterAccess), new ResultInfo(entity, this));
              }
            }

            // This is not an else branch, so a reference that carries both a port instance
            // reference and a local reference is checked on both paths and can report from each.
            if (arParameterRef.LocalParameterRef.Value != null) {
              var arParameterLocal = arParameterRef.LocalParameterRef.Value;
              // A local parameter must be owned by this behavior, or message 1 is reported. It
              // must also be one of the behavior's per-instance parameters, shared parameters or
              // constant memories, or message 20 is reported.
              if (arParameterLocal.Owner != swcInternalBehavior) {
                ruleResult.AddMessage(Messages.SoftwareSystemsMessages.ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage1(entity, "LocalParameterRef", arParameterLocal, swcInternalBehavior, arParameterLocal.Owner, "ParameterAccess", parameterAccess), new ResultInfo(entity, this));
              }
              else if (!swcInternalBehavior.PerInstanceParameters.Contains(arParameterLocal)
                && !swcInternalBehavior.SharedParameters.Contains(arParameterLocal)
                && !swcInternalBehavior.ConstantMemorys.Contains(arParameterLocal)) {
                ruleResult.AddMessage(Messages.SoftwareSystemsMessages.ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage20(entity, parameterAccess, arParameterLocal), new ResultInfo(entity, this));
              }
            }
          }
        }

        // Check all WaitPoints referring RTEEvents
        foreach (var waitPoint in givenRunnableEntity.WaitPoints) {
          // Wait points without a trigger are skipped. Only the trigger event's owner is checked,
          // against the internal behavior.
          if (waitPoint.TriggerRef.Value != null) {
            var rteEvent = waitPoint.TriggerRef.Value;
            var rteEventOwner = rteEvent.Owner;
            if (rteEventOwner != swcInternalBehavior) {
              ruleResult.AddMessage(Messages.SoftwareSystemsMessages.ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage1(entity, "RTEEvent", rteEvent, swcInternalBehavior, rteEvent.Owner, "WaitPoint", waitPoint), new ResultInfo(entity, this));
            }
          }
        }
      }
      else {
        throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
      }

      // The result is empty when no check failed.
      return ruleResult;
    }

    /// <summary>
    /// Checks the interface side of a port-based access. The port must have an interface, the
    /// interface kind must fit the access kind, and the targeted data prototype must be owned by
    /// that interface. Messages name the access through referenceType and element.
    /// </summary>
    internal void CheckCompositeDataPrototypeRef(IBaseElement entity, IBaseElement reference, string referenceType, IBaseElement element, string elementType, IPortPrototype portPrototype, IReferrable targetDataPrototype, ValidationRuleResult ruleResult) {
      if (portPrototype == null) {
        // Execute only calls this with a port it has already checked for null.
        throw new ArgumentNullException("portPrototype");
      }

      var portInterface = portPrototype.GetInterface();
      if (portInterface == null) {
        // Without an interface there is nothing to compare the target with, so the check ends
        // here.
        ruleResult.AddMessage(Messages.SoftwareSystemsMessages.ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage10(entity, referenceType, element), new ResultInfo(entity, this));
        return;
      }

      // Variable accesses need a sender-receiver or NV data interface. A mismatch ends the check
      // with message 10, the same message used for a missing interface.
      if (element is (IVariableAccess)) {
        if (!(portInterface is (ISenderReceiverInterface))
          && !(portInterface is (INvDataInterface))) {
          ruleResult.AddMessage(Messages.SoftwareSystemsMessages.ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage10(entity, referenceType, element), new ResultInfo(entity, this));
          return;
        }
      }
      else if (element is (IParameterAccess)) {
        // Parameter accesses need a parameter interface, but unlike the variable case there is no
        // return, so the target checks still run. For example, a parameter access through a port
        // typed by a sender-receiver interface reports message 21. If its target is missing,
        // message 11 follows. If the target is owned by that sender-receiver interface, nothing
        // else is reported.
        if (!(portInterface is (IParameterInterface))) {
          ruleResult.AddMessage(Messages.SoftwareSystemsMessages.ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage21(entity, referenceType, element), new ResultInfo(entity, this));
        }
      }

      if (targetDataPrototype == null) {
        // A missing target leaves no owner to compare, so the check ends with message 11.
        ruleResult.AddMessage(Messages.SoftwareSystemsMessages.ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage11(entity, referenceType, element), new ResultInfo(entity, this));
        return;
      }

      // The target must be declared directly in the port's interface. Any other owner, such as a
      // different interface, gives message 12.
      if (targetDataPrototype.Owner != portInterface) {
        ruleResult.AddMessage(Messages.SoftwareSystemsMessages.ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage12(entity, referenceType, element), new ResultInfo(entity, this));
      }
    }
  }
}
