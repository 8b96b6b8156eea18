/*
 * Builds the SoftwareSystems warning and information messages about NV block descriptors, RAM
 * blocks, ECU partitions, service dependencies and timing events. Most messages come as a pair: a
 * private Create method calls RawMessage.CreateMessage with the "SoftwareSystems" category, the
 * numbers 101 and 720, a per-message final number, a severity and DialogFormat.Custom, and an
 * internal method without the Create prefix calls that factory and appends parameters. Element
 * arguments are resolved through ElementNameHelper.GetMessageInfos and added as entity-linked
 * parameters labelled with their long name. String arguments are added as unlinked text items. No
 * fields are shared, so calls can be made in any order, but within a method the order of the
 * AddParameter calls sets the order of the message's parameters.
 */
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages
{
    internal partial class SoftwareSystemsMessages
    {
        /// <summary>
        /// Two entity-linked parameters are appended: the NV block descriptor first, then the
        /// runnable, each labelled with the long name GetMessageInfos returns for it.
        /// </summary>
        internal static RawMessage RunnableTimingEventNvBlockDescriptorMessage(IBaseElement nvBlockDescriptor, IBaseElement runnable)
        {
            // The factory supplies the message's identity and severity, so parameters can only be
            // appended after it returns.
            RawMessage message = CreateRunnableTimingEventNvBlockDescriptorMessage();
            string longName, shortName;
            // The longName and shortName locals are reused for every element, and only longName is
            // passed on, so each AddParameter must come directly after the GetMessageInfos call
            // for its own element.
            ElementNameHelper.GetMessageInfos(nvBlockDescriptor, out longName, out shortName);
            message.AddParameter(LinkType.Entity, nvBlockDescriptor, longName);
            // This overwrites longName, which is why the descriptor's parameter has to be added
            // before this call and not after.
            ElementNameHelper.GetMessageInfos(runnable, out longName, out shortName);
            message.AddParameter(LinkType.Entity, runnable, longName);
            return message;
        }

        /// <summary>
        /// This is a warning-level factory, and only its last number, 3367, sets it apart from the
        /// other factories here, which pass the same category and the same first two numbers.
        /// </summary>
        private static RawMessage CreateRamBlockDifferentEcuPartionsMessage()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems", 101, 720, 3367, Severity.Warning, DialogFormat.Custom, null);
        }
        /// <summary>
        /// One entity parameter is appended: the ECU configuration, linked and labelled with its
        /// long name.
        /// </summary>
        internal static RawMessage RamBlockDifferentEcuPartionsMessage(IBaseElement ecuConfiguration)
        {
            RawMessage message = CreateRamBlockDifferentEcuPartionsMessage();
            string longName, shortName;
            ElementNameHelper.GetMessageInfos(ecuConfiguration, out longName, out shortName);
            message.AddParameter(LinkType.Entity, ecuConfiguration, longName);
            return message;
        }

        /// <summary>
        /// This is the warning factory for the child variant. Its number, 3368, directly follows
        /// that of the ECU configuration message above.
        /// </summary>
        private static RawMessage CreateRamBlockDifferentEcuPartionsChildMessage()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems", 101, 720, 3368, Severity.Warning, DialogFormat.Custom, null);
        }
        /// <summary>
        /// Four entity parameters are appended in this fixed order: swc, vdp, mapping, then
        /// ecuPartition. The locals are overwritten after each step, so every element is resolved
        /// just before it is added.
        /// </summary>
        internal static RawMessage RamBlockDifferentEcuPartionsChildMessage(IBaseElement swc, IBaseElement vdp, IBaseElement mapping, IBaseElement ecuPartition)
        {
            RawMessage message = CreateRamBlockDifferentEcuPartionsChildMessage();
            string longName, shortName;
            ElementNameHelper.GetMessageInfos(swc, out longName, out shortName);
            message.AddParameter(LinkType.Entity, swc, longName);
            ElementNameHelper.GetMessageInfos(vdp, out longName, out shortName);
            message.AddParameter(LinkType.Entity, vdp, longName);
            ElementNameHelper.GetMessageInfos(mapping, out longName, out shortName);
            message.AddParameter(LinkType.Entity, mapping, longName);
            ElementNameHelper.GetMessageInfos(ecuPartition, out longName, out shortName);
            message.AddParameter(LinkType.Entity, ecuPartition, longName);
            return message;
        }

        /// <summary>
        /// This is an information-level factory, whereas the RAM block messages above are warnings.
        /// </summary>
        private static RawMessage CreateNvBlockDependenciesMessage()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems", 101, 720, 3369, Severity.Information, DialogFormat.Custom, null);
        }
        /// <summary>
        /// One entity parameter, the ECU partition, is appended to the information message.
        /// </summary>
        internal static RawMessage NvBlockDependenciesMessage(IBaseElement ecuPartition)
        {
            RawMessage message = CreateNvBlockDependenciesMessage();
            string longName, shortName;
            ElementNameHelper.GetMessageInfos(ecuPartition, out longName, out shortName);
            message.AddParameter(LinkType.Entity, ecuPartition, longName);
            return message;
        }

        /// <summary>
        /// This message has no parameters. It returns the CreateMessage result directly, so it
        /// carries no element links and has no separate Create method.
        /// </summary>
        internal static RawMessage NvBlockDependenciesBlockDescrOnlyMessage()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems", 101, 720, 3370, Severity.Information, DialogFormat.Custom, null);
        }

        /// <summary>
        /// This is the information factory used by the read-only child message below. Its number is
        /// 3371.
        /// </summary>
        private static RawMessage CreateNvBlockDependenciesNvDataReadOnlyChildMessage()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems", 101, 720, 3371, Severity.Information, DialogFormat.Custom, null);
        }
        /// <summary>
        /// One linked entity is followed by two plain text items. nvBlockNeeds and readOnly are
        /// wrapped with LinkType.None and a null target, so they appear in the order given but link
        /// to no element.
        /// </summary>
        internal static RawMessage NvBlockDependenciesNvDataReadOnlyChildMessage(IBaseElement serviceDependecy, string nvBlockNeeds, string readOnly)
        {
            RawMessage message = CreateNvBlockDependenciesNvDataReadOnlyChildMessage();
            string longName, shortName;
            ElementNameHelper.GetMessageInfos(serviceDependecy, out longName, out shortName);
            message.AddParameter(LinkType.Entity, serviceDependecy, longName);
            // A ParameterLinkItem is built explicitly here because a text value has no element to
            // resolve a name from.
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, nvBlockNeeds, null));
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, readOnly, null));
            return message;
        }

        /// <summary>
        /// This information factory uses the number 3374.
        /// </summary>
        private static RawMessage CreateNvBlockDependenciesBlockDescrReliabilityMessage()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems", 101, 720, 3374, Severity.Information, DialogFormat.Custom, null);
        }
        /// <summary>
        /// Only reliability1 is an element, so it alone becomes a link. reliability2 and
        /// reliability3 are added after it as unlinked text, making the parameter positions entity,
        /// text, text.
        /// </summary>
        internal static RawMessage NvBlockDependenciesBlockDescrReliabilityMessage(IBaseElement reliability1, string reliability2, string reliability3)
        {
            RawMessage message = CreateNvBlockDependenciesBlockDescrReliabilityMessage();
            string longName, shortName;
            ElementNameHelper.GetMessageInfos(reliability1, out longName, out shortName);
            message.AddParameter(LinkType.Entity, reliability1, longName);
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, reliability2, null));
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, reliability3, null));
            return message;
        }

        /// <summary>
        /// This is a parameterless information message. Like the three methods that follow, it
        /// calls CreateMessage directly and returns the result, so callers cannot attach elements
        /// to it.
        /// </summary>
        internal static RawMessage NvBlockDependenciesResistantToChangedSwMessage()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems", 101, 720, 3376, Severity.Information, DialogFormat.Custom, null);
        }

        /// <summary>
        /// This is a parameterless information message with the number 3380.
        /// </summary>
        internal static RawMessage NvBlockDependenciesRestoreAtStartMessage()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems", 101, 720, 3380, Severity.Information, DialogFormat.Custom, null);
        }

        /// <summary>
        /// This is a parameterless information message with the number 3384.
        /// </summary>
        internal static RawMessage NvBlockDependenciesStoreAtShutdownMessage()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems", 101, 720, 3384, Severity.Information, DialogFormat.Custom, null);
        }

        /// <summary>
        /// This is a parameterless information message with the number 3388.
        /// </summary>
        internal static RawMessage NvBlockDependenciesWriteOnlyOnceMessage()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems", 101, 720, 3388, Severity.Information, DialogFormat.Custom, null);
        }

        /// <summary>
        /// This information factory, numbered 3392, backs the frequency message, which has four
        /// parameters.
        /// </summary>
        private static RawMessage CreateNvBlockDescriptorFrequencyMessage()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems", 101, 720, 3392, Severity.Information, DialogFormat.Custom, null);
        }
        /// <summary>
        /// The element attributeName becomes the first, linked parameter. The three attribute
        /// values follow as unlinked text in the order attributeValue1, attributeValue2,
        /// attributeValue3.
        /// </summary>
        internal static RawMessage NvBlockDescriptorFrequencyMessage(IBaseElement attributeName, string attributeValue1, string attributeValue2, string attributeValue3)
        {
            RawMessage message = CreateNvBlockDescriptorFrequencyMessage();
            string longName, shortName;
            ElementNameHelper.GetMessageInfos(attributeName, out longName, out shortName);
            message.AddParameter(LinkType.Entity, attributeName, longName);
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, attributeValue1, null));
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, attributeValue2, null));
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, attributeValue3, null));
            return message;
        }

        /// <summary>
        /// This information factory is numbered 3394.
        /// </summary>
        private static RawMessage CreateNvBlockDescriptorGeneralMessage()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems", 101, 720, 3394, Severity.Information, DialogFormat.Custom, null);
        }
        /// <summary>
        /// The first argument is resolved and linked as an entity. The second is a string and is
        /// added only as text, even though its name matches the first.
        /// </summary>
        internal static RawMessage NvBlockDescriptorGeneralMessage(IBaseElement attributeName1, string attributeName2)
        {
            RawMessage message = CreateNvBlockDescriptorGeneralMessage();
            string longName, shortName;
            ElementNameHelper.GetMessageInfos(attributeName1, out longName, out shortName);
            message.AddParameter(LinkType.Entity, attributeName1, longName);
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, attributeName2, null));
            return message;
        }

        /// <summary>
        /// This factory returns a warning, numbered 3396, for the service-dependency port rule.
        /// </summary>
        private static RawMessage CreateSwcServiceDependencyCanOnlyUseServicePortsNvDataPortMessage()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems", 101, 720, 3396, Severity.Warning, DialogFormat.Custom, null);
        }
        /// <summary>
        /// The parameters alternate in kind: entity, entityParent, then roleName as unlinked text,
        /// then iface as a link. Swapping these calls would move the text item to a different
        /// position.
        /// </summary>
        internal static RawMessage SwcServiceDependencyCanOnlyUseServicePortsNvDataPortMessage(IBaseElement entity, IBaseElement entityParent, string roleName, IBaseElement iface)
        {
            RawMessage message = CreateSwcServiceDependencyCanOnlyUseServicePortsNvDataPortMessage();
            string longName, shortName;
            ElementNameHelper.GetMessageInfos(entity, out longName, out shortName);
            message.AddParameter(LinkType.Entity, entity, longName);
            ElementNameHelper.GetMessageInfos(entityParent, out longName, out shortName);
            message.AddParameter(LinkType.Entity, entityParent, longName);
            // roleName is inserted before iface is resolved, so the longName written for
            // entityParent has already been used and can be overwritten on the next line.
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, roleName, null));
            ElementNameHelper.GetMessageInfos(iface, out longName, out shortName);
            message.AddParameter(LinkType.Entity, iface, longName);
            return message;
        }

        /// <summary>
        /// This warning factory, numbered 3397, backs the child message for the internal-behaviour
        /// limit.
        /// </summary>
        private static RawMessage CreateLimitationOfNvBlockSwcInternalBehaviorsChildMessage()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems", 101, 720, 3397, Severity.Warning, DialogFormat.Custom, null);
        }
        /// <summary>
        /// One entity-linked parameter is appended to the warning.
        /// </summary>
        internal static RawMessage LimitationOfNvBlockSwcInternalBehaviorsChildMessage(IBaseElement entity)
        {
            RawMessage message = CreateLimitationOfNvBlockSwcInternalBehaviorsChildMessage();
            string longName, shortName;
            ElementNameHelper.GetMessageInfos(entity, out longName, out shortName);
            message.AddParameter(LinkType.Entity, entity, longName);
            return message;
        }

        /// <summary>
        /// This warning factory is numbered 3398.
        /// </summary>
        private static RawMessage CreateNoApplicationDataTypeForRamBlockMessage()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems", 101, 720, 3398, Severity.Warning, DialogFormat.Custom, null);
        }
        /// <summary>
        /// Two entity parameters are appended, the NV block component type first and the RAM block
        /// second, each labelled with its long name.
        /// </summary>
        internal static RawMessage NoApplicationDataTypeForRamBlockMessage(IBaseElement nvBlockSwcType, IBaseElement ramBlock)
        {
            RawMessage message = CreateNoApplicationDataTypeForRamBlockMessage();
            string longName, shortName;
            ElementNameHelper.GetMessageInfos(nvBlockSwcType, out longName, out shortName);
            message.AddParameter(LinkType.Entity, nvBlockSwcType, longName);
            ElementNameHelper.GetMessageInfos(ramBlock, out longName, out shortName);
            message.AddParameter(LinkType.Entity, ramBlock, longName);
            return message;
        }

        /// <summary>
        /// This warning factory is numbered 3399.
        /// </summary>
        private static RawMessage CreateMappingRoleMultiplicityMessage()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems", 101, 720, 3399, Severity.Warning, DialogFormat.Custom, null);
        }
        /// <summary>
        /// A single entity-linked parameter is appended to the multiplicity warning.
        /// </summary>
        internal static RawMessage MappingRoleMultiplicityMessage(IBaseElement entity)
        {
            RawMessage message = CreateMappingRoleMultiplicityMessage();
            string longName, shortName;
            ElementNameHelper.GetMessageInfos(entity, out longName, out shortName);
            message.AddParameter(LinkType.Entity, entity, longName);
            return message;
        }

        /// <summary>
        /// This is the factory for the missing-RAM-block warning. Unlike the others, its name has
        /// no Message suffix. Its number is 3400.
        /// </summary>
        private static RawMessage CreateBlockDataMappingRamBlockMissing()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems", 101, 720, 3400, Severity.Warning, DialogFormat.Custom, null);
        }
        /// <summary>
        /// A single entity-linked parameter is appended to the warning.
        /// </summary>
        internal static RawMessage BlockDataMappingRamBlockMissing(IBaseElement entity)
        {
            RawMessage message = CreateBlockDataMappingRamBlockMissing();
            string longName, shortName;
            ElementNameHelper.GetMessageInfos(entity, out longName, out shortName);
            message.AddParameter(LinkType.Entity, entity, longName);
            return message;
        }

        /// <summary>
        /// This warning factory is numbered 3401. The RAM block messages that follow continue in
        /// steps of one.
        /// </summary>
        private static RawMessage CreateUniqueRamBlockElementMessage()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems", 101, 720, 3401, Severity.Warning, DialogFormat.Custom, null);
        }
        /// <summary>
        /// Three entity parameters are appended in the order entity, ramBlock, element, each
        /// resolved just before it is added.
        /// </summary>
        internal static RawMessage UniqueRamBlockElementMessage(IBaseElement entity, IBaseElement ramBlock, IBaseElement element)
        {
            RawMessage message = CreateUniqueRamBlockElementMessage();
            string longName, shortName;
            ElementNameHelper.GetMessageInfos(entity, out longName, out shortName);
            message.AddParameter(LinkType.Entity, entity, longName);
            ElementNameHelper.GetMessageInfos(ramBlock, out longName, out shortName);
            message.AddParameter(LinkType.Entity, ramBlock, longName);
            ElementNameHelper.GetMessageInfos(element, out longName, out shortName);
            message.AddParameter(LinkType.Entity, element, longName);
            return message;
        }

        /// <summary>
        /// This warning factory is numbered 3402.
        /// </summary>
        private static RawMessage CreateUniqueRamBlockMessage()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems", 101, 720, 3402, Severity.Warning, DialogFormat.Custom, null);
        }
        /// <summary>
        /// This works like the three-parameter variant above but without the element. It appends
        /// entity and then ramBlock.
        /// </summary>
        internal static RawMessage UniqueRamBlockMessage(IBaseElement entity, IBaseElement ramBlock)
        {
            RawMessage message = CreateUniqueRamBlockMessage();
            string longName, shortName;
            ElementNameHelper.GetMessageInfos(entity, out longName, out shortName);
            message.AddParameter(LinkType.Entity, entity, longName);
            ElementNameHelper.GetMessageInfos(ramBlock, out longName, out shortName);
            message.AddParameter(LinkType.Entity, ramBlock, longName);
            return message;
        }

        /// <summary>
        /// This warning factory is numbered 3403.
        /// </summary>
        private static RawMessage CreateRamBlockMappingChildMessage()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems", 101, 720, 3403, Severity.Warning, DialogFormat.Custom, null);
        }
        /// <summary>
        /// The mapping is added first and the entity second. This is the reverse of most other
        /// methods here, which put the entity first.
        /// </summary>
        internal static RawMessage RamBlockMappingChildMessage(IBaseElement mapping, IBaseElement entity)
        {
            RawMessage message = CreateRamBlockMappingChildMessage();
            string longName, shortName;
            ElementNameHelper.GetMessageInfos(mapping, out longName, out shortName);
            message.AddParameter(LinkType.Entity, mapping, longName);
            ElementNameHelper.GetMessageInfos(entity, out longName, out shortName);
            message.AddParameter(LinkType.Entity, entity, longName);
            return message;
        }

        /// <summary>
        /// The numbered timing-event factories run from 3404 to 3408. Each one returns a warning.
        /// </summary>
        private static RawMessage CreateNvBlockDescriptorTimingEventMessage1()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems", 101, 720, 3404, Severity.Warning, DialogFormat.Custom, null);
        }
        /// <summary>
        /// A single entity-linked parameter is appended to timing-event warning 1.
        /// </summary>
        internal static RawMessage NvBlockDescriptorTimingEventMessage1(IBaseElement entity)
        {
            RawMessage message = CreateNvBlockDescriptorTimingEventMessage1();
            string longName, shortName;
            ElementNameHelper.GetMessageInfos(entity, out longName, out shortName);
            message.AddParameter(LinkType.Entity, entity, longName);
            return message;
        }

        private static RawMessage CreateNvBlockDescriptorTimingEventMessage2()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems", 101, 720, 3405, Severity.Warning, DialogFormat.Custom, null);
        }
        /// <summary>
        /// The entity is followed by the target, and both are linked.
        /// </summary>
        internal static RawMessage NvBlockDescriptorTimingEventMessage2(IBaseElement entity, IBaseElement target)
        {
            RawMessage message = CreateNvBlockDescriptorTimingEventMessage2();
            string longName, shortName;
            ElementNameHelper.GetMessageInfos(entity, out longName, out shortName);
            message.AddParameter(LinkType.Entity, entity, longName);
            ElementNameHelper.GetMessageInfos(target, out longName, out shortName);
            message.AddParameter(LinkType.Entity, target, longName);
            return message;
        }

        private static RawMessage CreateNvBlockDescriptorTimingEventMessage3()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems", 101, 720, 3406, Severity.Warning, DialogFormat.Custom, null);
        }
        /// <summary>
        /// Text and links interleave here: entity (link), leftPeriod (text), timing (link),
        /// rightPeriod (text). The two periods are passed through as given and are not derived from
        /// the timing element.
        /// </summary>
        internal static RawMessage NvBlockDescriptorTimingEventMessage3(IBaseElement entity, string leftPeriod, IBaseElement timing, string rightPeriod)
        {
            RawMessage message = CreateNvBlockDescriptorTimingEventMessage3();
            string longName, shortName;
            ElementNameHelper.GetMessageInfos(entity, out longName, out shortName);
            message.AddParameter(LinkType.Entity, entity, longName);
            // leftPeriod must be added before timing is resolved so that it sits between the two
            // entity links.
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, leftPeriod, null));
            ElementNameHelper.GetMessageInfos(timing, out longName, out shortName);
            message.AddParameter(LinkType.Entity, timing, longName);
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, rightPeriod, null));
            return message;
        }

        private static RawMessage CreateNvBlockDescriptorTimingEventMessage4()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems", 101, 720, 3407, Severity.Warning, DialogFormat.Custom, null);
        }
        /// <summary>
        /// The entity is followed by the runnable, and both are added as linked parameters.
        /// </summary>
        internal static RawMessage NvBlockDescriptorTimingEventMessage4(IBaseElement entity, IBaseElement runnable)
        {
            RawMessage message = CreateNvBlockDescriptorTimingEventMessage4();
            string longName, shortName;
            ElementNameHelper.GetMessageInfos(entity, out longName, out shortName);
            message.AddParameter(LinkType.Entity, entity, longName);
            ElementNameHelper.GetMessageInfos(runnable, out longName, out shortName);
            message.AddParameter(LinkType.Entity, runnable, longName);
            return message;
        }

        /// <summary>
        /// This factory returns the fifth timing-event warning, numbered 3408. It builds the
        /// message without appending any parameters itself.
        /// </summary>
        private static RawMessage CreateNvBlockDescriptorTimingEventMessage5()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems", 101, 720, 3408, Severity.Warning, DialogFormat.Custom, null);
        }
    }
}
