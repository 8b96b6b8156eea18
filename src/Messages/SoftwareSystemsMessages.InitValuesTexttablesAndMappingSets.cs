/*
 * Builds the diagnostic messages numbered 3101 to 3121 of the SoftwareSystems group. Each message
 * is made in two steps: a private Create method obtains the bare RawMessage for a fixed group,
 * number, severity and dialog format, and an internal method of the same name without the Create
 * prefix calls it and then attaches parameters. Model elements go in as Entity-linked parameters
 * together with the display name that ElementNameHelper.GetMessageInfos returns for them. Free
 * text such as values, limits, symbol lists or detail strings goes in as unlinked parameters. No
 * state is shared between calls; the only ordering rule is that each GetMessageInfos call must
 * come before the AddParameter that uses its name output.
 */
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages
{
    using torneTec.SystemDesk.Core;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
    using torneTec.SystemDesk.SystemAnalysis;



    /// <summary>
    /// This class provides all messages of the constraint group SoftwareSystems.
    /// The messages are created with a creation function.
    /// </summary>
    internal partial class SoftwareSystemsMessages
    {
        /// <summary>
        /// Returns the bare message numbered 3101 with Error severity. Every Create method in this
        /// part passes the same group string, the same 101 and 720 arguments, DialogFormat.Low and
        /// null, and differs only in message number and severity.
        /// </summary>
        private static RawMessage CreateInvalidValueFitsImplementationDataTypeMessage1()
        {
            return RawMessage.CreateMessage(@"SoftwareSystems", 101, 720, 3101, 
            Severity.Error, DialogFormat.Low, null);
        }

        /// <summary>
        /// Attaches six parameters in this order: entity, application data type, application value,
        /// implementation data type, minimum and maximum. Three are model elements linked as
        /// entities and three are plain strings. For example, a value "300" checked against limits
        /// "0" and "255" lands as the third, fifth and sixth parameters, with the three elements at
        /// positions one, two and four.
        /// </summary>
        internal static RawMessage InvalidValueFitsImplementationDataTypeMessage1(IBaseElement entity, IBaseElement applicationDataType, string applicationValue, IBaseElement implementationDataType, string minValue, string maxValue)
        {
            RawMessage message = CreateInvalidValueFitsImplementationDataTypeMessage1();
            // name and desc are reused for every element. Each GetMessageInfos call overwrites
            // them, so the AddParameter that needs a name must directly follow its own lookup and
            // come before the next one.
            string name;
            string desc;
            ElementNameHelper.GetMessageInfos(entity, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, entity, name);
            ElementNameHelper.GetMessageInfos(applicationDataType, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, applicationDataType, name);
            // Text values are wrapped with LinkType.None and no element, so they carry no link
            // into the model and need no display-name lookup. This method does no null or empty
            // check on the strings it receives.
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(torneTec.SystemDesk.Core.Enumerations.LinkType.None, applicationValue));
            ElementNameHelper.GetMessageInfos(implementationDataType, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, implementationDataType, name);
            // Minimum is added before maximum; swapping these two calls would swap their positions
            // in the message's parameter list.
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(torneTec.SystemDesk.Core.Enumerations.LinkType.None, minValue));
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(torneTec.SystemDesk.Core.Enumerations.LinkType.None, maxValue));
            return message;
        }

        /// <summary>
        /// Message 3102 with Error severity; it carries no parameters until
        /// DenominatorMustNotBeZeroMessage adds one.
        /// </summary>
        private static RawMessage CreateDenominatorMustNotBeZeroMessage()
        {
            return RawMessage.CreateMessage(@"SoftwareSystems", 101, 720, 3102, 
            Severity.Error, DialogFormat.Low, null);
        }

        /// <summary>
        /// Attaches only the offending element as an Entity parameter with its display name. The
        /// 3103 wrapper below has the identical shape and differs solely in the message number it
        /// starts from.
        /// </summary>
        internal static RawMessage DenominatorMustNotBeZeroMessage(IBaseElement entity)
        {
            RawMessage message = CreateDenominatorMustNotBeZeroMessage();
            string name;
            string desc;
            ElementNameHelper.GetMessageInfos(entity, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, entity, name);
            return message;
        }

        /// <summary>
        /// Message 3103 with the same severity and dialog format as 3102.
        /// </summary>
        private static RawMessage CreateDenominatorMustNotBeZeroMessage1()
        {
            return RawMessage.CreateMessage(@"SoftwareSystems", 101, 720, 3103, 
            Severity.Error, DialogFormat.Low, null);
        }

        /// <summary>
        /// Because this and DenominatorMustNotBeZeroMessage attach one entity in the same way, a
        /// caller chooses between them only by which message number should be reported.
        /// </summary>
        internal static RawMessage DenominatorMustNotBeZeroMessage1(IBaseElement entity)
        {
            RawMessage message = CreateDenominatorMustNotBeZeroMessage1();
            string name;
            string desc;
            ElementNameHelper.GetMessageInfos(entity, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, entity, name);
            return message;
        }

        /// <summary>
        /// Message 3104 with Error severity.
        /// </summary>
        private static RawMessage CreateTextTableScaleSymbolMissingMessage()
        {
            return RawMessage.CreateMessage(@"SoftwareSystems", 101, 720, 3104, 
            Severity.Error, DialogFormat.Low, null);
        }

        /// <summary>
        /// One entity parameter. The 3105 variant below is built the same way, so only the message
        /// number tells the two apart.
        /// </summary>
        internal static RawMessage TextTableScaleSymbolMissingMessage(IBaseElement entity)
        {
            RawMessage message = CreateTextTableScaleSymbolMissingMessage();
            string name;
            string desc;
            ElementNameHelper.GetMessageInfos(entity, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, entity, name);
            return message;
        }

        /// <summary>
        /// Message 3105 with Error severity.
        /// </summary>
        private static RawMessage CreateTextTableScaleSymbolMissingMessage1()
        {
            return RawMessage.CreateMessage(@"SoftwareSystems", 101, 720, 3105, 
            Severity.Error, DialogFormat.Low, null);
        }

        /// <summary>
        /// Same single-entity layout as TextTableScaleSymbolMissingMessage, started from message
        /// 3105.
        /// </summary>
        internal static RawMessage TextTableScaleSymbolMissingMessage1(IBaseElement entity)
        {
            RawMessage message = CreateTextTableScaleSymbolMissingMessage1();
            string name;
            string desc;
            ElementNameHelper.GetMessageInfos(entity, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, entity, name);
            return message;
        }

        /// <summary>
        /// Message 3106 with Error severity.
        /// </summary>
        private static RawMessage CreateUniqueTexttableSymbolsMessage()
        {
            return RawMessage.CreateMessage(@"SoftwareSystems", 101, 720, 3106, 
            Severity.Error, DialogFormat.Low, null);
        }

        /// <summary>
        /// The symbols text follows the entity as a second, unlinked parameter. The method does not
        /// split or format it, so a list the caller builds, for example "ON, OFF", is attached as
        /// one string.
        /// </summary>
        internal static RawMessage UniqueTexttableSymbolsMessage(IBaseElement entity, string symbols)
        {
            RawMessage message = CreateUniqueTexttableSymbolsMessage();
            string name;
            string desc;
            ElementNameHelper.GetMessageInfos(entity, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, entity, name);
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(torneTec.SystemDesk.Core.Enumerations.LinkType.None, symbols));
            return message;
        }

        /// <summary>
        /// Message 3107 with Error severity.
        /// </summary>
        private static RawMessage CreateUniqueTexttableSymbolsMessage1()
        {
            return RawMessage.CreateMessage(@"SoftwareSystems", 101, 720, 3107, 
            Severity.Error, DialogFormat.Low, null);
        }

        /// <summary>
        /// Same two parameters as UniqueTexttableSymbolsMessage, entity first and symbols second,
        /// differing only in the starting message number 3107.
        /// </summary>
        internal static RawMessage UniqueTexttableSymbolsMessage1(IBaseElement entity, string symbols)
        {
            RawMessage message = CreateUniqueTexttableSymbolsMessage1();
            string name;
            string desc;
            ElementNameHelper.GetMessageInfos(entity, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, entity, name);
            message.AddParameter(MessageHelper.ParameterLinkItem.Create(torneTec.SystemDesk.Core.Enumerations.LinkType.None, symbols));
            return message;
        }

        /// <summary>
        /// Message 3108. It is one of the two messages in this part built with Warning rather than
        /// Error severity.
        /// </summary>
        private static RawMessage CreateApplicationValueCategoryConsistencyMessage()
        {
            return RawMessage.CreateMessage(@"SoftwareSystems", 101, 720, 3108, 
            Severity.Warning, DialogFormat.Low, null);
        }

        /// <summary>
        /// Attaches a single entity to the 3108 warning.
        /// </summary>
        internal static RawMessage ApplicationValueCategoryConsistencyMessage(IBaseElement entity)
        {
            RawMessage message = CreateApplicationValueCategoryConsistencyMessage();
            string name;
            string desc;
            ElementNameHelper.GetMessageInfos(entity, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, entity, name);
            return message;
        }

        /// <summary>
        /// Message 3109 with Warning severity, the second warning in this part.
        /// </summary>
        private static RawMessage CreateApplicationValueCategoryConsistencyMessage1()
        {
            return RawMessage.CreateMessage(@"SoftwareSystems", 101, 720, 3109, 
            Severity.Warning, DialogFormat.Low, null);
        }

        /// <summary>
        /// Adds interfaceElement as a second entity after the first. Both go through
        /// GetMessageInfos, so each is shown by its own display name rather than sharing the first
        /// one.
        /// </summary>
        internal static RawMessage ApplicationValueCategoryConsistencyMessage1(IBaseElement entity, IBaseElement interfaceElement)
        {
            RawMessage message = CreateApplicationValueCategoryConsistencyMessage1();
            string name;
            string desc;
            ElementNameHelper.GetMessageInfos(entity, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, entity, name);
            ElementNameHelper.GetMessageInfos(interfaceElement, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, interfaceElement, name);
            return message;
        }

        /// <summary>
        /// Message 3110 with Error severity.
        /// </summary>
        private static RawMessage CreateInitValueStructureFitsToDataTypeMessage()
        {
            return RawMessage.CreateMessage(@"SoftwareSystems", 101, 720, 3110, 
            Severity.Error, DialogFormat.Low, null);
        }

        /// <summary>
        /// Three entity parameters in the order data element, init value, data type. The parameter
        /// name dataElemennt is used as written.
        /// </summary>
        internal static RawMessage InitValueStructureFitsToDataTypeMessage(IBaseElement dataElemennt, IBaseElement initValue, IBaseElement dataType)
        {
            RawMessage message = CreateInitValueStructureFitsToDataTypeMessage();
            string name;
            string desc;
            ElementNameHelper.GetMessageInfos(dataElemennt, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, dataElemennt, name);
            ElementNameHelper.GetMessageInfos(initValue, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, initValue, name);
            ElementNameHelper.GetMessageInfos(dataType, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, dataType, name);
            return message;
        }

        /// <summary>
        /// Message 3111 with Error severity.
        /// </summary>
        private static RawMessage CreateInitValueStructureFitsToDataTypeMessage1()
        {
            return RawMessage.CreateMessage(@"SoftwareSystems", 101, 720, 3111, 
            Severity.Error, DialogFormat.Low, null);
        }

        /// <summary>
        /// Four entities: port first, then init value, data element and data type. Compared with
        /// the 3110 message, the port is placed in front and the data element moves from first to
        /// third place.
        /// </summary>
        internal static RawMessage InitValueStructureFitsToDataTypeMessage1(IBaseElement port, IBaseElement initValue, IBaseElement dataElement, IBaseElement dataType)
        {
            RawMessage message = CreateInitValueStructureFitsToDataTypeMessage1();
            string name;
            string desc;
            ElementNameHelper.GetMessageInfos(port, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, port, name);
            ElementNameHelper.GetMessageInfos(initValue, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, initValue, name);
            ElementNameHelper.GetMessageInfos(dataElement, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, dataElement, name);
            ElementNameHelper.GetMessageInfos(dataType, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, dataType, name);
            return message;
        }

        /// <summary>
        /// Message 3112 with Error severity.
        /// </summary>
        private static RawMessage CreateInitValueStructureFitsToDataTypeMessage2()
        {
            return RawMessage.CreateMessage(@"SoftwareSystems", 101, 720, 3112, 
            Severity.Error, DialogFormat.Low, null);
        }

        /// <summary>
        /// The local is named message0 because C# forbids a local with the same name as the message
        /// parameter in the same method. The string parameter is detail text and is attached
        /// unlinked after the entity.
        /// </summary>
        internal static RawMessage InitValueStructureFitsToDataTypeMessage2(IBaseElement entity, string message)
        {
            RawMessage message0 = CreateInitValueStructureFitsToDataTypeMessage2();
            string name;
            string desc;
            ElementNameHelper.GetMessageInfos(entity, out name, out desc);
            message0.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, entity, name);
            message0.AddParameter(MessageHelper.ParameterLinkItem.Create(torneTec.SystemDesk.Core.Enumerations.LinkType.None, message));
            return message0;
        }

        /// <summary>
        /// Message 3113 with Error severity.
        /// </summary>
        private static RawMessage CreateInitValueStructureFitsToDataTypeMessage3()
        {
            return RawMessage.CreateMessage(@"SoftwareSystems", 101, 720, 3113, 
            Severity.Error, DialogFormat.Low, null);
        }

        /// <summary>
        /// Four entity parameters, in the order entity, value, data element and data type, followed
        /// by the detail text as a fifth, unlinked parameter. The message0 naming follows the same
        /// C# rule as in the 3112 wrapper.
        /// </summary>
        internal static RawMessage InitValueStructureFitsToDataTypeMessage3(IBaseElement entity, IBaseElement value, IBaseElement dataElement, IBaseElement dataType, string message)
        {
            RawMessage message0 = CreateInitValueStructureFitsToDataTypeMessage3();
            string name;
            string desc;
            ElementNameHelper.GetMessageInfos(entity, out name, out desc);
            message0.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, entity, name);
            ElementNameHelper.GetMessageInfos(value, out name, out desc);
            message0.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, value, name);
            ElementNameHelper.GetMessageInfos(dataElement, out name, out desc);
            message0.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, dataElement, name);
            ElementNameHelper.GetMessageInfos(dataType, out name, out desc);
            message0.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, dataType, name);
            message0.AddParameter(MessageHelper.ParameterLinkItem.Create(torneTec.SystemDesk.Core.Enumerations.LinkType.None, message));
            return message0;
        }

        /// <summary>
        /// Message 3114 with Error severity.
        /// </summary>
        private static RawMessage CreateDataTypeMappingSetConsistencyMessage()
        {
            return RawMessage.CreateMessage(@"SoftwareSystems", 101, 720, 3114, 
            Severity.Error, DialogFormat.Low, null);
        }

        /// <summary>
        /// Attaches component, mapping set and data type in that order, each as an Entity
        /// parameter.
        /// </summary>
        internal static RawMessage DataTypeMappingSetConsistencyMessage(IBaseElement component, IBaseElement set, IBaseElement dataType)
        {
            RawMessage message = CreateDataTypeMappingSetConsistencyMessage();
            string name;
            string desc;
            ElementNameHelper.GetMessageInfos(component, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, component, name);
            ElementNameHelper.GetMessageInfos(set, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, set, name);
            ElementNameHelper.GetMessageInfos(dataType, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, dataType, name);
            return message;
        }

        /// <summary>
        /// Message 3115 with Error severity.
        /// </summary>
        private static RawMessage CreateDataTypeMappingSetConsistencyMessage1()
        {
            return RawMessage.CreateMessage(@"SoftwareSystems", 101, 720, 3115, 
            Severity.Error, DialogFormat.Low, null);
        }

        /// <summary>
        /// Same as the 3114 message without the leading component, so the set becomes the first
        /// parameter and the data type the second.
        /// </summary>
        internal static RawMessage DataTypeMappingSetConsistencyMessage1(IBaseElement set, IBaseElement dataType)
        {
            RawMessage message = CreateDataTypeMappingSetConsistencyMessage1();
            string name;
            string desc;
            ElementNameHelper.GetMessageInfos(set, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, set, name);
            ElementNameHelper.GetMessageInfos(dataType, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, dataType, name);
            return message;
        }

        /// <summary>
        /// Message 3116 with Error severity.
        /// </summary>
        private static RawMessage CreateDataTypeMappingSetConsistencyMessage2()
        {
            return RawMessage.CreateMessage(@"SoftwareSystems", 101, 720, 3116, 
            Severity.Error, DialogFormat.Low, null);
        }

        /// <summary>
        /// Same layout as DataTypeMappingSetConsistencyMessage, component then set, but the third
        /// entity is a mode group instead of a data type.
        /// </summary>
        internal static RawMessage DataTypeMappingSetConsistencyMessage2(IBaseElement component, IBaseElement set, IBaseElement modeGroup)
        {
            RawMessage message = CreateDataTypeMappingSetConsistencyMessage2();
            string name;
            string desc;
            ElementNameHelper.GetMessageInfos(component, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, component, name);
            ElementNameHelper.GetMessageInfos(set, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, set, name);
            ElementNameHelper.GetMessageInfos(modeGroup, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, modeGroup, name);
            return message;
        }

        /// <summary>
        /// Message 3117 with Error severity.
        /// </summary>
        private static RawMessage CreateDataTypeMappingSetConsistencyMessage3()
        {
            return RawMessage.CreateMessage(@"SoftwareSystems", 101, 720, 3117, 
            Severity.Error, DialogFormat.Low, null);
        }

        /// <summary>
        /// Set then mode group. This is the mode-group counterpart of the 3115 message, just as
        /// 3116 is the counterpart of 3114.
        /// </summary>
        internal static RawMessage DataTypeMappingSetConsistencyMessage3(IBaseElement set, IBaseElement modeGroup)
        {
            RawMessage message = CreateDataTypeMappingSetConsistencyMessage3();
            string name;
            string desc;
            ElementNameHelper.GetMessageInfos(set, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, set, name);
            ElementNameHelper.GetMessageInfos(modeGroup, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, modeGroup, name);
            return message;
        }

        /// <summary>
        /// Message 3118 with Error severity.
        /// </summary>
        private static RawMessage CreateMappedDataTypeCompatibilityMessage()
        {
            return RawMessage.CreateMessage(@"SoftwareSystems", 101, 720, 3118, 
            Severity.Error, DialogFormat.Low, null);
        }

        /// <summary>
        /// Attaches the set, then the application data type, then the implementation data type. All
        /// three are Entity-linked with their display names.
        /// </summary>
        internal static RawMessage MappedDataTypeCompatibilityMessage(IBaseElement set, IBaseElement applicationDataType, IBaseElement implementationDataType)
        {
            RawMessage message = CreateMappedDataTypeCompatibilityMessage();
            string name;
            string desc;
            ElementNameHelper.GetMessageInfos(set, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, set, name);
            ElementNameHelper.GetMessageInfos(applicationDataType, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, applicationDataType, name);
            ElementNameHelper.GetMessageInfos(implementationDataType, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, implementationDataType, name);
            return message;
        }

        /// <summary>
        /// Message 3119 with Error severity.
        /// </summary>
        private static RawMessage CreateSingleTriggerConnectionMessage()
        {
            return RawMessage.CreateMessage(@"SoftwareSystems", 101, 720, 3119, 
            Severity.Error, DialogFormat.Low, null);
        }

        /// <summary>
        /// Takes the component as IIdentifiable and the port as IPortPrototype rather than
        /// IBaseElement. They still go through the same GetMessageInfos and AddParameter calls as
        /// the set, in the order set, component, port.
        /// </summary>
        internal static RawMessage SingleTriggerConnectionMessage(IBaseElement set, IIdentifiable swc, IPortPrototype port)
        {
            RawMessage message = CreateSingleTriggerConnectionMessage();
            string name;
            string desc;
            ElementNameHelper.GetMessageInfos(set, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, set, name);
            ElementNameHelper.GetMessageInfos(swc, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, swc, name);
            ElementNameHelper.GetMessageInfos(port, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, port, name);
            return message;
        }

        /// <summary>
        /// Message 3120 with Error severity.
        /// </summary>
        private static RawMessage CreateTriggerSwImplPolicyMessage()
        {
            return RawMessage.CreateMessage(@"SoftwareSystems", 101, 720, 3120, 
            Severity.Error, DialogFormat.Low, null);
        }

        /// <summary>
        /// Attaches the single trigger element as an Entity parameter with its display name.
        /// </summary>
        internal static RawMessage TriggerSwImplPolicyMessage(IBaseElement trigger)
        {
            RawMessage message = CreateTriggerSwImplPolicyMessage();
            string name;
            string desc;
            ElementNameHelper.GetMessageInfos(trigger, out name, out desc);
            message.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, trigger, name);
            return message;
        }

        /// <summary>
        /// Returns the bare message 3121 with Error severity and no parameters attached.
        /// </summary>
        private static RawMessage CreateUniqueModeDeclarationGroupNameUsageMessage()
        {
            return RawMessage.CreateMessage(@"SoftwareSystems", 101, 720, 3121, 
            Severity.Error, DialogFormat.Low, null);
        }
    }
}
