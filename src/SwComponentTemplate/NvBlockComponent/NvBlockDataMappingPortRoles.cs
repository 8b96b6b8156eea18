/*
 * Validates every NV block data mapping of an NV block descriptor and collects the problems it
 * finds as child messages under one root message. Execute walks the descriptor's mappings. For
 * each one, CheckPortRoles checks the read, written and written-read entries, which need a P-, R-
 * or PR-port respectively. CheckPort confirms that the port belongs to the descriptor's owner and
 * that the target data belongs to the port's interface. The data prototype this yields goes to
 * CheckRamBlockElement, which checks the mapping's RAM block element against the descriptor's RAM
 * block and its implementation data type. A result message is added only when at least one child
 * was recorded.
 */
using System;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.NvBlockComponent;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.NvBlockComponent
{
    /// <summary>
    /// Test port element references of NVBlock DataMappings with respect to the PortRoles.
    /// </summary>
    public class NvBlockDataMappingPortRoles : ValidationRuleNormalBase
    {
        /// <inheritdoc />
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            RuleDescription = Resources.RuleDescriptionNvBlockDataMappingPortRoles;
        }

        /// <inheritdoc />
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();
            // The entity must be an INvBlockDescriptor or null, because a non-null entity of
            // another type makes the cast throw before the null check is reached.
            INvBlockDescriptor dsNvBlockDescriptor = (INvBlockDescriptor)entity;
            if (dsNvBlockDescriptor is null)
                return result;

            // The root message is created up front, the helpers append children to it, and it is
            // reported only if any children were added.
            var messages = SoftwareSystemsMessages.NvBlockDataMappingPortRolesMessage(dsNvBlockDescriptor);

            foreach (var dsNvBlockDataMapping in dsNvBlockDescriptor.NvBlockDataMappings)
            {
                // A null result means no role produced a data prototype, for example when no entry
                // is set or every checked port lacks a target. In that case the RAM block checks
                // are skipped entirely, including the missing-RAM-block check.
                var dsDataMappedToRamBlock = CheckPortRoles(dsNvBlockDataMapping, messages);
                if (dsDataMappedToRamBlock != null)
                    CheckRamBlockElement(dsNvBlockDataMapping, messages, dsDataMappedToRamBlock);
            }

            // A descriptor with no mappings, or with only valid ones, returns an empty result.
            if (messages.ChildMessages.Any())
                result.AddMessage(messages, new ResultInfo(dsNvBlockDescriptor, this));
            return result;
        }

        private void CheckRamBlockElement(INvBlockDataMapping mapping, RawMessage rootMessage,
            IAutosarDataPrototype de)
        {
            var ramBlockElementRef = mapping.NvRamBlockElement.Value;
            // The mapping's owner is assumed to be the descriptor, so the RAM block compared below
            // is the descriptor's own.
            var ramBlock = ((INvBlockDescriptor)mapping.Owner).RamBlock.Value;
            // Because && binds tighter than ||, this reports a missing RAM block when the
            // reference itself is null or when both of its sub-references are null.
            if (ramBlockElementRef is null || ramBlockElementRef.LocalVariableRef.Value == null &&
                ramBlockElementRef.AutosarVariableInImplDatatype.Value == null)
            {
                rootMessage.AddChild(SoftwareSystemsMessages.BlockDataMappingRamBlockMissing(mapping));
                return;
            }

            // A local variable reference must point at the descriptor's RAM block itself. If the
            // descriptor has no RAM block, any set local variable fails this test.
            if (ramBlockElementRef.LocalVariableRef.Value != null &&
                ramBlockElementRef.LocalVariableRef.Value != ramBlock)
            {
                var message =
                    SoftwareSystemsMessages.NvBlockDataMappingPortRoleLocalVariableRefMessage(mapping);
                rootMessage.AddChild(message);
            }

            var autosarVariableInImplDatatype = ramBlockElementRef.AutosarVariableInImplDatatype.Value;
            if (autosarVariableInImplDatatype != null)
            {
                var targetDataPrototypeRef = autosarVariableInImplDatatype.TargetDataPrototypeRef.Value;
                // The implementation-datatype variable may name only a target prototype, with no
                // context references, no port and a non-null target. Any violation gives one
                // message, and the checks below still run.
                if (autosarVariableInImplDatatype.ContextDataPrototypeRefs.Count > 0 ||
                    autosarVariableInImplDatatype.PortPrototypeRef.Value != null || targetDataPrototypeRef == null)
                {
                    var message =
                        SoftwareSystemsMessages
                            .NvBlockDataMappingPortRoleRootContextDataPrototypeRefChildMessage(mapping);
                    rootMessage.AddChild(message);
                }

                // The RAM block's type is used only when it is an implementation data type. If
                // there is no RAM block or the type is of another kind, this is null.
                var dsTypeImplDataType = ramBlock?.TypeTref.Value as torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes.IImplementationDataType;
                if (dsTypeImplDataType is not null)
                    dsTypeImplDataType = dsTypeImplDataType.ResolveReference() as torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes.IImplementationDataType;

                // Only add message if both types are implementation data types and the target is not owned by the RAM block type.
                if (dsTypeImplDataType is not null &&
                    targetDataPrototypeRef is not null &&
                    de.TypeTref.Value is torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes.IImplementationDataType &&
                    targetDataPrototypeRef.Owner != dsTypeImplDataType)
                {
                    // Example: the RAM block is typed by type T, but the target element is owned
                    // by a different type U. The message names both the target and the resolved
                    // type T.
                    var message =
                        SoftwareSystemsMessages
                            .RamBlockMappingIdtRelationshipMessage(mapping, targetDataPrototypeRef, dsTypeImplDataType);
                    rootMessage.AddChild(message);
                }
            }
        }

        /// <summary>
        /// Checks the three role entries in a fixed order (read, written, written-read) and returns
        /// the data prototype from the last role whose CheckPort call returned a non-null value.
        /// </summary>
        private IAutosarDataPrototype CheckPortRoles(INvBlockDataMapping blockMapping, RawMessage rootMessage)
        {
            IAutosarDataPrototype mappedDataElement = null;

            if (blockMapping.ReadNvData.Value != null)
            {
                // Role entries may only use the instance reference. An implementation-datatype or
                // local-variable reference is reported as unsupported, but the instance reference
                // is still checked.
                if (blockMapping.ReadNvData.Value.AutosarVariableInImplDatatype.Value != null ||
                    blockMapping.ReadNvData.Value.LocalVariableRef.Value != null)
                {
                    rootMessage.AddChild(
                        SoftwareSystemsMessages.NvBlockDataMappingPortRoleNotSupportedMessage(blockMapping,
                            blockMapping.ReadNvData.Value));
                }

                var varInImplementationData = blockMapping.ReadNvData.Value.AutosarVariableIref.Value;
                if (varInImplementationData != null)
                {
                    // Without a port, CheckPort is not called, because it dereferences the port,
                    // and the current mapped element stays unchanged.
                    if (varInImplementationData.PortPrototypeRef.Value == null)
                    {
                        rootMessage.AddChild(
                            SoftwareSystemsMessages.NvBlockDataMappingPortReferenceMissingMessage(blockMapping));
                    }
                    else
                    {
                        // Read data must come through a P-port. A port of the wrong kind is
                        // reported but still passed to CheckPort.
                        if (!(varInImplementationData.PortPrototypeRef.Value is IPPortPrototype))
                        {
                            rootMessage.AddChild(
                                SoftwareSystemsMessages.NvBlockDataMappingPortRoleReadNvDataMessage(blockMapping,
                                    varInImplementationData.PortPrototypeRef.Value,
                                    GetPortType(varInImplementationData.PortPrototypeRef.Value)));
                        }

                        // The ?? null has no effect, so the read role simply sets the initial
                        // value.
                        mappedDataElement = CheckPort(blockMapping, varInImplementationData, rootMessage) ?? null;
                    }
                }
            }

            if (blockMapping.WrittenNvData.Value != null)
            {
                if (blockMapping.WrittenNvData.Value.AutosarVariableInImplDatatype.Value != null ||
                    blockMapping.WrittenNvData.Value.LocalVariableRef.Value != null)
                {
                    rootMessage.AddChild(
                        SoftwareSystemsMessages.NvBlockDataMappingPortRoleNotSupportedMessage(blockMapping,
                            blockMapping.WrittenNvData.Value));
                }

                var varInImplementationData = blockMapping.WrittenNvData.Value.AutosarVariableIref.Value;
                if (varInImplementationData != null)
                {
                    if (varInImplementationData.PortPrototypeRef.Value == null)
                    {
                        rootMessage.AddChild(
                            SoftwareSystemsMessages.NvBlockDataMappingPortReferenceMissingMessage(blockMapping));
                    }
                    else
                    {
                        if (!(varInImplementationData.PortPrototypeRef.Value is IRPortPrototype))
                        {
                            rootMessage.AddChild(
                                SoftwareSystemsMessages.NvBlockDataMappingPortRolesWrittenNvDataMessage(blockMapping,
                                    varInImplementationData.PortPrototypeRef.Value,
                                    GetPortType(varInImplementationData.PortPrototypeRef.Value)));
                        }

                        // A non-null result overrides the read role's element, while a null result
                        // keeps it. Example: read yields A and written yields no target, so A is
                        // kept; if written yields B, then B is kept.
                        mappedDataElement = CheckPort(blockMapping, varInImplementationData, rootMessage) ??
                                            mappedDataElement;
                    }
                }
            }

            if (blockMapping.WrittenReadNvData.Value != null)
            {
                if (blockMapping.WrittenReadNvData.Value.AutosarVariableInImplDatatype.Value != null ||
                    blockMapping.WrittenReadNvData.Value.LocalVariableRef.Value != null)
                {
                    rootMessage.AddChild(
                        SoftwareSystemsMessages.NvBlockDataMappingPortRoleNotSupportedMessage(blockMapping,
                            blockMapping.WrittenReadNvData.Value));
                }

                var varInImplementationData = blockMapping.WrittenReadNvData.Value.AutosarVariableIref.Value;
                if (varInImplementationData != null)
                {
                    if (varInImplementationData.PortPrototypeRef.Value == null)
                    {
                        rootMessage.AddChild(
                            SoftwareSystemsMessages.NvBlockDataMappingPortReferenceMissingMessage(blockMapping));
                    }
                    else
                    {
                        // Written-read data needs a PR-port. Other kinds are reported using the
                        // label from GetPortType.
                        if (!(varInImplementationData.PortPrototypeRef.Value is IPRPortPrototype))
                        {
                            rootMessage.AddChild(
                                SoftwareSystemsMessages.NvBlockDataMappingPortRolesWrittenReadNvDataMessage(blockMapping,
                                    varInImplementationData.PortPrototypeRef.Value,
                                    GetPortType(varInImplementationData.PortPrototypeRef.Value)));
                        }

                        // The written-read role, checked last, takes precedence over both earlier
                        // roles whenever its CheckPort call returns a prototype.
                        mappedDataElement = CheckPort(blockMapping, varInImplementationData, rootMessage) ??
                                            mappedDataElement;
                    }
                }
            }

            return mappedDataElement;
        }

        /// <summary>
        /// Produces the port-kind label used in the role messages. Anything that is neither a
        /// P-port nor an R-port falls through to the combined label.
        /// </summary>
        private static string GetPortType(IPortPrototype portPrototype)
        {
            if (portPrototype is IPPortPrototype)
                return "provided";
            if (portPrototype is IRPortPrototype)
                return "required";
            return "provided/required";
        }

        /// <summary>
        /// The caller guarantees that PortPrototypeRef.Value is non-null. Returns the target data
        /// prototype, or null when none is set, after reporting ownership mismatches.
        /// </summary>
        private IAutosarDataPrototype CheckPort(INvBlockDataMapping blockMapping, IVariableInAtomicSWCTypeInstanceRef swcInstRef,
            RawMessage rootMessage)
        {
            var portPrototype = swcInstRef.PortPrototypeRef.Value;
            // The port must be owned by the owner of the descriptor that holds the mapping.
            if (portPrototype.Owner != blockMapping.Owner.Owner)
            {
                var message = SoftwareSystemsMessages.NvBlockDataMappingPortRoleIllegalPortMessage(blockMapping,
                    portPrototype);
                rootMessage.AddChild(message);
                // The target is returned even for an illegal port, so the RAM block checks still
                // run. The interface check below is skipped here.
                return swcInstRef.TargetDataPrototypeRef.Value;
            }

            var targetDataPrototype = swcInstRef.TargetDataPrototypeRef.Value;
            // With no target there is nothing to match against the interface, so null is returned
            // and earlier roles keep their result.
            if (targetDataPrototype == null)
                return null;

            // The target must be declared by the port's interface. A mismatch is reported, but the
            // target is still returned for the RAM block checks.
            if (targetDataPrototype.Owner != portPrototype.GetInterface())
            {
                var message =
                    SoftwareSystemsMessages.NvBlockDataMappingPortRoleIllegalTargetData(blockMapping,
                        targetDataPrototype, portPrototype);
                rootMessage.AddChild(message);
            }

            return targetDataPrototype;
        }
    }
}
