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
    internal static RawMessage ValidationRuleMultipleOptionalReferenceMessage7(IBaseElement context, IBaseElement context1, IBaseElement Element)
    {
      RawMessage Message = CreateValidationRuleMultipleOptionalReferenceMessage7();
      string counted0;
      string description1;
      ElementNameHelper.GetMessageInfos(context, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, context, counted0);
      ElementNameHelper.GetMessageInfos(context1, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, context1, counted0);
      ElementNameHelper.GetMessageInfos(Element, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, Element, counted0);
      return Message;
    }

    static private RawMessage CreateInvalidValueConsistency5()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3455, Severity.Error, DialogFormat.IListString, null);
    }


    internal static RawMessage InvalidValueConsistency5(IBaseElement entity, string current, IBaseElement compuMethod)
    {
      RawMessage Message = CreateInvalidValueConsistency5();
      string counted0;
      string description1;
      ElementNameHelper.GetMessageInfos(entity, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, entity, counted0);
      Message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, current, null));
      ElementNameHelper.GetMessageInfos(compuMethod, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, compuMethod, counted0);
      return Message;
    }

    static private RawMessage CreateTlNoMatrixSupport1()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3456, Severity.Error, DialogFormat.IListString, null);
    }


    internal static RawMessage TlNoMatrixSupport1(IBaseElement entity)
    {
      RawMessage Message = CreateTlNoMatrixSupport1();
      string counted0;
      string description1;
      ElementNameHelper.GetMessageInfos(entity, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, entity, counted0);
      return Message;
    }

    static private RawMessage CreateTlNoTriggerInterfaces()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3457, Severity.Error, DialogFormat.IListString, null);
    }


    internal static RawMessage TlNoTriggerInterfaces(IBaseElement entity)
    {
      RawMessage Message = CreateTlNoTriggerInterfaces();
      string counted0;
      string description1;
      ElementNameHelper.GetMessageInfos(entity, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, entity, counted0);
      return Message;
    }

    static private RawMessage CreateRunnableStartedByDifferentAscrEventsMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3458, Severity.Error, DialogFormat.IListString, null);
    }


    internal static RawMessage RunnableStartedByDifferentAscrEventsMessage(torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IRunnableEntity runnable, torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IWaitPoint waitPoint)
    {
      RawMessage Message = CreateRunnableStartedByDifferentAscrEventsMessage();
      string counted0;
      string description1;
      ElementNameHelper.GetMessageInfos(runnable, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, runnable, counted0);
      ElementNameHelper.GetMessageInfos(waitPoint, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, waitPoint, counted0);
      return Message;
    }

    static private RawMessage CreateAscrEventTriggersRunnableMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3459, Severity.Error, DialogFormat.IListString, null);
    }


    internal static RawMessage AscrEventTriggersRunnableMessage(torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior.IAsynchronousServerCallReturnsEvent ascrEvent)
    {
      RawMessage Message = CreateAscrEventTriggersRunnableMessage();
      string counted0;
      string description1;
      ElementNameHelper.GetMessageInfos(ascrEvent, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, ascrEvent, counted0);
      return Message;
    }

    internal static RawMessage VariableAccessScopeEcuPartitionsErrorMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3460, Severity.Error, DialogFormat.IListString, null);
    }

    static private RawMessage CreateVariableAccessScopeEcuPartitionsErrorChildMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3461, Severity.Error, DialogFormat.IListString, null);
    }


    internal static RawMessage VariableAccessScopeEcuPartitionsErrorChildMessage(IBaseElement prototype, IBaseElement variableAccess, IBaseElement ecuInstance, IBaseElement ecuPartition)
    {
      RawMessage Message = CreateVariableAccessScopeEcuPartitionsErrorChildMessage();
      string counted0;
      string description1;
      ElementNameHelper.GetMessageInfos(prototype, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, prototype, counted0);
      ElementNameHelper.GetMessageInfos(variableAccess, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, variableAccess, counted0);
      ElementNameHelper.GetMessageInfos(ecuInstance, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, ecuInstance, counted0);
      ElementNameHelper.GetMessageInfos(ecuPartition, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, ecuPartition, counted0);
      return Message;
    }

    static private RawMessage CreateVariableAccessScopeEcuPartitionsErrorConnectedChildMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3462, Severity.Error, DialogFormat.IListString, null);
    }


    internal static RawMessage VariableAccessScopeEcuPartitionsErrorConnectedChildMessage(IBaseElement prototype, IBaseElement ecuInstance, IBaseElement ecuPartition)
    {
      RawMessage Message = CreateVariableAccessScopeEcuPartitionsErrorConnectedChildMessage();
      string counted0;
      string description1;
      ElementNameHelper.GetMessageInfos(prototype, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, prototype, counted0);
      ElementNameHelper.GetMessageInfos(ecuInstance, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, ecuInstance, counted0);
      ElementNameHelper.GetMessageInfos(ecuPartition, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, ecuPartition, counted0);
      return Message;
    }

    static private RawMessage CreateBitfieldTexttableConstantContainsSeparatorMessage1()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3463, Severity.Error, DialogFormat.Default, null);
    }


    internal static RawMessage BitfieldTexttableConstantContainsSeparatorMessage1(IBaseElement prototype)
    {
      RawMessage Message = CreateBitfieldTexttableConstantContainsSeparatorMessage1();
      string counted0;
      string description1;
      ElementNameHelper.GetMessageInfos(prototype, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, prototype, counted0);
      return Message;
    }

    static private RawMessage CreateBitfieldTexttableConstantContainsSeparatorMessage2()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3464, Severity.Error, DialogFormat.Default, null);
    }


    internal static RawMessage BitfieldTexttableConstantContainsSeparatorMessage2(IBaseElement prototype, string ReferenceList)
    {
      RawMessage Message = CreateBitfieldTexttableConstantContainsSeparatorMessage2();
      string counted0;
      string description1;
      ElementNameHelper.GetMessageInfos(prototype, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, prototype, counted0);
      Message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, ReferenceList, null));
      return Message;
    }

    static private RawMessage CreateCompuMethodBitfieldTexttableStructureMessage1()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3465, Severity.Warning, DialogFormat.IListString, null);
    }


    internal static RawMessage CompuMethodBitfieldTexttableStructureMessage1(IBaseElement entity)
    {
      RawMessage Message = CreateCompuMethodBitfieldTexttableStructureMessage1();
      string counted0;
      string description1;
      ElementNameHelper.GetMessageInfos(entity, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, entity, counted0);
      return Message;
    }

    static private RawMessage CreateCompuMethodBitfieldTexttableStructureMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3466, Severity.Error, DialogFormat.IListString, null);
    }


    internal static RawMessage CompuMethodBitfieldTexttableStructureMessage(IBaseElement entity)
    {
      RawMessage Message = CreateCompuMethodBitfieldTexttableStructureMessage();
      string counted0;
      string description1;
      ElementNameHelper.GetMessageInfos(entity, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, entity, counted0);
      return Message;
    }

    static private RawMessage CreateCompuMethodBitfieldTexttableStructureMessage2()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3467, Severity.Error, DialogFormat.IListString, null);
    }


    internal static RawMessage CompuMethodBitfieldTexttableStructureMessage2(IBaseElement entity)
    {
      RawMessage Message = CreateCompuMethodBitfieldTexttableStructureMessage2();
      string counted0;
      string description1;
      ElementNameHelper.GetMessageInfos(entity, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, entity, counted0);
      return Message;
    }

    static private RawMessage CreateAppCompositeElemInPortIfInstanceRefRootDataProtoTypeConsistencyErrorMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3468, Severity.Error, DialogFormat.IListString, null);
    }


    internal static RawMessage AppCompositeElemInPortIfInstanceRefRootDataProtoTypeConsistencyErrorMessage(IBaseElement applicationCompositeElementInPortInterfaceInstanceRef)
    {
      RawMessage Message = CreateAppCompositeElemInPortIfInstanceRefRootDataProtoTypeConsistencyErrorMessage();
      string counted0;
      string description1;
      ElementNameHelper.GetMessageInfos(applicationCompositeElementInPortInterfaceInstanceRef, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, applicationCompositeElementInPortInterfaceInstanceRef, counted0);
      return Message;
    }

    static private RawMessage CreateAppCompositeElemInPortIfInstanceRefRootDataProtoTypeConsistencyChildMessage1()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3469, Severity.Error, DialogFormat.IListString, null);
    }


    internal static RawMessage AppCompositeElemInPortIfInstanceRefRootDataProtoTypeConsistencyChildMessage1(IBaseElement rootDataPrototype, string type, IBaseElement owningInterface)
    {
      RawMessage Message = CreateAppCompositeElemInPortIfInstanceRefRootDataProtoTypeConsistencyChildMessage1();
      string counted0;
      string description1;
      ElementNameHelper.GetMessageInfos(rootDataPrototype, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, rootDataPrototype, counted0);
      Message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, type, null));
      ElementNameHelper.GetMessageInfos(owningInterface, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, owningInterface, counted0);
      return Message;
    }

    static private RawMessage CreateAppCompositeElemInPortIfInstanceRefRootDataProtoTypeConsistencyChildMessage2()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3470, Severity.Error, DialogFormat.IListString, null);
    }


    internal static RawMessage AppCompositeElemInPortIfInstanceRefRootDataProtoTypeConsistencyChildMessage2(IBaseElement parameterDataPrototype, string type, IBaseElement owningInterface)
    {
      RawMessage Message = CreateAppCompositeElemInPortIfInstanceRefRootDataProtoTypeConsistencyChildMessage2();
      string counted0;
      string description1;
      ElementNameHelper.GetMessageInfos(parameterDataPrototype, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, parameterDataPrototype, counted0);
      Message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, type, null));
      ElementNameHelper.GetMessageInfos(owningInterface, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, owningInterface, counted0);
      return Message;
    }

    static private RawMessage CreateAppCompositeElemInPortIfInstanceRefRootDataProtoTypeConsistencyChildMessage3()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3471, Severity.Error, DialogFormat.IListString, null);
    }


    internal static RawMessage AppCompositeElemInPortIfInstanceRefRootDataProtoTypeConsistencyChildMessage3(IBaseElement owner, IBaseElement rootDataPrototype, string type)
    {
      RawMessage Message = CreateAppCompositeElemInPortIfInstanceRefRootDataProtoTypeConsistencyChildMessage3();
      string counted0;
      string description1;
      ElementNameHelper.GetMessageInfos(owner, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, owner, counted0);
      ElementNameHelper.GetMessageInfos(rootDataPrototype, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, rootDataPrototype, counted0);
      Message.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, type, null));
      return Message;
    }

    static private RawMessage CreateNumericalOrTextDefinitionErrorMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3472, Severity.Error, DialogFormat.IListString, null);
    }


    internal static RawMessage NumericalOrTextDefinitionErrorMessage(IBaseElement numericalOrText)
    {
      RawMessage Message = CreateNumericalOrTextDefinitionErrorMessage();
      string counted0;
      string description1;
      ElementNameHelper.GetMessageInfos(numericalOrText, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, numericalOrText, counted0);
      return Message;
    }

    static private RawMessage CreateCompuMethodMaskRootMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3473, Severity.Error, DialogFormat.IListString, null);
    }


    internal static RawMessage CompuMethodMaskRootMessage(IBaseElement entity)
    {
      RawMessage Message = CreateCompuMethodMaskRootMessage();
      string counted0;
      string description1;
      ElementNameHelper.GetMessageInfos(entity, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, entity, counted0);
      return Message;
    }

    static private RawMessage CreateCompuMethodMaskChildMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3474, Severity.Error, DialogFormat.IListString, null);
    }


    internal static RawMessage CompuMethodMaskChildMessage(IBaseElement entity)
    {
      RawMessage Message = CreateCompuMethodMaskChildMessage();
      string counted0;
      string description1;
      ElementNameHelper.GetMessageInfos(entity, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, entity, counted0);
      return Message;
    }

    static private RawMessage CreateTlNoIdenticalCompuMethodMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3480, Severity.Error, DialogFormat.IListString, null);
    }


    internal static RawMessage TlNoIdenticalCompuMethodMessage(IBaseElement entity)
    {
      RawMessage Message = CreateTlNoIdenticalCompuMethodMessage();
      string counted0;
      string description1;
      ElementNameHelper.GetMessageInfos(entity, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, entity, counted0);
      return Message;
    }

    static private RawMessage CreateTlUnsupportedCompuMethodsMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3481, Severity.Error, DialogFormat.IListString, null);
    }


    internal static RawMessage TlUnsupportedCompuMethodsMessage(IBaseElement entity)
    {
      RawMessage Message = CreateTlUnsupportedCompuMethodsMessage();
      string counted0;
      string description1;
      ElementNameHelper.GetMessageInfos(entity, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, entity, counted0);
      return Message;
    }

    static private RawMessage CreateTlNoPrPortsMessage()
    {
      return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3483, Severity.Error, DialogFormat.IListString, null);
    }


    internal static RawMessage TlNoPrPortsMessage(IBaseElement entity)
    {
      RawMessage Message = CreateTlNoPrPortsMessage();
      string counted0;
      string description1;
      ElementNameHelper.GetMessageInfos(entity, out counted0, out description1);
      Message.AddParameter(LinkType.Entity, entity, counted0);
      return Message;
    }
  }
    
}
