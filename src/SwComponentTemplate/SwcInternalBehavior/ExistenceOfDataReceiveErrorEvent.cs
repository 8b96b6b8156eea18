using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior
{
    /// <summary>
    /// Existence of dataReceiveErrorEvent (AR-313 robustness)
    /// </summary>
    public class ExistenceOfDataReceiveErrorEvent : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initializes the rule object
        /// </summary>
        /// <param name="type"></param>
        /// <param name="ruleAttribute">The rule attribute</param>
        /// <param name="iIndex">The rule index</param>
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources.RuleDescriptionExistenceOfDataReceiveErrorEvent;
        }

        /// <summary>
        /// Executes the ExistenceOfDataReceiveErrorEvent check
        /// </summary>
        /// <param name="entity">The entity holding the references</param>
        /// <returns>The ValidationRuleResult holding the information.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();

            // Other entity types return an empty result instead of throwing.
            if (entity is IDataReceiveErrorEvent casted)
            {
                var variableDataPrototype = casted.DataIref.Value?.TargetDataElementRef.Value;
                var contextRPortRef = casted.DataIref.Value?.ContextRPortRef.Value;

                // An incomplete instance reference (data element or context port unset) is
                // skipped.
                if (variableDataPrototype != null && contextRPortRef != null)
                {
                    // The message is raised only when both checks fail: no positive alive timeout
                    // and no REPLACE invalidation policy for the element.
                    if (!ValidateNonqueuedReceiverComSpec(variableDataPrototype, contextRPortRef) && !ValidateInterfaceInvalidationPolicy(variableDataPrototype, contextRPortRef))
                    {
                        result.AddMessage(
                            SoftwareSystemsMessages.ExistenceOfDataReceiveErrorEvent(casted, casted.Owner),
                                                                                  new ResultInfo(casted, this));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Validation of nonqueued receiver ComSpec. if the alive timeout value is greater than 0, and if the received variableDataPrototype have nonqueued receiver ComSpec, then returns true else returns false
        /// </summary>
        /// <param name="variableDataPrototype"></param>
        /// <param name="contextRPortRef"></param>
        /// <returns></returns>
        private bool ValidateNonqueuedReceiverComSpec(IVariableDataPrototype variableDataPrototype, IContextRPortRef contextRPortRef)
        {
            // Only the first nonqueued receiver com spec for the element is considered. Queued com
            // specs are ignored.
            var comSpec = contextRPortRef.RequiredComSpecs.OfType<INonqueuedReceiverComSpec>()
                          .FirstOrDefault(comSpec => comSpec.DataElementRef.Value == variableDataPrototype);
            // A missing com spec or an unset timeout makes the lifted comparison false, so both
            // count as no timeout. A zero timeout also counts as none.
            if (comSpec?.AliveTimeout.Value > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Validation of interfaceInvalidationPolicy. If port is of required type and policy HandleInvalidType is replace then returns true else returns false.
        /// </summary>
        /// <param name="variableDataPrototype"></param>
        /// <param name="contextRPortRef"></param>
        /// <returns></returns>
        private bool ValidateInterfaceInvalidationPolicy(IVariableDataPrototype variableDataPrototype, IContextRPortRef contextRPortRef)
        {
            // If the context port reference is not an R port prototype, this check fails.
            var port = contextRPortRef as IRPortPrototype;
            if (port != null)
            {
                // Only sender-receiver interfaces can carry an invalidation policy here. Any other
                // interface kind fails the check.
                var intfw = port.RequiredInterfaceTref.Value as ISenderReceiverInterface;
                if (intfw != null)
                {
                    // Only the first policy for the element is used. A missing policy or an unset
                    // HandleInvalid fails the check.
                    var policy = intfw.InvalidationPolicys.FirstOrDefault(policy => policy.DataElementRef.Value == variableDataPrototype);
                    if (policy?.HandleInvalid.Value == HandleInvalidEnum.REPLACE)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
