/*
 * Builds warning messages whose parameters link to model elements, one message per pair of
 * methods. In each pair a private factory calls RawMessage.CreateMessage with the
 * "SoftwareSystems" string, the numbers 101 and 720, a number of its own, Severity.Warning and
 * DialogFormat.Open. An internal builder calls that factory for a new message, then appends one
 * parameter per argument in argument order and returns the message. Each element argument is first
 * passed to ElementNameHelper.GetMessageInfos, and the name it returns is attached together with
 * the element as a LinkType.Entity parameter. The methods keep no fields and share no state, so
 * they can be called in any order and any number of times.
 */
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages
{
    using System;
    using torneTec.SystemDesk.Core;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

    using torneTec.SystemDesk.Core.Enumerations;
    using torneTec.SystemDesk.DomainModel.AUTOSAR;

    using MHelper = torneTec.SystemDesk.Core.MessageHelper;
    using ICompositionSwComponentType = torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.ICompositionSwComponentType;
    using IModeDeclarationGroup = torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration.IModeDeclarationGroup;
    using IModeDeclaration = torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration.IModeDeclaration;
    using IModeDeclarationGroupPrototype = torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration.IModeDeclarationGroupPrototype;
    using IPortInterface = torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface.IPortInterface;
    using IPortPrototype = torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.IPortPrototype;

    internal partial class SoftwareSystemsMessages
    {
        /// <summary>
        /// Every factory in this class passes the same first three arguments, Severity.Warning and
        /// DialogFormat.Open; only the fourth number differs between them, and here it is 3004.
        /// </summary>
        private static RawMessage CreateValidationRuleCompuMethodScalesWarningMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3004, Severity.Warning, DialogFormat.Open);
        }

        /// <summary>
        /// Adds exactly one parameter, the element as an entity link labelled with the name from
        /// GetMessageInfos. The factory runs on every call, so each caller gets its own message
        /// object from this class rather than a shared one.
        /// </summary>
        internal static RawMessage ValidationRuleCompuMethodScalesWarningMessage(IBaseElement Element)
        {
            RawMessage message = CreateValidationRuleCompuMethodScalesWarningMessage();
            String elementName;
            String elementNameWithoutType;
            // GetMessageInfos must run before AddParameter because elementName is assigned only
            // through its out parameter; the C# compiler rejects any read of elementName ahead of
            // this call.
            ElementNameHelper.GetMessageInfos(Element, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, Element, elementName);
            return message;
        }

        /// <summary>
        /// Factory for the connection message, fourth number 3005, otherwise identical to the other
        /// factories.
        /// </summary>
        private static RawMessage CreateValidationRuleConnectionErrorMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3005, Severity.Warning, DialogFormat.Open);
        }

        /// <summary>
        /// The parameter type ICompositionSwComponentType limits what callers can pass, but the
        /// body treats the argument exactly as the IBaseElement builders do and adds a single
        /// entity parameter.
        /// </summary>
        internal static RawMessage ValidationRuleConnectionErrorMessage(ICompositionSwComponentType Element)
        {
            RawMessage message = CreateValidationRuleConnectionErrorMessage();
            String elementName;
            String elementNameWithoutType;
            ElementNameHelper.GetMessageInfos(Element, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, Element, elementName);
            return message;
        }

        /// <summary>
        /// Factory with fourth number 3010.
        /// </summary>
        private static RawMessage CreateQueuedDataElementInvalidationMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3010, Severity.Warning, DialogFormat.Open);
        }

        /// <summary>
        /// Single-parameter builder with the same shape as
        /// ValidationRuleCompuMethodScalesWarningMessage; only the factory it calls differs.
        /// </summary>
        internal static RawMessage QueuedDataElementInvalidationMessage(IBaseElement Element)
        {
            RawMessage message = CreateQueuedDataElementInvalidationMessage();
            String elementName;
            String elementNameWithoutType;
            ElementNameHelper.GetMessageInfos(Element, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, Element, elementName);
            return message;
        }

        /// <summary>
        /// Factory with fourth number 3013.
        /// </summary>
        private static RawMessage CreateProvidedParameterOnParameterComponentMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3013, Severity.Warning, DialogFormat.Open);
        }

        /// <summary>
        /// Although the argument is named port, it is typed IBaseElement, so any base element
        /// compiles here. It is added as the only entity parameter.
        /// </summary>
        internal static RawMessage ProvidedParameterOnParameterComponentMessage(IBaseElement port)
        {
            RawMessage message = CreateProvidedParameterOnParameterComponentMessage();
            String elementName;
            String elementNameWithoutType;
            ElementNameHelper.GetMessageInfos(port, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, port, elementName);
            return message;
        }

        /// <summary>
        /// Factory with fourth number 3014, used by the seven-parameter builder below.
        /// </summary>
        private static RawMessage CreateEventInstanceReferenceConsistencyMessage1()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3014, Severity.Warning, DialogFormat.Open);
        }

        /// <summary>
        /// Adds seven entity parameters in the exact order of the method's arguments, from
        /// contextReference first to propertiesDialog last. Swapping two arguments at a call site
        /// swaps the two parameters in the message, and the compiler cannot catch it because most
        /// of the arguments share the type IBaseElement.
        /// </summary>
        internal static RawMessage EventInstanceReferenceConsistencyMessage1(IBaseElement contextReference, IPortPrototype port, IBaseElement ContextInterface, IBaseElement ownerEvent, IBaseElement interfaceElement, IBaseElement secondInterface, IBaseElement propertiesDialog)
        {
            RawMessage message = CreateEventInstanceReferenceConsistencyMessage1();
            String elementName;
            String elementNameWithoutType;
            ElementNameHelper.GetMessageInfos(contextReference, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, contextReference, elementName);
            // Reusing elementName across elements is correct only because each GetMessageInfos
            // call overwrites it before the matching AddParameter. For example, if the
            // AddParameter for port were moved above this line, it would be labelled with
            // contextReference's name.
            ElementNameHelper.GetMessageInfos(port, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, port, elementName);
            ElementNameHelper.GetMessageInfos(ContextInterface, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, ContextInterface, elementName);
            ElementNameHelper.GetMessageInfos(ownerEvent, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, ownerEvent, elementName);
            ElementNameHelper.GetMessageInfos(interfaceElement, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, interfaceElement, elementName);
            ElementNameHelper.GetMessageInfos(secondInterface, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, secondInterface, elementName);
            ElementNameHelper.GetMessageInfos(propertiesDialog, out elementName, out elementNameWithoutType);
            // propertiesDialog is appended last, as the seventh parameter, after both interface
            // elements.
            message.AddParameter(LinkType.Entity, propertiesDialog, elementName);
            return message;
        }

        /// <summary>
        /// Factory with fourth number 3015.
        /// </summary>
        private static RawMessage CreateEventInstanceReferenceConsistencyMessage2()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3015, Severity.Warning, DialogFormat.Open);
        }

        /// <summary>
        /// Six entity parameters in argument order: Element, ContextPort, TargetElementOwner,
        /// EntityOwner, interfaceElement and finally propertiesDialog. The lookup-then-add pairing
        /// repeats for each one so that every parameter carries its own element's name.
        /// </summary>
        internal static RawMessage EventInstanceReferenceConsistencyMessage2(IBaseElement Element, IBaseElement ContextPort, IBaseElement TargetElementOwner, IBaseElement EntityOwner, IBaseElement interfaceElement, IBaseElement propertiesDialog)
        {
            RawMessage message = CreateEventInstanceReferenceConsistencyMessage2();
            String elementName;
            String elementNameWithoutType;
            ElementNameHelper.GetMessageInfos(Element, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, Element, elementName);
            ElementNameHelper.GetMessageInfos(ContextPort, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, ContextPort, elementName);
            ElementNameHelper.GetMessageInfos(TargetElementOwner, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, TargetElementOwner, elementName);
            ElementNameHelper.GetMessageInfos(EntityOwner, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, EntityOwner, elementName);
            ElementNameHelper.GetMessageInfos(interfaceElement, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, interfaceElement, elementName);
            // As in the other EventInstanceReferenceConsistency builders except the fourth,
            // propertiesDialog closes the parameter list.
            ElementNameHelper.GetMessageInfos(propertiesDialog, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, propertiesDialog, elementName);
            return message;
        }

        /// <summary>
        /// Factory with fourth number 3016.
        /// </summary>
        private static RawMessage CreateEventInstanceReferenceConsistencyMessage3()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3016, Severity.Warning, DialogFormat.Open);
        }

        /// <summary>
        /// ContextGroup and TargetElement are typed as a mode declaration group and a mode
        /// declaration, so only those elements can fill the second and third positions. The other
        /// three arguments accept any IBaseElement. Five entity parameters result, in argument
        /// order.
        /// </summary>
        internal static RawMessage EventInstanceReferenceConsistencyMessage3(IBaseElement Element, IModeDeclarationGroup ContextGroup, IModeDeclaration TargetElement, IBaseElement EntityOwner, IBaseElement propertiesDialog)
        {
            RawMessage message = CreateEventInstanceReferenceConsistencyMessage3();
            String elementName;
            String elementNameWithoutType;
            ElementNameHelper.GetMessageInfos(Element, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, Element, elementName);
            ElementNameHelper.GetMessageInfos(ContextGroup, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, ContextGroup, elementName);
            ElementNameHelper.GetMessageInfos(TargetElement, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, TargetElement, elementName);
            ElementNameHelper.GetMessageInfos(EntityOwner, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, EntityOwner, elementName);
            ElementNameHelper.GetMessageInfos(propertiesDialog, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, propertiesDialog, elementName);
            return message;
        }

        /// <summary>
        /// Factory with fourth number 3017.
        /// </summary>
        private static RawMessage CreateEventInstanceReferenceConsistencyMessage4()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3017, Severity.Warning, DialogFormat.Open);
        }

        /// <summary>
        /// Four entity parameters. The order differs from the sibling builders: propertiesDialog is
        /// added third, before ElementOwner. Callers must follow this method's own order rather
        /// than the pattern of the others.
        /// </summary>
        internal static RawMessage EventInstanceReferenceConsistencyMessage4(IBaseElement Element, IBaseElement ContextGroupPrototype, IBaseElement propertiesDialog, IBaseElement ElementOwner)
        {
            RawMessage message = CreateEventInstanceReferenceConsistencyMessage4();
            String elementName;
            String elementNameWithoutType;
            ElementNameHelper.GetMessageInfos(Element, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, Element, elementName);
            ElementNameHelper.GetMessageInfos(ContextGroupPrototype, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, ContextGroupPrototype, elementName);
            // propertiesDialog becomes the third parameter here. Moving this pair below the
            // ElementOwner pair would change which parameter position each element takes in the
            // message.
            ElementNameHelper.GetMessageInfos(propertiesDialog, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, propertiesDialog, elementName);
            ElementNameHelper.GetMessageInfos(ElementOwner, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, ElementOwner, elementName);
            return message;
        }

        /// <summary>
        /// Factory with fourth number 3018.
        /// </summary>
        private static RawMessage CreateEventInstanceReferenceConsistencyMessage5()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3018, Severity.Warning, DialogFormat.Open);
        }

        /// <summary>
        /// The most strongly typed builder: the interface, port and mode declaration group
        /// prototype positions each take their own interface type, and only Element, entityOwner
        /// and propertiesDialog accept any IBaseElement. All six are still added the same way, as
        /// entity links in argument order.
        /// </summary>
        internal static RawMessage EventInstanceReferenceConsistencyMessage5(IBaseElement Element, IPortInterface ContextInterface, IPortPrototype ContextPort, IModeDeclarationGroupPrototype ContextGroupPrototype, IBaseElement entityOwner, IBaseElement propertiesDialog)
        {
            RawMessage message = CreateEventInstanceReferenceConsistencyMessage5();
            String elementName;
            String elementNameWithoutType;
            ElementNameHelper.GetMessageInfos(Element, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, Element, elementName);
            ElementNameHelper.GetMessageInfos(ContextInterface, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, ContextInterface, elementName);
            ElementNameHelper.GetMessageInfos(ContextPort, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, ContextPort, elementName);
            ElementNameHelper.GetMessageInfos(ContextGroupPrototype, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, ContextGroupPrototype, elementName);
            ElementNameHelper.GetMessageInfos(entityOwner, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, entityOwner, elementName);
            ElementNameHelper.GetMessageInfos(propertiesDialog, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, propertiesDialog, elementName);
            return message;
        }

        /// <summary>
        /// Factory with fourth number 3019.
        /// </summary>
        private static RawMessage CreateValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage10()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3019, Severity.Warning, DialogFormat.Open);
        }

        /// <summary>
        /// Three parameters: an entity link for Element, then ElementType as plain text, then an
        /// entity link for ReferencingElement. Messages 11 and 12 below are built by exactly the
        /// same steps and differ only in the factory they call.
        /// </summary>
        internal static RawMessage ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage10(IBaseElement Element, String ElementType, IBaseElement ReferencingElement)
        {
            RawMessage message = CreateValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage10();
            String elementName;
            String elementNameWithoutType;
            ElementNameHelper.GetMessageInfos(Element, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, Element, elementName);
            // ElementType is a string rather than a model element, so it skips the GetMessageInfos
            // lookup and is wrapped through the MHelper alias with LinkType.None. This makes it a
            // text parameter without an element link, placed second, between the two entities.
            message.AddParameter(MHelper.ParameterLinkItem.Create(LinkType.None, ElementType));
            // elementName still holds Element's name at this point. It is refreshed here before
            // ReferencingElement is added, so the third parameter is labelled correctly.
            ElementNameHelper.GetMessageInfos(ReferencingElement, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, ReferencingElement, elementName);
            return message;
        }

        /// <summary>
        /// Factory with fourth number 3020.
        /// </summary>
        private static RawMessage CreateValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage11()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3020, Severity.Warning, DialogFormat.Open);
        }

        /// <summary>
        /// Same three-parameter sequence as message 10 (entity, text with LinkType.None, entity),
        /// differing only in the factory called.
        /// </summary>
        internal static RawMessage ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage11(IBaseElement Element, String ElementType, IBaseElement ReferencingElement)
        {
            RawMessage message = CreateValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage11();
            String elementName;
            String elementNameWithoutType;
            ElementNameHelper.GetMessageInfos(Element, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, Element, elementName);
            message.AddParameter(MHelper.ParameterLinkItem.Create(LinkType.None, ElementType));
            ElementNameHelper.GetMessageInfos(ReferencingElement, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, ReferencingElement, elementName);
            return message;
        }

        /// <summary>
        /// Factory with fourth number 3021.
        /// </summary>
        private static RawMessage CreateValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage12()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3021, Severity.Warning, DialogFormat.Open);
        }

        /// <summary>
        /// Same three-parameter sequence as messages 10 and 11, with its own factory. Keeping
        /// ElementType in the middle matches the argument order of all three builders.
        /// </summary>
        internal static RawMessage ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage12(IBaseElement Element, String ElementType, IBaseElement ReferencingElement)
        {
            RawMessage message = CreateValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage12();
            String elementName;
            String elementNameWithoutType;
            ElementNameHelper.GetMessageInfos(Element, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, Element, elementName);
            message.AddParameter(MHelper.ParameterLinkItem.Create(LinkType.None, ElementType));
            ElementNameHelper.GetMessageInfos(ReferencingElement, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, ReferencingElement, elementName);
            return message;
        }

        /// <summary>
        /// Factory with fourth number 3025.
        /// </summary>
        private static RawMessage CreateValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage16()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3025, Severity.Warning, DialogFormat.Open);
        }

        /// <summary>
        /// Two entity parameters: Element first, then ReferencingElement. Messages 18 and 19 below
        /// follow the same steps with their own factories.
        /// </summary>
        internal static RawMessage ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage16(IBaseElement Element, IBaseElement ReferencingElement)
        {
            RawMessage message = CreateValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage16();
            String elementName;
            String elementNameWithoutType;
            ElementNameHelper.GetMessageInfos(Element, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, Element, elementName);
            ElementNameHelper.GetMessageInfos(ReferencingElement, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, ReferencingElement, elementName);
            return message;
        }

        /// <summary>
        /// Factory with fourth number 3026.
        /// </summary>
        private static RawMessage CreateValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage17()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3026, Severity.Warning, DialogFormat.Open);
        }

        /// <summary>
        /// Extends the two-entity pattern with a third entity, ReferencedElement, appended last.
        /// The result is Element, ReferencingElement and ReferencedElement in that order, each with
        /// its own looked-up name.
        /// </summary>
        internal static RawMessage ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage17(IBaseElement Element, IBaseElement ReferencingElement, IBaseElement ReferencedElement)
        {
            RawMessage message = CreateValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage17();
            String elementName;
            String elementNameWithoutType;
            ElementNameHelper.GetMessageInfos(Element, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, Element, elementName);
            ElementNameHelper.GetMessageInfos(ReferencingElement, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, ReferencingElement, elementName);
            // The last lookup overwrites elementName once more, so ReferencedElement is never
            // labelled with ReferencingElement's name.
            ElementNameHelper.GetMessageInfos(ReferencedElement, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, ReferencedElement, elementName);
            return message;
        }

        /// <summary>
        /// Factory with fourth number 3027.
        /// </summary>
        private static RawMessage CreateValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage18()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3027, Severity.Warning, DialogFormat.Open);
        }

        /// <summary>
        /// Two entity parameters, Element then ReferencingElement, built the same way as message 16
        /// but through the 3027 factory.
        /// </summary>
        internal static RawMessage ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage18(IBaseElement Element, IBaseElement ReferencingElement)
        {
            RawMessage message = CreateValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage18();
            String elementName;
            String elementNameWithoutType;
            ElementNameHelper.GetMessageInfos(Element, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, Element, elementName);
            ElementNameHelper.GetMessageInfos(ReferencingElement, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, ReferencingElement, elementName);
            return message;
        }

        /// <summary>
        /// Factory with fourth number 3028, the highest fourth number among the factories in this
        /// class.
        /// </summary>
        private static RawMessage CreateValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage19()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3028, Severity.Warning, DialogFormat.Open);
        }

        /// <summary>
        /// Same two-entity body as messages 16 and 18, differing only in the factory it calls.
        /// Element is added first and ReferencingElement second, each after its own GetMessageInfos
        /// call.
        /// </summary>
        internal static RawMessage ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage19(IBaseElement Element, IBaseElement ReferencingElement)
        {
            RawMessage message = CreateValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage19();
            String elementName;
            String elementNameWithoutType;
            ElementNameHelper.GetMessageInfos(Element, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, Element, elementName);
            ElementNameHelper.GetMessageInfos(ReferencingElement, out elementName, out elementNameWithoutType);
            message.AddParameter(LinkType.Entity, ReferencingElement, elementName);
            return message;
        }
    }
}
