/*
 * Reports a runnable entity's variable and parameter accesses whose referenced variable or
 * parameter has sub-references set, which this rule treats as unsupported values. Execute runs one
 * check per access across six collections, and each check adds at most one message per access to
 * the shared result. Each message carries a quick fix that clears the reported sub-references. The
 * fix runs later and works on whatever reference the access holds at that time.
 */
using System;
using System.Linq;

using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using Properties = torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties.Resources;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior
{
    /// <summary>
    /// The <c>RunnableVariableAndParameterAccessIntegrity</c> checks whether the variable accesses and parameter accesses
    /// of a RunnableEntity hold values that are not supported.
    /// </summary>
    public class RunnableVariableAndParameterAccessIntegrity : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initializes the rule instance. Sets the rule's description to be displayed in GUI.
        /// </summary>
        /// <see cref="ValidationRuleBase.Initialize"/>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Properties.Resources.RunnableVariableAccessIntegrityDescription;
        }

        /// <summary>
        /// Executes the rule.
        /// </summary>
        /// <param name="entity">Current runnable entity.</param>
        /// <returns>The validation result.</returns>
        /// <see cref="ValidationRuleBase.Execute"/>
        public override ValidationRuleResult Execute(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement entity)
        {
            // The cast assumes the framework only passes runnable entities to this rule; any other
            // element type throws InvalidCastException.
            IRunnableEntity runnableEntity = (IRunnableEntity)entity;
            ValidationRuleResult result = new ValidationRuleResult();
            // Five of the six loops hand variable-style accesses to the IVariableAccess overload.
            // The parameter loop at the end resolves to the IParameterAccess overload by its
            // static element type. All messages collect in one result, so an entity with no
            // flagged accesses returns an empty result.
            foreach (var access in runnableEntity.DataWriteAccesss)
            {
                CheckSingleVariableAccess(access, result);
            }
            foreach (var access in runnableEntity.DataReadAccesss)
            {
                CheckSingleVariableAccess(access, result);
            }
            foreach (var access in runnableEntity.DataSendPoints)
            {
                CheckSingleVariableAccess(access, result);
            }
            foreach (var access in runnableEntity.DataReceivePointByArguments)
            {
                CheckSingleVariableAccess(access, result);
            }
            foreach (var access in runnableEntity.DataReceivePointByValues)
            {
                CheckSingleVariableAccess(access, result);
            }
            foreach (var access in runnableEntity.ParameterAccesss)
            {
                CheckSingleVariableAccess(access, result);
            }
            return result;
        }

        /// <summary>
        /// Performs the rule check on a single variable access. Methods creates messages for results.
        /// </summary>
        private void CheckSingleVariableAccess(IVariableAccess access, ValidationRuleResult result)
        {
            // An access with no accessed-variable reference has nothing to inspect and produces no
            // message.
            if (access.AccessedVariable.Value == null) return;

            // The instance reference may be absent, so its two sub-references are only read inside
            // the null check below.
            IVariableInAtomicSWCTypeInstanceRef ExpectedValue = access.AccessedVariable.Value.AutosarVariableIref.Value;
            var values = new System.Collections.Generic.List<string>();

            if (ExpectedValue != null)
            {
                // The context reference counts as set as soon as it holds any reference entry.
                if (ExpectedValue.ContextDataPrototypeRef.AUTOSARReferences.Any()) values.Add(ExpectedValue.ContextDataPrototypeRef.GetGuiPropertyName);
                // A root reference counts as set unless its access error is InvalidPath, so any
                // other error kind still reports it.
                if (ExpectedValue.RootVariableDataPrototypeRef.AUTOSARReference.AccessError != torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ORTargetAccessErrorKind.InvalidPath) values.Add(ExpectedValue.RootVariableDataPrototypeRef.GetGuiPropertyName);
            }
            if (access.AccessedVariable.Value.AutosarVariableInImplDatatype.Value != null) values.Add(access.AccessedVariable.Value.AutosarVariableInImplDatatype.GetGuiPropertyName);
            // Up to four names can be collected, in this order: context, root,
            // implementation-datatype, and local variable.
            if (access.AccessedVariable.Value.LocalVariableRef.AUTOSARReference.AccessError != torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ORTargetAccessErrorKind.InvalidPath) values.Add(access.AccessedVariable.Value.LocalVariableRef.GetGuiPropertyName);
            if (values.Count > 0)
            {
                // For example, if only the implementation-datatype and local variable references
                // are set, both GUI names go into one message, separated by ", ".
                var joinedValues = String.Join(", ", values);
                result.AddMessage(SoftwareSystemsMessages.RunnableVariableAccessIntegrityMessage(access.Owner, access, joinedValues),

                       new ResultInfo(access.Owner, this, new[] { new Solution(Properties.Resources.ClearUnsopportedValueQuickFix, () =>
                       {
                           // The lambda captures the access, not the reference, so
                           // AccessedVariable.Value is read when the user applies the fix rather
                           // than when the rule ran.
                           ClearValuesQuickFix(access.AccessedVariable.Value);
                       } ) }));
            }
        }

        private static void ClearValuesQuickFix(IAutosarVariableRef value)
        {
            // The fix may be applied after the check ran, so a reference deleted in the meantime
            // is left untouched.
            if (value.IsDeleted == false)
            {
                // Only the instance reference is null-checked. The other two sub-references are
                // cleared unconditionally, matching all four values the check may report.
                if (value.AutosarVariableIref.Value != null)
                {
                    value.AutosarVariableIref.Value.ContextDataPrototypeRef.Clear();
                    value.AutosarVariableIref.Value.RootVariableDataPrototypeRef.Clear();
                }
                value.AutosarVariableInImplDatatype.Clear();
                value.LocalVariableRef.Clear();
            }
        }

        /// <summary>
        /// This mirrors the variable check but inspects only the instance-reference part. No
        /// implementation-datatype or local reference is examined here.
        /// </summary>
        private void CheckSingleVariableAccess(IParameterAccess access, ValidationRuleResult result)
        {
            // With no accessed-parameter reference there is nothing to report.
            if (access.AccessedParameter.Value == null) return;
           
            IParameterInAtomicSWCTypeInstanceRef ExpectedValue = access.AccessedParameter.Value.AutosarParameterIref.Value;
            var values = new System.Collections.Generic.List<string>();
            if (ExpectedValue != null)
            {
                // The same presence tests as for variables apply: any context entry, or a root
                // reference whose error is not InvalidPath.
                if (ExpectedValue.ContextDataPrototypeRef.AUTOSARReferences.Any()) values.Add(ExpectedValue.ContextDataPrototypeRef.GetGuiPropertyName);
                if (ExpectedValue.RootParameterDataPrototypeRef.AUTOSARReference.AccessError != torneTec.SystemDesk.DomainModel.EntityFoundation.Core.ORTargetAccessErrorKind.InvalidPath) values.Add(ExpectedValue.RootParameterDataPrototypeRef.GetGuiPropertyName);
            }
            if (values.Count > 0)
            {
                var joinedValues = String.Join(", ", values);
               
                // The parameter-specific message is used, together with the same quick-fix label
                // as for variables.
                result.AddMessage(SoftwareSystemsMessages.RunnableParameterAccessIntegrityMessage(access.Owner, access, joinedValues),
                    new ResultInfo(access.Owner, this, new[] { new Solution(Properties.Resources.ClearUnsopportedValueQuickFix, () =>
                    {
                        ClearValuesQuickFix(access.AccessedParameter.Value);
                    } ) }));
            }
        }

        private static void ClearValuesQuickFix(IAutosarParameterRef value)
        {
            // The fix is skipped for a reference already deleted by the time it is applied.
            if (value.IsDeleted == false)
            {
                // Only the two references this overload can report are cleared.
                if (value.AutosarParameterIref.Value != null)
                {
                    value.AutosarParameterIref.Value.ContextDataPrototypeRef.Clear();
                    value.AutosarParameterIref.Value.RootParameterDataPrototypeRef.Clear();
                }
            }
        }
    }
}
