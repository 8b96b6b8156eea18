using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages
{
  internal partial class SoftwareSystemsMessages
  {
    #region PrPortInitvalueConsistencyMessage
    /// <summary>
    /// Creates a RawMessage for PrPortInitvalueConsistencyMessage.
    /// </summary>
    /// <param name="composition">Parameter for composition.</param>
    /// <param name="connector">Parameter for connector.</param>
    /// <param name="leftPrototype">Parameter for leftPrototype.</param>
    /// <param name="leftPort">Parameter for leftPort.</param>
    /// <param name="leftElement">Parameter for leftElement.</param>
    /// <param name="rightPrototype">Parameter for rightPrototype.</param>
    /// <param name="rightPort">Parameter for rightPort.</param>
    /// <param name="rightElement">Parameter for rightElement.</param>
    internal static RawMessage PrPortInitvalueConsistencyMessage(IBaseElement composition, IBaseElement connector, IBaseElement leftPrototype, IBaseElement leftPort, IBaseElement leftElement, IBaseElement rightPrototype, IBaseElement rightPort, IBaseElement rightElement)
    {
      // This message gets eight entity parameters and no plain-text ones. Swapping the left and
      // right arguments at a call site would also swap them in the message.
      RawMessage raw = CreatePrPortInitvalueConsistencyMessage();
      string name;
      string type;
      // Only the name output of GetMessageInfos is used. The type output is discarded, and both
      // outputs are overwritten by each later call in this method.
      ElementNameHelper.GetMessageInfos(composition, out name, out type);
      // Parameters are appended in the same order as the method's arguments: composition,
      // connector, then the left prototype, port and element, then the right ones. Keep that order
      // if the message text refers to parameters by position.
      raw.AddParameter(LinkType.Entity, composition, name);
      ElementNameHelper.GetMessageInfos(connector, out name, out type);
      raw.AddParameter(LinkType.Entity, connector, name);
      ElementNameHelper.GetMessageInfos(leftPrototype, out name, out type);
      raw.AddParameter(LinkType.Entity, leftPrototype, name);
      ElementNameHelper.GetMessageInfos(leftPort, out name, out type);
      raw.AddParameter(LinkType.Entity, leftPort, name);
      ElementNameHelper.GetMessageInfos(leftElement, out name, out type);
      raw.AddParameter(LinkType.Entity, leftElement, name);
      ElementNameHelper.GetMessageInfos(rightPrototype, out name, out type);
      raw.AddParameter(LinkType.Entity, rightPrototype, name);
      ElementNameHelper.GetMessageInfos(rightPort, out name, out type);
      raw.AddParameter(LinkType.Entity, rightPort, name);
      ElementNameHelper.GetMessageInfos(rightElement, out name, out type);
      raw.AddParameter(LinkType.Entity, rightElement, name);
      return raw;
    }
    #endregion

    #region AllowedNvComponentPortInterfacesMessage
    /// <summary>
    /// Creates a raw message without any parameters. Further parameters can be added with AddParameter method.
    /// </summary>
    /// <returns>RawMessage message</returns>
    private static RawMessage CreateAllowedNvComponentPortInterfacesMessage()
    {
      // The first three arguments are shared by every factory in this file. Only the fourth value
      // and the severity differ, so a copied factory must get its own fourth value to stay
      // distinguishable.
      return RawMessage.CreateMessage(
        "SoftwareSystems",
        101,
        720,
        3077,
        Severity.Warning,
        DialogFormat.Undefined,
        null);
    }

    /// <summary>
    /// Creates a RawMessage for AllowedNvComponentPortInterfacesMessage.
    /// </summary>
    /// <param name="entity">Parameter for entity.</param>
    /// <param name="text">Parameter for text.</param>
    internal static RawMessage AllowedNvComponentPortInterfacesMessage(IBaseElement entity, string text)
    {
      // The entity link is added before the free text.
      RawMessage raw = CreateAllowedNvComponentPortInterfacesMessage();
      #region AddParameters
      string name;
      string type;
      ElementNameHelper.GetMessageInfos(entity, out name, out type);
      raw.AddParameter(LinkType.Entity, entity, name);
      // The text is added with LinkType.None after the entity link, so it is shown as plain text
      // and not as a link to an element.
      raw.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, text));
      #endregion
      return raw;
    }
    #endregion

    #region NvComponentConnectionMessage
    /// <summary>
    /// Creates a raw message without any parameters. Further parameters can be added with AddParameter method.
    /// </summary>
    /// <returns>RawMessage message</returns>
    private static RawMessage CreateNvComponentConnectionMessage()
    {
      // This is a Warning with four element links.
      return RawMessage.CreateMessage(
        "SoftwareSystems",
        101,
        720,
        3078,
        Severity.Warning,
        DialogFormat.Undefined,
        null);
    }

    /// <summary>
    /// Creates a RawMessage for NvComponentConnectionMessage.
    /// </summary>
    /// <param name="composition">Parameter for composition.</param>
    /// <param name="connector">Parameter for connector.</param>
    /// <param name="leftPart">Parameter for leftPart.</param>
    /// <param name="rightPart">Parameter for rightPart.</param>
    internal static RawMessage NvComponentConnectionMessage(IBaseElement composition, IBaseElement connector, IBaseElement leftPart, IBaseElement rightPart)
    {
      // After the composition and connector, the left part is added before the right part. Callers
      // must keep that left and right order.
      RawMessage raw = CreateNvComponentConnectionMessage();
      #region AddParameters
      string name;
      string type;
      ElementNameHelper.GetMessageInfos(composition, out name, out type);
      raw.AddParameter(LinkType.Entity, composition, name);
      ElementNameHelper.GetMessageInfos(connector, out name, out type);
      raw.AddParameter(LinkType.Entity, connector, name);
      ElementNameHelper.GetMessageInfos(leftPart, out name, out type);
      raw.AddParameter(LinkType.Entity, leftPart, name);
      ElementNameHelper.GetMessageInfos(rightPart, out name, out type);
      raw.AddParameter(LinkType.Entity, rightPart, name);
      #endregion
      return raw;
    }
    #endregion

    #region NoServicePortOnNvComponentMessage
    /// <summary>
    /// Creates a raw message without any parameters. Further parameters can be added with AddParameter method.
    /// </summary>
    /// <returns>RawMessage message</returns>
    private static RawMessage CreateNoServicePortOnNvComponentMessage()
    {
      // This is a Warning with five element links.
      return RawMessage.CreateMessage(
        "SoftwareSystems",
        101,
        720,
        3079,
        Severity.Warning,
        DialogFormat.Undefined,
        null);
    }

    /// <summary>
    /// Creates a RawMessage for NoServicePortOnNvComponentMessage.
    /// </summary>
    /// <param name="composition">Parameter for composition.</param>
    /// <param name="port1">Parameter for port1.</param>
    /// <param name="interface1">Parameter for interface1.</param>
    /// <param name="port2">Parameter for port2.</param>
    /// <param name="interface2">Parameter for interface2.</param>
    internal static RawMessage NoServicePortOnNvComponentMessage(IBaseElement composition, IBaseElement port1, IBaseElement interface1, IBaseElement port2, IBaseElement interface2)
    {
      // Each port is followed by its interface, giving two port and interface pairs after the
      // composition. Keep the pairs together when changing the order.
      RawMessage raw = CreateNoServicePortOnNvComponentMessage();
      #region AddParameters
      string name;
      string type;
      ElementNameHelper.GetMessageInfos(composition, out name, out type);
      raw.AddParameter(LinkType.Entity, composition, name);
      ElementNameHelper.GetMessageInfos(port1, out name, out type);
      raw.AddParameter(LinkType.Entity, port1, name);
      ElementNameHelper.GetMessageInfos(interface1, out name, out type);
      raw.AddParameter(LinkType.Entity, interface1, name);
      ElementNameHelper.GetMessageInfos(port2, out name, out type);
      raw.AddParameter(LinkType.Entity, port2, name);
      ElementNameHelper.GetMessageInfos(interface2, out name, out type);
      raw.AddParameter(LinkType.Entity, interface2, name);
      #endregion
      return raw;
    }
    #endregion

    #region NvBlockNeedsReliabilityNotSetToErrorCorrectionIfNDataSetsGreaterZeroMessage
    /// <summary>
    /// Creates a raw message without any parameters. Further parameters can be added with AddParameter method.
    /// </summary>
    /// <returns>RawMessage message</returns>
    private static RawMessage CreateNvBlockNeedsReliabilityNotSetToErrorCorrectionIfNDataSetsGreaterZeroMessage()
    {
      // This is a Warning with a single element link.
      return RawMessage.CreateMessage(
        "SoftwareSystems",
        101,
        720,
        3080,
        Severity.Warning,
        DialogFormat.Undefined,
        null);
    }

    /// <summary>
    /// Creates a RawMessage for NvBlockNeedsReliabilityNotSetToErrorCorrectionIfNDataSetsGreaterZeroMessage.
    /// </summary>
    /// <param name="entity">Parameter for entity.</param>
    internal static RawMessage NvBlockNeedsReliabilityNotSetToErrorCorrectionIfNDataSetsGreaterZeroMessage(IBaseElement entity)
    {
      // Only the single entity is linked. The message text has no other values to fill in.
      RawMessage raw = CreateNvBlockNeedsReliabilityNotSetToErrorCorrectionIfNDataSetsGreaterZeroMessage();
      #region AddParameters
      string name;
      string type;
      ElementNameHelper.GetMessageInfos(entity, out name, out type);
      raw.AddParameter(LinkType.Entity, entity, name);
      #endregion
      return raw;
    }
    #endregion

    #region SingleClientInterfaceConnectionMessage
    /// <summary>
    /// Creates a raw message without any parameters. Further parameters can be added with AddParameter method.
    /// </summary>
    /// <returns>RawMessage message</returns>
    private static RawMessage CreateSingleClientInterfaceConnectionMessage()
    {
      // This is a Warning, and the element types are fixed by the method signature.
      return RawMessage.CreateMessage(
        "SoftwareSystems",
        101,
        720,
        3081,
        Severity.Warning,
        DialogFormat.Undefined,
        null);
    }

    /// <summary>
    /// Creates a RawMessage for SingleClientInterfaceConnectionMessage.
    /// </summary>
    /// <param name="entity">Parameter for entity.</param>
    /// <param name="swc">Parameter for swc.</param>
    /// <param name="port">Parameter for port.</param>
    internal static RawMessage SingleClientInterfaceConnectionMessage(IBaseElement entity, ISwComponentPrototype swc, IPortPrototype port)
    {
      // swc is typed as a component prototype here, while the mode receiver variant accepts any
      // identifiable element. Callers of this method cannot pass a plain identifiable.
      RawMessage raw = CreateSingleClientInterfaceConnectionMessage();
      #region AddParameters
      string name;
      string type;
      ElementNameHelper.GetMessageInfos(entity, out name, out type);
      raw.AddParameter(LinkType.Entity, entity, name);
      ElementNameHelper.GetMessageInfos(swc, out name, out type);
      raw.AddParameter(LinkType.Entity, swc, name);
      ElementNameHelper.GetMessageInfos(port, out name, out type);
      raw.AddParameter(LinkType.Entity, port, name);
      #endregion
      return raw;
    }
    #endregion

    #region SingleModeReceiverInterfaceConnectionMessage
    /// <summary>
    /// Creates a raw message without any parameters. Further parameters can be added with AddParameter method.
    /// </summary>
    /// <returns>RawMessage message</returns>
    private static RawMessage CreateSingleModeReceiverInterfaceConnectionMessage()
    {
      // This is a Warning, like the client interface variant.
      return RawMessage.CreateMessage(
        "SoftwareSystems",
        101,
        720,
        3082,
        Severity.Warning,
        DialogFormat.Undefined,
        null);
    }

    /// <summary>
    /// Creates a RawMessage for SingleModeReceiverInterfaceConnectionMessage.
    /// </summary>
    /// <param name="entity">Parameter for entity.</param>
    /// <param name="swc">Parameter for swc.</param>
    /// <param name="port">Parameter for port.</param>
    internal static RawMessage SingleModeReceiverInterfaceConnectionMessage(IBaseElement entity, IIdentifiable swc, IPortPrototype port)
    {
      // swc accepts any identifiable element, not only a component prototype. The parameter shape
      // is otherwise the same as the client interface message.
      RawMessage raw = CreateSingleModeReceiverInterfaceConnectionMessage();
      #region AddParameters
      string name;
      string type;
      ElementNameHelper.GetMessageInfos(entity, out name, out type);
      raw.AddParameter(LinkType.Entity, entity, name);
      ElementNameHelper.GetMessageInfos(swc, out name, out type);
      raw.AddParameter(LinkType.Entity, swc, name);
      ElementNameHelper.GetMessageInfos(port, out name, out type);
      raw.AddParameter(LinkType.Entity, port, name);
      #endregion
      return raw;
    }
    #endregion

    #region ApplicationArrayDataypeElementCategoryMessage
    /// <summary>
    /// Creates a raw message without any parameters. Further parameters can be added with AddParameter method.
    /// </summary>
    /// <returns>RawMessage message</returns>
    private static RawMessage CreateApplicationArrayDataypeElementCategoryMessage()
    {
      // This is one of the three factories in this file raised as Error. The others are Warning.
      return RawMessage.CreateMessage(
        "SoftwareSystems",
        101,
        720,
        3083,
        Severity.Error,
        DialogFormat.Undefined,
        null);
    }

    /// <summary>
    /// Creates a RawMessage for ApplicationArrayDataypeElementCategoryMessage.
    /// </summary>
    /// <param name="entity">Parameter for entity.</param>
    /// <param name="firstCategory">Parameter for firstCategory.</param>
    /// <param name="secondCategory">Parameter for secondCategory.</param>
    internal static RawMessage ApplicationArrayDataypeElementCategoryMessage(IBaseElement entity, string firstCategory, string secondCategory)
    {
      // The entity link is added first, then the two categories.
      RawMessage raw = CreateApplicationArrayDataypeElementCategoryMessage();
      #region AddParameters
      string name;
      string type;
      ElementNameHelper.GetMessageInfos(entity, out name, out type);
      raw.AddParameter(LinkType.Entity, entity, name);
      // The two categories are added as plain text in the order given. Callers must pass the first
      // and second category in the order the message expects.
      raw.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, firstCategory));
      raw.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, secondCategory));
      #endregion
      return raw;
    }
    #endregion

    #region RamAndRomBlockDatatypesNeedToBeCompatibleMessage
    /// <summary>
    /// Creates a raw message without any parameters. Further parameters can be added with AddParameter method.
    /// </summary>
    /// <returns>RawMessage message</returns>
    private static RawMessage CreateRamAndRomBlockDatatypesNeedToBeCompatibleMessage()
    {
      // This is a Warning with a single element link.
      return RawMessage.CreateMessage(
        "SoftwareSystems",
        101,
        720,
        3093,
        Severity.Warning,
        DialogFormat.Undefined,
        null);
    }

    /// <summary>
    /// Creates a RawMessage for RamAndRomBlockDatatypesNeedToBeCompatibleMessage.
    /// </summary>
    /// <param name="entity">Parameter for entity.</param>
    internal static RawMessage RamAndRomBlockDatatypesNeedToBeCompatibleMessage(IBaseElement entity)
    {
      // Only the entity is linked. No data types are added as parameters, even though the message
      // is about them.
      RawMessage raw = CreateRamAndRomBlockDatatypesNeedToBeCompatibleMessage();
      #region AddParameters
      string name;
      string type;
      ElementNameHelper.GetMessageInfos(entity, out name, out type);
      raw.AddParameter(LinkType.Entity, entity, name);
      #endregion
      return raw;
    }
    #endregion

    #region NumberOfRunnableEntityArgumentsIsNotEqualToNumberOfPortArgValuesPlusArgumentDataPrototypesMessage
    /// <summary>
    /// Creates a raw message without any parameters. Further parameters can be added with AddParameter method.
    /// </summary>
    /// <returns>RawMessage message</returns>
    private static RawMessage CreateNumberOfRunnableEntityArgumentsIsNotEqualToNumberOfPortArgValuesPlusArgumentDataPrototypesMessage()
    {
      // This is a Warning, unlike the two related argument-count messages, which are raised as
      // Error.
      return RawMessage.CreateMessage(
        "SoftwareSystems",
        101,
        720,
        3094,
        Severity.Warning,
        DialogFormat.Undefined,
        null);
    }

    /// <summary>
    /// Creates a RawMessage for NumberOfRunnableEntityArgumentsIsNotEqualToNumberOfPortArgValuesPlusArgumentDataPrototypesMessage.
    /// </summary>
    /// <param name="entity">Parameter for entity.</param>
    /// <param name="portPrototype">Parameter for portPrototype.</param>
    /// <param name="clientServerOperation">Parameter for clientServerOperation.</param>
    /// <param name="desiredValue">Parameter for desiredValue.</param>
    internal static RawMessage NumberOfRunnableEntityArgumentsIsNotEqualToNumberOfPortArgValuesPlusArgumentDataPrototypesMessage(IBaseElement entity, IPortPrototype portPrototype, IClientServerOperation clientServerOperation, int desiredValue)
    {
      // The entity is added first, then the port and the operation, then the expected count.
      RawMessage raw = CreateNumberOfRunnableEntityArgumentsIsNotEqualToNumberOfPortArgValuesPlusArgumentDataPrototypesMessage();
      #region AddParameters
      string name;
      string type;
      ElementNameHelper.GetMessageInfos(entity, out name, out type);
      raw.AddParameter(LinkType.Entity, entity, name);
      ElementNameHelper.GetMessageInfos(portPrototype, out name, out type);
      raw.AddParameter(LinkType.Entity, portPrototype, name);
      ElementNameHelper.GetMessageInfos(clientServerOperation, out name, out type);
      raw.AddParameter(LinkType.Entity, clientServerOperation, name);
      // The expected count is appended last, as plain text after the three element links.
      raw.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, desiredValue));
      #endregion
      return raw;
    }
    #endregion

    #region NumberOfRunnableEntityArgumentsIsNotEqualToNumberOfPortArgValuesPlusArgumentDataPrototypesNoPortDefinedArgumentValuesMessage
    /// <summary>
    /// Creates a raw message without any parameters. Further parameters can be added with AddParameter method.
    /// </summary>
    /// <returns>RawMessage message</returns>
    private static RawMessage CreateNumberOfRunnableEntityArgumentsIsNotEqualToNumberOfPortArgValuesPlusArgumentDataPrototypesNoPortDefinedArgumentValuesMessage()
    {
      // This takes the same parameters as the message numbered 3094, but it is raised as Error.
      // Callers choose between them by the case, not by the arguments.
      return RawMessage.CreateMessage(
        "SoftwareSystems",
        101,
        720,
        3095,
        Severity.Error,
        DialogFormat.Undefined,
        null);
    }

    /// <summary>
    /// Creates a RawMessage for NumberOfRunnableEntityArgumentsIsNotEqualToNumberOfPortArgValuesPlusArgumentDataPrototypesNoPortDefinedArgumentValuesMessage.
    /// </summary>
    /// <param name="entity">Parameter for entity.</param>
    /// <param name="portPrototype">Parameter for portPrototype.</param>
    /// <param name="clientServerOperation">Parameter for clientServerOperation.</param>
    /// <param name="desiredValue">Parameter for desiredValue.</param>
    internal static RawMessage NumberOfRunnableEntityArgumentsIsNotEqualToNumberOfPortArgValuesPlusArgumentDataPrototypesNoPortDefinedArgumentValuesMessage(IBaseElement entity, IPortPrototype portPrototype, IClientServerOperation clientServerOperation, int desiredValue)
    {
      // The parameters are the same as the Warning variant, so only the fourth value and the
      // severity set this message apart.
      RawMessage raw = CreateNumberOfRunnableEntityArgumentsIsNotEqualToNumberOfPortArgValuesPlusArgumentDataPrototypesNoPortDefinedArgumentValuesMessage();
      #region AddParameters
      string name;
      string type;
      ElementNameHelper.GetMessageInfos(entity, out name, out type);
      raw.AddParameter(LinkType.Entity, entity, name);
      ElementNameHelper.GetMessageInfos(portPrototype, out name, out type);
      raw.AddParameter(LinkType.Entity, portPrototype, name);
      ElementNameHelper.GetMessageInfos(clientServerOperation, out name, out type);
      raw.AddParameter(LinkType.Entity, clientServerOperation, name);
      raw.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, desiredValue));
      #endregion
      return raw;
    }
    #endregion

    #region NumberOfRunnableEntityArgumentsIsNotEqualToNumberOfPortArgValuesPlusArgumentDataPrototypesToManyArgumentsMessage
    /// <summary>
    /// Creates a raw message without any parameters. Further parameters can be added with AddParameter method.
    /// </summary>
    /// <returns>RawMessage message</returns>
    private static RawMessage CreateNumberOfRunnableEntityArgumentsIsNotEqualToNumberOfPortArgValuesPlusArgumentDataPrototypesToManyArgumentsMessage()
    {
      // This is also raised as Error. It is the only variant of the argument-count messages that
      // carries the actual count as well as the expected one.
      return RawMessage.CreateMessage(
        "SoftwareSystems",
        101,
        720,
        3096,
        Severity.Error,
        DialogFormat.Undefined,
        null);
    }

    /// <summary>
    /// Creates a RawMessage for NumberOfRunnableEntityArgumentsIsNotEqualToNumberOfPortArgValuesPlusArgumentDataPrototypesToManyArgumentsMessage.
    /// </summary>
    /// <param name="entity">Parameter for entity.</param>
    /// <param name="portPrototype">Parameter for portPrototype.</param>
    /// <param name="clientServerOperation">Parameter for clientServerOperation.</param>
    /// <param name="desiredValue">Parameter for desiredValue.</param>
    /// <param name="realValue">Parameter for realValue.</param>
    internal static RawMessage NumberOfRunnableEntityArgumentsIsNotEqualToNumberOfPortArgValuesPlusArgumentDataPrototypesToManyArgumentsMessage(IBaseElement entity, IPortPrototype portPrototype, IClientServerOperation clientServerOperation, int desiredValue, int realValue)
    {
      // The expected count and the actual count are both ints. Passing them in the wrong order
      // compiles but reverses them in the message.
      RawMessage raw = CreateNumberOfRunnableEntityArgumentsIsNotEqualToNumberOfPortArgValuesPlusArgumentDataPrototypesToManyArgumentsMessage();
      #region AddParameters
      string name;
      string type;
      ElementNameHelper.GetMessageInfos(entity, out name, out type);
      raw.AddParameter(LinkType.Entity, entity, name);
      ElementNameHelper.GetMessageInfos(portPrototype, out name, out type);
      raw.AddParameter(LinkType.Entity, portPrototype, name);
      ElementNameHelper.GetMessageInfos(clientServerOperation, out name, out type);
      raw.AddParameter(LinkType.Entity, clientServerOperation, name);
      // The expected count is added before the actual count. Both are plain values, so the
      // position is the only thing that tells them apart in the message.
      raw.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, desiredValue));
      raw.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, realValue));
      #endregion
      return raw;
    }
    #endregion

    #region ClientServerOperationsAreIncompatibleMessage
    /// <summary>
    /// Creates a raw message without any parameters. Further parameters can be added with AddParameter method.
    /// </summary>
    /// <returns>RawMessage message</returns>
    private static RawMessage CreateClientServerOperationsAreIncompatibleMessage()
    {
      // This is a Warning that compares two operation and port pairs.
      return RawMessage.CreateMessage(
        "SoftwareSystems",
        101,
        720,
        3098,
        Severity.Warning,
        DialogFormat.Undefined,
        null);
    }

    /// <summary>
    /// Creates a RawMessage for ClientServerOperationsAreIncompatibleMessage.
    /// </summary>
    /// <param name="Operation1">Parameter for Operation1.</param>
    /// <param name="Port1">Parameter for Port1.</param>
    /// <param name="Operation2">Parameter for Operation2.</param>
    /// <param name="Port2">Parameter for Port2.</param>
    internal static RawMessage ClientServerOperationsAreIncompatibleMessage(IBaseElement Operation1, IBaseElement Port1, IBaseElement Operation2, IBaseElement Port2)
    {
      // All four parameters are element links. No plain values are added.
      RawMessage raw = CreateClientServerOperationsAreIncompatibleMessage();
      #region AddParameters
      string name;
      string type;
      // Each operation is followed by the port it belongs to. The first pair is added before the
      // second pair.
      ElementNameHelper.GetMessageInfos(Operation1, out name, out type);
      raw.AddParameter(LinkType.Entity, Operation1, name);
      ElementNameHelper.GetMessageInfos(Port1, out name, out type);
      raw.AddParameter(LinkType.Entity, Port1, name);
      ElementNameHelper.GetMessageInfos(Operation2, out name, out type);
      raw.AddParameter(LinkType.Entity, Operation2, name);
      ElementNameHelper.GetMessageInfos(Port2, out name, out type);
      raw.AddParameter(LinkType.Entity, Port2, name);
      #endregion
      return raw;
    }
    #endregion

    #region InvalidValueFitsInitValueMessage
    /// <summary>
    /// Creates a raw message without any parameters. Further parameters can be added with AddParameter method.
    /// </summary>
    /// <returns>RawMessage message</returns>
    private static RawMessage CreateInvalidValueFitsInitValueMessage()
    {
      // This is a Warning, like the implementation data type variant.
      return RawMessage.CreateMessage(
        "SoftwareSystems",
        101,
        720,
        3099,
        Severity.Warning,
        DialogFormat.Undefined,
        null);
    }

    /// <summary>
    /// Creates a RawMessage for InvalidValueFitsInitValueMessage.
    /// </summary>
    /// <param name="entity">Parameter for entity.</param>
    /// <param name="dataElement">Parameter for dataElement.</param>
    /// <param name="value">Parameter for value.</param>
    /// <param name="dataType">Parameter for dataType.</param>
    internal static RawMessage InvalidValueFitsInitValueMessage(IBaseElement entity, IBaseElement dataElement, string value, IBaseElement dataType)
    {
      // The entity and data element are element links. The value is plain text.
      RawMessage raw = CreateInvalidValueFitsInitValueMessage();
      #region AddParameters
      string name;
      string type;
      ElementNameHelper.GetMessageInfos(entity, out name, out type);
      raw.AddParameter(LinkType.Entity, entity, name);
      ElementNameHelper.GetMessageInfos(dataElement, out name, out type);
      raw.AddParameter(LinkType.Entity, dataElement, name);
      // The value string sits between two element links: the entity and data element come first,
      // then the value, then the data type. This order differs from the message numbered 3100.
      raw.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, value));
      ElementNameHelper.GetMessageInfos(dataType, out name, out type);
      raw.AddParameter(LinkType.Entity, dataType, name);
      #endregion
      return raw;
    }
    #endregion

    #region InvalidValueFitsImplementationDataTypeMessage
    /// <summary>
    /// Creates a raw message without any parameters. Further parameters can be added with AddParameter method.
    /// </summary>
    /// <returns>RawMessage message</returns>
    private static RawMessage CreateInvalidValueFitsImplementationDataTypeMessage()
    {
      // This is a Warning, with five parameters in a mixed order.
      return RawMessage.CreateMessage(
        "SoftwareSystems",
        101,
        720,
        3100,
        Severity.Warning,
        DialogFormat.Undefined,
        null);
    }

    /// <summary>
    /// Creates a RawMessage for InvalidValueFitsImplementationDataTypeMessage.
    /// </summary>
    /// <param name="entity">Parameter for entity.</param>
    /// <param name="applicationValue">Parameter for applicationValue.</param>
    /// <param name="applicationDataType">Parameter for applicationDataType.</param>
    /// <param name="implementationDataType">Parameter for implementationDataType.</param>
    /// <param name="implementationValue">Parameter for implementationValue.</param>
    internal static RawMessage InvalidValueFitsImplementationDataTypeMessage(IBaseElement entity, string applicationValue, IBaseElement applicationDataType, IBaseElement implementationDataType, string implementationValue)
    {
      // Two values and two data types are mixed in one parameter list, so their positions must
      // match the message.
      RawMessage raw = CreateInvalidValueFitsImplementationDataTypeMessage();
      #region AddParameters
      string name;
      string type;
      ElementNameHelper.GetMessageInfos(entity, out name, out type);
      raw.AddParameter(LinkType.Entity, entity, name);
      // The application value comes right after the entity. The two data type links follow, and
      // the implementation value is last, so the two values are kept apart by position only.
      raw.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, applicationValue));
      ElementNameHelper.GetMessageInfos(applicationDataType, out name, out type);
      raw.AddParameter(LinkType.Entity, applicationDataType, name);
      ElementNameHelper.GetMessageInfos(implementationDataType, out name, out type);
      raw.AddParameter(LinkType.Entity, implementationDataType, name);
      // The implementation value is added last. It has no element link, so a null or empty string
      // still takes up this position.
      raw.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, implementationValue));
      #endregion
      return raw;
    }
    #endregion
  }
}
