/*
 * Checks that each runnable of an NV block software component that is started by an
 * operation-invoked event has a code name from a fixed list of NvM function names. Execute finds
 * the component two owner levels above the runnable and uses TriggeredByOperationInvokedEvent to
 * skip runnables not started that way. It then joins the component symbol and the runnable symbol
 * into one name and looks that name up in allowedCodeNames. If the name is not there, it adds one
 * message for the runnable, with an info child listing every allowed name.
 */
using System;
using System.Linq;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior
{
    public class NvBlockSwcRunnableEntitiesMustUseNvmApiNames
        : ValidationRuleNormalBase
    {
        /// <summary>
        /// The joined component and runnable symbols must equal one of these names exactly.
        /// Contains compares ordinally and case-sensitively, so "nvm_ReadBlock" fails.
        /// </summary>
        private readonly string[] allowedCodeNames =
        {
            "NvM_SetDataIndex",
            "NvM_GetDataIndex",
            "NvM_SetBlockProtection",
            "NvM_GetErrorStatus",
            "NvM_SetRamBlockStatus",
            "NvM_ReadBlock",
            "NvM_WriteBlock",
            "NvM_RestoreBlockDefaults",
            "NvM_EraseNvBlock",
            "NvM_EraseBlock",
            "NvM_InvalidateNvBlock",
            "NvM_CancelJobs",
            "NvM_ReadPRAMBlock",
            "NvM_WritePRAMBlock",
            "NvM_RestorePRAMBlockDefaults",
            "NvM_ReadAll",
            "NvM_WriteAll",
            "NvM_CancelWriteAll",
            "NvM_Init",
            "NvM_GetVersionInfo",
            "NvM_SetBlockLockStatus",
            "NvM_CancelJobs",
            "NvM_JobEndNotification",
            "NvM_JobErrorNotification",
            "NvM_MainFunction",
        };

        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Properties.Resources.RuleDescriptionNvBlockSwcRunnableEntitiesMustUseNvmAPINames;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();

            // Only runnable entities may reach this rule; any other element is an internal error,
            // not a finding.
            if (!(entity is IRunnableEntity runnable))
            {
                throw new ValidationRulesInternalErrorException(
                    Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            // A runnable whose owner's owner is not an NV block component passes with an empty
            // result.
            if (runnable.Owner.Owner is INvBlockSwComponentType nvBlockComponent)
            {
                if (!TriggeredByOperationInvokedEvent(runnable))
                {
                    return result;
                }

                // Null symbols become empty strings, so the joined name is never null. For
                // example, component symbol "NvM_" and runnable symbol "ReadBlock" give
                // "NvM_ReadBlock", which passes.
                var componentName = nvBlockComponent.Symbol() ?? string.Empty;
                var runnableName = runnable.Symbol.Value ?? string.Empty;
                var codeName = componentName + runnableName;

                if (!allowedCodeNames.Contains(codeName))
                {
                    var message = SoftwareSystemsMessages.NvBlockSwcRunnableEntitiesMustUseNvmAPINamesMessage(
                        runnable,
                        codeName);

                    // The child message holds the whole allowed list joined with ", ", so the user
                    // sees every valid choice.
                    message.AddChild(
                        SoftwareSystemsMessages.GenericInfoMessage(
                            string.Join(", ", allowedCodeNames)));

                    result.AddMessage(
                        message,
                        new ResultInfo(runnable, this));
                }
            }

            return result;
        }

        private bool TriggeredByOperationInvokedEvent(IRunnableEntity runnable)
        {
            // The runnable's owner is cast to ISwcInternalBehavior, and the cast throws if it is
            // anything else. Each event's start reference is compared by reference with the
            // runnable, and the first match ends the scan.
            foreach (var evt in ((ISwcInternalBehavior)runnable.Owner).Events)
            {
                if (evt is IOperationInvokedEvent operationEvent &&
                    operationEvent.StartOnEventRef.Value == runnable)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
