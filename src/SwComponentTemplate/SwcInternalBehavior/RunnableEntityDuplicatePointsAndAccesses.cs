/*
 * Validation rule that finds, inside one runnable entity, repeated entries that point at the same
 * target: local and port variable accesses, parameter accesses, external triggering points, mode
 * access points, server call points, mode switch points and wait points. Execute casts the entity
 * and then runs seven independent checks in a fixed order, and each check adds its messages to one
 * shared ValidationRuleResult. Each check builds a key from the SdId of the referenced element, or
 * from the pair of port and target, and treats a failed HashSet.Add as a repeat. Entries with
 * incomplete references are skipped. Most messages carry a Solution whose delegate scans the live
 * list again when it runs and deletes every entry after the first for each key, while wait point
 * messages offer no Solution.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.TriggerDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.VariableInAtomicSWCTypeInstanceRefSubtypes;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior
{
    /// <summary>
    /// Check if the runnable entity contains declarations as duplicated points or accesses
    /// </summary>
    public class RunnableEntityDuplicatePointsAndAccesses : ValidationRuleNormalBase
    {
        /// <summary>
        /// Intanitate the rule
        /// </summary>
        /// <param name="type">Type</param>
        /// <param name="ruleAttribute">Rule attribute instance</param>
        /// <param name="iIndex">Internal index of the rule for duplicate warning messages</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            // Call the base class Initialization method
            base.Initialize(type, ruleAttribute, iIndex);

            // Store a rule description which explains the meaning of this rule in learning mode
            RuleDescription = Resources.RuleDescriptionRunnableEntityDuplicatePointsAndAccesses;
        }


        /// <summary>
        /// Executes the validation logic.
        /// </summary>
        /// <param name="entity">Clone of the entity to check.</param>
        /// <returns>Results of the validation.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            // Instanciate the return value object to collect the validation results
            var ruleResult = new ValidationRuleResult();

            // Tests the type of the entity
            if (!(entity is IRunnableEntity runnableEntity))
            {
                // The rule only handles IRunnableEntity, so any other entity type is raised as an
                // internal error and not reported as a validation finding.
                throw new ValidationRulesInternalErrorException(
                    Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            // check data accesses
            CheckDataAccess(runnableEntity, ruleResult);

            // check external triggering point
            CheckExternalTriggeringPoints(runnableEntity, ruleResult);

            // check mode access point
            CheckModeAccessPoints(runnableEntity, ruleResult);

            // check parameter access
            CheckParameterAccess(runnableEntity, ruleResult);

            // check server call point
            CheckServerCallPoints(runnableEntity, ruleResult);

            // check mode switch point
            CheckModeSwitchPoints(runnableEntity, ruleResult);

            // check wait points
            CheckWaitPoints(runnableEntity, ruleResult);

            // Return the result
            return ruleResult;
        }


        /// <summary>
        /// Each list is checked on its own with fresh sets, so the same variable read in
        /// ReadLocalVariables and written in WrittenLocalVariables is not a duplicate. Only repeats
        /// inside one list are reported.
        /// </summary>
        private void CheckDataAccess(IRunnableEntity runnableEntity, ValidationRuleResult ruleResult)
        {
            CheckLocalVariables(runnableEntity, ruleResult, runnableEntity.ReadLocalVariables);
            CheckLocalVariables(runnableEntity, ruleResult, runnableEntity.WrittenLocalVariables);
            // The five port-based lists are keyed by port plus data prototype, not by the variable
            // alone.
            CheckPortVariables(runnableEntity, ruleResult, runnableEntity.DataWriteAccesss);
            CheckPortVariables(runnableEntity, ruleResult, runnableEntity.DataReadAccesss);
            CheckPortVariables(runnableEntity, ruleResult, runnableEntity.DataSendPoints);
            CheckPortVariables(runnableEntity, ruleResult, runnableEntity.DataReceivePointByValues);
            CheckPortVariables(runnableEntity, ruleResult, runnableEntity.DataReceivePointByArguments);
        }

        /// <summary>
        /// Reports an interrunnable (local) variable that one list references more than once, keyed
        /// by the variable's SdId alone.
        /// </summary>
        private void CheckLocalVariables(IRunnableEntity runnableEntity, ValidationRuleResult ruleResult,
            ICreateableListDescriptor<IVariableAccess> descriptor)
        {
            var allVarGuids = new HashSet<Guid>();
            var duplicateGuids = new HashSet<Guid>();

            // Entries whose accessed variable or local ref is unset are filtered out, so they are
            // never counted, reported or deleted.
            foreach (var item in descriptor.Where(IsCompleteLocalRef))
            {
                var localVar = item.AccessedVariable.Value.LocalVariableRef.Value;

                // A GUID enters allVarGuids the first time it is seen. On the second sight Add
                // fails and the GUID enters duplicateGuids, which produces one message. From the
                // third sight on, both Adds fail and nothing more is added. Example: refs A, B, A,
                // A give one message, attached to the second A.
                if (!allVarGuids.Add(localVar.SdId) && duplicateGuids.Add(localVar.SdId))
                {
                    // The fix delegate captures the descriptor, not this item, so running it
                    // removes every duplicate in that list as the list stands at fix time, not
                    // only this entry.
                    ruleResult.AddMessage(
                        SoftwareSystemsMessages.RunnableEntityDuplicatePointsAndAccessesMessage(runnableEntity, item,
                            "variable access", "interrunnable variable", localVar),
                        new ResultInfo(item, this,
                            new Solution(Resources.DeleteDuplicateAccessesSolution,
                                () => DeleteDuplicateLocalVariable(descriptor))
                        ));
                }
            }
        }


        /// <summary>
        /// Keeps the first access to each local variable in list order and deletes every later one.
        /// </summary>
        private static void DeleteDuplicateLocalVariable(ICreateableListDescriptor<IVariableAccess> descriptor)
        {
            var allVarGuids = new HashSet<Guid>();
            // ToArray takes a snapshot before any Delete, so the loop does not enumerate the list
            // while entries are being removed from it.
            foreach (var item in descriptor.Where(IsCompleteLocalRef).ToArray())
            {
                var localVar = item.AccessedVariable.Value.LocalVariableRef.Value;

                // Add fails only for a GUID already seen, so the first occurrence always survives
                // and only later ones are deleted.
                if (!allVarGuids.Add(localVar.SdId))
                {
                    item.Delete();
                }
            }
        }


        /// <summary>
        /// Shared by the check and its fix, so both work on the same entries. The &amp;&amp; chain
        /// stops at the first null, which keeps the deeper Value access from failing.
        /// </summary>
        private static bool IsCompleteLocalRef(IVariableAccess va)
        {
            return va.AccessedVariable.Value != null
                && va.AccessedVariable.Value.LocalVariableRef.Value != null;
        }


        /// <summary>
        /// The key is (port prototype SdId, target data prototype SdId). The same data element
        /// reached through two different ports is therefore distinct, while two accesses through
        /// the same port to the same element collide.
        /// </summary>
        private void CheckPortVariables(IRunnableEntity runnableEntity, ValidationRuleResult ruleResult,
            ICreateableListDescriptor<IVariableAccess> descriptor)
        {
            var guidPairs = new HashSet<Tuple<Guid, Guid>>();
            var duplicatePairs = new HashSet<Tuple<Guid, Guid>>();

            foreach (var item in descriptor.Where(IsCompleteInstanceRef))
            {
                var portPrototypeRef = item.AccessedVariable.Value.AutosarVariableIref.Value.PortPrototypeRef.Value;
                var VDP = item.AccessedVariable.Value.AutosarVariableIref.Value.TargetDataPrototypeRef.Value;

                // Tuple compares its items by value, so two separately created tuples with equal
                // GUIDs count as the same key in the HashSet.
                var t = new Tuple<Guid, Guid>(portPrototypeRef.SdId, VDP.SdId);

                // Same two-set scheme as the local check: one message on the second occurrence of
                // a pair and none after that.
                if (!guidPairs.Add(t) && duplicatePairs.Add(t))
                {
                    // The descriptor's GUI property name is put into the text so the user can see
                    // which of the five port-access lists holds the duplicate.
                    ruleResult.AddMessage(
                        SoftwareSystemsMessages.RunnableEntityDuplicatePointsAndAccessesMessage2(item,
                            $"variable access ({descriptor.GetGuiPropertyName})", "variable data prototype", VDP,
                            portPrototypeRef, runnableEntity),
                        new ResultInfo(item, this,
                            new Solution(Resources.DeleteDuplicateAccessesSolution,
                                () => DeleteDuplicatePortVariable(descriptor))
                        ));
                }
            }
        }


        /// <summary>
        /// Uses the same filter and key as CheckPortVariables. It keeps the first access per pair,
        /// deletes the rest, and takes a snapshot before deleting.
        /// </summary>
        private static void DeleteDuplicatePortVariable(ICreateableListDescriptor<IVariableAccess> descriptor)
        {
            var guidPairs = new HashSet<Tuple<Guid, Guid>>();
            foreach (var item in descriptor.Where(IsCompleteInstanceRef).ToArray())
            {
                var portPrototypeRef = item.AccessedVariable.Value.AutosarVariableIref.Value.PortPrototypeRef.Value;
                var VDP = item.AccessedVariable.Value.AutosarVariableIref.Value.TargetDataPrototypeRef.Value;

                var t = new Tuple<Guid, Guid>(portPrototypeRef.SdId, VDP.SdId);

                if (!guidPairs.Add(t))
                {
                    item.Delete();
                }
            }
        }


        /// <summary>
        /// All four links must be set before a pair can be built. Each &amp;&amp; guards the next
        /// dereference, so an unset instance ref cannot cause a null access further along.
        /// </summary>
        private static bool IsCompleteInstanceRef(IVariableAccess va)
        {
            return va.AccessedVariable.Value != null
                && va.AccessedVariable.Value.AutosarVariableIref.Value != null
                && va.AccessedVariable.Value.AutosarVariableIref.Value.PortPrototypeRef.Value != null
                && va.AccessedVariable.Value.AutosarVariableIref.Value.TargetDataPrototypeRef.Value != null;
        }


        /// <summary>
        /// Makes one pass over ParameterAccesss with two separate key spaces: local parameters by
        /// GUID alone, and port parameters by (port, parameter data prototype). An access with a
        /// local ref is counted only as local, even if it also has an instance ref. An access with
        /// neither ref, or with a partial instance ref, is skipped. The two kinds of duplicate get
        /// different fixes.
        /// </summary>
        private void CheckParameterAccess(IRunnableEntity runnableEntity,
            ValidationRuleResult ruleResult)
        {
            var guidPairs = new HashSet<Tuple<Guid, Guid>>();
            var duplicatePairs = new HashSet<Tuple<Guid, Guid>>();

            var guidsOfLocalParameters = new HashSet<Guid>();
            var duplicateGuidsOfLocalParameters = new HashSet<Guid>();

            // The filter only guarantees AccessedParameter, so the local ref and the instance ref
            // are tested in the body.
            foreach (var item in runnableEntity.ParameterAccesss.Where(e => e.AccessedParameter.Value != null))
            {
                var localParameterRef = item.AccessedParameter.Value.LocalParameterRef.Value;

                if (localParameterRef != null)
                {
                    // Same two-set scheme as the other checks: one message on the second
                    // occurrence of a local parameter and none after that.
                    if (!guidsOfLocalParameters.Add(localParameterRef.SdId) &&
                        duplicateGuidsOfLocalParameters.Add(localParameterRef.SdId))
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.RunnableEntityDuplicatePointsAndAccessesMessage(runnableEntity,
                                item,
                                "parameter access", "local parameter data prototype", localParameterRef),
                            new ResultInfo(item, this,
                                new Solution(Resources.DeleteDuplicateAccessesSolution,
                                    () => DeleteDuplicateLocalParameter(runnableEntity))
                            ));
                    }
                }
                else if (item.AccessedParameter.Value.AutosarParameterIref.Value != null)
                {
                    var portPrototypeRef = item.AccessedParameter.Value.AutosarParameterIref.Value
                        .PortPrototypeRef.Value;
                    var paramDataPrototypeRef = item.AccessedParameter.Value.AutosarParameterIref.Value
                        .TargetDataPrototypeRef.Value;

                    // If either half is missing there is no usable key, so the access is ignored
                    // instead of reported.
                    if (portPrototypeRef != null && paramDataPrototypeRef != null)
                    {
                        var t = new Tuple<Guid, Guid>(portPrototypeRef.SdId, paramDataPrototypeRef.SdId);

                        if (!guidPairs.Add(t) && duplicatePairs.Add(t))
                        {
                            ruleResult.AddMessage(
                                SoftwareSystemsMessages.RunnableEntityDuplicatePointsAndAccessesMessage2(item,
                                    "parameter access", "parameter data prototype", paramDataPrototypeRef,
                                    portPrototypeRef, runnableEntity),
                                new ResultInfo(item, this,
                                    new Solution(Resources.DeleteDuplicateAccessesSolution,
                                        () => DeleteDuplicateParameter(runnableEntity))
                                ));
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Deletes every later access to a local parameter already seen in list order. Accesses
        /// without a local ref are left in place. The fix reads ParameterAccesss when it runs, not
        /// when the message was built.
        /// </summary>
        private static void DeleteDuplicateLocalParameter(IRunnableEntity runnableEntity)
        {
            var allGuids = new HashSet<Guid>();
            foreach (var item in runnableEntity.ParameterAccesss.Where(e => e.AccessedParameter.Value != null)
                .ToArray())
            {
                var localParameterRef = item.AccessedParameter.Value.LocalParameterRef.Value;
                if (localParameterRef != null && !allGuids.Add(localParameterRef.SdId))
                {
                    item.Delete();
                }
            }
        }


        /// <summary>
        /// Keys on the port instance ref alone and does not look at LocalParameterRef, so it visits
        /// every access with a complete instance ref. It keeps the first access per (port,
        /// parameter) pair.
        /// </summary>
        private static void DeleteDuplicateParameter(IRunnableEntity runnableEntity)
        {
            var allPairs = new HashSet<Tuple<Guid, Guid>>();
            foreach (var item in runnableEntity.ParameterAccesss.Where(e => e.AccessedParameter.Value != null)
                .ToArray())
            {
                if (item.AccessedParameter.Value.AutosarParameterIref.Value != null)
                {
                    var portPrototypeRef = item.AccessedParameter.Value.AutosarParameterIref.Value
                        .PortPrototypeRef.Value;
                    var paramDataPrototypeRef = item.AccessedParameter.Value.AutosarParameterIref.Value
                        .TargetDataPrototypeRef.Value;

                    if (portPrototypeRef != null && paramDataPrototypeRef != null)
                    {
                        var t = new Tuple<Guid, Guid>(portPrototypeRef.SdId, paramDataPrototypeRef.SdId);

                        if (!allPairs.Add(t))
                        {
                            item.Delete();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// The key is (context P-port, trigger), so the same trigger reached through another P-port
        /// is not a duplicate.
        /// </summary>
        private void CheckExternalTriggeringPoints(IRunnableEntity runnableEntity, ValidationRuleResult ruleResult)
        {
            var allGuidPairs = new HashSet<Tuple<Guid, Guid>>();
            var duplicatePairs = new HashSet<Tuple<Guid, Guid>>();

            foreach (var item in runnableEntity.ExternalTriggeringPoints.Where(TriggerIrefIsComplete))
            {
                var trigger = item.TriggerIref.Value.TargetTriggerRef.Value;
                var contextPPort = item.TriggerIref.Value.ContextPPortRef.Value;

                var t = new Tuple<Guid, Guid>(contextPPort.SdId, trigger.SdId);

                // One message on the second occurrence of a pair. The fix removes all repeats of
                // every pair in ExternalTriggeringPoints at once.
                if (!allGuidPairs.Add(t) && duplicatePairs.Add(t))
                {
                    ruleResult.AddMessage(
                        SoftwareSystemsMessages.RunnableEntityDuplicatePointsAndAccessesMessage2(item,
                            "external triggering point", "trigger", trigger, contextPPort, runnableEntity),
                        new ResultInfo(item, this,
                            new Solution(Resources.DeleteDuplicateTriggeringSolution,
                                () => DeleteDuplicateExternalTriggerings(runnableEntity))
                        ));
                }
            }
        }


        /// <summary>
        /// Null-safe filter shared by the check and its fix, so points with an incomplete trigger
        /// ref are neither reported nor deleted.
        /// </summary>
        private static bool TriggerIrefIsComplete(IExternalTriggeringPoint etp)
        {
            return etp.TriggerIref.Value != null
                   && etp.TriggerIref.Value.ContextPPortRef.Value != null
                   && etp.TriggerIref.Value.TargetTriggerRef.Value != null;
        }


        /// <summary>
        /// Keeps the first triggering point per (P-port, trigger) pair in list order and deletes
        /// the rest from a snapshot.
        /// </summary>
        private static void DeleteDuplicateExternalTriggerings(IRunnableEntity runnableEntity)
        {
            var allGuidPairs = new HashSet<Tuple<Guid, Guid>>();
            foreach (var item in runnableEntity.ExternalTriggeringPoints.Where(TriggerIrefIsComplete).ToArray())
            {
                var trigger = item.TriggerIref.Value.TargetTriggerRef.Value;
                var contextPPort = item.TriggerIref.Value.ContextPPortRef.Value;

                var t = new Tuple<Guid, Guid>(contextPPort.SdId, trigger.SdId);

                if (!allGuidPairs.Add(t))
                {
                    item.Delete();
                }
            }
        }


        /// <summary>
        /// Mode access point refs are read through GetContextPort and GetTargetModeGroup instead of
        /// ref properties. The key is (context port, target mode group).
        /// </summary>
        private void CheckModeAccessPoints(IRunnableEntity runnableEntity, ValidationRuleResult ruleResult)
        {
            var guidPairs = new HashSet<Tuple<Guid, Guid>>();
            var duplicatePairs = new HashSet<Tuple<Guid, Guid>>();

            foreach (var item in runnableEntity.ModeAccessPoints.Where(ModeGroupIrefIsComplete))
            {
                // Both getters were already checked as non-null by the filter, which lets SdId be
                // read here without further tests.
                var contextPort = item.ModeGroupIref.Value.GetContextPort();
                var targetModeGroup = item.ModeGroupIref.Value.GetTargetModeGroup();

                var t = new Tuple<Guid, Guid>(contextPort.SdId, targetModeGroup.SdId);

                if (!guidPairs.Add(t) && duplicatePairs.Add(t))
                {
                    ruleResult.AddMessage(
                        SoftwareSystemsMessages.RunnableEntityDuplicatePointsAndAccessesMessage2(item,
                            "mode access point", "mode declaration group prototype", targetModeGroup, contextPort,
                            runnableEntity),
                        new ResultInfo(item, this,
                            new Solution(Resources.DeleteModeAccessPointsSolution,
                                () => DeleteDuplicateModeAccessPoints(runnableEntity))
                        ));
                }
            }
        }


        /// <summary>
        /// Keeps the first mode access point per (port, mode group) pair and deletes later ones
        /// from a snapshot.
        /// </summary>
        private static void DeleteDuplicateModeAccessPoints(IRunnableEntity runnableEntity)
        {
            var allPairs = new HashSet<Tuple<Guid, Guid>>();
            foreach (var item in runnableEntity.ModeAccessPoints.Where(ModeGroupIrefIsComplete).ToArray())
            {
                var contextPort = item.ModeGroupIref.Value.GetContextPort();
                var targetModeGroup = item.ModeGroupIref.Value.GetTargetModeGroup();

                var t = new Tuple<Guid, Guid>(contextPort.SdId, targetModeGroup.SdId);

                if (!allPairs.Add(t))
                {
                    item.Delete();
                }
            }
        }


        /// <summary>
        /// Overload for IModeAccessPoint. The compiler picks this one or the IModeSwitchPoint
        /// overload from the element type of the list passed to Where.
        /// </summary>
        private static bool ModeGroupIrefIsComplete(IModeAccessPoint map)
        {
            return map.ModeGroupIref.Value != null
                   && map.ModeGroupIref.Value.GetContextPort() != null
                   && map.ModeGroupIref.Value.GetTargetModeGroup() != null;
        }


        /// <summary>
        /// The key is (context R-port, required operation), so the same operation called through
        /// two different R-ports is not a duplicate.
        /// </summary>
        private void CheckServerCallPoints(IRunnableEntity runnableEntity, ValidationRuleResult ruleResult)
        {
            var guidPairs = new HashSet<Tuple<Guid, Guid>>();
            var duplicatePairs = new HashSet<Tuple<Guid, Guid>>();

            foreach (var item in runnableEntity.ServerCallPoints.Where(OperationIrefIsComplete))
            {
                var contextRPort = item.OperationIref.Value.ContextRPortRef.Value;
                var targetRequiredOperation = item.OperationIref.Value.TargetRequiredOperationRef.Value;

                var t = new Tuple<Guid, Guid>(contextRPort.SdId, targetRequiredOperation.SdId);

                // One message on the second occurrence only. Its fix clears all duplicate pairs in
                // ServerCallPoints.
                if (!guidPairs.Add(t) && duplicatePairs.Add(t))
                {
                    ruleResult.AddMessage(
                        SoftwareSystemsMessages.RunnableEntityDuplicatePointsAndAccessesMessage2(item,
                            "server call point", "operation", targetRequiredOperation, contextRPort, runnableEntity),
                        new ResultInfo(item, this,
                            new Solution(Resources.DeleteDuplicateServerCallPointsSolution,
                                () => DeleteDuplicateServerCallPoints(runnableEntity))
                        ));
                }
            }
        }


        /// <summary>
        /// Null-safe filter shared by the check and its fix.
        /// </summary>
        private static bool OperationIrefIsComplete(IServerCallPoint scp)
        {
            return scp.OperationIref.Value != null
                   && scp.OperationIref.Value.ContextRPortRef.Value != null
                   && scp.OperationIref.Value.TargetRequiredOperationRef.Value != null;
        }


        /// <summary>
        /// Keeps the first server call point per (R-port, operation) pair in list order and deletes
        /// the rest from a snapshot.
        /// </summary>
        private static void DeleteDuplicateServerCallPoints(IRunnableEntity runnableEntity)
        {
            var guidPairs = new HashSet<Tuple<Guid, Guid>>();
            foreach (var item in runnableEntity.ServerCallPoints.Where(OperationIrefIsComplete).ToArray())
            {
                var contextRPort = item.OperationIref.Value.ContextRPortRef.Value;
                var targetRequiredOperation = item.OperationIref.Value.TargetRequiredOperationRef.Value;

                var t = new Tuple<Guid, Guid>(contextRPort.SdId, targetRequiredOperation.SdId);

                if (!guidPairs.Add(t))
                {
                    item.Delete();
                }
            }
        }


        /// <summary>
        /// Unlike the other checks, this one has no second set, so every repeat after the first is
        /// reported. For example, three points on the same (P-port, mode group) pair give two
        /// messages, each with the same fix.
        /// </summary>
        private void CheckModeSwitchPoints(IRunnableEntity runnableEntity, ValidationRuleResult ruleResult)
        {
            var guidPairs = new HashSet<Tuple<Guid, Guid>>();

            foreach (var item in runnableEntity.ModeSwitchPoints.Where(ModeGroupIrefIsComplete))
            {
                var contextPPort = item.ModeGroupIref.Value.ContextPPortRef.Value;
                var targetModeGroup = item.ModeGroupIref.Value.TargetModeGroupRef.Value;

                var t = new Tuple<Guid, Guid>(contextPPort.SdId, targetModeGroup.SdId);

                if (!guidPairs.Add(t))
                {
                    ruleResult.AddMessage(
                        SoftwareSystemsMessages.RunnableEntityDuplicatePointsAndAccessesMessage2(item,
                            "mode switch point", "mode declaration group prototype", targetModeGroup, contextPPort,
                            runnableEntity),
                        new ResultInfo(item, this,
                            new Solution(Resources.DeleteDuplicateModSwitchPointsSolution,
                                () => DeleteDuplicateModeSwitchPoints(runnableEntity))
                        ));
                }
            }
        }


        /// <summary>
        /// IModeSwitchPoint overload. Unlike the access point version, it reads ContextPPortRef and
        /// TargetModeGroupRef directly.
        /// </summary>
        private static bool ModeGroupIrefIsComplete(IModeSwitchPoint msp)
        {
            return msp.ModeGroupIref.Value != null
                   && msp.ModeGroupIref.Value.ContextPPortRef.Value != null
                   && msp.ModeGroupIref.Value.TargetModeGroupRef.Value != null;
        }


        /// <summary>
        /// Keeps the first mode switch point per (P-port, mode group) pair and deletes later ones.
        /// Running it once clears the cause of every message from CheckModeSwitchPoints.
        /// </summary>
        private static void DeleteDuplicateModeSwitchPoints(IRunnableEntity runnableEntity)
        {
            var guidPairs = new HashSet<Tuple<Guid, Guid>>();
            foreach (var item in runnableEntity.ModeSwitchPoints.Where(ModeGroupIrefIsComplete).ToArray())
            {
                var contextPPort = item.ModeGroupIref.Value.ContextPPortRef.Value;
                var targetModeGroup = item.ModeGroupIref.Value.TargetModeGroupRef.Value;

                var t = new Tuple<Guid, Guid>(contextPPort.SdId, targetModeGroup.SdId);

                if (!guidPairs.Add(t))
                {
                    item.Delete();
                }
            }
        }


        /// <summary>
        /// Wait points are keyed by the referenced trigger alone, with no port in the key. There is
        /// one message on the second occurrence only, and its ResultInfo carries no Solution, so no
        /// automatic deletion is offered for wait points.
        /// </summary>
        private void CheckWaitPoints(IRunnableEntity runnableEntity, ValidationRuleResult ruleResult)
        {
            var allGuids = new HashSet<Guid>();
            var duplicateGuids = new HashSet<Guid>();

            // Wait points with an unset TriggerRef are skipped and never reported.
            foreach (var item in runnableEntity.WaitPoints.Where(e => e.TriggerRef.Value != null))
            {
                var trigger = item.TriggerRef.Value;

                if (!allGuids.Add(trigger.SdId))
                {
                    if (duplicateGuids.Add(trigger.SdId))
                    {
                        ruleResult.AddMessage(
                            SoftwareSystemsMessages.RunnableEntityDuplicatePointsAndAccessesMessage(runnableEntity,
                                item, "wait point", "RTE event", trigger),
                            new ResultInfo(item, this));
                    }
                }
            }
        }
    }
}
