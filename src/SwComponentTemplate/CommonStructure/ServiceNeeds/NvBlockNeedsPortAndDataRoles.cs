/*
 * Checks that the role-based port and data assignments of the service dependency owning an NV
 * block needs element fit one of three use cases. Execute picks the use case from which roles are
 * assigned, testing NvDataPort first, then NvMMirror, then NvMService or ramBlock. The matching
 * check method appends child messages to one shared list. If that list is not empty, the children
 * are wrapped under a single error that names the chosen use case. When no role selects a use
 * case, only a warning is added. NV block needs owned by anything other than a service dependency
 * produce an empty result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ServiceNeeds;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ServiceNeeds;

/// <summary>
/// Validation rule for <see cref="INvBlockNeeds"/>
/// </summary>
public class NvBlockNeedsPortAndDataRoles : ValidationRuleNormalBase
{
    /// <inheritdoc />
    public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
    {
        base.Initialize(type, ruleAttribute, iIndex);
        RuleDescription = Resources.RuleDescriptionNvBlockNeedsPortAndDataRoles;
    }

    /// <summary>
    /// Allowed port roles for the RAM or non-RAM mirror use case. Contains on a string array
    /// compares exactly, so a role spelled "nvmservice" is reported as unallowed.
    /// </summary>
    private readonly string[] allowedPortRolesRamOrNonRamMirror =
        { "NvMService", "NvMNotifyJobFinished", "NvMNotifyInitBlock", "NvMAdmin" };

    private readonly string[] allowedDataRolesRamOrNonRamMirror =
        { "ramBlock", "defaultValue" };

    /// <summary>
    /// The RAM or non-RAM mirror port roles plus NvMMirror.
    /// </summary>
    private readonly string[] allowedPortRolesRamBlockSynchronizedUsingMirrorInterface =
        { "NvMService", "NvMNotifyJobFinished", "NvMNotifyInitBlock", "NvMAdmin", "NvMMirror" };

    /// <summary>
    /// Only defaultValue is allowed here, so a ramBlock data assignment in this use case is
    /// reported as an unallowed data role.
    /// </summary>
    private readonly string[] allowedDataRolesRamBlockSynchronizedUsingMirrorInterface =
        { "defaultValue" };

    /// <summary>
    /// There is no data role list for this use case, because any data assignment at all is
    /// reported.
    /// </summary>
    private readonly string[] allowedPortRolesNvDataProvidedByNvBlockSwComponentType =
        { "NvDataPort", "NvMService", "NvMNotifyJobFinished", "NvMNotifyInitBlock", "NvMAdmin" };

    /// <inheritdoc />
    public override ValidationRuleResult Execute(IBaseElement entity)
    {
        var result = new ValidationRuleResult();

        if (entity is INvBlockNeeds nvBlockNeeds)
        {
            // NV block needs not owned by a service dependency fall through and return an empty
            // result, with no warning.
            if (nvBlockNeeds.Owner is ISwcServiceDependency serviceDependency)
            {
                var hasConnectionToNvDataProvidedByNvBlockSwComponentType = false;
                var hasConnectionToRamMirror = false;
                var hasConnectionToRamOrNonRamMirror = false;

                // The else-if chain gives the use cases a fixed priority. For example, a
                // dependency that assigns both NvDataPort and NvMMirror is checked only as the
                // NvDataPort case, where NvMMirror then shows up as an unallowed port role.
                if (serviceDependency.GetPortAssignment("NvDataPort") != null)
                {
                    hasConnectionToNvDataProvidedByNvBlockSwComponentType = true;
                }
                else if (serviceDependency.GetPortAssignment("NvMMirror") != null)
                {
                    hasConnectionToRamMirror = true;
                }
                else if (serviceDependency.GetPortAssignment("NvMService") != null || serviceDependency.GetDataAssignment("ramBlock") != null)
                {
                    hasConnectionToRamOrNonRamMirror = true;
                }

                var ruleResults = new List<RawMessage>();
                // messageText stays null only in the warning branch. That branch never adds to
                // ruleResults, so the error message below is never built with a null use-case
                // text.
                string messageText = null;

                if (hasConnectionToNvDataProvidedByNvBlockSwComponentType)
                {
                    messageText = Resources.NvBlockNeedsPortAndDataRoles_NV_data_provided_by_NV_block_SW_component_type;
                    CheckNvDataProvidedByNvBlockSwComponentType(serviceDependency, ruleResults);
                }
                else if (hasConnectionToRamMirror)
                {
                    messageText = Resources.NvBlockNeedsPortAndDataRoles_RAM_block_synchronized_using_Mirror_interface;
                    CheckRamBlockSynchronizedUsingMirrorInterface(serviceDependency, ruleResults);
                }
                else if (hasConnectionToRamOrNonRamMirror)
                {
                    messageText = Resources.NvBlockNeedsPortAndDataRoles_RAM_or_non_RAM_mirror;
                    CheckRamOrNonRamMirror(serviceDependency, ruleResults);
                }
                else
                {
                    //No connection to a NV block SW-C component type 
                    result.AddMessage(SoftwareSystemsMessages.NvBlockNeedsPortAndDataRolesWarningMessage(nvBlockNeeds, nvBlockNeeds.Owner),
                        new ResultInfo(nvBlockNeeds, this));
                }

                // All child findings from the chosen check are grouped under one error attached to
                // the NV block needs.
                if (ruleResults.Count > 0)
                {
                    RawMessage rawMessage = SoftwareSystemsMessages.NvBlockNeedsPortAndDataRolesErrorMessage(nvBlockNeeds, nvBlockNeeds.Owner, messageText);
                    rawMessage.AddChilds(ruleResults);

                    result.AddMessage(rawMessage, new ResultInfo(nvBlockNeeds, this));
                }
            }

            return result;
        }

        throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
    }

    private void CheckRamOrNonRamMirror(ISwcServiceDependency serviceDependency, List<RawMessage> ruleResult)
    {
        // FirstOrDefault reports only the first port with a role outside the list. Two bad roles
        // yield a single message, and the second appears only after the first is corrected.
        var invalidRolePort = serviceDependency.AssignedPorts.FirstOrDefault(rbpa => !allowedPortRolesRamOrNonRamMirror.Contains(rbpa.Role.Value));
        if (invalidRolePort != null)
        {
            ruleResult.Add(SoftwareSystemsMessages.NvBlockNeedsPortAndDataRolesChildMessage(invalidRolePort,
                string.Format(Resources.NvBlockNeedsPortAndDataRoles_Unallowed_port_role_name__Allowed_role_names_are__, invalidRolePort.Role.Value) + string.Join(", ", allowedPortRolesRamOrNonRamMirror)));
        }

        // As with ports, only the first data assignment with an unallowed role is reported.
        var invalidRoleData = serviceDependency.AssignedDatas.FirstOrDefault(rbda => !allowedDataRolesRamOrNonRamMirror.Contains(rbda.Role.Value));
        if (invalidRoleData != null)
        {
            ruleResult.Add(SoftwareSystemsMessages.NvBlockNeedsPortAndDataRolesChildMessage(invalidRoleData,
                string.Format(Resources.NvBlockNeedsPortAndDataRoles_Unallowed_data_role_name__Allowed_role_names_are__, invalidRoleData.Role.Value) + string.Join(", ", allowedDataRolesRamOrNonRamMirror)));
        }

        var nvmServicePort = serviceDependency.GetPortAssignment("NvMService");
        var ramBlockData = serviceDependency.GetDataAssignment("ramBlock");
        var defaultValueAssignment = serviceDependency.GetDataAssignment("defaultValue");
        if (ramBlockData == null && nvmServicePort == null)
        {
            ruleResult.Add(SoftwareSystemsMessages.NvBlockNeedsPortAndDataRolesChildMessage(serviceDependency,
                Resources.NvBlockNeedsPortAndDataRoles_When_not_using_a_RAM_mirror_block__role_name__ramBlock____the_NvMService_interface_must_be_used_in_a_port_assignment_));
        }

        if (ramBlockData != null)
        {
            // A per-instance memory reference takes precedence. Without one, the assignment must
            // reach a local variable through UsedDataElement.
            if (ramBlockData.UsedPimRef.Value == null)
            {
                if (ramBlockData.UsedDataElement.Value == null || ramBlockData.UsedDataElement.Value.LocalVariableRef.Value == null)
                {
                    ruleResult.Add(
                        SoftwareSystemsMessages.NvBlockNeedsPortAndDataRolesChildMessage(ramBlockData,
                            Resources.NvBlockNeedsPortAndDataRoles_The_RAM_mirror_block_data_assignment_must_reference_a_local_per_instance_memory_or_variable_data_prototype__UsedPimRef_or_UsedDataElement_LocalVariableRef_));
                }
                else if (serviceDependency.Owner != ramBlockData.UsedDataElement.Value.LocalVariableRef.Value.Owner)
                {
                    ruleResult.Add(
                        SoftwareSystemsMessages.NvBlockNeedsPortAndDataRolesChildMessage(ramBlockData,
                            Resources.NvBlockNeedsPortAndDataRoles_The_variable_data_prototype_that_is_referenced_by_the_RAM_mirror_block_data_assignment_does_not_belong_to_the_correct_SWC_internal_behavior_));
                }
            }
            else
            {
                // The same identity check applies to the referenced per-instance memory.
                if (serviceDependency.Owner != ramBlockData.UsedPimRef.Value.Owner)
                {
                    ruleResult.Add(
                        SoftwareSystemsMessages.NvBlockNeedsPortAndDataRolesChildMessage(ramBlockData,
                            Resources.NvBlockNeedsPortAndDataRoles_The_per_instance_memory_that_is_referenced_by_the_RAM_mirror_block_data_assignment_does_not_belong_to_the_correct_SWC_internal_behavior_));
                }

                // Setting both references adds this message in addition to any owner mismatch
                // reported just above.
                if (ramBlockData.UsedDataElement.Value != null)
                {
                    ruleResult.Add(
                        SoftwareSystemsMessages.NvBlockNeedsPortAndDataRolesChildMessage(ramBlockData,
                            Resources.NvBlockNeedsPortAndDataRoles_It_is_not_allowed_that_the_RAM_mirror_block_data_assignment_references_both_per_instance_memory_and_variable_data_prototype__Only_one_reference_must_be_used__UsedPimRef_or_UsedDataElement__));
                }
            }

            // This is checked regardless of which reference branch ran, so a ramBlock assignment
            // can collect up to three child messages at once.
            if (ramBlockData.UsedParameterElement.Value != null)
            {
                ruleResult.Add(
                    SoftwareSystemsMessages.NvBlockNeedsPortAndDataRolesChildMessage(ramBlockData,
                        Resources.NvBlockNeedsPortAndDataRoles_It_is_not_allowed_that_the_RAM_mirror_block_data_assignment_uses_the_UsedParameterElement_reference_));
            }
        }

        // The default value is optional in this use case and is validated only when it is present.
        if (defaultValueAssignment != null)
        {
            CheckDefaultValueAssignment(defaultValueAssignment, serviceDependency, ruleResult);
        }
    }

    /// <summary>
    /// Shared by the mirror-interface and RAM or non-RAM mirror checks. It is static because it
    /// uses none of the role lists.
    /// </summary>
    private static void CheckDefaultValueAssignment(IRoleBasedDataAssignment defaultValueAssignment, ISwcServiceDependency serviceDependency, List<RawMessage> ruleResult)
    {
        // Using a data element or per-instance memory is reported, but checking continues so the
        // missing parameter reference can be reported too.
        if (defaultValueAssignment.UsedDataElement.Value != null ||
            defaultValueAssignment.UsedPimRef.Value != null)
        {
            ruleResult.Add(
                SoftwareSystemsMessages.NvBlockNeedsPortAndDataRolesChildMessage(defaultValueAssignment,
                    Resources.NvBlockNeedsPortAndDataRoles_It_is_not_allowed_that_the_default_value_data_assignment_uses_the_UsedPimRef_or_UsedDataElement_reference_));
        }

        if (defaultValueAssignment.UsedParameterElement.Value == null ||
            defaultValueAssignment.UsedParameterElement.Value.LocalParameterRef.Value == null)
        {
            ruleResult.Add(
                SoftwareSystemsMessages.NvBlockNeedsPortAndDataRolesChildMessage(defaultValueAssignment,
                    Resources.NvBlockNeedsPortAndDataRoles_The_default_value_data_assignment_must_reference_a_local_parameter_data_prototype__UsedParameterElement_LocalParameterRef_));
            // Returning here is needed because the owner check below dereferences
            // LocalParameterRef.Value.
            return;
        }

        // The parameter must belong to the same owner object as the service dependency, compared
        // by identity.
        if (serviceDependency.Owner != defaultValueAssignment.UsedParameterElement.Value.LocalParameterRef.Value.Owner)
        {
            ruleResult.Add(
                SoftwareSystemsMessages.NvBlockNeedsPortAndDataRolesChildMessage(defaultValueAssignment,
                    Resources.NvBlockNeedsPortAndDataRoles_The_parameter_data_prototype_that_is_referenced_by_the_default_value_data_assignment_does_not_belong_to_the_correct_SWC_internal_behavior_));
        }
    }

    /// <summary>
    /// No ramBlock checks run here, because ramBlock is absent from this case's allowed data roles
    /// and is already reported as unallowed.
    /// </summary>
    private void CheckRamBlockSynchronizedUsingMirrorInterface(ISwcServiceDependency serviceDependency, List<RawMessage> ruleResult)
    {
        var invalidRolePort =
            serviceDependency.AssignedPorts.FirstOrDefault(rbpa => !allowedPortRolesRamBlockSynchronizedUsingMirrorInterface.Contains(rbpa.Role.Value));
        if (invalidRolePort != null)
        {
            ruleResult.Add(SoftwareSystemsMessages.NvBlockNeedsPortAndDataRolesChildMessage(invalidRolePort,
                string.Format(Resources.NvBlockNeedsPortAndDataRoles_Unallowed_port_role_name__Allowed_role_names_are__, invalidRolePort.Role.Value) + string.Join(", ", allowedPortRolesRamBlockSynchronizedUsingMirrorInterface)));
        }

        var invalidRoleData =
            serviceDependency.AssignedDatas.FirstOrDefault(rbda => !allowedDataRolesRamBlockSynchronizedUsingMirrorInterface.Contains(rbda.Role.Value));
        if (invalidRoleData != null)
        {
            ruleResult.Add(SoftwareSystemsMessages.NvBlockNeedsPortAndDataRolesChildMessage(invalidRoleData,
                string.Format(Resources.NvBlockNeedsPortAndDataRoles_Unallowed_data_role_name__Allowed_role_names_are__, invalidRoleData.Role.Value) + string.Join(", ", allowedDataRolesRamBlockSynchronizedUsingMirrorInterface)));
        }

        var defaultValueAssignment = serviceDependency.GetDataAssignment("defaultValue");
        if (defaultValueAssignment != null)
        {
            CheckDefaultValueAssignment(defaultValueAssignment, serviceDependency, ruleResult);
        }
    }

    /// <summary>
    /// In this use case, port roles are checked against their list and data assignments are
    /// forbidden outright.
    /// </summary>
    private void CheckNvDataProvidedByNvBlockSwComponentType(ISwcServiceDependency serviceDependency, List<RawMessage> ruleResult)
    {
        var invalidRolePort =
            serviceDependency.AssignedPorts.FirstOrDefault(rbpa => !allowedPortRolesNvDataProvidedByNvBlockSwComponentType.Contains(rbpa.Role.Value));
        if (invalidRolePort != null)
        {
            ruleResult.Add(SoftwareSystemsMessages.NvBlockNeedsPortAndDataRolesChildMessage(invalidRolePort,
                string.Format(Resources.NvBlockNeedsPortAndDataRoles_Unallowed_port_role_name__Allowed_role_names_are__, invalidRolePort.Role.Value) + string.Join(", ", allowedPortRolesNvDataProvidedByNvBlockSwComponentType)));
        }

        // A single message covers any number of data assignments. It is attached to the service
        // dependency rather than to an individual assignment.
        if (serviceDependency.AssignedDatas.Any())
        {
            ruleResult.Add(SoftwareSystemsMessages.NvBlockNeedsPortAndDataRolesChildMessage(serviceDependency, Resources.NvBlockNeedsPortAndDataRoles_In_this_use_case__data_assignments_are_not_allowed_));
        }
    }
}
