/*
 * Checks an NV block descriptor by testing the local variable behind each block data mapping's RAM
 * block element for compatibility with three targets: the data prototype the mapping reads, the
 * one it writes, and the one it writes and reads. Each check collects its findings in its own
 * list. AddChildMessage nests a non-empty list under a mapping-specific header and queues that
 * header in childMessages. Only if at least one header was queued are they all attached under one
 * top-level message for the descriptor and added to the result, so a fully compatible block yields
 * nothing.
 */
using System.Collections.Generic;

using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.NvBlockComponent;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

#nullable enable

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.NvBlockComponent
{
    /// <summary>
    /// Implementation of rule NvRamBlockCompatibleToDataPrototype.
    /// </summary>
    public class NvRamBlockCompatibleToDataPrototype : ValidationRuleNormalBase
    {
        /// <summary>
        /// Specialized implementation of <see cref="Initialize(System.Type,IValidationRuleAttribute,int)"/>.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="ruleAttribute"></param>
        /// <param name="iIndex"></param>
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription =
                Resources2.NvRamBlockCompatibleToDataPrototypeDescription;
        }

        /// <summary>
        /// Specialized implementation of <see cref="Execute(IBaseElement)"/>.
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult ruleResult = new();
            // Entities that are not descriptors, including null, fall through to the
            // internal-error exception.
            if (entity as INvBlockDescriptor is { } casted)
            {
                Execute(casted, ruleResult);
            }
            else
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            return ruleResult;
        }

        /// <summary>
        /// Specific implementation of <see cref="Execute(IBaseElement)"/>.
        /// </summary>
        /// <param name="casted">Casted element.
        /// </param>
        /// <param name="ruleResult"></param>
        private void Execute(INvBlockDescriptor casted, ValidationRuleResult ruleResult)
        {
            // The top-level message is built up front but is reported only if at least one child
            // is queued below.
            RawMessage forwardMessage = SoftwareSystemsMessages.NvRamBlockCompatibleToDataPrototypeMessage(casted);
            List<RawMessage> childMessages = new();
            foreach (var blockDataMapping in casted.NvBlockDataMappings)
            {
                // A mapping is skipped silently if it has no RAM block element, or if its element
                // has no local variable.
                if (blockDataMapping.NvRamBlockElement.Value is { } element)
                { 
                    if (element.LocalVariableRef.Value is { } localVariable)
                    {
                        // Read direction: each link, from the data to its instance reference to
                        // the target prototype, must be set, otherwise this direction is skipped.
                        if (blockDataMapping.ReadNvData.Value is { } readNvData &&
                            readNvData.AutosarVariableIref.Value is { } readNvRef &&
                            readNvRef.TargetDataPrototypeRef.Value is { } readTarget)
                        { 
                            List<RawMessage> sub1 = new List<RawMessage>();
                            // The target is cast without a type check, so a target of another kind
                            // throws InvalidCastException.
                            IAutosarDataPrototype readTargetPrototype = (IAutosarDataPrototype)readTarget;
                            // Findings are appended to sub1. The descriptor's Owner is cast to
                            // ISwComponentType and passed for both component arguments, so an
                            // owner of another type throws here.
                            localVariable.CheckIsCompatible(readTargetPrototype, sub1, true, null, (ISwComponentType)casted.Owner, (ISwComponentType)casted.Owner);
                            // An empty list means the read target is compatible and nothing is
                            // recorded for it.
                            if (sub1.Count > 0)
                            {
                                // A fresh header is created for each failing direction, so one
                                // mapping can contribute up to three headers.
                                AddChildMessage(childMessages, sub1, SoftwareSystemsMessages.NvRamBlockCompatibleToDataPrototypeSub1(blockDataMapping));
                            }
                        }
                        // Write direction, checked the same way and independently of the read
                        // result.
                        if (blockDataMapping.WrittenNvData.Value is { } writtenNvData &&
                            writtenNvData.AutosarVariableIref.Value is { } writtenNvRef &&
                            writtenNvRef.TargetDataPrototypeRef.Value is { } writtenTarget)
                        { 
                            List<RawMessage> sub2 = new List<RawMessage>();
                            IAutosarDataPrototype writtenTargetPrototype = (IAutosarDataPrototype)writtenTarget;
                            localVariable.CheckIsCompatible(writtenTargetPrototype, sub2, true, null, (ISwComponentType)casted.Owner, (ISwComponentType)casted.Owner);
                            if (sub2.Count > 0)
                            {
                                AddChildMessage(childMessages, sub2, SoftwareSystemsMessages.NvRamBlockCompatibleToDataPrototypeSub2(blockDataMapping));
                            }
                        }
                        // Write-and-read direction, the third independent check against the same
                        // local variable.
                        if (blockDataMapping.WrittenReadNvData.Value is { } writtenReadNvData &&
                            writtenReadNvData.AutosarVariableIref.Value is { } writtenReadNvRef &&
                            writtenReadNvRef.TargetDataPrototypeRef.Value is { } writtenReadTarget)
                        { 
                            List<RawMessage> sub3 = new List<RawMessage>();
                            IAutosarDataPrototype writtenReadTargetPrototype = (IAutosarDataPrototype)writtenReadTarget;
                            localVariable.CheckIsCompatible(writtenReadTargetPrototype, sub3, true, null, (ISwComponentType)casted.Owner, (ISwComponentType)casted.Owner);
                            if (sub3.Count > 0)
                            {
                                AddChildMessage(childMessages, sub3,SoftwareSystemsMessages.NvRamBlockCompatibleToDataPrototypeSub3(blockDataMapping));
                            }
                        }
                    }
                }
            }

            // Example: two mappings, each failing one direction, leave the top-level message with
            // two header children, each holding its own findings.
            if (childMessages.Count > 0)
            {
                foreach (RawMessage childMessage in childMessages)
                {
                    forwardMessage.AddChild(childMessage);
                }

                // The result carries no solution, so these findings have no automatic fix.
                ruleResult.AddMessage(forwardMessage, new ResultInfo(casted, this));
            }
        }

        /// <summary>
        /// Adds the child message of type <see cref="RawMessage"/> to the correct root node.
        /// </summary>
        /// <param name="childMessages">The list of <see cref="RawMessage"/> in which the messages are stored.</param>
        /// <param name="sub">The list of <see cref="RawMessage"/> that was filled by the compatibility check.</param>
        /// <param name="root">The root message <see cref="RawMessage"/>.</param>
        private void AddChildMessage(List<RawMessage> childMessages, List<RawMessage> sub, RawMessage root)
        {
            // Findings are moved under the root before the root is queued, so the caller receives
            // an already populated header.
            foreach (RawMessage subMessage in sub)
            {
                root.AddChild(subMessage);
            }

            childMessages.Add(root);
        }
    }
}
