/*
 * Builds the validation messages that the SoftwareSystems domain rules report, one method per
 * message. Most messages are split in two. A private Create helper calls RawMessage.CreateMessage
 * with the "SoftwareSystems" category, fixed numeric identifiers, a severity and a dialog format.
 * An internal method of the same name then adds the message's parameters. Element arguments become
 * entity links labelled with the name from ElementNameHelper.GetMessageInfos, while string
 * arguments become parameter items that link to nothing. Each call builds and returns a fresh
 * message, so no state is shared between calls, and parameters are always added in the same order
 * as the method's arguments.
 */
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages
{
  // Uses:
  // torneTec.SystemDesk.Core.dll
  #region torneTec.SystemDesk.Core using directives

  using torneTec.SystemDesk.Core;
  using torneTec.SystemDesk.Core.Enumerations;

  #endregion

  #region torneTec.SystemDesk.DomainModel.EntityFoundation.Core using directives

  using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

  #endregion



  internal partial class SoftwareSystemsMessages
  {
    /// <summary>
    /// Adds three entity links in argument order: context, then context1, then Element. The name
    /// local is shared and overwritten by each GetMessageInfos call, so each lookup must stay
    /// directly before the AddParameter that reads it. Otherwise a parameter would be labelled with
    /// the previous element's name.
    /// </summary>
    internal static RawMessage ValidationRuleMultipleOptionalReferenceMessage7(IBaseElement context, IBaseElement context1, IBaseElement Element)
    {
      RawMessage Message = CreateValidationRuleMultipleOptionalReferenceMessage7();
      string name;
      string typeName;
      ElementNameHelper.GetMessageInfos(context, out name, out typeName);
      Message.AddParameter(LinkType.Entity, context, name);
      ElementNameHelper.GetMessageInfos(context1, out name, out typeName);
      Message.AddParameter(LinkType.Entity, context1, name);
      ElementNameHelper.GetMessageInfos(Element, out name, out typeName);
      Message.AddParameter(LinkType.Entity, Element, name);
      return Message;
    }

    /// <summary>
    /// The first two identifiers, 101 and 720, are the same in every helper in this file. Only the
    /// last number (3455 here), the severity and the dialog format change from message to message.
    /// The trailing null argument is also passed unchanged by every helper.
    /// </summary>
    static private RawMessage CreateInvalidValueConsistency5()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3455, Severity.Error, DialogFormat.IListString, null);
    }


    /// <summary>
    /// Produces three parameters with the text in the middle slot. For example, arguments (e, "5",
    /// cm) give the parameter sequence [link to e, text "5", link to cm]. Swapping the string call
    /// with a neighbouring entity call would move the value into a different position.
    /// </summary>
    internal static RawMessage InvalidValueConsistency5(IBaseElement entity, string current, IBaseElement compuMethod)
    {
      RawMessage Message = CreateInvalidValueConsistency5();
      string name;
      string typeName;
      ElementNameHelper.GetMessageInfos(entity, out name, out typeName);
      Message.AddParameter(LinkType.Entity, entity, name);
      // LinkType.None with a null last argument adds the current string as a plain parameter that
      // points at no element. The entity parameters, by contrast, carry the element itself
      // alongside its display name.
      Message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, current, null));
      ElementNameHelper.GetMessageInfos(compuMethod, out name, out typeName);
      Message.AddParameter(LinkType.Entity, compuMethod, name);
      return Message;
    }

    /// <summary>
    /// Error-severity message in IListString format, with 3456 as its final identifier.
    /// </summary>
    static private RawMessage CreateTlNoMatrixSupport1()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3456, Severity.Error, DialogFormat.IListString, null);
    }


    /// <summary>
    /// Wraps one element as an entity link. TlNoTriggerInterfaces, CompuMethodMaskRootMessage and
    /// several others below have exactly the same body and differ only in the Create helper they
    /// call.
    /// </summary>
    internal static RawMessage TlNoMatrixSupport1(IBaseElement entity)
    {
      RawMessage Message = CreateTlNoMatrixSupport1();
      string name;
      string typeName;
      ElementNameHelper.GetMessageInfos(entity, out name, out typeName);
      Message.AddParameter(LinkType.Entity, entity, name);
      return Message;
    }

    static private RawMessage CreateTlNoTriggerInterfaces()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3457, Severity.Error, DialogFormat.IListString, null);
    }


    /// <summary>
    /// Same single-link shape as TlNoMatrixSupport1, but built on the 3457 message.
    /// </summary>
    internal static RawMessage TlNoTriggerInterfaces(IBaseElement entity)
    {
      RawMessage Message = CreateTlNoTriggerInterfaces();
      string name;
      string typeName;
      ElementNameHelper.GetMessageInfos(entity, out name, out typeName);
      Message.AddParameter(LinkType.Entity, entity, name);
      return Message;
    }

    static private RawMessage CreateRunnableStartedByDifferentAscrEventsMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3458, Severity.Error, DialogFormat.IListString, null);
    }


    /// <summary>
    /// Takes the typed IRunnableEntity and IWaitPoint interfaces instead of IBaseElement. It still
    /// passes them to the same GetMessageInfos and AddParameter overloads, so both types have to be
    /// accepted wherever those calls expect an element. The runnable link is added first and the
    /// wait point second.
    /// </summary>
    internal static RawMessage RunnableStartedByDifferentAscrEventsMessage(torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IRunnableEntity runnable, torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IWaitPoint waitPoint)
    {
      RawMessage Message = CreateRunnableStartedByDifferentAscrEventsMessage();
      string name;
      string typeName;
      ElementNameHelper.GetMessageInfos(runnable, out name, out typeName);
      Message.AddParameter(LinkType.Entity, runnable, name);
      ElementNameHelper.GetMessageInfos(waitPoint, out name, out typeName);
      Message.AddParameter(LinkType.Entity, waitPoint, name);
      return Message;
    }

    static private RawMessage CreateAscrEventTriggersRunnableMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3459, Severity.Error, DialogFormat.IListString, null);
    }


    /// <summary>
    /// One entity link for the IAsynchronousServerCallReturnsEvent argument, using the 3459
    /// message.
    /// </summary>
    internal static RawMessage AscrEventTriggersRunnableMessage(torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IAsynchronousServerCallReturnsEvent ascrEvent)
    {
      RawMessage Message = CreateAscrEventTriggersRunnableMessage();
      string name;
      string typeName;
      ElementNameHelper.GetMessageInfos(ascrEvent, out name, out typeName);
      Message.AddParameter(LinkType.Entity, ascrEvent, name);
      return Message;
    }

    /// <summary>
    /// Unlike the other messages here, this one has no separate Create helper and takes no
    /// arguments. The message is returned exactly as CreateMessage produced it, with no parameters.
    /// The two builders that follow use the next identifiers, 3461 and 3462.
    /// </summary>
    internal static RawMessage VariableAccessScopeEcuPartitionsErrorMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3460, Severity.Error, DialogFormat.IListString, null);
    }

    static private RawMessage CreateVariableAccessScopeEcuPartitionsErrorChildMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3461, Severity.Error, DialogFormat.IListString, null);
    }


    /// <summary>
    /// Adds four entity links in a fixed order: prototype, variableAccess, ecuInstance,
    /// ecuPartition. The shared name local is refilled before each AddParameter call.
    /// </summary>
    internal static RawMessage VariableAccessScopeEcuPartitionsErrorChildMessage(IBaseElement prototype, IBaseElement variableAccess, IBaseElement ecuInstance, IBaseElement ecuPartition)
    {
      RawMessage Message = CreateVariableAccessScopeEcuPartitionsErrorChildMessage();
      string name;
      string typeName;
      ElementNameHelper.GetMessageInfos(prototype, out name, out typeName);
      Message.AddParameter(LinkType.Entity, prototype, name);
      ElementNameHelper.GetMessageInfos(variableAccess, out name, out typeName);
      Message.AddParameter(LinkType.Entity, variableAccess, name);
      ElementNameHelper.GetMessageInfos(ecuInstance, out name, out typeName);
      Message.AddParameter(LinkType.Entity, ecuInstance, name);
      ElementNameHelper.GetMessageInfos(ecuPartition, out name, out typeName);
      Message.AddParameter(LinkType.Entity, ecuPartition, name);
      return Message;
    }

    static private RawMessage CreateVariableAccessScopeEcuPartitionsErrorConnectedChildMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3462, Severity.Error, DialogFormat.IListString, null);
    }


    /// <summary>
    /// Has the same layout as the previous builder except the variableAccess link is left out. That
    /// leaves three links, prototype, ecuInstance and ecuPartition, on the 3462 message.
    /// </summary>
    internal static RawMessage VariableAccessScopeEcuPartitionsErrorConnectedChildMessage(IBaseElement prototype, IBaseElement ecuInstance, IBaseElement ecuPartition)
    {
      RawMessage Message = CreateVariableAccessScopeEcuPartitionsErrorConnectedChildMessage();
      string name;
      string typeName;
      ElementNameHelper.GetMessageInfos(prototype, out name, out typeName);
      Message.AddParameter(LinkType.Entity, prototype, name);
      ElementNameHelper.GetMessageInfos(ecuInstance, out name, out typeName);
      Message.AddParameter(LinkType.Entity, ecuInstance, name);
      ElementNameHelper.GetMessageInfos(ecuPartition, out name, out typeName);
      Message.AddParameter(LinkType.Entity, ecuPartition, name);
      return Message;
    }

    /// <summary>
    /// Uses DialogFormat.Default instead of IListString. Only this helper and the next one (3463
    /// and 3464) pick that format in this file.
    /// </summary>
    static private RawMessage CreateBitfieldTexttableConstantContainsSeparatorMessage1()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3463, Severity.Error, DialogFormat.Default, null);
    }


    internal static RawMessage BitfieldTexttableConstantContainsSeparatorMessage1(IBaseElement prototype)
    {
      RawMessage Message = CreateBitfieldTexttableConstantContainsSeparatorMessage1();
      string name;
      string typeName;
      ElementNameHelper.GetMessageInfos(prototype, out name, out typeName);
      Message.AddParameter(LinkType.Entity, prototype, name);
      return Message;
    }

    static private RawMessage CreateBitfieldTexttableConstantContainsSeparatorMessage2()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3464, Severity.Error, DialogFormat.Default, null);
    }


    /// <summary>
    /// Adds the prototype link and then the whole ReferenceList string as one unlinked text
    /// parameter. However many references that string names, it produces only a single parameter.
    /// </summary>
    internal static RawMessage BitfieldTexttableConstantContainsSeparatorMessage2(IBaseElement prototype, string ReferenceList)
    {
      RawMessage Message = CreateBitfieldTexttableConstantContainsSeparatorMessage2();
      string name;
      string typeName;
      ElementNameHelper.GetMessageInfos(prototype, out name, out typeName);
      Message.AddParameter(LinkType.Entity, prototype, name);
      Message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, ReferenceList, null));
      return Message;
    }

    /// <summary>
    /// The only helper in this file that creates a Warning. The related builders on 3466 and 3467
    /// are errors, and the unsuffixed variant sits between the 1 and 2 variants in numbering.
    /// </summary>
    static private RawMessage CreateCompuMethodBitfieldTexttableStructureMessage1()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3465, Severity.Warning, DialogFormat.IListString, null);
    }


    internal static RawMessage CompuMethodBitfieldTexttableStructureMessage1(IBaseElement entity)
    {
      RawMessage Message = CreateCompuMethodBitfieldTexttableStructureMessage1();
      string name;
      string typeName;
      ElementNameHelper.GetMessageInfos(entity, out name, out typeName);
      Message.AddParameter(LinkType.Entity, entity, name);
      return Message;
    }

    static private RawMessage CreateCompuMethodBitfieldTexttableStructureMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3466, Severity.Error, DialogFormat.IListString, null);
    }


    /// <summary>
    /// Single entity link on the 3466 error message. It differs from the Message1 variant only in
    /// severity and identifier.
    /// </summary>
    internal static RawMessage CompuMethodBitfieldTexttableStructureMessage(IBaseElement entity)
    {
      RawMessage Message = CreateCompuMethodBitfieldTexttableStructureMessage();
      string name;
      string typeName;
      ElementNameHelper.GetMessageInfos(entity, out name, out typeName);
      Message.AddParameter(LinkType.Entity, entity, name);
      return Message;
    }

    static private RawMessage CreateCompuMethodBitfieldTexttableStructureMessage2()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3467, Severity.Error, DialogFormat.IListString, null);
    }


    /// <summary>
    /// Single entity link on the 3467 message, built the same way as the two variants above.
    /// </summary>
    internal static RawMessage CompuMethodBitfieldTexttableStructureMessage2(IBaseElement entity)
    {
      RawMessage Message = CreateCompuMethodBitfieldTexttableStructureMessage2();
      string name;
      string typeName;
      ElementNameHelper.GetMessageInfos(entity, out name, out typeName);
      Message.AddParameter(LinkType.Entity, entity, name);
      return Message;
    }

    static private RawMessage CreateAppCompositeElemInPortIfInstanceRefRootDataProtoTypeConsistencyErrorMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3468, Severity.Error, DialogFormat.IListString, null);
    }


    /// <summary>
    /// Wraps the instance reference element as the only parameter of the 3468 message.
    /// </summary>
    internal static RawMessage AppCompositeElemInPortIfInstanceRefRootDataProtoTypeConsistencyErrorMessage(IBaseElement applicationCompositeElementInPortInterfaceInstanceRef)
    {
      RawMessage Message = CreateAppCompositeElemInPortIfInstanceRefRootDataProtoTypeConsistencyErrorMessage();
      string name;
      string typeName;
      ElementNameHelper.GetMessageInfos(applicationCompositeElementInPortInterfaceInstanceRef, out name, out typeName);
      Message.AddParameter(LinkType.Entity, applicationCompositeElementInPortInterfaceInstanceRef, name);
      return Message;
    }

    static private RawMessage CreateAppCompositeElemInPortIfInstanceRefRootDataProtoTypeConsistencyChildMessage1()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3469, Severity.Error, DialogFormat.IListString, null);
    }


    /// <summary>
    /// Builds three parameters in the order root data prototype link, type as plain text, owning
    /// interface link. The type string is not resolved to any element.
    /// </summary>
    internal static RawMessage AppCompositeElemInPortIfInstanceRefRootDataProtoTypeConsistencyChildMessage1(IBaseElement rootDataPrototype, string type, IBaseElement owningInterface)
    {
      RawMessage Message = CreateAppCompositeElemInPortIfInstanceRefRootDataProtoTypeConsistencyChildMessage1();
      string name;
      string typeName;
      ElementNameHelper.GetMessageInfos(rootDataPrototype, out name, out typeName);
      Message.AddParameter(LinkType.Entity, rootDataPrototype, name);
      Message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, type, null));
      ElementNameHelper.GetMessageInfos(owningInterface, out name, out typeName);
      Message.AddParameter(LinkType.Entity, owningInterface, name);
      return Message;
    }

    static private RawMessage CreateAppCompositeElemInPortIfInstanceRefRootDataProtoTypeConsistencyChildMessage2()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3470, Severity.Error, DialogFormat.IListString, null);
    }


    /// <summary>
    /// Same layout as ChildMessage1, with parameterDataPrototype in the first slot. Only the
    /// identifier (3470) differs.
    /// </summary>
    internal static RawMessage AppCompositeElemInPortIfInstanceRefRootDataProtoTypeConsistencyChildMessage2(IBaseElement parameterDataPrototype, string type, IBaseElement owningInterface)
    {
      RawMessage Message = CreateAppCompositeElemInPortIfInstanceRefRootDataProtoTypeConsistencyChildMessage2();
      string name;
      string typeName;
      ElementNameHelper.GetMessageInfos(parameterDataPrototype, out name, out typeName);
      Message.AddParameter(LinkType.Entity, parameterDataPrototype, name);
      Message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, type, null));
      ElementNameHelper.GetMessageInfos(owningInterface, out name, out typeName);
      Message.AddParameter(LinkType.Entity, owningInterface, name);
      return Message;
    }

    static private RawMessage CreateAppCompositeElemInPortIfInstanceRefRootDataProtoTypeConsistencyChildMessage3()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3471, Severity.Error, DialogFormat.IListString, null);
    }


    /// <summary>
    /// Orders its parameters differently from the two previous child messages. Both element links,
    /// owner then rootDataPrototype, come first, and the type text comes last.
    /// </summary>
    internal static RawMessage AppCompositeElemInPortIfInstanceRefRootDataProtoTypeConsistencyChildMessage3(IBaseElement owner, IBaseElement rootDataPrototype, string type)
    {
      RawMessage Message = CreateAppCompositeElemInPortIfInstanceRefRootDataProtoTypeConsistencyChildMessage3();
      string name;
      string typeName;
      ElementNameHelper.GetMessageInfos(owner, out name, out typeName);
      Message.AddParameter(LinkType.Entity, owner, name);
      ElementNameHelper.GetMessageInfos(rootDataPrototype, out name, out typeName);
      Message.AddParameter(LinkType.Entity, rootDataPrototype, name);
      Message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, type, null));
      return Message;
    }

    static private RawMessage CreateNumericalOrTextDefinitionErrorMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3472, Severity.Error, DialogFormat.IListString, null);
    }


    /// <summary>
    /// One entity link for the numericalOrText element, on the 3472 message.
    /// </summary>
    internal static RawMessage NumericalOrTextDefinitionErrorMessage(IBaseElement numericalOrText)
    {
      RawMessage Message = CreateNumericalOrTextDefinitionErrorMessage();
      string name;
      string typeName;
      ElementNameHelper.GetMessageInfos(numericalOrText, out name, out typeName);
      Message.AddParameter(LinkType.Entity, numericalOrText, name);
      return Message;
    }

    /// <summary>
    /// 3473 is paired with the next helper's 3474 for the root and child mask messages.
    /// </summary>
    static private RawMessage CreateCompuMethodMaskRootMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3473, Severity.Error, DialogFormat.IListString, null);
    }


    /// <summary>
    /// Single entity link on the 3473 message.
    /// </summary>
    internal static RawMessage CompuMethodMaskRootMessage(IBaseElement entity)
    {
      RawMessage Message = CreateCompuMethodMaskRootMessage();
      string name;
      string typeName;
      ElementNameHelper.GetMessageInfos(entity, out name, out typeName);
      Message.AddParameter(LinkType.Entity, entity, name);
      return Message;
    }

    static private RawMessage CreateCompuMethodMaskChildMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3474, Severity.Error, DialogFormat.IListString, null);
    }


    /// <summary>
    /// Single entity link on the 3474 message. Its body is identical to CompuMethodMaskRootMessage
    /// apart from the helper it calls.
    /// </summary>
    internal static RawMessage CompuMethodMaskChildMessage(IBaseElement entity)
    {
      RawMessage Message = CreateCompuMethodMaskChildMessage();
      string name;
      string typeName;
      ElementNameHelper.GetMessageInfos(entity, out name, out typeName);
      Message.AddParameter(LinkType.Entity, entity, name);
      return Message;
    }

    /// <summary>
    /// The final identifiers are not contiguous: they jump from 3474 to 3480, then go to 3481 and
    /// 3483. Each number is written as a literal in its own helper, so changing one only means
    /// editing that helper.
    /// </summary>
    static private RawMessage CreateTlNoIdenticalCompuMethodMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3480, Severity.Error, DialogFormat.IListString, null);
    }


    internal static RawMessage TlNoIdenticalCompuMethodMessage(IBaseElement entity)
    {
      RawMessage Message = CreateTlNoIdenticalCompuMethodMessage();
      string name;
      string typeName;
      ElementNameHelper.GetMessageInfos(entity, out name, out typeName);
      Message.AddParameter(LinkType.Entity, entity, name);
      return Message;
    }

    static private RawMessage CreateTlUnsupportedCompuMethodsMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3481, Severity.Error, DialogFormat.IListString, null);
    }


    /// <summary>
    /// Single entity link on the 3481 message.
    /// </summary>
    internal static RawMessage TlUnsupportedCompuMethodsMessage(IBaseElement entity)
    {
      RawMessage Message = CreateTlUnsupportedCompuMethodsMessage();
      string name;
      string typeName;
      ElementNameHelper.GetMessageInfos(entity, out name, out typeName);
      Message.AddParameter(LinkType.Entity, entity, name);
      return Message;
    }

    static private RawMessage CreateTlNoPrPortsMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3483, Severity.Error, DialogFormat.IListString, null);
    }


    /// <summary>
    /// Single entity link on the 3483 message, the last in this file.
    /// </summary>
    internal static RawMessage TlNoPrPortsMessage(IBaseElement entity)
    {
      RawMessage Message = CreateTlNoPrPortsMessage();
      string name;
      string typeName;
      ElementNameHelper.GetMessageInfos(entity, out name, out typeName);
      Message.AddParameter(LinkType.Entity, entity, name);
      return Message;
    }
  }
    
}
