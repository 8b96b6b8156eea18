/*
 * Checks that each parameter reference, variable reference or instantiation data-def-props element
 * has exactly one of its optional reference slots in use. Execute picks a branch by which
 * interface the entity implements. If more than one raw slot is set, it reports a "multiple"
 * message. Otherwise, if the resolved target is null, it reports a "missing" message. For
 * reference entities, the context elements named in the message come from walking up the Owner
 * chain, and parameter references under MC support data are skipped entirely.
 */
using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.MeasurementCalibrationSupport;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ServiceNeeds;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.NvBlockComponent;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.SystemAnalysis;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

using ComputationMethod = torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// Rule bound to reference-holding entities; any entity type not handled in Execute raises an
    /// internal error instead of a result.
    /// </summary>
    public class ValidationRuleMultipleOptionalReference : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            // The description comes from the localized resources and is set after the base
            // initialization has run.
            RuleDescription = Resources.RuleDescriptionValidationRuleMultipleOptionalReference;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            // An entity with no problem returns this result with no messages added.
            ValidationRuleResult result = new ValidationRuleResult();

            // The casts are tested in the order parameter, variable, instantiation props, so an
            // entity implementing several of these interfaces is checked only by the first branch
            // that matches.
            IAutosarParameterRef param = entity as IAutosarParameterRef;
            IAutosarVariableRef var = entity as IAutosarVariableRef;
            IInstantiationDataDefProps iddp = entity as IInstantiationDataDefProps;
            if (param != null)
            {
                // Parameter references anywhere beneath MC support data get no message at all,
                // whether they have zero or several targets; variable references have no such
                // exemption.
                if (!IsMcSupportElement(param)) // ignore for MC support
                {
                    IBaseElement context;
                    IBaseElement context1;
                    // The two out values only feed the message text; a null second context selects
                    // the container-only message variant.
                    GetAutosarParameterRef(param, out context, out context1);

                    // The count test runs before the resolution test, so setting both
                    // AutosarParameterIref and LocalParameterRef gives a count of 2 and a
                    // "multiple" message even if one of them resolves.
                    if (CountParametersRaw(param) > 1)
                    {
                        if (context1 == null) //context is a container
                        {
                            // The trailing string lists the competing slot names shown to the
                            // user.
                            result.AddMessage(SoftwareSystemsMessages.ValidationRuleMultipleOptionalReferenceMessage1(context, param, "AutosarParameterIref, LocalParameterRef"), new ResultInfo(param, this));
                        }
                        else //context is a parameter
                        {
                            result.AddMessage(SoftwareSystemsMessages.ValidationRuleMultipleOptionalReferenceMessage5(context, context1, param, "AutosarParameterIref, LocalParameterRef"), new ResultInfo(param, this));
                        }
                    }
                    else if (param.GetParameter() == null)
                    {
                        // Reached when at most one slot is set and GetParameter returns null,
                        // which also covers a count of zero.
                        if (context1 == null) //context is a container
                        {
                            result.AddMessage(SoftwareSystemsMessages.ValidationRuleMultipleOptionalReferenceMessage2(context, param), new ResultInfo(param, this));
                        }
                        else //context is a parameter
                        {
                            result.AddMessage(SoftwareSystemsMessages.ValidationRuleMultipleOptionalReferenceMessage6(context, context1, param), new ResultInfo(param, this));
                        }
                    }
                }
            }
            else if (var != null)
            {
                IBaseElement context;
                IBaseElement context1;
                // For an owner that is an NV block data mapping, the second context comes back
                // null, so the container-only messages below are used.
                GetAutosarVariableRef(var, out context, out context1);

                // Three slots compete here; for example, AutosarVariableIref plus LocalVariableRef
                // set gives 2, which is above 1 and so triggers the "multiple" message.
                if (CountVariablesRaw(var) > 1)
                {
                    if (context1 == null) // context is a container
                    {
                        result.AddMessage(SoftwareSystemsMessages.ValidationRuleMultipleOptionalReferenceMessage1(context, var, "AutosarVariableInImplDatatype, AutosarVariableIref, LocalVariableRef"), new ResultInfo(var, this));
                    }
                    else //context is a parameter
                    {
                        result.AddMessage(SoftwareSystemsMessages.ValidationRuleMultipleOptionalReferenceMessage5(context, context1, var, "AutosarVariableInImplDatatype, AutosarVariableIref, LocalVariableRef"), new ResultInfo(var, this));
                    }
                }
                else if (var.GetVariable() == null)
                {
                    // Same fallback as for parameters: a single or empty slot that GetVariable
                    // cannot resolve is reported as a missing target.
                    if (context1 == null) //context is a container
                    {
                        result.AddMessage(SoftwareSystemsMessages.ValidationRuleMultipleOptionalReferenceMessage3(context, var), new ResultInfo(var, this));
                    }
                    else //context is a parameter
                    {
                        result.AddMessage(SoftwareSystemsMessages.ValidationRuleMultipleOptionalReferenceMessage7(context, context1, var), new ResultInfo(var, this));
                    }
                }
            }
            else if (iddp != null)
            {
                // Instantiation props use their direct Owner as the only context, so there is no
                // two-context message variant in this branch.
                if (CountTargetsRaw(iddp) > 1)
                {
                    result.AddMessage(SoftwareSystemsMessages.ValidationRuleMultipleOptionalReferenceMessage1(iddp.Owner, iddp, "ParameterInstance, VariableInstance"), new ResultInfo(iddp, this));
                }
                else if (iddp.GetTarget() == null)
                {
                    result.AddMessage(SoftwareSystemsMessages.ValidationRuleMultipleOptionalReferenceMessage4(iddp.Owner, iddp), new ResultInfo(iddp, this));
                }
            }
            else
            {
                // Reached for any entity that is none of the three handled interfaces.
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            return result;
        }
        /// <summary>
        /// Recursion first tests the element itself, then each Owner in turn, and returns true at
        /// the first IMcSupportData ancestor or false once the chain ends in null.
        /// </summary>
        private static bool IsMcSupportElement(IBaseElement owner)
        {
            if (owner == null)
                return false;
            if (owner is IMcSupportData)
                return true;
            return IsMcSupportElement(owner.Owner);
        }

        /// <summary>
        /// The depth walked up depends on the owner type. A role-based assignment or parameter
        /// owner gives owner and grandparent. A grouped axis keeps the owner but takes the fourth
        /// ancestor as context. Data dependency args skip one level, using the grandparent and
        /// great-grandparent.
        /// </summary>
        private static void GetAutosarParameterRef(IAutosarParameterRef input, out IBaseElement context, out IBaseElement context1)
        {
            if (input.Owner is IRoleBasedDataAssignment)
            {
                //context is a container
                context = input.Owner.Owner;
                context1 = input.Owner;
            }
            else if (input.Owner is ISwAxisGrouped)
            {
                //context is a container
                context = input.Owner.Owner.Owner.Owner;
                context1 = input.Owner;
            }
            else if (input.Owner is ISwDataDependencyArgs)
            {
                //context is a container
                context = input.Owner.Owner.Owner;
                context1 = input.Owner.Owner;
            }
            else //input.Owner is IParameter
            {
                //context is a container
                context = input.Owner.Owner;
                context1 = input.Owner;
            }
        }
        /// <summary>
        /// Mirrors the parameter version, with an individual axis in place of a grouped one and an
        /// extra NV block data mapping case.
        /// </summary>
        private static void GetAutosarVariableRef(IAutosarVariableRef input, out IBaseElement context, out IBaseElement context1)
        {
            if (input.Owner is IRoleBasedDataAssignment)
            {
                //context is a container
                context = input.Owner.Owner;
                context1 = input.Owner;
            }
            else if (input.Owner is ISwAxisIndividual)
            {
                //context is a container
                context = input.Owner.Owner.Owner.Owner;
                context1 = input.Owner;
            }
            else if (input.Owner is ISwDataDependencyArgs)
            {
                //context is a container
                context = input.Owner.Owner.Owner;
                context1 = input.Owner.Owner;
            }
            else if (input.Owner is INvBlockDataMapping)
            {
                //context is a container
                context = input.Owner;
                context1 = null;
            }
            else //input.Owner is IVariable
            {
                //context is a container
                context = input.Owner.Owner;
                context1 = input.Owner;
            }
        }
        /// <summary>
        /// Counts slots by whether their Value is non-null, giving 0 to 2. It only checks that a
        /// slot is set, not that its target resolves.
        /// </summary>
        private int CountParametersRaw(IAutosarParameterRef param)
        {
            int result = 0;
            if (param.AutosarParameterIref.Value != null)
                result++;
            if (param.LocalParameterRef.Value != null)
                result++;
            return result;
        }
        /// <summary>
        /// Gives 0 to 3, one for each variable slot whose Value is set.
        /// </summary>
        private int CountVariablesRaw(IAutosarVariableRef var)
        {
            int result = 0;
            if (var.AutosarVariableInImplDatatype.Value != null)
                result++;
            if (var.AutosarVariableIref.Value != null)
                result++;
            if (var.LocalVariableRef.Value != null)
                result++;
            return result;
        }
        /// <summary>
        /// Gives 0 to 2. Having both a parameter instance and a variable instance set counts as a
        /// duplicate target.
        /// </summary>
        private int CountTargetsRaw(IInstantiationDataDefProps iddp)
        {
            int result = 0;
            if (iddp.ParameterInstance.Value != null)
                result++;
            if (iddp.VariableInstance.Value != null)
                result++;
            return result;
        }
    }
}
