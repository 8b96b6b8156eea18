/*
 * Checks a variable access that a runnable entity lists among its data read accesses. It follows
 * the access's instance reference to the accessed variable data prototype and reports it when that
 * prototype's data definition properties set the implementation policy to EVENT. Entities of any
 * other type, accesses owned by something other than a runnable, and accesses held in other lists
 * of the runnable give an empty result instead of an error. Each problem produces one message
 * attached to the access itself, with no automatic solution.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.VariableInAtomicSWCTypeInstanceRefSubtypes;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using System;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// The variable data prototype, which is referenced by the data read access must not specify swImplPolicy equal to EVENT.
    /// </summary>
    /// <remarks>
    /// <para>The variable data prototype, which is referenced by the data read access must not specify <see cref="torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary.ISwDataDefPropsContent.SwImplPolicy"/> = <see cref="torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary.SwImplPolicyEnum.EVENT"/>.</para>
    /// <para>This rule checks the <see cref="torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IVariableAccess"/> entities.</para>
    /// </remarks>
    public class DataReadAccessCannotBeUsedForQueuedCommunication : ValidationRuleNormalBase
    {
        /// <inheritdoc/>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Properties.Resources.RuleDescRunnableVariableDataInvalidSwImplPolicy;
        }

        /// <inheritdoc/>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var vr = new ValidationRuleResult();
            if (entity is IVariableAccess varAccess)
            {
                if (varAccess.Owner is IRunnableEntity owner)
                {
                    // The same access type also appears in other access lists of a runnable, so
                    // membership in the read list is what limits this rule to read accesses.
                    if (owner.DataReadAccesss.Contains(varAccess))
                    {
                        var varIRef = varAccess.AccessedVariable.Value;
                        // The null-conditional chain stops at an unset reference or instance
                        // reference and yields null, and the cast yields null when the target is a
                        // different kind of data prototype; either way the access is skipped.
                        var targetVar = varIRef?.AutosarVariableIref.Value?.TargetDataPrototypeRef.Value as IVariableDataPrototype;
                        if (targetVar is IVariableDataPrototype)
                        {
                            // The properties may be absent, in which case no policy can be read
                            // and nothing is reported.
                            ISwDataDefPropsConditional swDataDefProps = targetVar.GetSwDataDefProps();
                            if (swDataDefProps != null)
                            {
                                if (swDataDefProps.SwImplPolicy.Value == SwImplPolicyEnum.EVENT)
                                {
                                    vr.AddMessage(SoftwareSystemsMessages.RunnableVaraibleDataInvalidSwImplPolicyMessage(varAccess, targetVar), new ResultInfo(varAccess, this));
                                }
                            }
                        }
                    }
                }
            }

            return vr;
        }
    }
}
