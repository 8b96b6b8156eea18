/*
 * Checks an SwcInternalBehavior owned by an NvBlockSwComponentType for content that is not allowed
 * there, and reports it. Execute calls CountForbiddenElements, which returns a total and also
 * fills a list with one child message for each runnable that adds to it. Those child messages are
 * attached under one root message for the behavior. The offered solution runs CleanObjects, which
 * clears the same behavior and runnable items, deletes rejected events and resets the reentrancy
 * level and address method reference. The two methods walk matching lists, so an item added to one
 * needs its counterpart in the other.
 */
using torneTec.SystemDesk.DomainModel;
using torneTec.SystemDesk.DomainModel.AUTOSAR;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior
{
    // <summary>Class implements rule definition.</summary>
    // <remarks>Class has to be public.</remarks>
    public class LimitationOfNvBlockSwcInternalBehaviors : ValidationRuleNormalBase
    {
        /// <summary>Initializes the rule.</summary>
        /// <param name="type">Type of the rule.</param>
        /// <param name="ruleAttribute">Rule attribute.</param>
        /// <param name="iIndex">Index of the rule within the ruleset.</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            //RuleDescription specifies the description that will be displayed for this rule on the UI
            this.RuleDescription = Resources.RuleDescriptionLimitationOfNvBlockSwcInternalBehaviors;
        }


        /// <summary>Method that is called when a rule is executed.</summary>
        /// <param name="entity">Object that is checked.</param>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            // If nothing is wrong, this result is returned without messages, which means the rule
            // passed.
            ValidationRuleResult result = new ValidationRuleResult();
            // CountForbiddenElements fills this list, but it is only used when the total is
            // nonzero.
            List<RawMessage> childMsgs = new List<RawMessage>();

            //Entity type is SwcInternalBehavior
            ISwcInternalBehavior swcIb = entity as ISwcInternalBehavior;
            if (swcIb != null)
            {
                // Because of the short-circuit, counting and child messages only happen for
                // behaviors owned by an NvBlock component. Behaviors with any other owner pass at
                // once.
                if (!(swcIb.Owner is INvBlockSwComponentType)||CountForbiddenElements(swcIb, childMsgs) ==0)
                    return result;

                // The root message names the behavior, and each offending runnable's child message
                // is listed under it.
                RawMessage rootMsg = SoftwareSystemsMessages.LimitationOfNvBlockSwcInternalBehaviorsMessage(swcIb);
                childMsgs.ForEach(x=>rootMsg.AddChild(x));

                //Add the messages to the result variable.
                result.AddMessage(rootMsg, new ResultInfo(swcIb,
                        this,
                        new[] {new Solution(Resources.LimitationOfNvBlockSwcInternalBehaviorsSolution,
                                () =>CleanObjects(swcIb)) })
                        );
            }
            else
            {
                // An entity that is not an ISwcInternalBehavior is reported as an internal error,
                // not treated as a pass.
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }
            return result;
        }

        /// <summary>
        /// Returns the summed size of every forbidden collection on the behavior and its runnables.
        /// For example, two exclusive areas plus one runnable with three data read accesses give 5,
        /// with one child message for that runnable.
        /// </summary>
        private int CountForbiddenElements(ISwcInternalBehavior ib, List<RawMessage> childMsg)
        {
            int count=0;
            //Behavior
            count +=ib.ArTypedPerInstanceMemorys.Count;
            count +=ib.ConstantMemorys.Count;
            count +=ib.ConstantValueMappingRefs.Count;
            count +=ib.DataTypeMappingRefs.Count;
            // Only events of the kinds accepted by IsValidEvent are allowed. Each other event adds
            // one.
            count +=ib.Events.Count(e=> !IsValidEvent(e));
            count +=ib.ExclusiveAreaNestingOrders.Count;
            count +=ib.ExclusiveAreas.Count;
            count +=ib.ExplicitInterRunnableVariables.Count;
            count +=ib.ImplicitInterRunnableVariables.Count;
            count +=ib.IncludedDataTypeSets.Count;
            count +=ib.IncludedModeDeclarationGroupSets.Count;
            count +=ib.InstantiationDataDefPropss.Count;
            count +=ib.PerInstanceMemorys.Count;
            count +=ib.PerInstanceParameters.Count;
            count +=ib.ServiceDependencys.Count;
            count +=ib.SharedParameters.Count;
            count +=ib.StaticMemorys.Count;
            //Runnable
            foreach(IRunnableEntity re in ib.Runnables)
            {
                // This snapshot of the running total lets the code tell whether this runnable
                // added anything.
                int count0=count;
                count +=re.Arguments.Count;
                count +=re.AsynchronousServerCallResultPoints.Count;
                count +=re.GetCanEnterExclusiveAreas().Count();
                count +=re.DataReadAccesss.Count;
                count +=re.DataReceivePointByValues.Count;
                count +=re.DataWriteAccesss.Count;
                count +=re.ExclusiveAreaNestingOrderRefs.Count;
                count +=re.ExternalTriggeringPoints.Count;
                count +=re.InternalTriggeringPoints.Count;
                count +=re.ModeAccessPoints.Count;
                count +=re.ModeSwitchPoints.Count;
                count +=re.ParameterAccesss.Count;
                count +=re.ReadLocalVariables.Count;
                // Any reentrancy level whose enum value is not zero counts as one forbidden item.
                count +=(int)re.ReentrancyLevel.Value==0?0:1;
                count +=re.GetRunsInsideExclusiveAreas().Count();
                // A set address method reference counts as one item.
                count +=re.SwAddrMethodRef.Value==null?0:1;
                count +=re.WaitPoints.Count;
                count +=re.WrittenLocalVariables.Count;

                // One child message is added per offending runnable, not per item.
                if(count-count0 !=0){
                    childMsg.Add(SoftwareSystemsMessages.LimitationOfNvBlockSwcInternalBehaviorsChildMessage(re));
                }
            }

            // The total also includes behavior-level items, which get no child message. So a
            // nonzero count can come with an empty child list, and the root message then stands
            // alone.
            return count;
        }


        /// <summary>
        /// These are the only event kinds allowed in this behavior. Every other kind is counted,
        /// and CleanObjects deletes it.
        /// </summary>
        private static bool IsValidEvent(IRTEEvent value)
        {
            return ((value is IOperationInvokedEvent) ||
                    (value is ITimingEvent) ||
                    (value is IDataReceivedEvent) ||
                    (value is ISwcModeSwitchEvent));
        }

        /// <summary>
        /// Runs only when the user applies the solution offered in Execute, not during validation.
        /// </summary>
        private void CleanObjects(ISwcInternalBehavior entity)
        {
            //Behavior
            entity.ArTypedPerInstanceMemorys.Clear();
            entity.ConstantMemorys.Clear();
            entity.ConstantValueMappingRefs.Clear();
            entity.DataTypeMappingRefs.Clear();
            // The loop runs over a copy made with ToArray, so Events is not enumerated directly
            // while its elements are deleted. Allowed events are kept.
            foreach(var e in entity.Events.ToArray())
                if (!IsValidEvent(e))
                    e.Delete();
            entity.ExclusiveAreaNestingOrders.Clear();
            entity.ExclusiveAreas.Clear();
            entity.ExplicitInterRunnableVariables.Clear();
            entity.ImplicitInterRunnableVariables.Clear();
            entity.IncludedDataTypeSets.Clear();
            entity.IncludedModeDeclarationGroupSets.Clear();
            entity.InstantiationDataDefPropss.Clear();
            entity.PerInstanceMemorys.Clear();
            entity.PerInstanceParameters.Clear();
            entity.ServiceDependencys.Clear();
            entity.SharedParameters.Clear();
            entity.StaticMemorys.Clear();
            //Runnable
            foreach(IRunnableEntity re in entity.Runnables)
            {
                re.Arguments.Clear();
                re.AsynchronousServerCallResultPoints.Clear();
                // Counting reads GetCanEnterExclusiveAreas, while this clears CanEnters.
                re.CanEnters.Clear();
                re.DataReadAccesss.Clear();
                re.DataReceivePointByValues.Clear();
                re.DataWriteAccesss.Clear();
                re.ExclusiveAreaNestingOrderRefs.Clear();
                re.ExternalTriggeringPoints.Clear();
                re.InternalTriggeringPoints.Clear();
                re.ModeAccessPoints.Clear();
                re.ModeSwitchPoints.Clear();
                re.ParameterAccesss.Clear();
                re.ReadLocalVariables.Clear();
                // Resets the reentrancy level, which the count reports when its value is nonzero.
                re.ReentrancyLevel.Set(torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior.ReentrancyLevelEnum.@__UNDEFINED__);
                // Counting reads GetRunsInsideExclusiveAreas, while this clears RunsInsides.
                re.RunsInsides.Clear();
                // Resets the address method reference, which the count reports when its value is
                // set.
                re.SwAddrMethodRef.Set(null,null,null);
                re.WaitPoints.Clear();
                re.WrittenLocalVariables.Clear();
            }
        }
    }
}
