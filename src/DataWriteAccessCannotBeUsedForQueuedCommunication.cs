using System;

using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// A runnable entity must not have a data write access which accesses a variable of a sender receiver interface that has an SwImplPolicy of QUEUED.
    /// </summary>
    public class DataWriteAccessCannotBeUsedForQueuedCommunication : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initionalize rulename and description
        /// </summary>
        /// <param name="type">Type</param>
        /// <param name="ruleAttribute">RuleAttributev</param>
        /// <param name="iIndex">Indesx</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            RuleDescription = Resources.RuleDescDataWriteAccessCannotBeUsedForQueuedCommunication;
        }

        /// <summary>
        /// Execute the validation method.
        /// </summary>
        /// <param name="entity">The entity the rule must test</param>
        /// <returns>A result object</returns>
        public override ValidationRuleResult Execute(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement entity)
        {
            ValidationRuleResult ruleResult = new ValidationRuleResult();
            // Entities that are not variable accesses get an empty result instead of an exception.
            if (entity is IVariableAccess realEntity)
            {
                // Only accesses owned directly by a runnable are checked.
                if (realEntity.Owner is IRunnableEntity runnableEntity)
                {
                    // The same access type is used for other access lists of a runnable. Only
                    // those listed as data writes are relevant.
                    if (runnableEntity.DataWriteAccesss.Contains(realEntity))
                    {
                        // Find the variable data prototype referenced by the data write access
                        IVariableDataPrototype? variableDataRef = realEntity.AccessedVariable.Value?.AutosarVariableIref?.Value?.TargetDataPrototypeRef?.Value as IVariableDataPrototype;
                        // An unresolved reference, or a target that is not a variable data
                        // prototype, is not reported.
                        if (variableDataRef is not null)
                        {
                            // Check if the referenced sender receiver interface has an implementation policy of QUEUQD
                            ISwDataDefPropsConditional? swDataDefPropsConditional = variableDataRef.GetSwDataDefProps();
                            if (swDataDefPropsConditional is not null)
                            {
                                // Only the QUEUED policy is reported. Any other policy passes.
                                if (swDataDefPropsConditional.SwImplPolicy.Value == SwImplPolicyEnum.QUEUED)
                                {
                                    // Two alternative solutions are offered: delete the write
                                    // access, or switch the data element's policy to STANDARD.
                                    ruleResult.AddMessage(
                                        SoftwareSystemsMessages.DataWriteAccessCannotBeUsedForQueuedCommunicationMessage(
                                            realEntity, variableDataRef),
                                        new ResultInfo(
                                            realEntity,
                                            this,
                                            new Solution(
                                                Resources.SolutionDeleteDataWriteAccess,
                                                () => { realEntity.Delete(); }),
                                            new Solution(
                                                Resources.SolutionSetImplPolicyOfDataElementToStandard,
                                                () => { variableDataRef.TrySetSwImplPolicy(SwImplPolicyEnum.STANDARD); })));
                                }
                            }
                        }
                    }
                }
            }
            return ruleResult;
        }
    }
}
