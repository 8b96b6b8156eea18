/*
 * Builds the validation messages that domain rule checks raise for optional struct elements and
 * their availability bitfields, compu methods with text-table limits, variation point proxies,
 * NvRam block mappings and variable-size arrays. Each internal factory first gets a blank
 * RawMessage from its private Create method, which fixes the "SoftwareSystems" category, the two
 * numbers shared by every message here, a per-message id, a severity and the copy-button dialog
 * format. The factory then asks ElementNameHelper.GetMessageInfos for the type label of each
 * element and appends the parameters one after another. Nothing is cached or shared between calls,
 * so every call returns a new message.
 */
#pragma warning disable 649 // declared but never assigned
#pragma warning restore 649

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages
{
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;

using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;

internal partial class SoftwareSystemsMessages
{
        /// <param name="implementationDataType">placeholder.</param>
        internal static RawMessage InvalidBitfieldNameForOptionalElementsMessage(IBaseElement implementationDataType)
        {
            // The blank message comes from a Create method that is not declared among the ones
            // here; the steps after it are the same as in the bitfield factories below.
            RawMessage message = CreateInvalidBitfieldNameForOptionalElementsMessage();
            string type;
            string uri;
            // GetMessageInfos fills both out arguments. Only type goes onto the message; uri is
            // received because the signature demands it.
            ElementNameHelper.GetMessageInfos(implementationDataType, out type, out uri);

            // Pairs the element with its resolved type label so the message shows the entity as a
            // link. This is its first and only parameter.
            message.AddParameter(LinkType.Entity, implementationDataType, type);
            return message;
        }

        /// <param name="implementationDataType">placeholder.</param>
        internal static RawMessage InvalidBitfieldCategoryForOptionalElementsMessage(IBaseElement implementationDataType)
        {
            // Creates the bitfield-category error, id 3583, as the empty message that the next
            // lines fill.
            RawMessage message = CreateInvalidBitfieldCategoryForOptionalElementsMessage();
            string type;
            string uri;
            // Resolves the type label for the same element that is linked on the next line, so the
            // label and the entity always match.
            ElementNameHelper.GetMessageInfos(implementationDataType, out type, out uri);

            message.AddParameter(LinkType.Entity, implementationDataType, type);
            return message;
        }
    
        /// <summary>
        /// Every Create method passes the same category string and the same two leading numbers.
        /// Only the id and the severity tell the messages apart, so a new message here needs an id
        /// not used by any other.
        /// </summary>
        private static RawMessage CreateInvalidBitfieldCategoryForOptionalElementsMessage() 
        {
            // Arguments in order: category, the two fixed numbers, the id 3583, Error severity, a
            // dialog with a copy button, and null as the last argument.
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3583,
                Severity.Error,
                DialogFormat.DialogWithCopyButton,
                null
                                           );
        }

        /// <param name="implementationDataType">placeholder.</param>
        internal static RawMessage InvalidBitfieldArraySizeSemanticForOptionalElementsMessage(IBaseElement implementationDataType)
        {
            // Same single-entity pattern, using the array-size-semantic message with id 3584.
            RawMessage message = CreateInvalidBitfieldArraySizeSemanticForOptionalElementsMessage();
            string type;
            string uri;
            ElementNameHelper.GetMessageInfos(implementationDataType, out type, out uri);

            message.AddParameter(LinkType.Entity, implementationDataType, type);
            return message;
        }
    
        /// <summary>
        /// Error severity with id 3584. This is the only thing that separates it from the category
        /// and size messages next to it.
        /// </summary>
        private static RawMessage CreateInvalidBitfieldArraySizeSemanticForOptionalElementsMessage() 
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3584,
                Severity.Error,
                DialogFormat.DialogWithCopyButton,
                null
                                           );
        }

        /// <param name="implementationDataType">placeholder.</param>
        internal static RawMessage InvalidBitfieldArraySizeForOptionalElementsMessage(IBaseElement implementationDataType)
        {
            // Builds the array-size error for the implementation data type. The type label
            // attached below comes from that same element.
            RawMessage message = CreateInvalidBitfieldArraySizeForOptionalElementsMessage();
            string type;
            string uri;
            ElementNameHelper.GetMessageInfos(implementationDataType, out type, out uri);

            message.AddParameter(LinkType.Entity, implementationDataType, type);
            return message;
        }
    
        /// <summary>
        /// Id 3585, Error. Changing the id changes which message a checker or a report receives for
        /// this case.
        /// </summary>
        private static RawMessage CreateInvalidBitfieldArraySizeForOptionalElementsMessage() 
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3585,
                Severity.Error,
                DialogFormat.DialogWithCopyButton,
                null
                                           );
        }

        /// <param name="implementationDataType">placeholder.</param>
        internal static RawMessage InvalidBitfieldBaseTypeForOptionalElementsMessage(IBaseElement implementationDataType)
        {
            // Builds the base-type error for the bitfield, again with only the data type element
            // as its parameter.
            RawMessage message = CreateInvalidBitfieldBaseTypeForOptionalElementsMessage();
            string type;
            string uri;
            ElementNameHelper.GetMessageInfos(implementationDataType, out type, out uri);

            message.AddParameter(LinkType.Entity, implementationDataType, type);
            return message;
        }
    
        /// <summary>
        /// Id 3586, Error, the last of the bitfield checks in the 3583 to 3586 run that share Error
        /// severity.
        /// </summary>
        private static RawMessage CreateInvalidBitfieldBaseTypeForOptionalElementsMessage() 
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3586,
                Severity.Error,
                DialogFormat.DialogWithCopyButton,
                null
                                           );
        }

        /// <param name="implementationDataType">placeholder.</param>
        internal static RawMessage IsStructWithOptionalElementNotSetForOptionalElementsMessage(IBaseElement implementationDataType)
        {
            // Unlike the bitfield factories above, this message is raised as a warning, but it is
            // filled the same way with one entity parameter.
            RawMessage message = CreateIsStructWithOptionalElementNotSetForOptionalElementsMessage();
            string type;
            string uri;
            ElementNameHelper.GetMessageInfos(implementationDataType, out type, out uri);

            message.AddParameter(LinkType.Entity, implementationDataType, type);
            return message;
        }
    
        /// <summary>
        /// Id 3587 with Severity.Warning. Setting Error here would raise the severity of every
        /// report that uses this message.
        /// </summary>
        private static RawMessage CreateIsStructWithOptionalElementNotSetForOptionalElementsMessage() 
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3587,
                Severity.Warning,
                DialogFormat.DialogWithCopyButton,
                null
                                           );
        }

        /// <param name="implementationDataType">placeholder.</param>
        internal static RawMessage IsOptionalMustNotBeTrueForAvailabilityBitfieldMessage(IBaseElement implementationDataType)
        {
            // Builds the availability-bitfield message. The element passed in is the one linked in
            // the result.
            RawMessage message = CreateIsOptionalMustNotBeTrueForAvailabilityBitfieldMessage();
            string type;
            string uri;
            ElementNameHelper.GetMessageInfos(implementationDataType, out type, out uri);

            message.AddParameter(LinkType.Entity, implementationDataType, type);
            return message;
        }
    
        /// <summary>
        /// Id 3588, Warning.
        /// </summary>
        private static RawMessage CreateIsOptionalMustNotBeTrueForAvailabilityBitfieldMessage() 
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3588,
                Severity.Warning,
                DialogFormat.DialogWithCopyButton,
                null
                                           );
        }

        /// <param name="implementationDataTypeElement">placeholder.</param>
        internal static RawMessage InvalidCategoryOfOptionalElementMessage(IBaseElement implementationDataTypeElement)
        {
            // The parameter here is an element of the data type rather than the data type itself.
            // Whatever element is passed is the one linked.
            RawMessage message = CreateInvalidCategoryOfOptionalElementMessage();
            string type;
            string uri;
            // The type label describes implementationDataTypeElement, so the message names the
            // element kind it was given.
            ElementNameHelper.GetMessageInfos(implementationDataTypeElement, out type, out uri);

            message.AddParameter(LinkType.Entity, implementationDataTypeElement, type);
            return message;
        }
    
        /// <summary>
        /// Id 3589, Error.
        /// </summary>
        private static RawMessage CreateInvalidCategoryOfOptionalElementMessage() 
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3589,
                Severity.Error,
                DialogFormat.DialogWithCopyButton,
                null
                                           );
        }

        /// <param name="entity">placeholder.</param>
        internal static RawMessage CompuMethodLinearTexttableLimitChildMessage(IBaseElement entity)
        {
            // Generic entity parameter: the caller decides which element the linear text-table
            // limit message points at.
            RawMessage message = CreateCompuMethodLinearTexttableLimitChildMessage();
            string type;
            string uri;
            ElementNameHelper.GetMessageInfos(entity, out type, out uri);

            message.AddParameter(LinkType.Entity, entity, type);
            return message;
        }
    
        /// <summary>
        /// Id 3591, Error. It is paired with the rational variant below, which differs only in id.
        /// </summary>
        private static RawMessage CreateCompuMethodLinearTexttableLimitChildMessage() 
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3591,
                Severity.Error,
                DialogFormat.DialogWithCopyButton,
                null
                                           );
        }

        /// <param name="entity">placeholder.</param>
        internal static RawMessage CompuMethodRationalTexttableLimitChildMessage(IBaseElement entity)
        {
            // Same build as the linear variant but for the rational compu method message. The
            // entity passed is linked with its own type label.
            RawMessage message = CreateCompuMethodRationalTexttableLimitChildMessage();
            string type;
            string uri;
            ElementNameHelper.GetMessageInfos(entity, out type, out uri);

            message.AddParameter(LinkType.Entity, entity, type);
            return message;
        }
    
        /// <summary>
        /// Id 3592, Error.
        /// </summary>
        private static RawMessage CreateCompuMethodRationalTexttableLimitChildMessage() 
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3592,
                Severity.Error,
                DialogFormat.DialogWithCopyButton,
                null
                                           );
        }

        /// <param name="variationPointProxy">placeholder.</param>
        internal static RawMessage WrongVariationPointProxyDataTypeMessage(IVariationPointProxy variationPointProxy)
        {
            // Builds the variation point proxy message, which takes an IVariationPointProxy
            // instead of an IBaseElement.
            RawMessage message = CreateWrongVariationPointProxyDataTypeMessage();
            string type;
            string uri;
            // The explicit cast is needed because GetMessageInfos takes an IBaseElement. An object
            // that does not implement that interface makes the cast throw InvalidCastException
            // before any parameter is added.
            ElementNameHelper.GetMessageInfos(
                (IBaseElement)variationPointProxy, out type, out uri);

            // AddParameter gets the proxy as it was passed, not the cast reference, while the type
            // label comes from the cast call above.
            message.AddParameter(LinkType.Entity, variationPointProxy, type);
            return message;
        }
    
        private static RawMessage CreateWrongVariationPointProxyDataTypeMessage() 
        {
            // Id 3593, Error.
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3593,
                Severity.Error,
                DialogFormat.DialogWithCopyButton,
                null
                                           );
        }

        /// <param name="mapping">placeholder.</param>
        internal static RawMessage NvRamBlockCompatibleToDataPrototypeSub1(IBaseElement mapping)
        {
            // First of three NvRam block compatibility messages. All three take the mapping
            // element and differ only in the id chosen by their Create method.
            RawMessage message = CreateNvRamBlockCompatibleToDataPrototypeSub1();
            string type;
            string uri;
            ElementNameHelper.GetMessageInfos(mapping, out type, out uri);

            // The mapping is linked as the message's only parameter.
            message.AddParameter(LinkType.Entity, mapping, type);
            return message;
        }
    
        private static RawMessage CreateNvRamBlockCompatibleToDataPrototypeSub1() 
        {
            // Id 3594, Error. The Sub1, Sub2 and Sub3 variants use 3594, 3595 and 3596.
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3594,
                Severity.Error,
                DialogFormat.DialogWithCopyButton,
                null
                                           );
        }

        /// <param name="mapping">placeholder.</param>
        internal static RawMessage NvRamBlockCompatibleToDataPrototypeSub2(IBaseElement mapping)
        {
            // Second NvRam block variant, built exactly like the first.
            RawMessage message = CreateNvRamBlockCompatibleToDataPrototypeSub2();
            string type;
            string uri;
            ElementNameHelper.GetMessageInfos(mapping, out type, out uri);

            message.AddParameter(LinkType.Entity, mapping, type);
            return message;
        }
    
        private static RawMessage CreateNvRamBlockCompatibleToDataPrototypeSub2() 
        {
            // Id 3595, Error.
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3595,
                Severity.Error,
                DialogFormat.DialogWithCopyButton,
                null
                                           );
        }

        /// <param name="mapping">placeholder.</param>
        internal static RawMessage NvRamBlockCompatibleToDataPrototypeSub3(IBaseElement mapping)
        {
            // Third NvRam block variant, built exactly like the first.
            RawMessage message = CreateNvRamBlockCompatibleToDataPrototypeSub3();
            string type;
            string uri;
            ElementNameHelper.GetMessageInfos(mapping, out type, out uri);

            message.AddParameter(LinkType.Entity, mapping, type);
            return message;
        }
    
        private static RawMessage CreateNvRamBlockCompatibleToDataPrototypeSub3() 
        {
            // Id 3596, Error.
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3596,
                Severity.Error,
                DialogFormat.DialogWithCopyButton,
                null
                                           );
        }

        /// <param name="array">placeholder.</param>
        /// <param name="actualValue">placeholder.</param>
        internal static RawMessage VariableSizeApplicationArrayLinearProfile1(IBaseElement array, string actualValue)
        {
            // Two parameters: the array entity first, then the actual value as text.
            RawMessage message = CreateVariableSizeApplicationArrayLinearProfile1();
            string type;
            string uri;
            ElementNameHelper.GetMessageInfos(array, out type, out uri);

            // The entity parameter is appended first. Callers formatting the message depend on
            // this position, so it must stay ahead of the value.
            message.AddParameter(LinkType.Entity, array, type);
            // The value is added with LinkType.None and a null third argument, so it is carried as
            // a plain string rather than as a linked element. A null actualValue is passed through
            // as it is.
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, actualValue, null));
            return message;
        }
    
        private static RawMessage CreateVariableSizeApplicationArrayLinearProfile1() 
        {
            // Id 3597, Error.
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3597,
                Severity.Error,
                DialogFormat.DialogWithCopyButton,
                null
                                           );
        }

        /// <param name="array">placeholder.</param>
        /// <param name="actualValue">placeholder.</param>
        internal static RawMessage VariableSizeApplicationArrayLinearProfile2(IBaseElement array, string actualValue)
        {
            // Same shape as the first linear-profile message: array entity then actual value.
            RawMessage message = CreateVariableSizeApplicationArrayLinearProfile2();
            string type;
            string uri;
            ElementNameHelper.GetMessageInfos(array, out type, out uri);

            message.AddParameter(LinkType.Entity, array, type);
            // Plain-text parameter appended second, after the array link.
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, actualValue, null));
            return message;
        }
    
        private static RawMessage CreateVariableSizeApplicationArrayLinearProfile2() 
        {
            // Id 3598, Error.
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3598,
                Severity.Error,
                DialogFormat.DialogWithCopyButton,
                null
                                           );
        }

        /// <param name="array">placeholder.</param>
        /// <param name="element">placeholder.</param>
        /// <param name="elementType">placeholder.</param>
        internal static RawMessage VariableSizeApplicationArrayLinearProfile3(IBaseElement array, IBaseElement element, IBaseElement elementType)
        {
            // Three entity parameters: the array, one element and that element's type, in that
            // order.
            RawMessage message = CreateVariableSizeApplicationArrayLinearProfile3();
            string type;
            string uri;
            // The type and uri locals are reused for all three elements. Each GetMessageInfos call
            // overwrites them, so each AddParameter must directly follow the lookup for its own
            // element, or an entity gets another element's label.
            ElementNameHelper.GetMessageInfos(array, out type, out uri);

            message.AddParameter(LinkType.Entity, array, type);
            // Resolves the label for the element, overwriting the array's label that was already
            // used on the line above.
            ElementNameHelper.GetMessageInfos(element, out type, out uri);

            message.AddParameter(LinkType.Entity, element, type);
            // Third lookup, for the element type. After this the locals hold only its label.
            ElementNameHelper.GetMessageInfos(elementType, out type, out uri);

            // The last parameter links elementType. The result has three linked entities in the
            // order array, element, elementType.
            message.AddParameter(LinkType.Entity, elementType, type);
            return message;
        }
    
        private static RawMessage CreateVariableSizeApplicationArrayLinearProfile3() 
        {
            // Id 3599, Error, the last of the three linear-profile messages that share Error
            // severity.
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3599,
                Severity.Error,
                DialogFormat.DialogWithCopyButton,
                null
                                           );
        }

        /// <param name="array">placeholder.</param>
        /// <param name="actualValue">placeholder.</param>
        internal static RawMessage OldWorldVariableSizeApplicationArray(IBaseElement array, string actualValue)
        {
            // Array link followed by its actual value, raised as a warning rather than an error.
            RawMessage message = CreateOldWorldVariableSizeApplicationArray();
            string type;
            string uri;
            ElementNameHelper.GetMessageInfos(array, out type, out uri);

            // The array is linked first with the label from the preceding lookup.
            message.AddParameter(LinkType.Entity, array, type);
            // The actual value is added unlinked as the second parameter.
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, actualValue, null));
            return message;
        }
    
        private static RawMessage CreateOldWorldVariableSizeApplicationArray() 
        {
            // Id 3600 with Severity.Warning.
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3600,
                Severity.Warning,
                DialogFormat.DialogWithCopyButton,
                null
                                           );
        }

        /// <param name="array">placeholder.</param>
        /// <param name="actualValue">placeholder.</param>
        internal static RawMessage OldWorldVariableSizeArray(IBaseElement array, string actualValue)
        {
            // Same parameters as the application-array warning above but for a plain array, with
            // its own id.
            RawMessage message = CreateOldWorldVariableSizeArray();
            string type;
            string uri;
            ElementNameHelper.GetMessageInfos(array, out type, out uri);

            message.AddParameter(LinkType.Entity, array, type);
            // The value text follows the array link as the second parameter.
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, actualValue, null));
            return message;
        }
    
        private static RawMessage CreateOldWorldVariableSizeArray() 
        {
            // Id 3601, Warning.
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3601,
                Severity.Warning,
                DialogFormat.DialogWithCopyButton,
                null
                                           );
        }

        /// <param name="array">placeholder.</param>
        /// <param name="actualValue">placeholder.</param>
        /// <param name="profiles">placeholder.</param>
        internal static RawMessage VariableSizeApplicationCustomProfile1(IBaseElement array, string actualValue, string profiles)
        {
            // Three parameters: the array link, then the actual value, then the profiles string.
            // Both strings are added unlinked.
            RawMessage message = CreateVariableSizeApplicationCustomProfile1();
            string type;
            string uri;
            ElementNameHelper.GetMessageInfos(array, out type, out uri);

            message.AddParameter(LinkType.Entity, array, type);
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, actualValue, null));
            // The profiles string comes last. Swapping it with actualValue would put each string
            // in the other's place in the message.
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, profiles, null));
            return message;
        }
    
        private static RawMessage CreateVariableSizeApplicationCustomProfile1() 
        {
            // Id 3602, Warning.
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3602,
                Severity.Warning,
                DialogFormat.DialogWithCopyButton,
                null
                                           );
        }

        /// <param name="array">placeholder.</param>
        /// <param name="profile">placeholder.</param>
        /// <param name="actualValue">placeholder.</param>
        internal static RawMessage VariableSizeApplicationCustomProfile2(IBaseElement array, string profile, string actualValue)
        {
            // The parameter order differs from the previous custom-profile message. Here profile
            // comes before actualValue, both in the signature and on the message.
            RawMessage message = CreateVariableSizeApplicationCustomProfile2();
            string type;
            string uri;
            ElementNameHelper.GetMessageInfos(array, out type, out uri);

            message.AddParameter(LinkType.Entity, array, type);
            // profile is appended second, directly after the array link.
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, profile, null));
            // actualValue is appended third.
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, actualValue, null));
            return message;
        }
    
        private static RawMessage CreateVariableSizeApplicationCustomProfile2() 
        {
            // Id 3603, Warning.
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3603,
                Severity.Warning,
                DialogFormat.DialogWithCopyButton,
                null
                                           );
        }

        /// <param name="array">placeholder.</param>
        /// <param name="profile">placeholder.</param>
        internal static RawMessage VariableSizeApplicationCustomProfile3(IBaseElement array, string profile)
        {
            // Two parameters only: the array link and the profile name as unlinked text.
            RawMessage message = CreateVariableSizeApplicationCustomProfile3();
            string type;
            string uri;
            ElementNameHelper.GetMessageInfos(array, out type, out uri);

            message.AddParameter(LinkType.Entity, array, type);
            // The profile string is the second and last parameter.
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, profile, null));
            return message;
        }
    
        private static RawMessage CreateVariableSizeApplicationCustomProfile3() 
        {
            // Id 3604, Warning.
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3604,
                Severity.Warning,
                DialogFormat.DialogWithCopyButton,
                null
                                           );
        }

        /// <param name="array">placeholder.</param>
        /// <param name="actualValue">placeholder.</param>
        internal static RawMessage ApplicationArrayIntegrity(IBaseElement array, string actualValue)
        {
            // Builds the application array integrity warning from the array link and the actual
            // value text.
            RawMessage message = CreateApplicationArrayIntegrity();
            string type;
            string uri;
            ElementNameHelper.GetMessageInfos(array, out type, out uri);

            message.AddParameter(LinkType.Entity, array, type);
            // The actual value follows the array entity as unlinked text.
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, actualValue, null));
            return message;
        }
    
        private static RawMessage CreateApplicationArrayIntegrity() 
        {
            // Id 3605, Warning.
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3605,
                Severity.Warning,
                DialogFormat.DialogWithCopyButton,
                null
                                           );
        }

        /// <param name="array">placeholder.</param>
        /// <param name="actualValue">placeholder.</param>
        internal static RawMessage ArrayElementIntegrity(IBaseElement array, string actualValue)
        {
            // Same two parameters as the application array integrity message, with a different id.
            RawMessage message = CreateArrayElementIntegrity();
            string type;
            string uri;
            ElementNameHelper.GetMessageInfos(array, out type, out uri);

            message.AddParameter(LinkType.Entity, array, type);
            // The value text is appended after the array link.
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, actualValue, null));
            return message;
        }
    
        private static RawMessage CreateArrayElementIntegrity() 
        {
            // Id 3606, Warning.
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3606,
                Severity.Warning,
                DialogFormat.DialogWithCopyButton,
                null
                                           );
        }

        /// <param name="array">placeholder.</param>
        /// <param name="owner">placeholder.</param>
        /// <param name="actualValue">placeholder.</param>
        internal static RawMessage ArrayElementIntegrity1(IBaseElement array, IBaseElement owner, string actualValue)
        {
            // Links two entities, the array and its owner, then adds the actual value as text, for
            // three parameters in all.
            RawMessage message = CreateArrayElementIntegrity1();
            string type;
            string uri;
            ElementNameHelper.GetMessageInfos(array, out type, out uri);

            message.AddParameter(LinkType.Entity, array, type);
            // Re-resolves type for the owner. The array's label was already added on the line
            // above, so the overwrite does not affect it.
            ElementNameHelper.GetMessageInfos(owner, out type, out uri);

            // The owner link is appended second, before the value string.
            message.AddParameter(LinkType.Entity, owner, type);
            // The unlinked value is the third parameter.
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, actualValue, null));
            return message;
        }
    
        private static RawMessage CreateArrayElementIntegrity1() 
        {
            // Id 3607, Warning.
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3607,
                Severity.Warning,
                DialogFormat.DialogWithCopyButton,
                null
                                           );
        }

        /// <summary>
        /// Creates the mapped data type compatibility warning with id 3608, the last id in this
        /// set. It has no parameter-filling factory among these methods, so it returns a message
        /// with no parameters.
        /// </summary>
        private static RawMessage CreateMappedDataTypeCompatibilityMessageWarning() 
        {
            // Warning severity and the same fixed category, numbers and dialog format as every
            // other message here.
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3608,
                Severity.Warning,
                DialogFormat.DialogWithCopyButton,
                null
                                           );
        }
}
}
