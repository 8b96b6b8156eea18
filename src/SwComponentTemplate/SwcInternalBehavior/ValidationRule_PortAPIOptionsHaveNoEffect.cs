/*
 * Reports port API options that enable take-address or indirect API on a sender-receiver port that
 * no runnable in the same internal behavior accesses explicitly. Execute resolves the port's
 * interface, then walks each runnable's explicit data accesses returned by
 * GetExplicitDataAccesses. For each access it finds the port with GetPortRef and compares it with
 * the option's port by SdId. If nothing matches, it adds one message with a solution that sets
 * both flags to false.
 */
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.VariableInAtomicSWCTypeInstanceRefSubtypes;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior
{
    public class PortAPIOptionsHaveNoEffect
        : ValidationRuleNormalBase
    {
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Properties.Resources.RuleDescriptionPortAPIOptionsHaveNoEffect;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();
            
            if (!(entity is IPortAPIOption portApiOption))
            {
                throw new ValidationRulesInternalErrorException(
                    Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            IPortRef portRef = portApiOption.PortRef.Value;
            // The interface is looked up only when the port reference exists; a port whose
            // interface is not sender-receiver leaves this null and is skipped below.
            var senderReceiverInterface = portRef?.GetInterface() as ISenderReceiverInterface;
            // The option's owner is taken to be the internal behavior; any other owner makes this
            // cast throw.
            ISwcInternalBehavior behavior = (ISwcInternalBehavior)portApiOption.Owner;
            
            // The "== true" tests mean only a flag that is set and true starts the search.
            if (portRef != null && senderReceiverInterface != null &&
                (portApiOption.EnableTakeAddress.Value == true || portApiOption.IndirectApi.Value == true))
            {
                bool isApiUsed = false;

                foreach (IRunnableEntity runnableEntity in behavior.Runnables)
                {
                    foreach (IVariableAccess dataAccess in GetExplicitDataAccesses(runnableEntity))
                    {
                        var portRefOfVariable = GetPortRef(dataAccess);

                        // Ports are matched by SdId, not by object reference. The first match ends
                        // the inner loop, and the check below then stops the runnable loop as
                        // well.
                        if (portRefOfVariable != null && portRefOfVariable.SdId == portRef.SdId)
                        {
                            isApiUsed = true;
                            break;
                        }
                    }

                    if (isApiUsed)
                    {
                        break;
                    }
                }

                if (!isApiUsed)
                {
                    result.AddMessage(
                        SoftwareSystemsMessages.PortAPIOptionsHaveNoEffectMessage(portApiOption),
                        new ResultInfo(portApiOption, this,
                            new Solution(Properties.Resources.SolutionSetPortApiOptionsToFalse,
                                () => 
                                    {
                                        // Clearing both flags means the option no longer meets the
                                        // condition above, so the message does not come back.
                                        portApiOption.EnableTakeAddress.Set(false);
                                        portApiOption.IndirectApi.Set(false);
                                    }
                            )
                        )
                    );
                }
            }

            return result;
        }

        private static IEnumerable<IVariableAccess> GetExplicitDataAccesses(IRunnableEntity runnableEntity)
        {
            // Only receive points by argument, receive points by value and send points count here;
            // no other kind of access counts as using the port.
            return runnableEntity.DataReceivePointByArguments
                .Concat(runnableEntity.DataReceivePointByValues)
                .Concat(runnableEntity.DataSendPoints);
        }
        
        private static IPortPrototypeRef GetPortRef(IVariableAccess dataAccess)
        {
            // A missing link anywhere from access to accessed variable to instance reference gives
            // null, and a null port reference never matches.
            var autosarVariableRef = dataAccess.AccessedVariable.Value;
            if (autosarVariableRef == null)
            {
                return null;
            }

            var variableInAtomicSWCTypeInstanceRef = autosarVariableRef.AutosarVariableIref.Value;
            if (variableInAtomicSWCTypeInstanceRef == null)
            {
                return null;
            }

            return variableInAtomicSWCTypeInstanceRef.PortPrototypeRef.Value;
        }
    }
}
