/*
 * Validation rule over a component's internal behavior that finds client-server operations called
 * inconsistently through the same required port. Execute first gathers every server call point of
 * every runnable into groups keyed by port and then by operation. It then checks each group twice:
 * once for a mix of synchronous and asynchronous call points, and once for differing timeouts.
 * Each finding becomes one message on the behavior, with one child message for each call point in
 * the group that is owned by a runnable, built by the two private helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    public class OperationTimeoutValuesAndMutuallyExclusiveUseOfSynchronousAndAsynchronousServerCallPoints : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources.RuleDescriptionOperationIrefServerCallPoints;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();
            ISwcInternalBehavior behavior = entity as ISwcInternalBehavior;
            if (behavior == null)
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            // Two-level index from port, then operation, to the instance references that point at
            // it. Every list is created with one element already in it, so the later First() call
            // always finds one.
            Dictionary<IContextRPortRef, Dictionary<IClientServerOperation, List<IROperationInAtomicSwcInstanceRef>>> operationsByPort =
                new Dictionary<IContextRPortRef, Dictionary<IClientServerOperation, List<IROperationInAtomicSwcInstanceRef>>>();

            foreach (IRunnableEntity runnable in behavior.Runnables)
            {
                foreach (IServerCallPoint serverCallPoint in runnable.ServerCallPoints)
                {
                    IROperationInAtomicSwcInstanceRef operationIref = serverCallPoint.OperationIref.Value;
                    // Call points with no instance reference, or with one missing its port or its
                    // operation, cannot be grouped and are left out of both checks.
                    if (operationIref == null || operationIref.ContextRPortRef.Value == null || operationIref.TargetRequiredOperationRef.Value == null)
                    {
                        continue;
                    }

                    IContextRPortRef port = operationIref.ContextRPortRef.Value;
                    IClientServerOperation operation = operationIref.TargetRequiredOperationRef.Value;

                    Dictionary<IClientServerOperation, List<IROperationInAtomicSwcInstanceRef>> operations;
                    // The reference is added to an existing list, to a new operation under a known
                    // port, or to a new port entry. For example, two call points on port P for
                    // operation Op end up in one list of two.
                    if (operationsByPort.TryGetValue(port, out operations))
                    {
                        List<IROperationInAtomicSwcInstanceRef> irefs;
                        if (operations.TryGetValue(operation, out irefs))
                        {
                            irefs.Add(operationIref);
                        }
                        else
                        {
                            operations.Add(operation, new List<IROperationInAtomicSwcInstanceRef> { operationIref });
                        }
                    }
                    else
                    {
                        operationsByPort.Add(port, new Dictionary<IClientServerOperation, List<IROperationInAtomicSwcInstanceRef>>
                        {
                            { operation, new List<IROperationInAtomicSwcInstanceRef> { operationIref } }
                        });
                    }
                }
            }

            foreach (KeyValuePair<IContextRPortRef, Dictionary<IClientServerOperation, List<IROperationInAtomicSwcInstanceRef>>> portEntry in operationsByPort)
            {
                foreach (KeyValuePair<IClientServerOperation, List<IROperationInAtomicSwcInstanceRef>> operationEntry in portEntry.Value)
                {
                    // The reference's owner is its call point, so this holds when the group has at
                    // least one synchronous and at least one asynchronous call point. The same
                    // group may also get the timeout message below.
                    if (operationEntry.Value.Count(x => x.Owner is ISynchronousServerCallPoint) > 0
                        && operationEntry.Value.Count(x => x.Owner is IAsynchronousServerCallPoint) > 0)
                    {
                        List<IServerCallPoint> callPoints = CollectRunnableServerCallPoints(operationEntry.Value);
                        RawMessage message = SoftwareSystemsMessages.ClientServerOperationTypeNotConsistentUsedMessage(entity, operationEntry.Key, portEntry.Key);
                        AddChildMessages(message, callPoints);
                        result.AddMessage(message, new ResultInfo(entity, this));
                    }

                    // Timeouts are nullable and compared with the first call point's value; null
                    // equals null but differs from any number. For example, 0.5, 0.5 and 1.0 give
                    // one differing entry and so one message, while a group with a single call
                    // point never differs.
                    double? firstTimeOut = (operationEntry.Value.First().Owner as IServerCallPoint).Timeout.Value;
                    if (operationEntry.Value.Count(x => (x.Owner as IServerCallPoint).Timeout.Value != firstTimeOut) > 0)
                    {
                        List<IServerCallPoint> callPoints = CollectRunnableServerCallPoints(operationEntry.Value);
                        RawMessage message = SoftwareSystemsMessages.ServerCallPointsContainsAmbivalentTimeoutDefinitionMessage(entity, operationEntry.Key, portEntry.Key);
                        AddChildMessages(message, callPoints);
                        result.AddMessage(message, new ResultInfo(entity, this));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the call points behind the references, keeping only those owned directly by a
        /// runnable, in input order.
        /// </summary>
        private static List<IServerCallPoint> CollectRunnableServerCallPoints(IEnumerable<IROperationInAtomicSwcInstanceRef> irefs)
        {
            List<IServerCallPoint> callPoints = new List<IServerCallPoint>();
            foreach (IROperationInAtomicSwcInstanceRef iref in irefs)
            {
                IServerCallPoint callPoint = iref.Owner as IServerCallPoint;
                if (callPoint != null && callPoint.Owner is IRunnableEntity)
                {
                    callPoints.Add(callPoint);
                }
            }
            return callPoints;
        }

        /// <summary>
        /// Both kinds of parent message use this same child factory. Each child takes the parent's
        /// severity so that the nested entries show the same level as the finding.
        /// </summary>
        private static void AddChildMessages(RawMessage message, IEnumerable<IServerCallPoint> callPoints)
        {
            foreach (IServerCallPoint callPoint in callPoints)
            {
                RawMessage child = SoftwareSystemsMessages.ClientServerOperationTypeNotConsistentUsedChildMessage(callPoint.Owner, callPoint);
                child.Severity = message.Severity;
                message.AddChild(child);
            }
        }
    }
}
