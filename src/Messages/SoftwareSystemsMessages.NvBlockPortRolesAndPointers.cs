/*
 * Builds the RawMessage objects that the SoftwareSystems rules report, using one pair of methods
 * per message. Each private Create method fixes a message's identity and severity through
 * RawMessage.CreateMessage. Its internal counterpart calls it, then passes each element argument
 * through ElementNameHelper.GetMessageInfos and attaches it with AddParameter as an entity link.
 * The class holds no fields here, so each builder's result depends only on its arguments and the
 * order in which it adds them.
 */
using System;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.FormulaLanguage;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages
{
    internal partial class SoftwareSystemsMessages
    {
        /// <summary>
        /// Starts from CreateEbTresosTargetLinkMatrixIncompatibilityMessage and attaches Argument1
        /// as the message's single entity parameter. The type text that GetMessageInfos returns is
        /// used as that parameter's text.
        /// </summary>
        internal static RawMessage EbTresosTargetLinkMatrixIncompatibilityMessage(IBaseElement Argument1)
        {
            RawMessage l_objMessage = CreateEbTresosTargetLinkMatrixIncompatibilityMessage();

            // GetMessageInfos writes two out values, so both locals must exist. Only l_strType is
            // passed on to AddParameter below.
            String  l_strType;
            String  l_strLabel;                                                    

            ElementNameHelper.GetMessageInfos(Argument1, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, Argument1, l_strType);

            return l_objMessage;
        }



        /// <summary>
        /// Every Create method in this file passes the same source group "SoftwareSystems", the
        /// same two leading numbers, DialogFormat.Debug and a null last argument. Only the final id
        /// and the severity differ between them. Here the id is 3318 and the severity is Error.
        /// </summary>
        private static RawMessage CreateValidationRuleArrayWidthZeroMessage3()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3318, Severity.Error, DialogFormat.Debug, null);
        }


        /// <summary>
        /// One-element builder for id 3318. Element is both looked up for its type text and linked
        /// as the only entity parameter.
        /// </summary>
        internal static RawMessage ValidationRuleArrayWidthZeroMessage3(IBaseElement Element)
        {
            RawMessage l_objMessage = CreateValidationRuleArrayWidthZeroMessage3();

            String  l_strType;
            String  l_strLabel;                                                    

            // This call overwrites l_strType, so it must run right before the AddParameter that
            // uses it. Otherwise the parameter would carry another element's type text.
            ElementNameHelper.GetMessageInfos(Element, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, Element, l_strType);

            return l_objMessage;
        }



        /// <summary>
        /// Id 3319 with Error severity. Its builder below is the first in this file to attach two
        /// entity parameters.
        /// </summary>
        private static RawMessage CreatePRPortsNotSupportedByRteMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3319, Severity.Error, DialogFormat.Debug, null);
        }


        /// <summary>
        /// Attaches prPort first and softwareComponent second. Each element gets its own
        /// GetMessageInfos lookup just before it is added, so each parameter carries the type text
        /// of its own element.
        /// </summary>
        internal static RawMessage PRPortsNotSupportedByRteMessage(IBaseElement prPort, IBaseElement softwareComponent)
        {
            RawMessage l_objMessage = CreatePRPortsNotSupportedByRteMessage();

            String  l_strType;
            String  l_strLabel;                                                    


            ElementNameHelper.GetMessageInfos(prPort, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, prPort, l_strType);

            // The same l_strType local is reused for the second element. Its earlier value was
            // already handed to AddParameter, so overwriting it here does not affect the first
            // parameter.
            ElementNameHelper.GetMessageInfos(softwareComponent, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, softwareComponent, l_strType);

            return l_objMessage;
        }



        /// <summary>
        /// Id 3320, Error. This message takes the most entity parameters in this file, four,
        /// matched only by ReplaceWithIncompleteMessage.
        /// </summary>
        private static RawMessage CreateEventInstanceReferenceConsistencyMessage7()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3320, Severity.Error, DialogFormat.Debug, null);
        }


        /// <summary>
        /// ContextPort is typed IPortPrototype instead of IBaseElement but goes through the same
        /// lookup and AddParameter steps. The parameters are added in the order Element,
        /// ContextPort, TargetElementOwner, ElementOwner. Swapping two calls would swap which
        /// entity sits at each parameter position.
        /// </summary>
        internal static RawMessage EventInstanceReferenceConsistencyMessage7(IBaseElement Element, IPortPrototype ContextPort, IBaseElement TargetElementOwner, IBaseElement ElementOwner)
        {
            RawMessage l_objMessage = CreateEventInstanceReferenceConsistencyMessage7();

            String  l_strType;
            String  l_strLabel;                                                    


            ElementNameHelper.GetMessageInfos(Element, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, Element, l_strType);

            // The context port is linked as an entity the same way as the plain elements around
            // it.
            ElementNameHelper.GetMessageInfos(ContextPort, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, ContextPort, l_strType);

            ElementNameHelper.GetMessageInfos(TargetElementOwner, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, TargetElementOwner, l_strType);

            ElementNameHelper.GetMessageInfos(ElementOwner, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, ElementOwner, l_strType);

            return l_objMessage;
        }



        /// <summary>
        /// Id 3321, Error. It is paired with the one-argument builder below.
        /// </summary>
        private static RawMessage CreateArraySizeSemanticsUndefinedMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3321, Severity.Error, DialogFormat.Debug, null);
        }


        /// <summary>
        /// Links argument as the single entity parameter, with the type text that GetMessageInfos
        /// reports for it.
        /// </summary>
        internal static RawMessage ArraySizeSemanticsUndefinedMessage(IBaseElement argument)
        {
            RawMessage l_objMessage = CreateArraySizeSemanticsUndefinedMessage();

            String  l_strType;
            String  l_strLabel;                                                    

            ElementNameHelper.GetMessageInfos(argument, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, argument, l_strType);

            return l_objMessage;
        }



        /// <summary>
        /// Id 3322, Error. Its builder is the only one in this file whose element parameter is
        /// typed IFormulaExpression.
        /// </summary>
        private static RawMessage CreateValidationRuleFormulaExpressionNotRecognized1Message()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3322, Severity.Error, DialogFormat.Debug, null);
        }


        /// <summary>
        /// Same single-link pattern as the other one-element builders. The formula expression is
        /// passed to GetMessageInfos and AddParameter like any other element.
        /// </summary>
        internal static RawMessage ValidationRuleFormulaExpressionNotRecognized1Message(IFormulaExpression argument)
        {
            RawMessage l_objMessage = CreateValidationRuleFormulaExpressionNotRecognized1Message();

            String  l_strType;
            String  l_strLabel;                                                    

            ElementNameHelper.GetMessageInfos(argument, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, argument, l_strType);

            return l_objMessage;
        }



        /// <summary>
        /// Id 3323, Error.
        /// </summary>
        private static RawMessage CreateReplaceWithIncompleteMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3323, Severity.Error, DialogFormat.Debug, null);
        }


        /// <summary>
        /// Four entity links, added in the order entity, dataElement, dataElement1, port. The two
        /// data elements keep separate positions, so a caller must pass them in the order the
        /// message text expects.
        /// </summary>
        internal static RawMessage ReplaceWithIncompleteMessage(IBaseElement entity, IBaseElement dataElement, IBaseElement dataElement1, IBaseElement port)
        {
            RawMessage l_objMessage = CreateReplaceWithIncompleteMessage();

            String  l_strType;
            String  l_strLabel;                                                    


            ElementNameHelper.GetMessageInfos(entity, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, entity, l_strType);

            ElementNameHelper.GetMessageInfos(dataElement, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, dataElement, l_strType);

            // dataElement1 gets its own lookup. Reusing the type text from dataElement would be
            // wrong whenever the two elements differ in type.
            ElementNameHelper.GetMessageInfos(dataElement1, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, dataElement1, l_strType);

            ElementNameHelper.GetMessageInfos(port, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, port, l_strType);

            return l_objMessage;
        }



        /// <summary>
        /// Id 3324, Error.
        /// </summary>
        private static RawMessage CreateVoidNotAllowedOnDataPrototypeMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3324, Severity.Error, DialogFormat.Debug, null);
        }


        /// <summary>
        /// Links the data prototype passed as argument as the single entity parameter.
        /// </summary>
        internal static RawMessage VoidNotAllowedOnDataPrototypeMessage(IBaseElement argument)
        {
            RawMessage l_objMessage = CreateVoidNotAllowedOnDataPrototypeMessage();

            String  l_strType;
            String  l_strLabel;                                                    

            ElementNameHelper.GetMessageInfos(argument, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, argument, l_strType);

            return l_objMessage;
        }



        /// <summary>
        /// Id 3325. This is the first message in this file with Warning severity instead of Error.
        /// </summary>
        private static RawMessage CreateDataReferenceTypeUsageMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3325, Severity.Warning, DialogFormat.Debug, null);
        }


        /// <summary>
        /// Adds two links, dataPrototype first and idt second. Each element is looked up just
        /// before it is added.
        /// </summary>
        internal static RawMessage DataReferenceTypeUsageMessage(IBaseElement dataPrototype, IBaseElement idt)
        {
            RawMessage l_objMessage = CreateDataReferenceTypeUsageMessage();

            String  l_strType;
            String  l_strLabel;                                                    


            ElementNameHelper.GetMessageInfos(dataPrototype, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, dataPrototype, l_strType);

            ElementNameHelper.GetMessageInfos(idt, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, idt, l_strType);

            return l_objMessage;
        }



        /// <summary>
        /// Id 3327, Error. It is the first of three Create methods that differ only in id: 3327,
        /// 3328 and 3329.
        /// </summary>
        private static RawMessage CreateSwPointerTargetPropsCategoryMessage1()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3327, Severity.Error, DialogFormat.Debug, null);
        }


        /// <summary>
        /// Single-element builder for id 3327. The builders for ids 3328 and 3329 below take the
        /// same argument and do the same steps, so the caller chooses the message by picking which
        /// method to call.
        /// </summary>
        internal static RawMessage SwPointerTargetPropsCategoryMessage1(IBaseElement argument)
        {
            RawMessage l_objMessage = CreateSwPointerTargetPropsCategoryMessage1();

            String  l_strType;
            String  l_strLabel;                                                    

            ElementNameHelper.GetMessageInfos(argument, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, argument, l_strType);

            return l_objMessage;
        }



        /// <summary>
        /// Id 3328, Error. It sits between its two siblings with the same single-argument shape.
        /// </summary>
        private static RawMessage CreateSwPointerTargetPropsCategoryMessage2()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3328, Severity.Error, DialogFormat.Debug, null);
        }


        /// <summary>
        /// Same steps as SwPointerTargetPropsCategoryMessage1. The only difference is the message
        /// id, taken from CreateSwPointerTargetPropsCategoryMessage2.
        /// </summary>
        internal static RawMessage SwPointerTargetPropsCategoryMessage2(IBaseElement argument)
        {
            RawMessage l_objMessage = CreateSwPointerTargetPropsCategoryMessage2();

            String  l_strType;
            String  l_strLabel;                                                    

            ElementNameHelper.GetMessageInfos(argument, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, argument, l_strType);

            return l_objMessage;
        }



        /// <summary>
        /// Id 3329, Error. It is the last of the three sibling category messages.
        /// </summary>
        private static RawMessage CreateSwPointerTargetPropsCategoryMessage3()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3329, Severity.Error, DialogFormat.Debug, null);
        }


        /// <summary>
        /// Single link for id 3329. It is otherwise the same as the two methods above it.
        /// </summary>
        internal static RawMessage SwPointerTargetPropsCategoryMessage3(IBaseElement argument)
        {
            RawMessage l_objMessage = CreateSwPointerTargetPropsCategoryMessage3();

            String  l_strType;
            String  l_strLabel;                                                    

            ElementNameHelper.GetMessageInfos(argument, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, argument, l_strType);

            return l_objMessage;
        }



        /// <summary>
        /// Id 3330, Error.
        /// </summary>
        private static RawMessage CreateNvBlockCyclicWritingPeriodMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3330, Severity.Error, DialogFormat.Debug, null);
        }


        /// <summary>
        /// Links the NvBlockDescriptor argument as the only entity parameter.
        /// </summary>
        internal static RawMessage NvBlockCyclicWritingPeriodMessage(IBaseElement NvBlockDescriptor)
        {
            RawMessage l_objMessage = CreateNvBlockCyclicWritingPeriodMessage();

            String  l_strType;
            String  l_strLabel;                                                    

            ElementNameHelper.GetMessageInfos(NvBlockDescriptor, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, NvBlockDescriptor, l_strType);

            return l_objMessage;
        }



        /// <summary>
        /// Id 3331, Error. It has the same argument shape as the message just before it but a
        /// different id.
        /// </summary>
        private static RawMessage CreateNvBlockDescriptorTimingEventMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3331, Severity.Error, DialogFormat.Debug, null);
        }


        /// <summary>
        /// Same single-descriptor pattern as NvBlockCyclicWritingPeriodMessage. Only the message id
        /// differs.
        /// </summary>
        internal static RawMessage NvBlockDescriptorTimingEventMessage(IBaseElement NvBlockDescriptor)
        {
            RawMessage l_objMessage = CreateNvBlockDescriptorTimingEventMessage();

            String  l_strType;
            String  l_strLabel;                                                    

            ElementNameHelper.GetMessageInfos(NvBlockDescriptor, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, NvBlockDescriptor, l_strType);

            return l_objMessage;
        }



        /// <summary>
        /// Id 3332, Warning. It is paired by name with the Child message that follows, id 3333.
        /// </summary>
        private static RawMessage CreateClientServerPortRolesIntegrityMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3332, Severity.Warning, DialogFormat.Debug, null);
        }


        /// <summary>
        /// Attaches the NvBlockSwComponentType argument as the single entity link.
        /// </summary>
        internal static RawMessage ClientServerPortRolesIntegrityMessage(IBaseElement NvBlockSwComponentType)
        {
            RawMessage l_objMessage = CreateClientServerPortRolesIntegrityMessage();

            String  l_strType;
            String  l_strLabel;                                                    

            ElementNameHelper.GetMessageInfos(NvBlockSwComponentType, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, NvBlockSwComponentType, l_strType);

            return l_objMessage;
        }



        /// <summary>
        /// Id 3333, Warning. Its id comes right after the message it is paired with by name.
        /// </summary>
        private static RawMessage CreateClientServerPortRolesIntegrityChildMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3333, Severity.Warning, DialogFormat.Debug, null);
        }


        /// <summary>
        /// Links a single PortPrototype. Unlike the builder above, it takes a port rather than a
        /// component type.
        /// </summary>
        internal static RawMessage ClientServerPortRolesIntegrityChildMessage(IBaseElement PortPrototype)
        {
            RawMessage l_objMessage = CreateClientServerPortRolesIntegrityChildMessage();

            String  l_strType;
            String  l_strLabel;                                                    

            ElementNameHelper.GetMessageInfos(PortPrototype, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, PortPrototype, l_strType);

            return l_objMessage;
        }



        /// <summary>
        /// Id 3334, Error.
        /// </summary>
        private static RawMessage CreateExistenceOfNvBlockNeedsMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3334, Severity.Error, DialogFormat.Debug, null);
        }


        /// <summary>
        /// Links the SwcServiceDependency argument as the only entity parameter.
        /// </summary>
        internal static RawMessage ExistenceOfNvBlockNeedsMessage(IBaseElement SwcServiceDependency)
        {
            RawMessage l_objMessage = CreateExistenceOfNvBlockNeedsMessage();

            String  l_strType;
            String  l_strLabel;                                                    

            ElementNameHelper.GetMessageInfos(SwcServiceDependency, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, SwcServiceDependency, l_strType);

            return l_objMessage;
        }



        /// <summary>
        /// Id 3335, Error.
        /// </summary>
        private static RawMessage CreateNvComponentPortConnectionMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3335, Severity.Error, DialogFormat.Debug, null);
        }


        /// <summary>
        /// Links the single SwComponentPrototypes argument as an entity, even though the name is
        /// plural.
        /// </summary>
        internal static RawMessage NvComponentPortConnectionMessage(IBaseElement SwComponentPrototypes)
        {
            RawMessage l_objMessage = CreateNvComponentPortConnectionMessage();

            String  l_strType;
            String  l_strLabel;                                                    

            ElementNameHelper.GetMessageInfos(SwComponentPrototypes, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, SwComponentPrototypes, l_strType);

            return l_objMessage;
        }



        /// <summary>
        /// Id 3338, Warning. It starts another name-paired parent and Child couple, with ids 3338
        /// and 3339.
        /// </summary>
        private static RawMessage CreateClientServerPortRoleUniqnessMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3338, Severity.Warning, DialogFormat.Debug, null);
        }


        /// <summary>
        /// Attaches nvBlockDescriptor as the single entity link.
        /// </summary>
        internal static RawMessage ClientServerPortRoleUniqnessMessage(IBaseElement nvBlockDescriptor)
        {
            RawMessage l_objMessage = CreateClientServerPortRoleUniqnessMessage();

            String  l_strType;
            String  l_strLabel;                                                    

            ElementNameHelper.GetMessageInfos(nvBlockDescriptor, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, nvBlockDescriptor, l_strType);

            return l_objMessage;
        }



        /// <summary>
        /// Id 3339, Warning. It is the Child half of the pair above.
        /// </summary>
        private static RawMessage CreateClientServerPortRoleUniqnessChildMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3339, Severity.Warning, DialogFormat.Debug, null);
        }


        /// <summary>
        /// Links the port passed in as the only entity parameter.
        /// </summary>
        internal static RawMessage ClientServerPortRoleUniqnessChildMessage(IBaseElement port)
        {
            RawMessage l_objMessage = CreateClientServerPortRoleUniqnessChildMessage();

            String  l_strType;
            String  l_strLabel;                                                    

            ElementNameHelper.GetMessageInfos(port, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, port, l_strType);

            return l_objMessage;
        }



        /// <summary>
        /// Id 3340, Warning. It is paired by name with the Child message below, id 3341.
        /// </summary>
        private static RawMessage CreateSwcPortRoleUniqunessMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3340, Severity.Warning, DialogFormat.Debug, null);
        }


        /// <summary>
        /// Attaches swcServiceDependency as the single entity link.
        /// </summary>
        internal static RawMessage SwcPortRoleUniqunessMessage(IBaseElement swcServiceDependency)
        {
            RawMessage l_objMessage = CreateSwcPortRoleUniqunessMessage();

            String  l_strType;
            String  l_strLabel;                                                    

            ElementNameHelper.GetMessageInfos(swcServiceDependency, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, swcServiceDependency, l_strType);

            return l_objMessage;
        }



        /// <summary>
        /// Id 3341, Warning. It is the last Warning message in this file.
        /// </summary>
        private static RawMessage CreateSwcPortRoleUniquenessChildMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3341, Severity.Warning, DialogFormat.Debug, null);
        }


        /// <summary>
        /// Adds two links, portPrototype first and roleBasedPortAssignment second. Each gets its
        /// own type lookup just before it is added.
        /// </summary>
        internal static RawMessage SwcPortRoleUniquenessChildMessage(IBaseElement portPrototype, IBaseElement roleBasedPortAssignment)
        {
            RawMessage l_objMessage = CreateSwcPortRoleUniquenessChildMessage();

            String  l_strType;
            String  l_strLabel;                                                    


            ElementNameHelper.GetMessageInfos(portPrototype, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, portPrototype, l_strType);

            ElementNameHelper.GetMessageInfos(roleBasedPortAssignment, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, roleBasedPortAssignment, l_strType);

            return l_objMessage;
        }



        /// <summary>
        /// Id 3342, Error.
        /// </summary>
        private static RawMessage CreateNvBlockDataMappingPortRolesMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3342, Severity.Error, DialogFormat.Debug, null);
        }


        /// <summary>
        /// Links nvBlockDataMapping as the only entity parameter.
        /// </summary>
        internal static RawMessage NvBlockDataMappingPortRolesMessage(IBaseElement nvBlockDataMapping)
        {
            RawMessage l_objMessage = CreateNvBlockDataMappingPortRolesMessage();

            String  l_strType;
            String  l_strLabel;                                                    

            ElementNameHelper.GetMessageInfos(nvBlockDataMapping, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, nvBlockDataMapping, l_strType);

            return l_objMessage;
        }



        /// <summary>
        /// Id 3343, Error. Its builder is the only one in this file that also attaches a parameter
        /// that is not an entity.
        /// </summary>
        private static RawMessage CreateNvBlockDataMappingPortRolesWrittenNvDataMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3343, Severity.Error, DialogFormat.Debug, null);
        }


        /// <summary>
        /// Adds two entity links, autosarVariableRef then portPrototype, and then a third plain
        /// parameter that carries the caller's portType text. That text is not passed through
        /// GetMessageInfos, because it is a string and not a model element.
        /// </summary>
        internal static RawMessage NvBlockDataMappingPortRolesWrittenNvDataMessage(IBaseElement autosarVariableRef, IPortPrototype portPrototype, String portType)
        {
            RawMessage l_objMessage = CreateNvBlockDataMappingPortRolesWrittenNvDataMessage();

            String  l_strType;
            String  l_strLabel;                                                    


            ElementNameHelper.GetMessageInfos(autosarVariableRef, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, autosarVariableRef, l_strType);

            ElementNameHelper.GetMessageInfos(portPrototype, out l_strType, out l_strLabel);

            l_objMessage.AddParameter(LinkType.Entity, portPrototype, l_strType);

            // Builds the parameter with MessageHelper.ParameterLinkItem.Create instead of the
            // entity overload of AddParameter. It passes LinkType.None, portType as the text and
            // null for the third value, so this parameter does not point at a model element.
            l_objMessage.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, portType, null));

            return l_objMessage;
        }



        /// <summary>
        /// Id 3344, Error. It uses the same fixed source group, leading numbers and Debug format as
        /// every other Create method in this file.
        /// </summary>
        private static RawMessage CreateNvBlockDataMappingPortRolesWrittenReadNvDataMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3344, Severity.Error, DialogFormat.Debug, null);
        }
    }
}
