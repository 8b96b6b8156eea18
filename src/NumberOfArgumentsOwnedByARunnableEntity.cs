/*
 * Checks that a runnable entity has exactly as many arguments as its starting operation-invoked
 * event calls for: the target operation's arguments plus the port-defined argument values from
 * port API options on the event's context port. Execute finds the first operation-invoked event in
 * the owning internal behavior that starts this runnable. It derives the expected count, then
 * reports too many or too few arguments, each with quick-fix solutions. FixArguments repeats the
 * same event lookup when a fix runs, and fills in the missing arguments from the runnable's
 * argument information.
 */
using System.Linq;

using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// A rule for <see cref="IRunnableEntity"/>.
    /// </summary>
    public class NumberOfArgumentsOwnedByARunnableEntity : ValidationRuleNormalBase
    {

        /// <summary>
        /// Shared initialization of all validation rule classes.
        /// This method will be called, when a validation rule project
        /// (*.VRP) is opened.
        /// </summary>
        /// <param name="type">Type of entity belonging to
        /// this validation rule.</param>
        /// <param name="ruleAttribute">Validation rule attribute with
        /// additional properties.</param>
        /// <param name="iIndex">Index which can be used to identify this
        /// very rule in the <see cref="IValidationRuleAttributeContainer"/>.</param>
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            RuleDescription = Resources.RuleDescriptionNumberOfArgumentsOwnedByARunnableEntity;
        }

        /// <summary>
        /// Executes this validation rule for the given entity.
        /// </summary>
        /// <param name="entity">The entity to validate.</param>
        /// <returns>The result of the validation rule.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();

            if (entity is IRunnableEntity realEntity)
            {
                // A runnable with no arguments is never checked, even if its operation expects
                // some.
                if (realEntity.Arguments.Count == 0)
                {
                    return result;
                }

                // Runnables not owned by an internal behavior pass without a message.
                if (realEntity.Owner is ISwcInternalBehavior internalBehavior)
                {
                    // Only the first matching event is used if several events start the same
                    // runnable.
                    IOperationInvokedEvent? invokedEvent = internalBehavior.Events
                        .OfType<IOperationInvokedEvent>().FirstOrDefault(x => x.StartOnEventRef.Value == realEntity);

                    // Without a starting event or a resolved target operation there is nothing to
                    // compare against, so the rule reports nothing.
                    if (invokedEvent != null && invokedEvent.OperationIref.Value != null &&
                            invokedEvent.OperationIref.Value.TargetProvidedOperationRef.Value != null)
                    {
                        int operationArgumentCount =
                            invokedEvent.OperationIref.Value.TargetProvidedOperationRef.Value.Arguments.Count;

                        // If the context port is unset, the filter below matches no option and the
                        // port-defined count is 0.
                        IContextPPortRef refPort = invokedEvent.OperationIref.Value.ContextPPortRef.Value!;

                        // Sums over every port API option for this port: two options with 1 and 2
                        // port argument values give 3, and with a 2-argument operation the
                        // expected total is 5.
                        int portDefinedArgumentCount = internalBehavior.PortApiOptions.Where(x => x.PortRef.Value != null
                                && x.PortRef.Value == refPort).Sum(x => x.PortArgValues.Count);

                        // The expected total is computed once here, and the solution delegates
                        // below capture these counts rather than recomputing them.
                        if (realEntity.Arguments.Count >
                            portDefinedArgumentCount + operationArgumentCount)
                        {
                            result.AddMessage(
                                SoftwareSystemsMessages.
                                    NumberOfRunnableEntityArgumentsIsNotEqualToNumberOfPortArgValuesPlusArgumentDataPrototypesToManyArgumentsMessage(
                                        entity, refPort, invokedEvent.OperationIref.Value.TargetProvidedOperationRef.Value, portDefinedArgumentCount + operationArgumentCount,
                                        realEntity.Arguments.Count),
                                new ResultInfo(entity, this,
                                    new Solution(Resources.NumberOfArgumentsOwnedByARunnableEntityDeleteExcessSolution,
                                        delegate ()
                                        {
                                            // Trims from the end until the count matches, so with
                                            // 6 arguments against 5 expected, only the last
                                            // argument is deleted.
                                            while (realEntity.Arguments.Count > portDefinedArgumentCount + operationArgumentCount)
                                            {
                                                realEntity.Arguments.Last().Delete();
                                            }
                                        }))
                                );
                        }
                        else if (realEntity.Arguments.Count <
                                 portDefinedArgumentCount + operationArgumentCount)
                        {
                            // Both branches offer the same two solutions; they differ only in
                            // which message text is shown.
                            if (portDefinedArgumentCount == 0)
                            {
                                result.AddMessage(
                                    SoftwareSystemsMessages.
                                        NumberOfRunnableEntityArgumentsIsNotEqualToNumberOfPortArgValuesPlusArgumentDataPrototypesNoPortDefinedArgumentValuesMessage(
                                            entity, refPort, invokedEvent.OperationIref.Value.TargetProvidedOperationRef.Value, portDefinedArgumentCount + operationArgumentCount),
                                    new ResultInfo(entity, this,
                                        new Solution(Resources.NumberOfArgumentsOwnedByARunnableEntityGenerateMissingSolution,
                                            delegate ()
                                            {
                                                FixArguments(realEntity);
                                            }), new Solution(Resources.NumberOfArgumentsOwnedByARunnableEntityDeleteAllArgumentsSolution,
                                                delegate ()
                                                {
                                                    realEntity.Arguments.Clear();
                                                }))
                                    );
                            }
                            else
                            {
                                result.AddMessage(
                                    SoftwareSystemsMessages.
                                        NumberOfRunnableEntityArgumentsIsNotEqualToNumberOfPortArgValuesPlusArgumentDataPrototypesMessage(
                                            entity, refPort, invokedEvent.OperationIref.Value.TargetProvidedOperationRef.Value, portDefinedArgumentCount + operationArgumentCount),
                                    new ResultInfo(entity, this,
                                        new Solution(Resources.NumberOfArgumentsOwnedByARunnableEntityGenerateMissingSolution,
                                            delegate ()
                                            {
                                                FixArguments(realEntity);
                                            }), new Solution(Resources.NumberOfArgumentsOwnedByARunnableEntityDeleteAllArgumentsSolution,
                                                delegate ()
                                                {
                                                    realEntity.Arguments.Clear();
                                                }))
                                    );
                            }
                        }
                    }
                }

                return result;
            }

            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }

        /// <summary>
        /// Appends arguments so the runnable matches its argument information list, keeping the
        /// existing arguments as the leading entries.
        /// </summary>
        private static void FixArguments(IRunnableEntity runnable)
        {
            // The cast relies on Execute having already seen an internal-behavior owner; the
            // lookup mirrors Execute so that the same event is found.
            IOperationInvokedEvent invokedEvent = ((ISwcInternalBehavior)runnable.Owner!).Events
                    .OfType<IOperationInvokedEvent>().FirstOrDefault(x => x.StartOnEventRef.Value == runnable)!;

            if (invokedEvent != null)
            {
                var argInformationModel = runnable.GetArgumentInformation(invokedEvent).ToList();

                // If the runnable already has as many arguments as the information list or more,
                // this is zero or negative and the loop adds nothing.
                int missingArgCount = argInformationModel.Count - runnable.Arguments.Count;
                // New arguments map to list entries after the existing ones: with 2 existing of 5
                // entries, entries 2, 3 and 4 are used.
                int argumentOffset = runnable.Arguments.Count;
                // The suffix counts only the port-defined arguments created in this call, starting
                // at 1.
                int portArgValuesCount = 1;

                for (int i = 0; i < missingArgCount; i++)
                {
                    IRunnableEntityArgument newArg = runnable.Arguments.AddNew(false);
                    // An entry that is neither a data prototype nor a port-defined value still
                    // gets an argument, but its symbol is left unset.
                    if (argInformationModel[argumentOffset + i].Value is IArgumentDataPrototype argDataPrototype)
                    {
                        // The argument symbol takes the operation argument's short name.
                        newArg.Symbol.TrySet(argDataPrototype.ShortName.Value!);
                    }
                    else if (argInformationModel[argumentOffset + i].Value is IPortDefinedArgumentValue)
                    {
                        // Port-defined values have no name to copy, so they get sequential symbols
                        // such as portDefArg_1 and portDefArg_2.
                        newArg.Symbol.TrySet("portDefArg_" + (portArgValuesCount++));
                    }
                }
            }
        }
    }
}
