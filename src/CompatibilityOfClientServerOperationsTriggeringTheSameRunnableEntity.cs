/*
 * Checks that every client-server operation able to start the same runnable has the same possible
 * errors and compatible arguments, and reports the pairs that do not match. Execute collects the
 * runnable's operation-invoked events, and CheckEventCompatibility compares every pair of them.
 * For each pair, CheckOperationCompatibility calls CheckErrorCompatibility and then
 * CheckArgumentListCompatibility, which calls CheckArgumentCompatibility for each argument
 * position. All of these add to a shared list of messages. One parent message per runnable
 * collects a child for each incompatible pair, and it is reported only if at least one child was
 * added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.Caches;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

using OperationArgument = torneTec.SystemDesk.DomainModel.Caches.OperationArgument;
using IBaseElement = torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    public class CompatibilityOfClientServerOperationsTriggeringTheSameRunnableEntity : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources.RuleDescriptionClientServerOperationsDatatypesNeedToBeCompatible;
        }

        /// <summary>
        /// Only runnable entities are accepted. Any other entity type throws an internal error
        /// instead of returning an empty result.
        /// </summary>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var runnable = entity as IRunnableEntity;
            if (runnable != null)
            {
                var result = new ValidationRuleResult();

                // The runnable's owner is treated as its internal behavior, which holds the events
                // that can start it.
                var ib = (ISwcInternalBehavior)runnable.Owner;

                // The parent message is built before any check runs, and CheckEventCompatibility
                // attaches its findings as children.
                var message = SoftwareSystemsMessages.IncompatibleClientServerOperationsDetectedMessage(entity);

                // Keeps only operation-invoked events that start this runnable and whose operation
                // instance ref resolves both a context provided port and a target operation.
                // Events with a missing or unresolved ref are left out instead of failing the
                // later comparisons.
                var operationInvokedEvents =
                    ib.Events.OfType<IOperationInvokedEvent>().Where(x => x.StartOnEventRef.Value == runnable)
                        .Where(o =>
                        {
                            var contextPortPrototypeRef =
                                o.OperationIref.Value?.ContextPPortRef.Value;
                            if (contextPortPrototypeRef != null)
                            {
                                var clientServerInterface =
                                    o.OperationIref.Value.TargetProvidedOperationRef.Value;
                                return clientServerInterface != null;
                            }

                            return false;
                        }).ToList();

                // With zero or one qualifying event there is nothing to compare, so the parent
                // message stays empty and nothing is reported.
                if (operationInvokedEvents.Count > 1)
                {
                    CheckEventCompatibility(operationInvokedEvents, ib, message);
                }

                if (message.ChildMessages.Count() != 0)
                {
                    result.AddMessage(message, new ResultInfo(entity, this));
                }

                return result;
            }

            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }


        /// <summary>
        /// Compares every ordered pair of events, self-pairs included, and adds one child message
        /// to parentMessage for each incompatible operation pair. Both caches live only for the
        /// length of this call.
        /// </summary>
        private void CheckEventCompatibility(List<IOperationInvokedEvent> operationInvokedEvents, ISwcInternalBehavior ib, RawMessage parentMessage)
        {
            // Records pairs of operation ids that were already reported, so that (A, B) and (B, A)
            // produce a single message. The key uses operation ids only, not ports.
            var alreadyProcessed = new HashSet<(Guid, Guid)>();

            using (var cache = OperationArgumentCache.Use())
            {
                var possibleErrorRefsCache = new PossibleErrorRefsCache();
                foreach (var event1 in operationInvokedEvents)
                {
                    // The cached tuple holds the context port as Item1 and the operation as Item2.
                    var tuple = cache.GetOperationIrefCached(event1);
                    var operation1 = tuple.Item2;
                    var port1 = tuple.Item1;

                    foreach (var event2 in operationInvokedEvents)
                    {
                        var tuple2 = cache.GetOperationIrefCached(event2);

                        var operation2 = tuple2.Item2;
                        var port2 = tuple2.Item1;

                        // The comparison runs for every ordered pair, even one already reported.
                        // Only the reporting step below is skipped for duplicates.
                        var messages = CheckOperationCompatibility(operation1, port1, operation2, port2, ib, cache, possibleErrorRefsCache);

                        // Checks both orders. With events A and B that differ, (A, B) is reported
                        // first, and later (B, A) finds (A, B) already recorded and is skipped.
                        bool tupleNotChecked = !alreadyProcessed.Contains((operation1.SdId, operation2.SdId)) && !alreadyProcessed.Contains((operation2.SdId, operation1.SdId));

                        if (messages.Count > 0)
                        {
                            if (tupleNotChecked)
                            {
                                var operationInvokedEventMessage = SoftwareSystemsMessages.ClientServerOperationsAreIncompatibleMessage(operation1, port1, operation2, port2);
                                foreach (RawMessage operationInvokedEventChildMessage in messages)
                                {
                                    operationInvokedEventMessage.AddChild(operationInvokedEventChildMessage);
                                }

                                parentMessage.AddChild(operationInvokedEventMessage);
                                // A pair is recorded only once it has produced messages, so
                                // compatible pairs are never entered in the set.
                                alreadyProcessed.Add((operation1.SdId, operation2.SdId));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns every incompatibility found between two operation-port pairs. An empty list
        /// means they are compatible.
        /// </summary>
        private static List<RawMessage> CheckOperationCompatibility
            (
            IClientServerOperation operation1,
            IBaseElement port1,
            IClientServerOperation operation2,
            IBaseElement port2,
            ISwcInternalBehavior ib,
            OperationArgumentCache cache,
            PossibleErrorRefsCache possibleErrorRefsCache)
        {
            var returnValue = new List<RawMessage>();

            // A self-pair, meaning the same operation on the same port, is compatible by
            // definition. The same operation on two different ports is still compared through its
            // port-defined arguments.
            if (operation1 == operation2 && port1 == port2)
            {
                return returnValue;
            }

            CheckErrorCompatibility(operation1, operation2, returnValue, possibleErrorRefsCache);

            var totalArguments = new List<OperationArgument>();

            // Each side's argument list is its port-defined arguments followed by the operation's
            // own arguments. Both sides are built in this same order so that positions line up for
            // the comparison by index.
            totalArguments.AddRange(cache.GetPortDefinedArgumentsCached(ib, port1));
            totalArguments.AddRange(cache.GetClientServerOperationArgumentsCached(ib, operation1));

            var totalArguments2 = new List<OperationArgument>();

            totalArguments2.AddRange(cache.GetPortDefinedArgumentsCached(ib, port2));
            totalArguments2.AddRange(cache.GetClientServerOperationArgumentsCached(ib, operation2));

            CheckArgumentListCompatibility(totalArguments, totalArguments2, returnValue);

            return returnValue;
        }

        /// <summary>
        /// Adds one message if the numbers of possible errors differ. Otherwise it adds one message
        /// for each error of operation1 that has no match in operation2.
        /// </summary>
        private static void CheckErrorCompatibility(
            IClientServerOperation operation1,
            IClientServerOperation operation2,
            List<RawMessage> messages,
            PossibleErrorRefsCache possibleErrorRefsCache)
        {
            if (operation1 == operation2)
            {
                return;
            }

            // When the counts differ, no error-by-error matching is done, so only this one message
            // appears.
            if (operation1.PossibleErrorRefs.Count != operation2.PossibleErrorRefs.Count)
            {
                messages.Add(SoftwareSystemsMessages.GenericErrorMessage(Resources.NumberOfPossibleErrorsIsDifferent));
                return;
            }

            // The match is looked up in one direction only, from operation1's errors into
            // operation2.
            foreach (var applicationError in operation1.PossibleErrorRefs)
            {
                if (possibleErrorRefsCache.GetMatch(operation2, applicationError) == null)
                {
                    messages.Add(SoftwareSystemsMessages.NoMatchingErrorFoundMessage(applicationError, operation2));
                }
            }
        }


        /// <summary>
        /// When the list lengths differ, one generic message is added and the arguments are not
        /// compared one by one. For example, 2 port-defined plus 3 operation arguments on one side
        /// against 2 plus 2 on the other gives 5 against 4, which yields only the count message.
        /// </summary>
        private static void CheckArgumentListCompatibility(
            List<OperationArgument> arguments1,
            List<OperationArgument> arguments2,
            List<RawMessage> messages)
        {
            if (arguments1.Count != arguments2.Count)
            {
                messages.Add(SoftwareSystemsMessages.GenericErrorMessage(Resources.NumberOfArgumentsIsDifferent));
                return;
            }

            // The arguments are paired by position, so the same argument in a different order
            // shows up as position mismatches.
            for (var i = 0; i < arguments1.Count; i++)
            {
                var argument1 = arguments1[i];
                var argument2 = arguments2[i];

                CheckArgumentCompatibility(argument1, argument2, messages);
            }
        }

        private static void CheckArgumentCompatibility(OperationArgument argument1, OperationArgument argument2, List<RawMessage> messages)
        {
            // Direction and the void flag are checked and reported separately, so a single pair of
            // arguments can add more than one message.
            if (argument1.Direction != argument2.Direction)
            {
                messages.Add(SoftwareSystemsMessages.ArgumentsIncompatibleDirectionMessage(argument1.OriginalEntity, argument2.OriginalEntity));
            }

            if (argument1.UseVoid != argument2.UseVoid)
            {
                messages.Add(SoftwareSystemsMessages.ArgumentsIncompatibleUseVoidMessage(argument1.OriginalEntity, argument2.OriginalEntity));
            }

            // The data type comparison needs both implementation data types, and it is skipped
            // when either argument is void or has no data type.
            if (argument1.UseVoid || argument2.UseVoid || argument1.Idt == null || argument2.Idt == null)
            {
                return;
            }

            var incompatibilityMessages = new List<RawMessage>();
            // Compatibility is tested in both directions. The reverse test runs only if the
            // forward test found nothing, so the reported details come from the first direction
            // that fails.
            argument1.Idt.CheckIsCompatible(argument2.Idt, incompatibilityMessages, false, false);
            if (incompatibilityMessages.Count == 0)
            {
                argument2.Idt.CheckIsCompatible(argument1.Idt, incompatibilityMessages, false, false);
            }

            // The data type findings are nested under one message that names both arguments.
            if (incompatibilityMessages.Count != 0)
            {
                var message = SoftwareSystemsMessages.ArgumentsIncompatibleDataTypesMessage(argument1.OriginalEntity, argument2.OriginalEntity);
                message.AddChilds(incompatibilityMessages);
                messages.Add(message);
            }
        }
    }
}
