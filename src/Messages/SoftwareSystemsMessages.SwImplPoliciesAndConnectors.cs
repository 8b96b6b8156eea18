/*
 * Builds the rule-violation messages for software systems: implementation policies, timeouts,
 * component structure, limits and connectors. Each message starts from a factory that calls
 * RawMessage.CreateMessage with the string "SoftwareSystems", the fixed numbers 101 and 720, and a
 * final number that differs for each factory here. A matching internal builder, named like the
 * factory without the Create prefix, then fills in the parameters. Each element passed in is
 * resolved to a display name through ElementNameHelper.GetMessageInfos and attached as an Entity
 * link under that name, and the policy builders then append the caller's text as a plain
 * parameter. None of the methods keeps state, so their calls need no particular order.
 */
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages
{
    internal partial class SoftwareSystemsMessages
    {
        /// <summary>
        /// Takes its message from CreateTypeReferenceDataTypeIncompleteMessage and attaches Element
        /// as the only parameter, a linked entity labelled with the name that GetMessageInfos
        /// resolves for it.
        /// </summary>
        internal static RawMessage TypeReferenceDataTypeIncompleteMessage(IBaseElement Element)
        {
            RawMessage message = CreateTypeReferenceDataTypeIncompleteMessage();
            string outName;
            string outId;
            // GetMessageInfos fills both out variables in one call; outName becomes the label of
            // the link added on the next line.
            ElementNameHelper.GetMessageInfos(Element, out outName, out outId);
            message.AddParameter(LinkType.Entity, Element, outName);
            return message;
        }

        /// <summary>
        /// Final numbers rise by one per factory in this file, from 3154 here to 3178 for the last
        /// factory, and none is used twice, so each builder yields a message that can be told apart
        /// from the others.
        /// </summary>
        private static RawMessage CreateInitialModeDeclarationRelationshipMessage1()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3154);
        }

        /// <summary>
        /// Single-parameter pattern shared by many builders below: resolve the entity's display
        /// name, drop the id through the discard, and add the entity as a link labelled with that
        /// name.
        /// </summary>
        internal static RawMessage InitialModeDeclarationRelationshipMessage1(IBaseElement entity)
        {
            var message = CreateInitialModeDeclarationRelationshipMessage1();
            // The discard out _ skips the id; only the name is needed to label the link.
            ElementNameHelper.GetMessageInfos(entity, out var outName, out _);
            message.AddParameter(LinkType.Entity, entity, outName);

            return message;
        }

        private static RawMessage CreateSenderReceiverSwImplPolicyMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3155);
        }

        /// <summary>
        /// Same single-parameter pattern as above; the message carries only the linked entity.
        /// </summary>
        internal static RawMessage SenderReceiverSwImplPolicyMessage(IBaseElement entity)
        {
            var message = CreateSenderReceiverSwImplPolicyMessage();
            ElementNameHelper.GetMessageInfos(entity, out var outName, out _);
            message.AddParameter(LinkType.Entity, entity, outName);

            return message;
        }

        private static RawMessage CreateNvDataInterfaceSwImplPolicyMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3156);
        }

        /// <summary>
        /// Two-parameter pattern shared by the policy builders that follow, down to
        /// SwServiceArgSwImplPolicyMessage: the entity link is always added first and the current
        /// text second.
        /// </summary>
        internal static RawMessage NvDataInterfaceSwImplPolicyMessage(IBaseElement entity, string current)
        {
            var message = CreateNvDataInterfaceSwImplPolicyMessage();
            ElementNameHelper.GetMessageInfos(entity, out var outName, out _);
            // Added before current, so the entity link is always the first parameter of the
            // message and the text the second.
            message.AddParameter(LinkType.Entity, entity, outName);
            // current is wrapped in a ParameterLinkItem with LinkType.None and a null third
            // argument, so it travels as text that points at no element, unlike the entity
            // parameter before it.
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, current, null));

            return message;
        }

        private static RawMessage CreateRamBlockSwImplPolicyMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3157);
        }

        /// <summary>
        /// Same shape as NvDataInterfaceSwImplPolicyMessage: entity link first, then current as
        /// unlinked text; only the factory and so the final number 3157 differ.
        /// </summary>
        internal static RawMessage RamBlockSwImplPolicyMessage(IBaseElement entity, string current)
        {
            var message = CreateRamBlockSwImplPolicyMessage();
            ElementNameHelper.GetMessageInfos(entity, out var outName, out _);
            message.AddParameter(LinkType.Entity, entity, outName);
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, current, null));

            return message;
        }

        private static RawMessage CreateInterRunnableVariableSwImplPolicyMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3158);
        }

        /// <summary>
        /// Uses factory number 3158; parameters follow the two-parameter pattern, entity then
        /// current.
        /// </summary>
        internal static RawMessage InterRunnableVariableSwImplPolicyMessage(IBaseElement entity, string current)
        {
            var message = CreateInterRunnableVariableSwImplPolicyMessage();
            ElementNameHelper.GetMessageInfos(entity, out var outName, out _);
            message.AddParameter(LinkType.Entity, entity, outName);
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, current, null));

            return message;
        }

        private static RawMessage CreateTypedPerInstanceMemorySwImplPolicyMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3159);
        }

        /// <summary>
        /// Uses factory number 3159 with the same entity-then-text parameter layout.
        /// </summary>
        internal static RawMessage TypedPerInstanceMemorySwImplPolicyMessage(IBaseElement entity, string current)
        {
            var message = CreateTypedPerInstanceMemorySwImplPolicyMessage();
            ElementNameHelper.GetMessageInfos(entity, out var outName, out _);
            message.AddParameter(LinkType.Entity, entity, outName);
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, current, null));

            return message;
        }

        private static RawMessage CreateStaticMemorySwImplPolicyMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3160);
        }

        /// <summary>
        /// Uses factory number 3160; current is passed through unchanged as the second, unlinked
        /// parameter.
        /// </summary>
        internal static RawMessage StaticMemorySwImplPolicyMessage(IBaseElement entity, string current)
        {
            var message = CreateStaticMemorySwImplPolicyMessage();
            ElementNameHelper.GetMessageInfos(entity, out var outName, out _);
            message.AddParameter(LinkType.Entity, entity, outName);
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, current, null));

            return message;
        }

        private static RawMessage CreateInternalBehaviorParameterSwImplPolicyMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3161);
        }

        /// <summary>
        /// Uses factory number 3161 and the entity-then-text layout shared by the policy builders.
        /// </summary>
        internal static RawMessage InternalBehaviorParameterSwImplPolicyMessage(IBaseElement entity, string current)
        {
            var message = CreateInternalBehaviorParameterSwImplPolicyMessage();
            ElementNameHelper.GetMessageInfos(entity, out var outName, out _);
            message.AddParameter(LinkType.Entity, entity, outName);
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, current, null));

            return message;
        }

        private static RawMessage CreateInterfaceParameterSwImplPolicyMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3162);
        }

        /// <summary>
        /// Uses factory number 3162; entity link first, current text second.
        /// </summary>
        internal static RawMessage InterfaceParameterSwImplPolicyMessage(IBaseElement entity, string current)
        {
            var message = CreateInterfaceParameterSwImplPolicyMessage();
            ElementNameHelper.GetMessageInfos(entity, out var outName, out _);
            message.AddParameter(LinkType.Entity, entity, outName);
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, current, null));

            return message;
        }

        private static RawMessage CreateRomBlockParameterSwImplPolicyMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3163);
        }

        /// <summary>
        /// Uses factory number 3163 with the same two-parameter layout.
        /// </summary>
        internal static RawMessage RomBlockParameterSwImplPolicyMessage(IBaseElement entity, string current)
        {
            var message = CreateRomBlockParameterSwImplPolicyMessage();
            ElementNameHelper.GetMessageInfos(entity, out var outName, out _);
            message.AddParameter(LinkType.Entity, entity, outName);
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, current, null));

            return message;
        }

        private static RawMessage CreateConstantMemoryParameterSwImplPolicyMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3164);
        }

        /// <summary>
        /// Uses factory number 3164; the layout matches the other policy builders.
        /// </summary>
        internal static RawMessage ConstantMemoryParameterSwImplPolicyMessage(IBaseElement entity, string current)
        {
            var message = CreateConstantMemoryParameterSwImplPolicyMessage();
            ElementNameHelper.GetMessageInfos(entity, out var outName, out _);
            message.AddParameter(LinkType.Entity, entity, outName);
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, current, null));

            return message;
        }

        private static RawMessage CreateOperationArgumentSwImplPolicyMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3165);
        }

        /// <summary>
        /// Uses factory number 3165; entity link first, current text second.
        /// </summary>
        internal static RawMessage OperationArgumentSwImplPolicyMessage(IBaseElement entity, string current)
        {
            var message = CreateOperationArgumentSwImplPolicyMessage();
            ElementNameHelper.GetMessageInfos(entity, out var outName, out _);
            message.AddParameter(LinkType.Entity, entity, outName);
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, current, null));

            return message;
        }

        private static RawMessage CreateSwServiceArgSwImplPolicyMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3166);
        }

        /// <summary>
        /// Last of the two-parameter policy builders, using factory number 3166; builders after it
        /// take only elements, no free text.
        /// </summary>
        internal static RawMessage SwServiceArgSwImplPolicyMessage(IBaseElement entity, string current)
        {
            var message = CreateSwServiceArgSwImplPolicyMessage();
            ElementNameHelper.GetMessageInfos(entity, out var outName, out _);
            message.AddParameter(LinkType.Entity, entity, outName);
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, current, null));

            return message;
        }

        private static RawMessage CreateTransmissionAcknowledgementTimeoutPositiveMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3167);
        }

        /// <summary>
        /// Two linked parameters in fixed order: entity first, then dataElement, each labelled with
        /// its own resolved name.
        /// </summary>
        internal static RawMessage TransmissionAcknowledgementTimeoutPositiveMessage(IBaseElement entity, IBaseElement dataElement)
        {
            var message = CreateTransmissionAcknowledgementTimeoutPositiveMessage();
            ElementNameHelper.GetMessageInfos(entity, out var outName, out _);
            message.AddParameter(LinkType.Entity, entity, outName);
            // outName is reused for the second element; the first AddParameter call already
            // received the earlier string value, so overwriting the variable leaves the first
            // parameter's label unchanged.
            ElementNameHelper.GetMessageInfos(dataElement, out outName, out _);
            message.AddParameter(LinkType.Entity, dataElement, outName);

            return message;
        }

        private static RawMessage CreateReceiverAliveTimeoutPositiveMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3168);
        }

        /// <summary>
        /// Three linked parameters, added in the order entity, dataElement, element; each gets its
        /// own GetMessageInfos lookup before it is attached.
        /// </summary>
        internal static RawMessage ReceiverAliveTimeoutPositiveMessage(IBaseElement entity, IBaseElement dataElement, IBaseElement element)
        {
            var message = CreateReceiverAliveTimeoutPositiveMessage();
            ElementNameHelper.GetMessageInfos(entity, out var outName, out _);
            message.AddParameter(LinkType.Entity, entity, outName);
            ElementNameHelper.GetMessageInfos(dataElement, out outName, out _);
            message.AddParameter(LinkType.Entity, dataElement, outName);
            // Third reuse of outName; as with the second, earlier parameters keep the labels they
            // were given when added.
            ElementNameHelper.GetMessageInfos(element, out outName, out _);
            message.AddParameter(LinkType.Entity, element, outName);

            return message;
        }

        private static RawMessage CreateSwComponentTypesShouldContainsAtLeastOnePortMessage()
        {
            // Passes Severity.Warning explicitly, the only factory in this file that does; every
            // other factory uses the CreateMessage overload without a severity argument.
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3169, Severity.Warning);
        }

        /// <summary>
        /// Single linked parameter; the warning severity comes from the factory, not from this
        /// builder.
        /// </summary>
        internal static RawMessage SwComponentTypesShouldContainsAtLeastOnePortMessage(IBaseElement entity)
        {
            var message = CreateSwComponentTypesShouldContainsAtLeastOnePortMessage();
            ElementNameHelper.GetMessageInfos(entity, out var outName, out _);
            message.AddParameter(LinkType.Entity, entity, outName);

            return message;
        }

        private static RawMessage CreateAtomicSwComponentTypeContainsNoInternalBehaviorMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3170);
        }

        /// <summary>
        /// Single-parameter pattern with factory number 3170: only the component type entity is
        /// linked.
        /// </summary>
        internal static RawMessage AtomicSwComponentTypeContainsNoInternalBehaviorMessage(IBaseElement entity)
        {
            var message = CreateAtomicSwComponentTypeContainsNoInternalBehaviorMessage();
            ElementNameHelper.GetMessageInfos(entity, out var outName, out _);
            message.AddParameter(LinkType.Entity, entity, outName);

            return message;
        }

        private static RawMessage CreateInternalBehaviorContainsNoImplementationMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3171);
        }

        /// <summary>
        /// Single-parameter pattern with factory number 3171.
        /// </summary>
        internal static RawMessage InternalBehaviorContainsNoImplementationMessage(IBaseElement entity)
        {
            var message = CreateInternalBehaviorContainsNoImplementationMessage();
            ElementNameHelper.GetMessageInfos(entity, out var outName, out _);
            message.AddParameter(LinkType.Entity, entity, outName);

            return message;
        }

        private static RawMessage CreateLimitConsistencyMessage1()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3172);
        }

        /// <summary>
        /// Single-parameter pattern with factory number 3172; Element is resolved and linked like
        /// entity in the builders above.
        /// </summary>
        internal static RawMessage LimitConsistencyMessage1(IBaseElement Element)
        {
            var message = CreateLimitConsistencyMessage1();
            ElementNameHelper.GetMessageInfos(Element, out var outName, out _);
            message.AddParameter(LinkType.Entity, Element, outName);

            return message;
        }

        private static RawMessage CreateCompuConstMultiplicityCheckMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3173);
        }

        /// <summary>
        /// Single-parameter pattern with factory number 3173.
        /// </summary>
        internal static RawMessage CompuConstMultiplicityCheckMessage(IBaseElement Element)
        {
            var message = CreateCompuConstMultiplicityCheckMessage();
            ElementNameHelper.GetMessageInfos(Element, out var outName, out _);
            message.AddParameter(LinkType.Entity, Element, outName);

            return message;
        }

        private static RawMessage CreateCompositionConnectorCompatibilityMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3174);
        }

        /// <summary>
        /// Single-parameter pattern with factory number 3174; only the one element is linked.
        /// </summary>
        internal static RawMessage CompositionConnectorCompatibilityMessage(IBaseElement Element)
        {
            var message = CreateCompositionConnectorCompatibilityMessage();
            ElementNameHelper.GetMessageInfos(Element, out var outName, out _);
            message.AddParameter(LinkType.Entity, Element, outName);

            return message;
        }

        private static RawMessage CreateUnconnectedProvidedeDelegationElementMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3175);
        }

        /// <summary>
        /// Two linked parameters: Port first, then Element, so the port always takes the first
        /// parameter position and Element the second.
        /// </summary>
        internal static RawMessage UnconnectedProvidedeDelegationElementMessage(IBaseElement Port, IBaseElement Element)
        {
            var message = CreateUnconnectedProvidedeDelegationElementMessage();
            ElementNameHelper.GetMessageInfos(Port, out var outName, out _);
            message.AddParameter(LinkType.Entity, Port, outName);
            // outName is overwritten for Element after the Port parameter was already added with
            // its own label.
            ElementNameHelper.GetMessageInfos(Element, out outName, out _);
            message.AddParameter(LinkType.Entity, Element, outName);

            return message;
        }

        private static RawMessage CreateConnectorCompatibilityMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3176);
        }

        /// <summary>
        /// Single-parameter pattern with factory number 3176.
        /// </summary>
        internal static RawMessage ConnectorCompatibilityMessage(IBaseElement Element)
        {
            var message = CreateConnectorCompatibilityMessage();
            ElementNameHelper.GetMessageInfos(Element, out var outName, out _);
            message.AddParameter(LinkType.Entity, Element, outName);

            return message;
        }

        private static RawMessage CreateNonuniqueDelegationMergeMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3177);
        }

        /// <summary>
        /// Same two-link layout as UnconnectedProvidedeDelegationElementMessage, Port then Element,
        /// but built on factory number 3177.
        /// </summary>
        internal static RawMessage NonuniqueDelegationMergeMessage(IBaseElement Port, IBaseElement Element)
        {
            var message = CreateNonuniqueDelegationMergeMessage();
            ElementNameHelper.GetMessageInfos(Port, out var outName, out _);
            message.AddParameter(LinkType.Entity, Port, outName);
            ElementNameHelper.GetMessageInfos(Element, out outName, out _);
            message.AddParameter(LinkType.Entity, Element, outName);

            return message;
        }

        private static RawMessage CreateFunctionReferenceNotSupportedMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3178);
        }

        /// <summary>
        /// Single-parameter pattern with the last factory number in this file, 3178.
        /// </summary>
        internal static RawMessage FunctionReferenceNotSupportedMessage(IBaseElement Element)
        {
            var message = CreateFunctionReferenceNotSupportedMessage();
            ElementNameHelper.GetMessageInfos(Element, out var outName, out _);
            message.AddParameter(LinkType.Entity, Element, outName);

            return message;
        }
    }
}
