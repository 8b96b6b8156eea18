/*
 * Builds Error-severity validation messages in the SoftwareSystems category. Each message has a
 * private factory that calls RawMessage.CreateMessage with the category name, 101, 720, its own
 * message ID, Severity.Error, DialogFormat.A and no parameter information. Each factory except the
 * last is paired with an internal builder. A builder calls its factory, resolves each model
 * element to a display title with ElementNameHelper.GetMessageInfos and adds it as an entity link,
 * and wraps each plain string as a LinkType.None parameter item. Everything is static and there
 * are no fields, so calls share no state beyond what the called helpers keep.
 */
using System;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages
{
    internal partial class SoftwareSystemsMessages
    {
        /// <summary>
        /// Builds a two-parameter message. Position 1 is a link to entity, labelled with the title
        /// from GetMessageInfos. Position 2 is symbolName as a plain parameter item. For example, a
        /// runnable element and the symbol "Ctrl" give one entity link followed by the text "Ctrl".
        /// </summary>
        internal static RawMessage TlValidationRunnableNameNotEqualToComponentNameMessage(IBaseElement entity, string symbolName)
        {
            // The message is created before anything else because each AddParameter call below
            // works on this instance.
            RawMessage tlValidationRunnableNameNotEqualToComponentNameMessage = CreateTlValidationRunnableNameNotEqualToComponentNameMessage();

            string entityTitle;
            string entityTooltip;
            // GetMessageInfos returns its results through out parameters. The title it assigns is
            // the label handed to the entity link on the next line.
            ElementNameHelper.GetMessageInfos(entity, out entityTitle, out entityTooltip);
            tlValidationRunnableNameNotEqualToComponentNameMessage.AddParameter(LinkType.Entity, entity, entityTitle);
            // A string is not an IBaseElement, so it cannot go through GetMessageInfos. It is
            // wrapped with ParameterLinkItem.Create and LinkType.None, unlike the elements, which
            // use LinkType.Entity.
            tlValidationRunnableNameNotEqualToComponentNameMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(torneTec.SystemDesk.Core.Enumerations.LinkType.None, symbolName));

            return tlValidationRunnableNameNotEqualToComponentNameMessage;
        }

        /// <summary>
        /// Factory for message ID 3226. The factories here pass identical arguments except the ID,
        /// which rises by one per factory from 3226 to 3244 in the order they appear. A message
        /// added to this group keeps that pattern by taking a distinct ID.
        /// </summary>
        private static RawMessage CreateExternalReplacementReferenceTargetsMessage()
        {
            // The null parameter information means nothing about the parameters is declared at
            // creation. The matching builder supplies them afterwards through AddParameter.
            RawMessage message = RawMessage.CreateMessage(
                "SoftwareSystems",        // Category
                101,       // Message ID Range for validation
                720,
                3226,      // Message ID within the category
                Severity.Error,
                DialogFormat.A,
                null                 // Parameter informations
            );
            return message;
        }

        /// <summary>
        /// Adds five entity links in a fixed order: entity, dataElement, dataElement1, wrongOwner,
        /// port. All five arguments are IBaseElement, so a call site that swaps dataElement and
        /// dataElement1 still compiles but fills each position with the other element.
        /// </summary>
        internal static RawMessage ExternalReplacementReferenceTargetsMessage(IBaseElement entity, IBaseElement dataElement, IBaseElement dataElement1, IBaseElement wrongOwner, IBaseElement port)
        {
            RawMessage externalReplacementReferenceTargetsMessage = CreateExternalReplacementReferenceTargetsMessage();

            string entityTitle;
            string entityTooltip;
            // The same title and tooltip variables serve every element. Each GetMessageInfos call
            // overwrites them just before its AddParameter, so each lookup must stay directly
            // above the link it labels. Otherwise a link would carry the previous element's title.
            ElementNameHelper.GetMessageInfos(entity, out entityTitle, out entityTooltip);
            externalReplacementReferenceTargetsMessage.AddParameter(LinkType.Entity, entity, entityTitle);
            ElementNameHelper.GetMessageInfos(dataElement, out entityTitle, out entityTooltip);
            externalReplacementReferenceTargetsMessage.AddParameter(LinkType.Entity, dataElement, entityTitle);
            ElementNameHelper.GetMessageInfos(dataElement1, out entityTitle, out entityTooltip);
            externalReplacementReferenceTargetsMessage.AddParameter(LinkType.Entity, dataElement1, entityTitle);
            ElementNameHelper.GetMessageInfos(wrongOwner, out entityTitle, out entityTooltip);
            externalReplacementReferenceTargetsMessage.AddParameter(LinkType.Entity, wrongOwner, entityTitle);
            ElementNameHelper.GetMessageInfos(port, out entityTitle, out entityTooltip);
            externalReplacementReferenceTargetsMessage.AddParameter(LinkType.Entity, port, entityTitle);

            return externalReplacementReferenceTargetsMessage;
        }

        /// <summary>
        /// Factory for message ID 3227, the next ID after the five-element variant above. All other
        /// arguments are the same.
        /// </summary>
        private static RawMessage CreateExternalReplacementReferenceTargetsMessage1()
        {
            RawMessage message = RawMessage.CreateMessage(
                "SoftwareSystems",        // Category
                101,       // Message ID Range for validation
                720,
                3227,      // Message ID within the category
                Severity.Error,
                DialogFormat.A,
                null                 // Parameter informations
            );
            return message;
        }

        /// <summary>
        /// Three-link variant: entity, dataElement, port, in that order. It has no dataElement1 or
        /// wrongOwner, so it produces three entity parameters instead of five.
        /// </summary>
        internal static RawMessage ExternalReplacementReferenceTargetsMessage1(IBaseElement entity, IBaseElement dataElement, IBaseElement port)
        {
            RawMessage externalReplacementReferenceTargetsMessage1 = CreateExternalReplacementReferenceTargetsMessage1();

            string entityTitle;
            string entityTooltip;
            // Same look-up-then-add pairing as the five-element builder. Each element's title is
            // read immediately before its own link is added.
            ElementNameHelper.GetMessageInfos(entity, out entityTitle, out entityTooltip);
            externalReplacementReferenceTargetsMessage1.AddParameter(LinkType.Entity, entity, entityTitle);
            ElementNameHelper.GetMessageInfos(dataElement, out entityTitle, out entityTooltip);
            externalReplacementReferenceTargetsMessage1.AddParameter(LinkType.Entity, dataElement, entityTitle);
            ElementNameHelper.GetMessageInfos(port, out entityTitle, out entityTooltip);
            externalReplacementReferenceTargetsMessage1.AddParameter(LinkType.Entity, port, entityTitle);

            return externalReplacementReferenceTargetsMessage1;
        }

        /// <summary>
        /// Factory for message ID 3228, Error severity and DialogFormat.A, like its neighbours.
        /// </summary>
        private static RawMessage CreateSwComponentTypeApplicationErrorScopeValidationMessage1()
        {
            RawMessage message = RawMessage.CreateMessage(
                "SoftwareSystems",        // Category
                101,       // Message ID Range for validation
                720,
                3228,      // Message ID within the category
                Severity.Error,
                DialogFormat.A,
                null                 // Parameter informations
            );
            return message;
        }

        /// <summary>
        /// Mixes links and text. Positions 1 to 4 are entity links for leftInterface, leftError,
        /// rightInterface and rightError. Positions 5 and 6 are leftValue and rightValue as
        /// LinkType.None items. Both values arrive as strings, so any number formatting must be
        /// done by the caller before this call.
        /// </summary>
        internal static RawMessage SwComponentTypeApplicationErrorScopeValidationMessage1(IBaseElement leftInterface, IBaseElement leftError, IBaseElement rightInterface, IBaseElement rightError, string leftValue, string rightValue)
        {
            RawMessage swComponentTypeApplicationErrorScopeValidationMessage1 = CreateSwComponentTypeApplicationErrorScopeValidationMessage1();

            string entityTitle;
            string entityTooltip;
            // The four element lookups run left side first, interface before error. This ordering
            // decides that leftInterface takes position 1 and rightError position 4.
            ElementNameHelper.GetMessageInfos(leftInterface, out entityTitle, out entityTooltip);
            swComponentTypeApplicationErrorScopeValidationMessage1.AddParameter(LinkType.Entity, leftInterface, entityTitle);
            ElementNameHelper.GetMessageInfos(leftError, out entityTitle, out entityTooltip);
            swComponentTypeApplicationErrorScopeValidationMessage1.AddParameter(LinkType.Entity, leftError, entityTitle);
            ElementNameHelper.GetMessageInfos(rightInterface, out entityTitle, out entityTooltip);
            swComponentTypeApplicationErrorScopeValidationMessage1.AddParameter(LinkType.Entity, rightInterface, entityTitle);
            ElementNameHelper.GetMessageInfos(rightError, out entityTitle, out entityTooltip);
            swComponentTypeApplicationErrorScopeValidationMessage1.AddParameter(LinkType.Entity, rightError, entityTitle);
            // The text values are appended only after all four links. With values "A" and "B", "A"
            // takes position 5 and "B" position 6, not positions next to their left or right
            // elements.
            swComponentTypeApplicationErrorScopeValidationMessage1.AddParameter(MessageHelper.ParameterLinkItem.Create(torneTec.SystemDesk.Core.Enumerations.LinkType.None, leftValue));
            swComponentTypeApplicationErrorScopeValidationMessage1.AddParameter(MessageHelper.ParameterLinkItem.Create(torneTec.SystemDesk.Core.Enumerations.LinkType.None, rightValue));

            return swComponentTypeApplicationErrorScopeValidationMessage1;
        }

        /// <summary>
        /// Factory for message ID 3229. Like the others, it returns the message with no parameters
        /// yet.
        /// </summary>
        private static RawMessage CreatePortAPIOptionArgumentsOnlyForServerPortsMessage()
        {
            RawMessage message = RawMessage.CreateMessage(
                "SoftwareSystems",        // Category
                101,       // Message ID Range for validation
                720,
                3229,      // Message ID within the category
                Severity.Error,
                DialogFormat.A,
                null                 // Parameter informations
            );
            return message;
        }

        /// <summary>
        /// One entity link followed by ReferredElement as text. ReferredElement is typed as a
        /// string, so the caller passes a name, not a model element, and no GetMessageInfos lookup
        /// is made for it.
        /// </summary>
        internal static RawMessage PortAPIOptionArgumentsOnlyForServerPortsMessage(IBaseElement entity, string ReferredElement)
        {
            RawMessage portAPIOptionArgumentsOnlyForServerPortsMessage = CreatePortAPIOptionArgumentsOnlyForServerPortsMessage();

            string entityTitle;
            string entityTooltip;
            ElementNameHelper.GetMessageInfos(entity, out entityTitle, out entityTooltip);
            portAPIOptionArgumentsOnlyForServerPortsMessage.AddParameter(LinkType.Entity, entity, entityTitle);
            portAPIOptionArgumentsOnlyForServerPortsMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(torneTec.SystemDesk.Core.Enumerations.LinkType.None, ReferredElement));

            return portAPIOptionArgumentsOnlyForServerPortsMessage;
        }

        /// <summary>
        /// Factory for message ID 3230 in the same category and severity.
        /// </summary>
        private static RawMessage CreateNvRamBlockCompatibleToDataPrototypeMessage()
        {
            RawMessage message = RawMessage.CreateMessage(
                "SoftwareSystems",        // Category
                101,       // Message ID Range for validation
                720,
                3230,      // Message ID within the category
                Severity.Error,
                DialogFormat.A,
                null                 // Parameter informations
            );
            return message;
        }

        /// <summary>
        /// Single-parameter message: only the entity link is added. The result carries one
        /// parameter at position 1.
        /// </summary>
        internal static RawMessage NvRamBlockCompatibleToDataPrototypeMessage(IBaseElement entity)
        {
            RawMessage nvRamBlockCompatibleToDataPrototypeMessage = CreateNvRamBlockCompatibleToDataPrototypeMessage();

            string entityTitle;
            string entityTooltip;
            ElementNameHelper.GetMessageInfos(entity, out entityTitle, out entityTooltip);
            nvRamBlockCompatibleToDataPrototypeMessage.AddParameter(LinkType.Entity, entity, entityTitle);

            return nvRamBlockCompatibleToDataPrototypeMessage;
        }

        /// <summary>
        /// Factory for message ID 3231. Among the values the inline note lists, it passes Error, as
        /// does every factory here.
        /// </summary>
        private static RawMessage CreateInvalidationPolicyReferenceMessage1()
        {
            RawMessage message = RawMessage.CreateMessage(
                "SoftwareSystems",        // Category
                101,       // Message ID Range for validation
                720,
                3231,      // Message ID within the category
                Severity.Error,      // INFORMATION WARNING ERROR
                DialogFormat.A,
                null                 // Parameter informations
            );
            return message;
        }

        /// <summary>
        /// Two entity links: entity at position 1, then policy at position 2, each labelled with
        /// its own title from GetMessageInfos.
        /// </summary>
        internal static RawMessage InvalidationPolicyReferenceMessage1(IBaseElement entity, IBaseElement policy)
        {
            RawMessage invalidationPolicyReferenceMessage1 = CreateInvalidationPolicyReferenceMessage1();

            string entityTitle;
            string entityTooltip;
            ElementNameHelper.GetMessageInfos(entity, out entityTitle, out entityTooltip);
            invalidationPolicyReferenceMessage1.AddParameter(LinkType.Entity, entity, entityTitle);
            ElementNameHelper.GetMessageInfos(policy, out entityTitle, out entityTooltip);
            invalidationPolicyReferenceMessage1.AddParameter(LinkType.Entity, policy, entityTitle);

            return invalidationPolicyReferenceMessage1;
        }

        /// <summary>
        /// Factory for message ID 3232, directly after the two-link policy message's ID 3231.
        /// </summary>
        private static RawMessage CreateInvalidationPolicyReferenceMessage2()
        {
            RawMessage message = RawMessage.CreateMessage(
                "SoftwareSystems",        // Category
                101,       // Message ID Range for validation
                720,
                3232,      // Message ID within the category
                Severity.Error,      // INFORMATION WARNING ERROR
                DialogFormat.A,
                null                 // Parameter informations
            );
            return message;
        }

        /// <summary>
        /// Extends the two-link policy form with a third link. The order is entity, policy,
        /// dataElement, so dataElement lands at position 3.
        /// </summary>
        internal static RawMessage InvalidationPolicyReferenceMessage2(IBaseElement entity, IBaseElement policy, IBaseElement dataElement)
        {
            RawMessage invalidationPolicyReferenceMessage2 = CreateInvalidationPolicyReferenceMessage2();

            string entityTitle;
            string entityTooltip;
            ElementNameHelper.GetMessageInfos(entity, out entityTitle, out entityTooltip);
            invalidationPolicyReferenceMessage2.AddParameter(LinkType.Entity, entity, entityTitle);
            ElementNameHelper.GetMessageInfos(policy, out entityTitle, out entityTooltip);
            invalidationPolicyReferenceMessage2.AddParameter(LinkType.Entity, policy, entityTitle);
            ElementNameHelper.GetMessageInfos(dataElement, out entityTitle, out entityTooltip);
            invalidationPolicyReferenceMessage2.AddParameter(LinkType.Entity, dataElement, entityTitle);

            return invalidationPolicyReferenceMessage2;
        }

        /// <summary>
        /// Factory for message ID 3233, with Error severity and DialogFormat.A.
        /// </summary>
        private static RawMessage CreateServerArgumentImplPolicyInconsistencyMessage()
        {
            RawMessage message = RawMessage.CreateMessage(
                "SoftwareSystems",        // Category
                101,       // Message ID Range for validation
                720,
                3233,      // Message ID within the category
                Severity.Error,
                DialogFormat.A,
                null                 // Parameter informations
            );
            return message;
        }

        /// <summary>
        /// Two entity links, entity then dataElement. The shared title variable is overwritten
        /// between them, so each link gets its own label.
        /// </summary>
        internal static RawMessage ServerArgumentImplPolicyInconsistencyMessage(IBaseElement entity, IBaseElement dataElement)
        {
            RawMessage serverArgumentImplPolicyInconsistencyMessage = CreateServerArgumentImplPolicyInconsistencyMessage();

            string entityTitle;
            string entityTooltip;
            ElementNameHelper.GetMessageInfos(entity, out entityTitle, out entityTooltip);
            serverArgumentImplPolicyInconsistencyMessage.AddParameter(LinkType.Entity, entity, entityTitle);
            ElementNameHelper.GetMessageInfos(dataElement, out entityTitle, out entityTooltip);
            serverArgumentImplPolicyInconsistencyMessage.AddParameter(LinkType.Entity, dataElement, entityTitle);

            return serverArgumentImplPolicyInconsistencyMessage;
        }

        /// <summary>
        /// Factory for message ID 3234, the first of three consecutive IDs used by the builders
        /// that take a PropertyName.
        /// </summary>
        private static RawMessage CreateSwcInternalBehaviorCompletenessMessage()
        {
            RawMessage message = RawMessage.CreateMessage(
                "SoftwareSystems",        // Category
                101,       // Message ID Range for validation
                720,
                3234,      // Message ID within the category
                Severity.Error,
                DialogFormat.A,
                null                 // Parameter informations
            );
            return message;
        }

        /// <summary>
        /// Entity link at position 1 and PropertyName as text at position 2. The property is passed
        /// by name as a string, not as an element, so it gets no link.
        /// </summary>
        internal static RawMessage SwcInternalBehaviorCompletenessMessage(IBaseElement entity, string PropertyName)
        {
            RawMessage swcInternalBehaviorCompletenessMessage = CreateSwcInternalBehaviorCompletenessMessage();

            string entityTitle;
            string entityTooltip;
            ElementNameHelper.GetMessageInfos(entity, out entityTitle, out entityTooltip);
            swcInternalBehaviorCompletenessMessage.AddParameter(LinkType.Entity, entity, entityTitle);
            swcInternalBehaviorCompletenessMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(torneTec.SystemDesk.Core.Enumerations.LinkType.None, PropertyName));

            return swcInternalBehaviorCompletenessMessage;
        }

        /// <summary>
        /// Factory for message ID 3235, the same arguments as 3234 except the ID.
        /// </summary>
        private static RawMessage CreateSwcInternalBehaviorCompletenessWrongOwnerMessage()
        {
            RawMessage message = RawMessage.CreateMessage(
                "SoftwareSystems",        // Category
                101,       // Message ID Range for validation
                720,
                3235,      // Message ID within the category
                Severity.Error,
                DialogFormat.A,
                null                 // Parameter informations
            );
            return message;
        }

        /// <summary>
        /// Text and links are interleaved here: entity at 1, PropertyName text at 2, CurrentOwner
        /// at 3, CorrectOwner at 4. Moving the text AddParameter after the owners would shift both
        /// owners down by one position.
        /// </summary>
        internal static RawMessage SwcInternalBehaviorCompletenessWrongOwnerMessage(IBaseElement entity, string PropertyName, IBaseElement CurrentOwner, IBaseElement CorrectOwner)
        {
            RawMessage swcInternalBehaviorCompletenessWrongOwnerMessage = CreateSwcInternalBehaviorCompletenessWrongOwnerMessage();

            string entityTitle;
            string entityTooltip;
            ElementNameHelper.GetMessageInfos(entity, out entityTitle, out entityTooltip);
            swcInternalBehaviorCompletenessWrongOwnerMessage.AddParameter(LinkType.Entity, entity, entityTitle);
            // The property name is added before the owner lookups. That is why it sits at position
            // 2 rather than at the end, as in the builders that append text last.
            swcInternalBehaviorCompletenessWrongOwnerMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(torneTec.SystemDesk.Core.Enumerations.LinkType.None, PropertyName));
            ElementNameHelper.GetMessageInfos(CurrentOwner, out entityTitle, out entityTooltip);
            swcInternalBehaviorCompletenessWrongOwnerMessage.AddParameter(LinkType.Entity, CurrentOwner, entityTitle);
            ElementNameHelper.GetMessageInfos(CorrectOwner, out entityTitle, out entityTooltip);
            swcInternalBehaviorCompletenessWrongOwnerMessage.AddParameter(LinkType.Entity, CorrectOwner, entityTitle);

            return swcInternalBehaviorCompletenessWrongOwnerMessage;
        }

        /// <summary>
        /// Factory for message ID 3236, the third of the PropertyName-based messages.
        /// </summary>
        private static RawMessage CreateSwcInternalBehaviorCompletenessWithParentElementMessage()
        {
            RawMessage message = RawMessage.CreateMessage(
                "SoftwareSystems",        // Category
                101,       // Message ID Range for validation
                720,
                3236,      // Message ID within the category
                Severity.Error,
                DialogFormat.A,
                null                 // Parameter informations
            );
            return message;
        }

        /// <summary>
        /// Same first two positions as the plain PropertyName message: entity link, then
        /// PropertyName text. ParentElement is appended as a third, linked parameter.
        /// </summary>
        internal static RawMessage SwcInternalBehaviorCompletenessWithParentElementMessage(IBaseElement entity, string PropertyName, IBaseElement ParentElement)
        {
            RawMessage swcInternalBehaviorCompletenessWithParentElementMessage = CreateSwcInternalBehaviorCompletenessWithParentElementMessage();

            string entityTitle;
            string entityTooltip;
            ElementNameHelper.GetMessageInfos(entity, out entityTitle, out entityTooltip);
            swcInternalBehaviorCompletenessWithParentElementMessage.AddParameter(LinkType.Entity, entity, entityTitle);
            swcInternalBehaviorCompletenessWithParentElementMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(torneTec.SystemDesk.Core.Enumerations.LinkType.None, PropertyName));
            ElementNameHelper.GetMessageInfos(ParentElement, out entityTitle, out entityTooltip);
            swcInternalBehaviorCompletenessWithParentElementMessage.AddParameter(LinkType.Entity, ParentElement, entityTitle);

            return swcInternalBehaviorCompletenessWithParentElementMessage;
        }

        /// <summary>
        /// Factory for message ID 3237.
        /// </summary>
        private static RawMessage CreateDataTypeSymbolRedefinitionInComponentMessage()
        {
            RawMessage message = RawMessage.CreateMessage(
                "SoftwareSystems",        // Category
                101,       // Message ID Range for validation
                720,
                3237,      // Message ID within the category
                Severity.Error,
                DialogFormat.A,
                null                 // Parameter informations
            );
            return message;
        }

        /// <summary>
        /// Single entity link for the element named in the message. No symbol text is attached,
        /// unlike the variant with ID 3238.
        /// </summary>
        internal static RawMessage DataTypeSymbolRedefinitionInComponentMessage(IBaseElement entity)
        {
            RawMessage dataTypeSymbolRedefinitionInComponentMessage = CreateDataTypeSymbolRedefinitionInComponentMessage();

            string entityTitle;
            string entityTooltip;
            ElementNameHelper.GetMessageInfos(entity, out entityTitle, out entityTooltip);
            dataTypeSymbolRedefinitionInComponentMessage.AddParameter(LinkType.Entity, entity, entityTitle);

            return dataTypeSymbolRedefinitionInComponentMessage;
        }

        /// <summary>
        /// Factory for message ID 3238, the variant whose builder also carries a symbol string.
        /// </summary>
        private static RawMessage CreateDataTypeSymbolRedefinitionInComponentMessage1()
        {
            RawMessage message = RawMessage.CreateMessage(
                "SoftwareSystems",        // Category
                101,       // Message ID Range for validation
                720,
                3238,      // Message ID within the category
                Severity.Error,
                DialogFormat.A,
                null                 // Parameter informations
            );
            return message;
        }

        /// <summary>
        /// The type is added as an entity link at position 1 and symbol as text at position 2. The
        /// parameter named type is an IBaseElement, not a System.Type.
        /// </summary>
        internal static RawMessage DataTypeSymbolRedefinitionInComponentMessage1(IBaseElement type, string symbol)
        {
            RawMessage dataTypeSymbolRedefinitionInComponentMessage1 = CreateDataTypeSymbolRedefinitionInComponentMessage1();

            string entityTitle;
            string entityTooltip;
            ElementNameHelper.GetMessageInfos(type, out entityTitle, out entityTooltip);
            dataTypeSymbolRedefinitionInComponentMessage1.AddParameter(LinkType.Entity, type, entityTitle);
            dataTypeSymbolRedefinitionInComponentMessage1.AddParameter(MessageHelper.ParameterLinkItem.Create(torneTec.SystemDesk.Core.Enumerations.LinkType.None, symbol));

            return dataTypeSymbolRedefinitionInComponentMessage1;
        }

        /// <summary>
        /// Factory for message ID 3239. It is declared before the factory for 3240, whose builder
        /// has no number suffix.
        /// </summary>
        private static RawMessage CreateCompuMethodSymbolCollisionMessage1()
        {
            RawMessage message = RawMessage.CreateMessage(
                "SoftwareSystems",        // Category
                101,       // Message ID Range for validation
                720,
                3239,      // Message ID within the category
                Severity.Error,
                DialogFormat.A,
                null                 // Parameter informations
            );
            return message;
        }

        /// <summary>
        /// Four entity links, compuMethod1, compuMethod2, dataType1, dataType2, at positions 1 to
        /// 4, then symbol as text at position 5. Which element lands in which position depends only
        /// on argument order at the call site.
        /// </summary>
        internal static RawMessage CompuMethodSymbolCollisionMessage1(IBaseElement compuMethod1, IBaseElement compuMethod2, IBaseElement dataType1, IBaseElement dataType2, string symbol)
        {
            RawMessage compuMethodSymbolCollisionMessage1 = CreateCompuMethodSymbolCollisionMessage1();

            string entityTitle;
            string entityTooltip;
            // Each of the four lookups reuses entityTitle. Keeping every GetMessageInfos call
            // directly above its AddParameter is what keeps the labels matched to the right
            // elements.
            ElementNameHelper.GetMessageInfos(compuMethod1, out entityTitle, out entityTooltip);
            compuMethodSymbolCollisionMessage1.AddParameter(LinkType.Entity, compuMethod1, entityTitle);
            ElementNameHelper.GetMessageInfos(compuMethod2, out entityTitle, out entityTooltip);
            compuMethodSymbolCollisionMessage1.AddParameter(LinkType.Entity, compuMethod2, entityTitle);
            ElementNameHelper.GetMessageInfos(dataType1, out entityTitle, out entityTooltip);
            compuMethodSymbolCollisionMessage1.AddParameter(LinkType.Entity, dataType1, entityTitle);
            ElementNameHelper.GetMessageInfos(dataType2, out entityTitle, out entityTooltip);
            compuMethodSymbolCollisionMessage1.AddParameter(LinkType.Entity, dataType2, entityTitle);
            compuMethodSymbolCollisionMessage1.AddParameter(MessageHelper.ParameterLinkItem.Create(torneTec.SystemDesk.Core.Enumerations.LinkType.None, symbol));

            return compuMethodSymbolCollisionMessage1;
        }

        /// <summary>
        /// Factory for message ID 3240, with the same category, range values, severity and dialog
        /// format as the rest.
        /// </summary>
        private static RawMessage CreateCompuMethodSymbolCollisionMessage()
        {
            RawMessage message = RawMessage.CreateMessage(
                "SoftwareSystems",        // Category
                101,       // Message ID Range for validation
                720,
                3240,      // Message ID within the category
                Severity.Error,
                DialogFormat.A,
                null                 // Parameter informations
            );
            return message;
        }

        /// <summary>
        /// Only the software component is added, as a single entity link. Unlike the five-parameter
        /// form, no compu methods, data types or symbol text are included.
        /// </summary>
        internal static RawMessage CompuMethodSymbolCollisionMessage(IBaseElement softwareComponent)
        {
            RawMessage compuMethodSymbolCollisionMessage = CreateCompuMethodSymbolCollisionMessage();

            string entityTitle;
            string entityTooltip;
            ElementNameHelper.GetMessageInfos(softwareComponent, out entityTitle, out entityTooltip);
            compuMethodSymbolCollisionMessage.AddParameter(LinkType.Entity, softwareComponent, entityTitle);

            return compuMethodSymbolCollisionMessage;
        }


        /// <summary>
        /// Factory for message ID 3241.
        /// </summary>
        private static RawMessage CreateInterRunnableVariableCannotBeTypedWithDataReferenceMessage()
        {
            RawMessage message = RawMessage.CreateMessage(
                "SoftwareSystems",        // Category
                101,       // Message ID Range for validation
                720,
                3241,      // Message ID within the category
                Severity.Error,
                DialogFormat.A,
                null                 // Parameter informations
            );
            return message;
        }

        /// <summary>
        /// Single entity link for the element. The resulting message has exactly one parameter.
        /// </summary>
        internal static RawMessage InterRunnableVariableCannotBeTypedWithDataReferenceMessage(IBaseElement entity)
        {
            RawMessage interRunnableVariableCannotBeTypedWithDataReferenceMessage = CreateInterRunnableVariableCannotBeTypedWithDataReferenceMessage();

            string entityTitle;
            string entityTooltip;
            ElementNameHelper.GetMessageInfos(entity, out entityTitle, out entityTooltip);
            interRunnableVariableCannotBeTypedWithDataReferenceMessage.AddParameter(LinkType.Entity, entity, entityTitle);

            return interRunnableVariableCannotBeTypedWithDataReferenceMessage;
        }

        /// <summary>
        /// Factory for message ID 3242.
        /// </summary>
        private static RawMessage CreateNvBlockDescriptorClientServerPortRoleNamesMessage()
        {
            RawMessage message = RawMessage.CreateMessage(
                "SoftwareSystems",        // Category
                101,       // Message ID Range for validation
                720,
                3242,      // Message ID within the category
                Severity.Error,
                DialogFormat.A,
                null                 // Parameter informations
            );
            return message;
        }

        /// <summary>
        /// One entity link, resolved and labelled the same way as in the other single-element
        /// builders.
        /// </summary>
        internal static RawMessage NvBlockDescriptorClientServerPortRoleNamesMessage(IBaseElement entity)
        {
            RawMessage nvBlockDescriptorClientServerPortRoleNamesMessage = CreateNvBlockDescriptorClientServerPortRoleNamesMessage();

            string entityTitle;
            string entityTooltip;
            ElementNameHelper.GetMessageInfos(entity, out entityTitle, out entityTooltip);
            nvBlockDescriptorClientServerPortRoleNamesMessage.AddParameter(LinkType.Entity, entity, entityTitle);

            return nvBlockDescriptorClientServerPortRoleNamesMessage;
        }

        /// <summary>
        /// Factory for message ID 3243.
        /// </summary>
        private static RawMessage CreateSwcServiceDependencyCanOnlyUseServicePortsMessage()
        {
            RawMessage message = RawMessage.CreateMessage(
                "SoftwareSystems",        // Category
                101,       // Message ID Range for validation
                720,
                3243,      // Message ID within the category
                Severity.Error,
                DialogFormat.A,
                null                 // Parameter informations
            );
            return message;
        }

        /// <summary>
        /// Three entity links, entity, ParentElement, iface, at positions 1 to 3. iface is an
        /// IBaseElement like the others, so it is resolved through GetMessageInfos, not passed as
        /// text.
        /// </summary>
        internal static RawMessage SwcServiceDependencyCanOnlyUseServicePortsMessage(IBaseElement entity, IBaseElement ParentElement, IBaseElement iface)
        {
            RawMessage swcServiceDependencyCanOnlyUseServicePortsMessage = CreateSwcServiceDependencyCanOnlyUseServicePortsMessage();

            string entityTitle;
            string entityTooltip;
            ElementNameHelper.GetMessageInfos(entity, out entityTitle, out entityTooltip);
            swcServiceDependencyCanOnlyUseServicePortsMessage.AddParameter(LinkType.Entity, entity, entityTitle);
            ElementNameHelper.GetMessageInfos(ParentElement, out entityTitle, out entityTooltip);
            swcServiceDependencyCanOnlyUseServicePortsMessage.AddParameter(LinkType.Entity, ParentElement, entityTitle);
            ElementNameHelper.GetMessageInfos(iface, out entityTitle, out entityTooltip);
            swcServiceDependencyCanOnlyUseServicePortsMessage.AddParameter(LinkType.Entity, iface, entityTitle);

            return swcServiceDependencyCanOnlyUseServicePortsMessage;
        }

        /// <summary>
        /// Factory for message ID 3244, the highest ID here. It returns the created message without
        /// adding any parameters.
        /// </summary>
        private static RawMessage CreateSwcModeSwitchEventAndModeDisablingMessage()
        {
            RawMessage message = RawMessage.CreateMessage(
                "SoftwareSystems",        // Category
                101,       // Message ID Range for validation
                720,
                3244,      // Message ID within the category
                Severity.Error,
                DialogFormat.A,
                null                 // Parameter informations
            );
            return message;
        }
    }
}
