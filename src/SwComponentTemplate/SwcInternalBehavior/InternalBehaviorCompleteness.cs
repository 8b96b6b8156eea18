/*
 * Validates that elements of a software component's internal behavior, plus BSW mode switch
 * events, have their required values and references filled in. Execute tests the entity's runtime
 * type against a fixed chain of interfaces, and the first match wins. That branch checks the
 * type's properties, reports each empty one through AddIncompleteMessage, and returns the shared
 * result. Many messages carry a Solution whose action either deletes the element or writes a
 * default value; the action runs only if it is invoked later. PortAPIOption elements can also get
 * a wrong-owner message, and an entity of no listed type ends in an exception.
 */
using System;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswOverview;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.TriggerDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior;

/// <summary>
/// Check for internal behavior completeness
/// </summary>
public class InternalBehaviorCompleteness : ValidationRuleNormalBase
{
    /// <summary>
    /// See documentation of <see cref="ValidationRuleNormalBase.Initialize"/>.
    /// </summary>
    public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
    {
        // Runs the base initialization with the given type, attribute and index first, then sets
        // the rule description from this rule's resource text.
        base.Initialize(type, ruleAttribute, iIndex);
        RuleDescription = Resources.RuleDescriptionSwcInternalBehaviorCompleteness;
    }

    /// <summary>
    /// See documentation of <see cref="ValidationRuleNormalBase.Execute"/>.
    /// </summary>
    public override ValidationRuleResult Execute(IBaseElement entity)
    {
        // One result collects every message for this entity. A branch can add several, for example
        // three for a runnable entity that lacks all three checked values, and an entity with
        // everything set returns it empty.
        ValidationRuleResult result = new ValidationRuleResult();

        // Variable access
        if (entity is IVariableAccess)
        {
            // The type tests run in a fixed order and each branch returns. An entity that
            // implements several of the tested interfaces is therefore checked only by the first
            // branch it matches.
            IVariableAccess variableAccess = entity as IVariableAccess;
            // Only accesses whose owner is a runnable entity are checked. An access with any other
            // owner passes even if it references no variable. The solution captures this access
            // and deletes it when invoked.
            if (((IBaseElement)variableAccess).Owner is IRunnableEntity && variableAccess.AccessedVariable.Value == null)
            {
                // The variable access has to be completed by the user
                AddIncompleteMessage(result, variableAccess, variableAccess.AccessedVariable, false, false,
                                     new Solution(Resources.DeleteThisAccessSolution, () =>
                                              {
                                                  ((IBaseElement)variableAccess).Delete();
                                              }));
            }

            // Returning here keeps the later type branches from running for the same entity.
            return result;
        }

        // Parameter access
        if (entity is IParameterAccess)
        {
            IParameterAccess parameterAccess = entity as IParameterAccess;
            // Unlike the variable access branch, there is no owner test here, so every parameter
            // access without a parameter reference is reported.
            if (parameterAccess.AccessedParameter.Value == null)
            {
                // The parameter access has to be completed by the user
                AddIncompleteMessage(result, parameterAccess, parameterAccess.AccessedParameter, false, false,
                                     new Solution(Resources.DeleteThisAccessSolution, () =>
                                              {
                                                  ((IBaseElement)parameterAccess).Delete();
                                              }));
            }

            return result;
        }

        // Software Component Internal Behavior
        if (entity is ISwcInternalBehavior)
        {
            // SupportsMultipleInstantiation is a nullable value, and null means it was never set;
            // a set false passes.
            ISwcInternalBehavior swcInternalBehavior = entity as ISwcInternalBehavior;
            if (swcInternalBehavior.SupportsMultipleInstantiation.Value == null)
            {
                AddIncompleteMessage(result, swcInternalBehavior, swcInternalBehavior.SupportsMultipleInstantiation, false, false,
                                     new Solution(Resources.SetSupportsMultipleInstantiationSolution, () =>
                                              {
                                                  // The solution fills the gap with false rather than
                                                  // deleting the behavior.
                                                  swcInternalBehavior.SupportsMultipleInstantiation.TrySet(false);
                                              }));
            }

            return result;
        }

        // Runnable Entity
        if (entity is IRunnableEntity)
        {
            IRunnableEntity runnableEntity = entity as IRunnableEntity;
            // The three runnable checks are independent ifs, so a runnable missing all three
            // values gets three separate messages, each with its own default-setting solution.
            if (runnableEntity.CanBeInvokedConcurrently.Value == null)
            {
                AddIncompleteMessage(result, runnableEntity, runnableEntity.CanBeInvokedConcurrently, false, false,
                                     new Solution(Resources.SetCanBeInvokedConcurrentlySolution, () =>
                                              {
                                                  // Defaults concurrency to false when the solution is
                                                  // applied.
                                                  runnableEntity.CanBeInvokedConcurrently.TrySet(false);
                                              }));
            }
            // The symbol default is computed by GetDefaultRunnableSymbol inside the lambda, so it
            // reflects the runnable's state when the solution runs, not when the message was
            // created.
            if (runnableEntity.Symbol.Value == null)
            {
                AddIncompleteMessage(result, runnableEntity, runnableEntity.Symbol, false, false,
                                     new Solution(Resources.DefaultRunnableSymbolSolution, () =>
                                              {
                                                  runnableEntity.Symbol.TrySet(runnableEntity.GetDefaultRunnableSymbol());
                                              }));
            }
            if (runnableEntity.MinimumStartInterval.Value == null)
            {
                // Here the warning flag is true, so a missing minimum start interval is reported
                // with Warning severity, unlike the runnable's other two checks.
                AddIncompleteMessage(result, runnableEntity, runnableEntity.MinimumStartInterval, true, false,
                                     new Solution(Resources.SetMinimumStartIntervalSolution, () =>
                                              {
                                                  // Applying the solution sets the interval to 0.
                                                  runnableEntity.MinimumStartInterval.TrySet(0d);
                                              }));
            }

            return result;
        }

        // ModeSwitchPoint
        if (entity is IModeSwitchPoint)
        {
            IModeSwitchPoint modeSwitchPoint = entity as IModeSwitchPoint;
            // The instance reference is read once. If it is null, a single message on the switch
            // point is raised; otherwise its two parts are checked separately.
            IPModeGroupInAtomicSwcInstanceRef modeGroupIref = modeSwitchPoint.ModeGroupIref.Value;
            if (modeGroupIref == null)
            {
                // Without a mode group the switch point is offered only deletion, since no default
                // value can be derived.
                AddIncompleteMessage(result, modeSwitchPoint, modeSwitchPoint.ModeGroupIref, false, false,
                                     new Solution(Resources.DeleteThisModeSwitchPointSolution, () =>
                                              {
                                                  ((IBaseElement)modeSwitchPoint).Delete();
                                              }));
            }
            else
            {
                // Messages on the parts of the instance reference are raised on the reference
                // itself, with displayParent true so the text also names its owner. The solution
                // deletes the whole mode switch point, not just the reference.
                if (modeGroupIref.ContextPPortRef.Value == null)
                {
                    // The contextPPortRef.Value is null -> so add a missing element message
                    AddIncompleteMessage(result, modeGroupIref, modeGroupIref.ContextPPortRef, false, true,
                                         new Solution(Resources.DeleteThisModeSwitchPointSolution, () =>
                                                  {
                                                      ((IBaseElement)modeSwitchPoint).Delete();
                                                  }));
                }
                // The second part uses its own solution text, but the action is the same: deleting
                // the mode switch point.
                if (modeGroupIref.TargetModeGroupRef.Value == null)
                {
                    // The targetPModeGroupRef.Value is null -> so add a missing element message
                    AddIncompleteMessage(result, modeGroupIref, modeGroupIref.TargetModeGroupRef, false, true,
                                         new Solution(Resources.DeleteThisModeSwitchPointSolution1, () =>
                                                  {
                                                      ((IBaseElement)modeSwitchPoint).Delete();
                                                  }));
                }
            }

            // At most three messages are possible here; a null reference means only the first
            // check can fire.
            return result;
        }

        // ServerCallPoint
        if (entity is IServerCallPoint)
        {
            IServerCallPoint serverCallPoint = entity as IServerCallPoint;
            // The timeout check does not depend on the operation reference, so a call point can
            // get both a timeout message and reference messages.
            if (serverCallPoint.Timeout.Value == null)
            {
                AddIncompleteMessage(result, serverCallPoint, serverCallPoint.Timeout, false, false,
                                     new Solution(Resources.NullifyTimeoutSolution, () =>
                                              {
                                                  // The solution sets the timeout to 0.
                                                  serverCallPoint.Timeout.TrySet(0d);
                                              }));
            }
            // Same pattern as the mode switch point: a missing instance reference gives one
            // message on the call point, otherwise each empty part of it is reported with its
            // parent shown.
            IROperationInAtomicSwcInstanceRef operationIref = serverCallPoint.OperationIref.Value;
            if (operationIref == null)
            {
                AddIncompleteMessage(result, serverCallPoint, serverCallPoint.OperationIref, false, false,
                                     new Solution(Resources.DeleteThisServerCallPointSolution, () =>
                                              {
                                                  ((IBaseElement)serverCallPoint).Delete();
                                              }));
            }
            else
            {
                // Both part messages offer deletion of the server call point rather than of the
                // instance reference.
                if (operationIref.ContextRPortRef.Value == null)
                {
                    // The operationIref.ContextRPortRef.Value is null -> so add a missing element message
                    AddIncompleteMessage(result, operationIref, operationIref.ContextRPortRef, false, true,
                                         new Solution(Resources.DeleteThisServerCallPointSolution, () =>
                                                  {
                                                      ((IBaseElement)serverCallPoint).Delete();
                                                  }));
                }
                if (operationIref.TargetRequiredOperationRef.Value == null)
                {
                    // The operationIref.TargetRequiredOperationRef.Value is null -> so add a missing element message
                    AddIncompleteMessage(result, operationIref, operationIref.TargetRequiredOperationRef, false, true,
                                         new Solution(Resources.DeleteThisServerCallPointSolution1, () =>
                                                  {
                                                      ((IBaseElement)serverCallPoint).Delete();
                                                  }));
                }
            }

            return result;
        }

        // AsynchronousServerCallResultPoint
        if (entity is IAsynchronousServerCallResultPoint)
        {
            IAsynchronousServerCallResultPoint asyncServCallResPoint = entity as IAsynchronousServerCallResultPoint;
            // A result point without a reference to its asynchronous server call point can only be
            // deleted through the offered solution.
            if (asyncServCallResPoint.AsynchronousServerCallPointRef.Value == null)
            {
                // The asyncServCallResPoint.AsynchronousServerCallPointRef.Value is null -> so add a missing element message
                AddIncompleteMessage(result, asyncServCallResPoint, asyncServCallResPoint.AsynchronousServerCallPointRef, false, false,
                                     new Solution(Resources.DeleteThisAsynchronousServerCallResultPointSolution, () =>
                                              {
                                                  ((IBaseElement)asyncServCallResPoint).Delete();
                                              }));
            }

            return result;
        }

        // WaitPoint
        if (entity is IWaitPoint)
        {
            // A missing trigger reference is reported without a solution, because the params array
            // is left empty, so the user must fill it in.
            IWaitPoint waitPoint = entity as IWaitPoint;
            if (waitPoint.TriggerRef.Value == null)
            {
                AddIncompleteMessage(result, waitPoint, waitPoint.TriggerRef, false, false);
            }
            // A missing wait timeout can be set to 0 by the solution.
            if (waitPoint.Timeout.Value == null)
            {
                AddIncompleteMessage(result, waitPoint, waitPoint.Timeout, false, false,
                                     new Solution(Resources.NullifyTimeoutSolution, () =>
                                              {
                                                  waitPoint.Timeout.Set(0d);
                                              }));
            }

            return result;
        }

        // VariableDataPrototype (because of StaticMemory)
        if (entity is IVariableDataPrototype variableDataPrototype)
        {
            // Only prototypes owned by an internal behavior and not listed in its StaticMemorys
            // need an init value. A prototype in StaticMemorys, or one with another owner, passes
            // even with no init value.
            if (variableDataPrototype.Owner is ISwcInternalBehavior internalBehavior &&
                !internalBehavior.StaticMemorys.Contains(variableDataPrototype) &&
                variableDataPrototype.InitValue.Value == null)
            {
                // A missing init value is reported as a warning and has no solution.
                AddIncompleteMessage(result, variableDataPrototype, variableDataPrototype.InitValue, true, false);
            }

            return result;
        }

        // ParameterDataPrototype (because of ConstantMemory)
        if (entity is IParameterDataPrototype parameterDataPrototype)
        {
            // Mirrors the variable prototype check, but the exemption list is ConstantMemorys.
            if (parameterDataPrototype.Owner is ISwcInternalBehavior internalBehavior &&
                !internalBehavior.ConstantMemorys.Contains(parameterDataPrototype) &&
                parameterDataPrototype.InitValue.Value == null)
            {
                // Reported as a warning with no solution, like the variable prototype case.
                AddIncompleteMessage(result, parameterDataPrototype, parameterDataPrototype.InitValue, true, false);
            }

            return result;
        }

        // PortAPIOption
        if (entity is IPortAPIOption)
        {
            IPortAPIOption portAPIOption = entity as IPortAPIOption;
            // A PortAPIOption with no port can only be deleted; if the port is set, its ownership
            // is checked instead.
            if (portAPIOption.PortRef.Value == null)
            {
                AddIncompleteMessage(result, portAPIOption, portAPIOption.PortRef, false, false,
                                     new Solution(Resources.DeletePortApiOptionSolution, () =>
                                              {
                                                  ((IBaseElement)portAPIOption).Delete();
                                              }));
            }
            else
            {
                // The referenced port must have the same owner as the option's owner's owner, two
                // levels up from the option. When they differ, the message names both the actual
                // and the expected owner.
                if (((IBaseElement)portAPIOption.PortRef.Value).Owner != ((IBaseElement)portAPIOption).Owner.Owner)
                {
                    AddWrongOwnerMessage(result, portAPIOption, portAPIOption.PortRef, ((IBaseElement)portAPIOption.PortRef.Value).Owner, ((IBaseElement)portAPIOption).Owner.Owner);
                }
            }

            // The two boolean flags are checked whatever the port outcome, so one option can
            // collect up to three messages.
            if (portAPIOption.EnableTakeAddress.Value == null)
            {
                AddIncompleteMessage(result, portAPIOption, portAPIOption.EnableTakeAddress, false, false,
                                     new Solution(Resources.FalsifyEnableTakeAddressSolution, () =>
                                              {
                                                  // The solution sets EnableTakeAddress to false.
                                                  portAPIOption.EnableTakeAddress.Set(false);
                                              }));
            }
            if (portAPIOption.IndirectApi.Value == null)
            {
                AddIncompleteMessage(result, portAPIOption, portAPIOption.IndirectApi, false, false,
                                     new Solution(Resources.FalsifyIndirectApiSolution, () =>
                                              {
                                                  // The solution sets IndirectApi to false.
                                                  portAPIOption.IndirectApi.Set(false);
                                              }));
            }

            return result;
        }

        // PortDefinedArgumentValue
        if (entity is IPortDefinedArgumentValue)
        {
            IPortDefinedArgumentValue portDefinedArgumentValue = entity as IPortDefinedArgumentValue;
            // Neither a missing value type nor a missing value gets a solution; both need user
            // input.
            if (portDefinedArgumentValue.ValueTypeTref.Value == null)
            {
                AddIncompleteMessage(result, portDefinedArgumentValue, portDefinedArgumentValue.ValueTypeTref, false, false);
            }
            if (portDefinedArgumentValue.Value.Value == null)
            {
                AddIncompleteMessage(result, portDefinedArgumentValue, portDefinedArgumentValue.Value, false, false);
            }

            return result;
        }

        // PerInstanceMemory
        if (entity is IPerInstanceMemory)
        {
            IPerInstanceMemory perInstanceMemory = entity as IPerInstanceMemory;
            // A missing type is reported without a solution.
            if (perInstanceMemory.Type.Value == null)
            {
                AddIncompleteMessage(result, perInstanceMemory, perInstanceMemory.Type, false, false);
            }
            // The type definition is a string, so null, empty and whitespace-only text such as "
            // " all count as missing.
            if (string.IsNullOrWhiteSpace(perInstanceMemory.TypeDefinition.Value))
            {
                AddIncompleteMessage(result, perInstanceMemory, perInstanceMemory.TypeDefinition, false, false);
            }

            return result;
        }

        // RTEEvent
        if (entity is IRTEEvent)
        {
            // Every RTE event goes through the disabled-mode checks first. After that, each
            // subtype test below is a separate if, so checks for all matching subtypes apply.
            IRTEEvent rteEvent = entity as IRTEEvent;

            // Each disabled mode instance reference is checked for three references, and each
            // empty one gives its own message. An event with no disabled modes produces nothing
            // here.
            foreach (IRModeInAtomicSwcInstanceRef disabledModeIref in rteEvent.DisabledModeIrefs)
            {
                if (disabledModeIref.ContextModeDeclarationGroupPrototypeRef.Value == null)
                {
                    AddIncompleteMessage(result, disabledModeIref, disabledModeIref.ContextModeDeclarationGroupPrototypeRef, false, true,
                                         new Solution(Resources.DeleteDisabledModeIrefSolution, () =>
                                                  {
                                                      // The solution deletes only the instance reference,
                                                      // not the event, and only if CheckDelete reports
                                                      // that deletion is allowed.
                                                      if ((bool)((IBaseElement)disabledModeIref).CheckDelete())
                                                      {
                                                          ((IBaseElement)disabledModeIref).Delete();
                                                      }
                                                  }));
                }
                // Same delete-if-allowed solution for a missing context port, with its own
                // solution text.
                if (disabledModeIref.ContextPortRef.Value == null)
                {
                    AddIncompleteMessage(result, disabledModeIref, disabledModeIref.ContextPortRef, false, true,
                                         new Solution(Resources.DeleteDisabledModeIrefSolution1, () =>
                                                  {
                                                      if ((bool)((IBaseElement)disabledModeIref).CheckDelete())
                                                      {
                                                          ((IBaseElement)disabledModeIref).Delete();
                                                      }
                                                  }));
                }
                // Same pattern again for the target mode declaration.
                if (disabledModeIref.TargetModeDeclarationRef.Value == null)
                {
                    AddIncompleteMessage(result, disabledModeIref, disabledModeIref.TargetModeDeclarationRef, false, true,
                                         new Solution(Resources.DeleteDisabledModeIrefSolution2, () =>
                                                  {
                                                      if ((bool)((IBaseElement)disabledModeIref).CheckDelete())
                                                      {
                                                          ((IBaseElement)disabledModeIref).Delete();
                                                      }
                                                  }));
                }
            }

            // For event kinds that only need an event source, a missing reference is reported
            // without a solution.
            if (rteEvent is IAsynchronousServerCallReturnsEvent asyncServerCallReturnEvent &&
                asyncServerCallReturnEvent.EventSourceRef.Value == null)
            {
                AddIncompleteMessage(result, asyncServerCallReturnEvent, asyncServerCallReturnEvent.EventSourceRef, false, false);
            }

            if (rteEvent is IDataSendCompletedEvent dataSendCompletedEvent &&
                dataSendCompletedEvent.EventSourceRef.Value == null)
            {
                AddIncompleteMessage(result, dataSendCompletedEvent, dataSendCompletedEvent.EventSourceRef, false, false);
            }

            if (rteEvent is IDataWriteCompletedEvent dataWriteCompletedEvent &&
                dataWriteCompletedEvent.EventSourceRef.Value == null)
            {
                AddIncompleteMessage(result, dataWriteCompletedEvent, dataWriteCompletedEvent.EventSourceRef, false, false);
            }

            if (rteEvent is IInternalTriggerOccurredEvent internalTOEvent &&
                internalTOEvent.EventSourceRef.Value == null)
            {
                AddIncompleteMessage(result, internalTOEvent, internalTOEvent.EventSourceRef, false, false);
            }

            if (rteEvent is IModeSwitchedAckEvent modeSwitchedAckEvent &&
                modeSwitchedAckEvent.EventSourceRef.Value == null)
            {
                AddIncompleteMessage(result, modeSwitchedAckEvent, modeSwitchedAckEvent.EventSourceRef, false, false);
            }

            // A data received event needs its data instance reference. If that is absent, one
            // message goes on the event; otherwise its port and data element parts are checked
            // with the parent shown. No solutions are offered in this or the later event checks.
            if (rteEvent is IDataReceivedEvent dataReceivedEvent)
            {
                IRVariableInAtomicSwcInstanceRef iRefData = dataReceivedEvent.DataIref.Value;
                if (iRefData == null)
                {
                    AddIncompleteMessage(result, dataReceivedEvent, dataReceivedEvent.DataIref, false, false);
                }
                else
                {
                    if (iRefData.ContextRPortRef.Value == null)
                    {
                        AddIncompleteMessage(result, iRefData, iRefData.ContextRPortRef, false, true);
                    }

                    if (iRefData.TargetDataElementRef.Value == null)
                    {
                        AddIncompleteMessage(result, iRefData, iRefData.TargetDataElementRef, false, true);
                    }
                }
            }

            if (rteEvent is IDataReceiveErrorEvent dataReceiveErrorEvent)
            {
                // Same structure as the data received event, applied to the error event's data
                // reference.
                IRVariableInAtomicSwcInstanceRef iRefDataError = dataReceiveErrorEvent.DataIref.Value;
                if (iRefDataError == null)
                {
                    AddIncompleteMessage(result, dataReceiveErrorEvent, dataReceiveErrorEvent.DataIref, false, false);
                }
                else
                {
                    if (iRefDataError.ContextRPortRef.Value == null)
                    {
                        AddIncompleteMessage(result, iRefDataError, iRefDataError.ContextRPortRef, false, true);
                    }

                    if (iRefDataError.TargetDataElementRef.Value == null)
                    {
                        AddIncompleteMessage(result, iRefDataError, iRefDataError.TargetDataElementRef, false, true);
                    }
                }
            }

            if (rteEvent is IExternalTriggerOccurredEvent externalTOEvent)
            {
                // An external trigger event needs its trigger instance reference and, when
                // present, both its context port and target trigger.
                IRTriggerInAtomicSwcInstanceRef iRefTrigger = externalTOEvent.TriggerIref.Value;
                if (iRefTrigger == null)
                {
                    AddIncompleteMessage(result, externalTOEvent, externalTOEvent.TriggerIref, false, false);
                }
                else
                {
                    if (iRefTrigger.ContextRPortRef.Value == null)
                    {
                        AddIncompleteMessage(result, iRefTrigger, iRefTrigger.ContextRPortRef, false, true);
                    }

                    if (iRefTrigger.TargetTriggerRef.Value == null)
                    {
                        AddIncompleteMessage(result, iRefTrigger, iRefTrigger.TargetTriggerRef, false, true);
                    }
                }
            }

            if (rteEvent is IOperationInvokedEvent operationInvokedEvent)
            {
                // An operation invoked event needs a provided-operation instance reference and,
                // when present, both its context port and target operation.
                IPOperationInAtomicSwcInstanceRef iRefPOperation = operationInvokedEvent.OperationIref.Value;
                if (iRefPOperation == null)
                {
                    AddIncompleteMessage(result, operationInvokedEvent, operationInvokedEvent.OperationIref, false, false);
                }
                else
                {
                    if (iRefPOperation.ContextPPortRef.Value == null)
                    {
                        AddIncompleteMessage(result, iRefPOperation, iRefPOperation.ContextPPortRef, false, true);
                    }

                    if (iRefPOperation.TargetProvidedOperationRef.Value == null)
                    {
                        AddIncompleteMessage(result, iRefPOperation, iRefPOperation.TargetProvidedOperationRef, false, true);
                    }
                }
            }

            if (rteEvent is ISwcModeManagerErrorEvent swcModeManagerErrorEvent)
            {
                // A mode manager error event needs its provided mode group reference and, when
                // present, both of its parts.
                IPModeGroupInAtomicSwcInstanceRef iRefPModeGroup = swcModeManagerErrorEvent.ModeGroupIref.Value;
                if (iRefPModeGroup == null)
                {
                    AddIncompleteMessage(result, swcModeManagerErrorEvent, swcModeManagerErrorEvent.ModeGroupIref, false, false);
                }
                else
                {
                    if (iRefPModeGroup.ContextPPortRef.Value == null)
                    {
                        AddIncompleteMessage(result, iRefPModeGroup, iRefPModeGroup.ContextPPortRef, false, true);
                    }

                    if (iRefPModeGroup.TargetModeGroupRef.Value == null)
                    {
                        AddIncompleteMessage(result, iRefPModeGroup, iRefPModeGroup.TargetModeGroupRef, false, true);
                    }
                }
            }

            if (rteEvent is ISwcModeSwitchEvent swcModeSwitchEvent)
            {
                // Activation is an enum rather than a nullable value, so NONE is treated as the
                // unset state.
                if (swcModeSwitchEvent.Activation.Value == ModeActivationKindEnum.NONE)
                {
                    AddIncompleteMessage(result, swcModeSwitchEvent, swcModeSwitchEvent.Activation, false, false);
                }

                // Every mode instance reference of the switch event must have all three references
                // set. Unlike the disabled-mode checks, these messages carry no solution.
                foreach (IRModeInAtomicSwcInstanceRef iRefRMode in swcModeSwitchEvent.ModeIrefs)
                {
                    if (iRefRMode.ContextModeDeclarationGroupPrototypeRef.Value == null)
                    {
                        AddIncompleteMessage(result, iRefRMode, iRefRMode.ContextModeDeclarationGroupPrototypeRef, false, true);
                    }

                    if (iRefRMode.ContextPortRef.Value == null)
                    {
                        AddIncompleteMessage(result, iRefRMode, iRefRMode.ContextPortRef, false, true);
                    }

                    if (iRefRMode.TargetModeDeclarationRef.Value == null)
                    {
                        AddIncompleteMessage(result, iRefRMode, iRefRMode.TargetModeDeclarationRef, false, true);
                    }
                }
            }

            if (rteEvent is ITimingEvent timingEvent)
            {
                // A timing event without a period is reported without a solution.
                if (timingEvent.Period.Value == null)
                {
                    AddIncompleteMessage(result, timingEvent, timingEvent.Period, false, false);
                }
            }

            // A single return after all subtype checks, so an event matching several interfaces
            // gets all their messages in one result.
            return result;
        }

        // BswModeSwitchEvent
        if (entity is IBswModeSwitchEvent)
        {
            IBswModeSwitchEvent bswModeSwitchEvent = entity as IBswModeSwitchEvent;

            // Each mode instance reference of a BSW mode switch event needs both its context mode
            // group and its target mode. An empty collection yields no messages.
            foreach (IModeInBswModuleDescriptionInstanceRef modeIref in bswModeSwitchEvent.ModeIrefs)
            {
                if (modeIref.ContextModeDeclarationGroupRef.Value == null)
                {
                    AddIncompleteMessage(result, modeIref, modeIref.ContextModeDeclarationGroupRef, false, true);
                }

                if (modeIref.TargetModeRef.Value == null)
                {
                    AddIncompleteMessage(result, modeIref, modeIref.TargetModeRef, false, true);
                }
            }

            return result;
        }

        // ExternalTriggeringPoint
        if (entity is IExternalTriggeringPoint)
        {
            IExternalTriggeringPoint externalTriggeringPoint = entity as IExternalTriggeringPoint;
            IPTriggerInAtomicSwcTypeInstanceRef iPRefTrigger = externalTriggeringPoint.TriggerIref.Value;

            // A missing trigger instance reference on the triggering point is reported with an
            // offer to delete the point.
            if (iPRefTrigger == null)
            {
                AddIncompleteMessage(result, externalTriggeringPoint, externalTriggeringPoint.TriggerIref, false, false,
                                     new Solution(Resources.DeleteExternalTriggeringPointSolution, () =>
                                              {
                                                  ((IBaseElement)externalTriggeringPoint).Delete();
                                              }));
            }
            else
            {
                // Missing parts of the trigger reference are reported on the reference with the
                // parent shown, but the solution deletes the triggering point.
                if (iPRefTrigger.ContextPPortRef.Value == null)
                {
                    // The contextPPortRef.Value is null -> so add a missing element message
                    AddIncompleteMessage(result, iPRefTrigger, iPRefTrigger.ContextPPortRef, false, true,
                                         new Solution(Resources.DeleteExternalTriggeringPointSolution, () =>
                                                  {
                                                      ((IBaseElement)externalTriggeringPoint).Delete();
                                                  }));
                }
                if (iPRefTrigger.TargetTriggerRef.Value == null)
                {
                    // The targetTriggerRef.Value is null -> so add a missing element message
                    AddIncompleteMessage(result, iPRefTrigger, iPRefTrigger.TargetTriggerRef, false, true,
                                         new Solution(Resources.DeleteExternalTriggeringPointSolution1, () =>
                                                  {
                                                      ((IBaseElement)externalTriggeringPoint).Delete();
                                                  }));
                }
            }

            return result;
        }

        // Mode Access Point
        if (entity is IModeAccessPoint)
        {
            IModeAccessPoint modeAccessPoint = entity as IModeAccessPoint;
            // The mode group reference may be either the provided or the required variant. The two
            // as-casts find which one it is, so the right property can be named in the message.
            IModeGroupInAtomicSwcInstanceRef modeGroup = modeAccessPoint.ModeGroupIref.Value;
            if (modeGroup == null)
            {
                AddIncompleteMessage(result, modeAccessPoint, modeAccessPoint.ModeGroupIref, false, false,
                                     new Solution(Resources.DeleteModeAccesPointSolution, () =>
                                              {
                                                  ((IBaseElement)modeAccessPoint).Delete();
                                              }));
            }
            else
            {
                IPModeGroupInAtomicSwcInstanceRef iPRef = modeGroup as IPModeGroupInAtomicSwcInstanceRef;
                IRModeGroupInAtomicSWCInstanceRef iRRef = modeGroup as IRModeGroupInAtomicSWCInstanceRef;
                // A reference that is neither variant ends validation with an exception instead of
                // a message.
                if (iPRef == null && iRRef == null)
                    throw new InvalidOperationException();

                // Emptiness is tested through the shared GetContextPort. The reported property is
                // then chosen by variant: if iPRef is null the reference is the required kind, so
                // ContextRPortRef is named; otherwise ContextPPortRef.
                if (modeGroup.GetContextPort() == null)
                {
                    AddIncompleteMessage(result, modeGroup, iPRef == null ? iRRef.ContextRPortRef : iPRef.ContextPPortRef, false, true,
                                         new Solution(Resources.DeleteModeAccesPointSolution, () =>
                                                  {
                                                      ((IBaseElement)modeAccessPoint).Delete();
                                                  }));
                }
                // Same choice for the target: the required variant's TargetModeGroupRef or the
                // provided variant's. Both solutions delete the access point.
                if (modeGroup.GetTargetModeGroup() == null)
                {
                    AddIncompleteMessage(result, modeGroup, iPRef == null ? iRRef.TargetModeGroupRef : iPRef.TargetModeGroupRef, false, true,
                                         new Solution(Resources.DeleteModeAccesPointSolution1, () =>
                                                  {
                                                      ((IBaseElement)modeAccessPoint).Delete();
                                                  }));
                }
            }
            return result;
        }

        // An entity that matched none of the branches ends in an internal-error exception rather
        // than an empty result.
        throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
    }

    /// <summary>
    /// Builds the wrong-owner message from the offending element, the display name of the reference
    /// property, the current owner and the expected owner. The attached solution deletes the
    /// offending element only if CheckDelete allows it, and it always uses the PortAPIOption
    /// deletion text.
    /// </summary>
    private void AddWrongOwnerMessage(ValidationRuleResult ruleResult,
                                      IBaseElement offendingElement,
                                      IBaseDescriptor offendingRefDescriptor,
                                      IBaseElement currentValue,
                                      IBaseElement correctValue)
    {
        ruleResult.AddMessage(SoftwareSystemsMessages.SwcInternalBehaviorCompletenessWrongOwnerMessage(offendingElement, offendingRefDescriptor.GetGuiPropertyName, currentValue, correctValue),
                              new ResultInfo(offendingElement, this, new Solution(Resources.DeletePortApiOptionSolution,
                                () =>
                                {
                                    if ((bool)offendingElement.CheckDelete())
                                    {
                                        offendingElement.Delete();
                                    }
                                })));
    }

    /// <summary>
    /// Central reporter for missing values. displayParent chooses the message form that also names
    /// baseElement.Owner; callers pass true when baseElement is an instance reference, so the text
    /// identifies the point or event that holds it. The solutions may be empty.
    /// </summary>
    private void AddIncompleteMessage(ValidationRuleResult ruleResult, IBaseElement baseElement, IBaseDescriptor descriptor,
                                      bool warning, bool displayParent, params Solution[] solutions)
    {
        RawMessage rawMessage;
        if (displayParent)
        {
            rawMessage = SoftwareSystemsMessages.SwcInternalBehaviorCompletenessWithParentElementMessage(baseElement,
                                                                            descriptor.GetGuiPropertyName, baseElement.Owner);
        }
        else
        {
            rawMessage = SoftwareSystemsMessages.SwcInternalBehaviorCompletenessMessage(baseElement, descriptor.GetGuiPropertyName);
        }

        if (warning)
        {
            // Only raises the severity to Warning. When warning is false, the severity stays as
            // the message factory set it.
            rawMessage.Severity = Severity.Warning;
        }

        // The result info links the message to the element, this rule and whatever solutions were
        // passed, possibly none.
        ruleResult.AddMessage(rawMessage, new ResultInfo(baseElement, this, solutions));
    }
}
