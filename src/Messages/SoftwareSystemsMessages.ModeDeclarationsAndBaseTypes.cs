/*
 * Builds the warning messages reported by the software system validation rules, as part of a
 * partial class. Each message has a pair of methods: a private Create method calls
 * RawMessage.CreateMessage with the category "SoftwareSystems", the same two leading numbers, a
 * number of its own, Severity.Warning and DialogFormat.Ok. A matching internal method calls that
 * creator first and then attaches parameters. Each element argument is passed to
 * ElementNameHelper.GetMessageInfos to get a display name and then added as a LinkType.Entity
 * parameter with that name. Each string argument is wrapped with ParameterLinkItem.Create and
 * LinkType.None, and parameters are attached in the order the AddParameter calls run.
 */
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages
{
  using torneTec.SystemDesk.Core;
  using torneTec.SystemDesk.Core.Enumerations;
  using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
  using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
  
  
  internal partial class SoftwareSystemsMessages
  {
    /// <summary>
    /// Takes five elements and one plain name. Every element goes through the same lookup-then-add
    /// pair of calls and the name is attached last, so the message receives six parameters in the
    /// order component, port1, port2, group1, group2, name; reordering the calls changes which
    /// value sits at which position.
    /// </summary>
    internal static RawMessage UniqueModeDeclarationGroupNameUsageMessage(IBaseElement component, IBaseElement port1, IBaseElement port2, IBaseElement group1, IBaseElement group2, string name)
    {
      // The bare message has to exist before any parameter can be attached, so the creator always
      // runs first.
      RawMessage message = CreateUniqueModeDeclarationGroupNameUsageMessage();
      string realname;
      string additionals;
      // realname and additionals are out parameters and are overwritten by every GetMessageInfos
      // call. Each AddParameter directly after a lookup therefore uses the name of the element
      // just looked up: the second entity parameter carries port1's name, not the component's.
      ElementNameHelper.GetMessageInfos(component, out realname, out additionals);
      message.AddParameter(LinkType.Entity, component, realname);
      ElementNameHelper.GetMessageInfos(port1, out realname, out additionals);
      message.AddParameter(LinkType.Entity, port1, realname);
      ElementNameHelper.GetMessageInfos(port2, out realname, out additionals);
      message.AddParameter(LinkType.Entity, port2, realname);
      ElementNameHelper.GetMessageInfos(group1, out realname, out additionals);
      message.AddParameter(LinkType.Entity, group1, realname);
      ElementNameHelper.GetMessageInfos(group2, out realname, out additionals);
      message.AddParameter(LinkType.Entity, group2, realname);
      // The name string has no element behind it, so it is wrapped through
      // ParameterLinkItem.Create with LinkType.None instead of being added with an element and a
      // looked-up name.
      message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, name));
      return message;
    }
    
    /// <summary>
    /// Uses the category, leading numbers, severity and dialog format shared by every creator
    /// below; only the third number, here 3122, tells this message apart from its neighbours.
    /// </summary>
    private static RawMessage CreateModeDeclarationGroupPrototypeCalibrationAccessMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3122, Severity.Warning, DialogFormat.Ok);
    }
    
    /// <summary>
    /// A single entity parameter: the same element is both the linked target and the source of its
    /// display name.
    /// </summary>
    internal static RawMessage ModeDeclarationGroupPrototypeCalibrationAccessMessage(IBaseElement entity)
    {
      RawMessage message = CreateModeDeclarationGroupPrototypeCalibrationAccessMessage();
      string realname;
      string additionals;
      ElementNameHelper.GetMessageInfos(entity, out realname, out additionals);
      message.AddParameter(LinkType.Entity, entity, realname);
      return message;
    }
    
    private static RawMessage CreateIncompatibleClientServerOperationsDetectedMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3123, Severity.Warning, DialogFormat.Ok);
    }
    
    /// <summary>
    /// Same single-element pattern as the previous method, with message number 3123; the parameter
    /// name is used as it stands.
    /// </summary>
    internal static RawMessage IncompatibleClientServerOperationsDetectedMessage(IBaseElement enity)
    {
      RawMessage message = CreateIncompatibleClientServerOperationsDetectedMessage();
      string realname;
      string additionals;
      ElementNameHelper.GetMessageInfos(enity, out realname, out additionals);
      message.AddParameter(LinkType.Entity, enity, realname);
      return message;
    }
    
    private static RawMessage CreateSymbolValuesWithinRunnableEntityHaveToBeUniqueMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3131, Severity.Warning, DialogFormat.Ok);
    }
    
    /// <summary>
    /// One entity parameter; the message is identified by number 3131.
    /// </summary>
    internal static RawMessage SymbolValuesWithinRunnableEntityHaveToBeUniqueMessage(IBaseElement component)
    {
      RawMessage message = CreateSymbolValuesWithinRunnableEntityHaveToBeUniqueMessage();
      string realname;
      string additionals;
      ElementNameHelper.GetMessageInfos(component, out realname, out additionals);
      message.AddParameter(LinkType.Entity, component, realname);
      return message;
    }
    
    private static RawMessage CreateNonUniqueOrEmptySymbolValueDetectedMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3132, Severity.Warning, DialogFormat.Ok);
    }
    
    /// <summary>
    /// Attaches the element first and the SymbolValue string second, so the text parameter always
    /// follows the entity.
    /// </summary>
    internal static RawMessage NonUniqueOrEmptySymbolValueDetectedMessage(IBaseElement component, string SymbolValue)
    {
      RawMessage message = CreateNonUniqueOrEmptySymbolValueDetectedMessage();
      string realname;
      string additionals;
      ElementNameHelper.GetMessageInfos(component, out realname, out additionals);
      message.AddParameter(LinkType.Entity, component, realname);
      message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, SymbolValue));
      return message;
    }
    
    private static RawMessage CreateModeDeclarationValuesMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3133, Severity.Warning, DialogFormat.Ok);
    }
    
    /// <summary>
    /// Element first, then the toCheck string as a LinkType.None item.
    /// </summary>
    internal static RawMessage ModeDeclarationValuesMessage(IBaseElement component, string toCheck)
    {
      RawMessage message = CreateModeDeclarationValuesMessage();
      string realname;
      string additionals;
      ElementNameHelper.GetMessageInfos(component, out realname, out additionals);
      message.AddParameter(LinkType.Entity, component, realname);
      message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, toCheck));
      return message;
    }
    
    /// <summary>
    /// Identical in shape to the previous creator; only the message number differs, 3134 instead of
    /// 3133.
    /// </summary>
    private static RawMessage CreateModeDeclarationValuesMessage1()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3134, Severity.Warning, DialogFormat.Ok);
    }
    
    /// <summary>
    /// Takes the same arguments and attaches them the same way as ModeDeclarationValuesMessage.
    /// Calling one instead of the other produces a message with the same parameters but a different
    /// number, so the choice between them is made only by which method the caller names.
    /// </summary>
    internal static RawMessage ModeDeclarationValuesMessage1(IBaseElement component, string toCheck)
    {
      RawMessage message = CreateModeDeclarationValuesMessage1();
      string realname;
      string additionals;
      ElementNameHelper.GetMessageInfos(component, out realname, out additionals);
      message.AddParameter(LinkType.Entity, component, realname);
      message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, toCheck));
      return message;
    }
    
    private static RawMessage CreateUsedBaseTypeNativeDeclarationMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3135, Severity.Warning, DialogFormat.Ok);
    }
    
    /// <summary>
    /// One entity parameter for the data type, numbered 3135.
    /// </summary>
    internal static RawMessage UsedBaseTypeNativeDeclarationMessage(IBaseElement dataType)
    {
      RawMessage message = CreateUsedBaseTypeNativeDeclarationMessage();
      string realname;
      string additionals;
      ElementNameHelper.GetMessageInfos(dataType, out realname, out additionals);
      message.AddParameter(LinkType.Entity, dataType, realname);
      return message;
    }
    
    private static RawMessage CreateBaseTypeSizeSemanticsMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3136, Severity.Warning, DialogFormat.Ok);
    }
    
    /// <summary>
    /// The first of four methods for base type size semantics; all four take a single data type and
    /// attach it identically.
    /// </summary>
    internal static RawMessage BaseTypeSizeSemanticsMessage(IBaseElement dataType)
    {
      RawMessage message = CreateBaseTypeSizeSemanticsMessage();
      string realname;
      string additionals;
      ElementNameHelper.GetMessageInfos(dataType, out realname, out additionals);
      message.AddParameter(LinkType.Entity, dataType, realname);
      return message;
    }
    
    private static RawMessage CreateBaseTypeSizeSemanticsMessage1()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3137, Severity.Warning, DialogFormat.Ok);
    }
    
    /// <summary>
    /// Same parameters as BaseTypeSizeSemanticsMessage; the only difference is the creator called,
    /// which yields number 3137.
    /// </summary>
    internal static RawMessage BaseTypeSizeSemanticsMessage1(IBaseElement dataType)
    {
      RawMessage message = CreateBaseTypeSizeSemanticsMessage1();
      string realname;
      string additionals;
      ElementNameHelper.GetMessageInfos(dataType, out realname, out additionals);
      message.AddParameter(LinkType.Entity, dataType, realname);
      return message;
    }
    
    private static RawMessage CreateBaseTypeSizeSemanticsMessage2()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3138, Severity.Warning, DialogFormat.Ok);
    }
    
    /// <summary>
    /// Same single data type parameter; its creator yields number 3138.
    /// </summary>
    internal static RawMessage BaseTypeSizeSemanticsMessage2(IBaseElement dataType)
    {
      RawMessage message = CreateBaseTypeSizeSemanticsMessage2();
      string realname;
      string additionals;
      ElementNameHelper.GetMessageInfos(dataType, out realname, out additionals);
      message.AddParameter(LinkType.Entity, dataType, realname);
      return message;
    }
    
    private static RawMessage CreateBaseTypeSizeSemanticsMessage3()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3139, Severity.Warning, DialogFormat.Ok);
    }
    
    /// <summary>
    /// Last of the four variants; its creator yields number 3139.
    /// </summary>
    internal static RawMessage BaseTypeSizeSemanticsMessage3(IBaseElement dataType)
    {
      RawMessage message = CreateBaseTypeSizeSemanticsMessage3();
      string realname;
      string additionals;
      ElementNameHelper.GetMessageInfos(dataType, out realname, out additionals);
      message.AddParameter(LinkType.Entity, dataType, realname);
      return message;
    }
    
    private static RawMessage CreateValidationRuleComSpecRelationshipMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3140, Severity.Warning, DialogFormat.Ok);
    }
    
    /// <summary>
    /// Attaches three entities in the order port, comSpec, dataElement, each after its own name
    /// lookup.
    /// </summary>
    internal static RawMessage ValidationRuleComSpecRelationshipMessage(IBaseElement port, IBaseElement comSpec, IBaseElement dataElement)
    {
      RawMessage message = CreateValidationRuleComSpecRelationshipMessage();
      string realname;
      string additionals;
      ElementNameHelper.GetMessageInfos(port, out realname, out additionals);
      message.AddParameter(LinkType.Entity, port, realname);
      ElementNameHelper.GetMessageInfos(comSpec, out realname, out additionals);
      message.AddParameter(LinkType.Entity, comSpec, realname);
      ElementNameHelper.GetMessageInfos(dataElement, out realname, out additionals);
      message.AddParameter(LinkType.Entity, dataElement, realname);
      return message;
    }
    
    private static RawMessage CreateValidationRuleComSpecRelationshipMessage1()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3141, Severity.Warning, DialogFormat.Ok);
    }
    
    /// <summary>
    /// Two entities, port then comSpec. It has the same arguments as
    /// ValidationRuleComSpecRelationshipMessage2 and differs from it only in message number, 3141
    /// instead of 3142.
    /// </summary>
    internal static RawMessage ValidationRuleComSpecRelationshipMessage1(IBaseElement port, IBaseElement comSpec)
    {
      RawMessage message = CreateValidationRuleComSpecRelationshipMessage1();
      string realname;
      string additionals;
      ElementNameHelper.GetMessageInfos(port, out realname, out additionals);
      message.AddParameter(LinkType.Entity, port, realname);
      ElementNameHelper.GetMessageInfos(comSpec, out realname, out additionals);
      message.AddParameter(LinkType.Entity, comSpec, realname);
      return message;
    }
    
    private static RawMessage CreateValidationRuleComSpecRelationshipMessage2()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3142, Severity.Warning, DialogFormat.Ok);
    }
    
    /// <summary>
    /// Same two parameters in the same order as the previous method; its creator yields number
    /// 3142.
    /// </summary>
    internal static RawMessage ValidationRuleComSpecRelationshipMessage2(IBaseElement port, IBaseElement comSpec)
    {
      RawMessage message = CreateValidationRuleComSpecRelationshipMessage2();
      string realname;
      string additionals;
      ElementNameHelper.GetMessageInfos(port, out realname, out additionals);
      message.AddParameter(LinkType.Entity, port, realname);
      ElementNameHelper.GetMessageInfos(comSpec, out realname, out additionals);
      message.AddParameter(LinkType.Entity, comSpec, realname);
      return message;
    }
    
    private static RawMessage CreateAsynchronousServerCallPointHasToBeReferencedByExactlyOneAsynchronousServerCallResultPointMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3143, Severity.Warning, DialogFormat.Ok);
    }
    
    /// <summary>
    /// Unlike the other methods here, the parameter is typed as IAsynchronousServerCallPoint rather
    /// than IBaseElement, so only that kind of element can be passed. It is then handed to the same
    /// name lookup and entity parameter calls as every other element.
    /// </summary>
    internal static RawMessage AsynchronousServerCallPointHasToBeReferencedByExactlyOneAsynchronousServerCallResultPointMessage(IAsynchronousServerCallPoint AsynchronousServerCallPoint)
    {
      RawMessage message = CreateAsynchronousServerCallPointHasToBeReferencedByExactlyOneAsynchronousServerCallResultPointMessage();
      string realname;
      string additionals;
      ElementNameHelper.GetMessageInfos(AsynchronousServerCallPoint, out realname, out additionals);
      message.AddParameter(LinkType.Entity, AsynchronousServerCallPoint, realname);
      return message;
    }
    
    private static RawMessage CreateReceiverComSpecExternalReplacementMessage1()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3144, Severity.Warning, DialogFormat.Ok);
    }
    
    /// <summary>
    /// Two entities: the affected element first, then the data element.
    /// </summary>
    internal static RawMessage ReceiverComSpecExternalReplacementMessage1(IBaseElement Element, IBaseElement dataElement)
    {
      RawMessage message = CreateReceiverComSpecExternalReplacementMessage1();
      string realname;
      string additionals;
      ElementNameHelper.GetMessageInfos(Element, out realname, out additionals);
      message.AddParameter(LinkType.Entity, Element, realname);
      ElementNameHelper.GetMessageInfos(dataElement, out realname, out additionals);
      message.AddParameter(LinkType.Entity, dataElement, realname);
      return message;
    }
    
    private static RawMessage CreateVariableAccessesReferenceWrongPortTypeOrInterfaceTypeMessage1()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3145, Severity.Warning, DialogFormat.Ok);
    }
    
    /// <summary>
    /// The first of three variants that each take one element and attach it the same way. Only the
    /// message number varies: 3145, 3146, 3147.
    /// </summary>
    internal static RawMessage VariableAccessesReferenceWrongPortTypeOrInterfaceTypeMessage1(IBaseElement Element)
    {
      RawMessage message = CreateVariableAccessesReferenceWrongPortTypeOrInterfaceTypeMessage1();
      string realname;
      string additionals;
      ElementNameHelper.GetMessageInfos(Element, out realname, out additionals);
      message.AddParameter(LinkType.Entity, Element, realname);
      return message;
    }
    
    private static RawMessage CreateVariableAccessesReferenceWrongPortTypeOrInterfaceTypeMessage2()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3146, Severity.Warning, DialogFormat.Ok);
    }
    
    /// <summary>
    /// Same shape as the previous method; number 3146.
    /// </summary>
    internal static RawMessage VariableAccessesReferenceWrongPortTypeOrInterfaceTypeMessage2(IBaseElement Element)
    {
      RawMessage message = CreateVariableAccessesReferenceWrongPortTypeOrInterfaceTypeMessage2();
      string realname;
      string additionals;
      ElementNameHelper.GetMessageInfos(Element, out realname, out additionals);
      message.AddParameter(LinkType.Entity, Element, realname);
      return message;
    }
    
    private static RawMessage CreateVariableAccessesReferenceWrongPortTypeOrInterfaceTypeMessage3()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3147, Severity.Warning, DialogFormat.Ok);
    }
    
    /// <summary>
    /// Same shape again; number 3147.
    /// </summary>
    internal static RawMessage VariableAccessesReferenceWrongPortTypeOrInterfaceTypeMessage3(IBaseElement Element)
    {
      RawMessage message = CreateVariableAccessesReferenceWrongPortTypeOrInterfaceTypeMessage3();
      string realname;
      string additionals;
      ElementNameHelper.GetMessageInfos(Element, out realname, out additionals);
      message.AddParameter(LinkType.Entity, Element, realname);
      return message;
    }
    
    private static RawMessage CreateRunnableOperationInvokedSameQueueLengthMessage2()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3149, Severity.Warning, DialogFormat.Ok);
    }
    
    /// <summary>
    /// The port is attached as an entity and Value as a LinkType.None text item, so a number given
    /// by the caller appears only as text.
    /// </summary>
    internal static RawMessage RunnableOperationInvokedSameQueueLengthMessage2(IBaseElement AffectedPort, string Value)
    {
      RawMessage message = CreateRunnableOperationInvokedSameQueueLengthMessage2();
      string realname;
      string additionals;
      ElementNameHelper.GetMessageInfos(AffectedPort, out realname, out additionals);
      message.AddParameter(LinkType.Entity, AffectedPort, realname);
      message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, Value));
      return message;
    }
    
    private static RawMessage CreateInitialModeDeclarationRelationshipMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3150, Severity.Warning, DialogFormat.Ok);
    }
    
    /// <summary>
    /// One entity parameter; number 3150.
    /// </summary>
    internal static RawMessage InitialModeDeclarationRelationshipMessage(IBaseElement entity)
    {
      RawMessage message = CreateInitialModeDeclarationRelationshipMessage();
      string realname;
      string additionals;
      ElementNameHelper.GetMessageInfos(entity, out realname, out additionals);
      message.AddParameter(LinkType.Entity, entity, realname);
      return message;
    }
    
    private static RawMessage CreateImplementationDataTypeSubElementCountMatchCategoryMessage1()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3151, Severity.Warning, DialogFormat.Ok);
    }
    
    /// <summary>
    /// One entity parameter. The next method adds a category string on top of the same element.
    /// </summary>
    internal static RawMessage ImplementationDataTypeSubElementCountMatchCategoryMessage1(IBaseElement Element)
    {
      RawMessage message = CreateImplementationDataTypeSubElementCountMatchCategoryMessage1();
      string realname;
      string additionals;
      ElementNameHelper.GetMessageInfos(Element, out realname, out additionals);
      message.AddParameter(LinkType.Entity, Element, realname);
      return message;
    }
    
    private static RawMessage CreateImplementationDataTypeSubElementCountMatchCategoryMessage2()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3152, Severity.Warning, DialogFormat.Ok);
    }
    
    /// <summary>
    /// Element first, then Category as plain text, so this variant can show the category value
    /// while the one before it shows only the element.
    /// </summary>
    internal static RawMessage ImplementationDataTypeSubElementCountMatchCategoryMessage2(IBaseElement Element, string Category)
    {
      RawMessage message = CreateImplementationDataTypeSubElementCountMatchCategoryMessage2();
      string realname;
      string additionals;
      ElementNameHelper.GetMessageInfos(Element, out realname, out additionals);
      message.AddParameter(LinkType.Entity, Element, realname);
      message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, Category));
      return message;
    }
    
    /// <summary>
    /// Returns the bare message for number 3153 with the shared category, severity and dialog
    /// format; it attaches no parameters itself.
    /// </summary>
    private static RawMessage CreateTypeReferenceDataTypeIncompleteMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3153, Severity.Warning, DialogFormat.Ok);
    }
  }
}
