/*
 * Checks an NV block descriptor that stores actively, meaning at shutdown, immediately or on
 * change, against the runnables of its owning component. Its data mappings are resolved into
 * (variable, port) pairs, and only variables owned by an NV data interface count. A runnable
 * qualifies when it receives every one of those pairs through its data receive points by argument.
 * If no runnable qualifies, one message is reported. Otherwise, if no qualifying runnable is
 * triggered by a data-received event, another message names the first one. The GetTargetData
 * overloads build the pairs on both sides, so mappings and runnable accesses are compared alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using torneTec.SystemDesk;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;

using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.NvBlockComponent;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ServiceNeeds;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior
{
    [ValidationRule(ValidationRuleCategory.Software | ValidationRuleCategory.ConsistencyWarning,
                    EntityType = typeof(INvBlockDescriptor))]
    public class RunnableTimingEventNvBlockDescriptor : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Resources.RuleDescriptionRunnableTimingEventNvBlockDescriptor;
        }
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0046:Convert to conditional expression", Justification = "<Pending>")]
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult vrs = new ValidationRuleResult();

            INvBlockDescriptor item = entity as INvBlockDescriptor;
            if (item == null) //This should not occur as we are restricted to an EntityType, but anyway
                return vrs;

            INvBlockNeeds needs = item.NvBlockNeeds.Value;
            if (needs == null) //No NV block configuration
                return vrs;

            // An unset flag fails the comparison with true, so it counts the same as false.
            if ((needs.StoreAtShutdown.Value != true) && (needs.StoreImmediate.Value != true) && (needs.StoreOnChange.Value != true)) //No config that updates timing actively
                return vrs;

            if (item.NvBlockDataMappings.Count == 0) //No data defined
                return vrs;

            // The owner is cast directly to an NV block component type, and only its first
            // internal behavior is examined.
            ISwcInternalBehavior behavior = ((INvBlockSwComponentType)item.Owner).InternalBehaviors.FirstOrDefault();
            if (behavior == null)
                return vrs;

            List<Tuple<IVariableDataPrototype, IPortPrototype>> vdps = new List<Tuple<IVariableDataPrototype, IPortPrototype>>();
            foreach (INvBlockDataMapping mapping in item.NvBlockDataMappings)
            {
                GetTargetData(vdps, mapping);
            }

            // If no mapping resolves to an NV data interface variable with a port, there is
            // nothing to compare and no message is raised.
            if (vdps.Count == 0)
                return vrs;

            var items = behavior.Runnables.Where(i => CheckSingleRunnable(i, vdps));
            // The filter is materialized once so that the two Any calls and First do not each
            // re-run CheckSingleRunnable over every runnable.
            var itemArray = items as IRunnableEntity[] ?? items.ToArray();

            if (!itemArray.Any())
            {
                // Reached when no runnable receives the full set of mapped variables.
                vrs.AddMessage(SoftwareSystemsMessages.RunnableTimingEventNvBlockDescriptorMessage1(entity), new ResultInfo(entity, this));
                return vrs;
            }

            // Only the qualifying runnables are considered, and one of them with a data-received
            // trigger is enough to pass.
            if (!itemArray.Any(i => i.GetTriggeringRteEvents().Any(e => e is IDataReceivedEvent))) //No event for data received
            {
                vrs.AddMessage(SoftwareSystemsMessages.RunnableTimingEventNvBlockDescriptorMessage(entity, itemArray.First()), new ResultInfo(entity, this));
            }

            return vrs;
        }

        private static bool CheckSingleRunnable(IRunnableEntity runnable, IEnumerable<Tuple<IVariableDataPrototype, IPortPrototype>> vdps)
        {
            List<Tuple<IVariableDataPrototype, IPortPrototype>> foundData = new List<Tuple<IVariableDataPrototype, IPortPrototype>>();
            // Only data receive points by argument are inspected, and accesses without a resolved
            // variable are skipped.
            foreach (IVariableAccess variableAccess in runnable.DataReceivePointByArguments)
            {
                if (variableAccess.AccessedVariable.Value != null)
                    GetTargetData(foundData, variableAccess.AccessedVariable.Value);
            }

            foreach (var v in vdps)
            {
                // Tuple equality compares both the variable and the port. For example, if the
                // mappings give (A,p1) and (B,p1), a runnable receiving A and B via p1 passes,
                // while one receiving only A, or A via p2, fails.
                if (!foundData.Contains(v))
                    return false;
            }
            return true;
        }

        private static void GetTargetData(List<Tuple<IVariableDataPrototype, IPortPrototype>> vdps, INvBlockDataMapping mapping)
        {
            // Falling back to the written-read data only when the written data produced no pair
            // keeps each mapping to at most one pair.
            bool isTargetFound = false;
            if (mapping.WrittenNvData.Value != null)
                isTargetFound = GetTargetData(vdps, mapping.WrittenNvData.Value);

            if (mapping.WrittenReadNvData.Value != null && !isTargetFound)
                GetTargetData(vdps, mapping.WrittenReadNvData.Value);
        }

        private static bool GetTargetData(List<Tuple<IVariableDataPrototype, IPortPrototype>> vdps, IAutosarVariableRef varRef)
        {
            IVariableInAtomicSWCTypeInstanceRef varInAbsChain = varRef.AutosarVariableIref.Value;
            if (varInAbsChain != null)
            {
                var targetDataProto = varInAbsChain.TargetDataPrototypeRef.Value;
                if (targetDataProto != null && varInAbsChain.PortPrototypeRef.Value != null)
                {
                    // Prototypes not owned by an NV data interface yield no pair and return false,
                    // which lets the mapping caller try its second reference.
                    if ((targetDataProto is IVariableDataPrototype vdp) && vdp.Owner is INvDataInterface)
                    {
                        Tuple<IVariableDataPrototype, IPortPrototype> t = new Tuple<IVariableDataPrototype, IPortPrototype>(vdp, (IPortPrototype)varInAbsChain.PortPrototypeRef.Value);
                        vdps.Add(t);
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
