/*
 * Checks the limits of a computation method's scales in both conversion directions, internal to
 * physical and physical to internal, each only when its proxy exists. A failed check that carries
 * a message is wrapped in a message hierarchy so its errors and warnings can be counted
 * recursively. Errors produce a scales error message and warnings alone produce a warning message,
 * with the check's own message attached as a child for detail. Because the two directions are
 * checked independently, one entity can yield up to two messages, and any entity that is not a
 * computation method raises an internal error.
 */
using System;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.ValidationRulesBase.Messages;

using ComputationMethod = torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    public class ValidationRuleOverlappingScales : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources.RuleDescriptionValidationRuleOverlappingScales;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();

            ComputationMethod.ICompuMethod compuMethod = entity as ComputationMethod.ICompuMethod;

            if (compuMethod != null)
            {
                // A method without this conversion direction is simply not checked for it.
                if (compuMethod.CompuInternalToPhysProxy != null)
                {
                    ElementCheckResult res = compuMethod.CompuInternalToPhysProxy.CheckLimits();

                    // A failed check that carries no message adds nothing, so only failures with
                    // details are reported.
                    if (!res && (res.Message != null))
                    {
                        BaseMessageHierarchy messageTree = new BaseMessageHierarchy(res.Message);

                        // Errors take precedence: if the nested messages contain both errors and
                        // warnings, only the error message is reported.
                        if (messageTree.ErrorMessageCountRecursive != 0)
                        {
                            torneTec.SystemDesk.Core.RawMessage msg = SoftwareSystemsMessages.ValidationRuleCompuMethodScalesErrorMessage(compuMethod);
                            result.AddMessage(msg, new ResultInfo(compuMethod, this));
                            // The child is attached to the message already added to the result,
                            // which carries the individual limit problems beneath the summary
                            // line.
                            msg.AddChild(res.Message);
                        }
                        else if(messageTree.WarningMessageCountRecursive != 0)
                        {
                            torneTec.SystemDesk.Core.RawMessage msg = SoftwareSystemsMessages.ValidationRuleCompuMethodScalesWarningMessage(compuMethod);
                            result.AddMessage(msg, new ResultInfo(compuMethod, this));
                            msg.AddChild(res.Message);
                        }
                    }
                }

                // This runs regardless of the first direction's outcome, so problems in both
                // directions are reported separately.
                if (compuMethod.CompuPhysToInternalProxy != null)
                {
                    ElementCheckResult res = compuMethod.CompuPhysToInternalProxy.CheckLimits();

                    if (!res && (res.Message != null))
                    {
                        BaseMessageHierarchy messageTree = new BaseMessageHierarchy(res.Message);

                        if (messageTree.ErrorMessageCountRecursive != 0)
                        {
                            torneTec.SystemDesk.Core.RawMessage msg = SoftwareSystemsMessages.ValidationRuleCompuMethodScalesErrorMessage(compuMethod);
                            result.AddMessage(msg, new ResultInfo(compuMethod, this));
                            msg.AddChild(res.Message);
                        }
                        else if (messageTree.WarningMessageCountRecursive != 0)
                        {
                            torneTec.SystemDesk.Core.RawMessage msg = SoftwareSystemsMessages.ValidationRuleCompuMethodScalesWarningMessage(compuMethod);
                            result.AddMessage(msg, new ResultInfo(compuMethod, this));
                            msg.AddChild(res.Message);
                        }
                    }
                }
            }
            else
            {
                //Raise  internal exception if you can not handle the entity type
                //E.g. A wrong class binding may lead to this exception
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }
            
            // The result stays empty when both checks pass or their failures carry no error or
            // warning messages.
            return result;
        }
    }
}
