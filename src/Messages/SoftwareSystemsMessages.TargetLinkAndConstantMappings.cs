/*
 * Builds the diagnostic messages that domain rules for software systems report, each as a
 * RawMessage in the "SoftwareSystems" category with fixed leading numbers 101 and 720 and its own
 * id from 3294 to 3317. Most ids have two static members: a private Create method that fixes the
 * id, the severity and the Message dialog format, and an internal wrapper that calls it and then
 * fills the message with parameters. For each model element passed in, the wrapper asks
 * ElementNameHelper for its name and adds an Entity link that carries both the element and that
 * name. Plain strings are added through DataHelper as parameters with LinkType.None. The wrappers
 * keep no state between calls, so each call returns a new message.
 */
#region using

using System;
using torneTec.SystemDesk.Core;
using DataHelper = torneTec.SystemDesk.Core.MessageHelper.ParameterLinkItem;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

#endregion

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages
{
    /// <summary>
    /// This a message factory class, which exports according to the diagnostic messages.
    /// </summary>
    internal partial class SoftwareSystemsMessages
    {
        /// <summary>
        /// Creates the bare warning with id 3294 and no parameters yet. Only the wrapper below
        /// calls it, and the wrapper adds the element parameter.
        /// </summary>
        static torneTec.SystemDesk.Core.RawMessage CreatePortAPIOptionsHaveNoEffectMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3294, torneTec.SystemDesk.Core.Severity.Warning, torneTec.SystemDesk.Core.DialogFormat.Message, null);
        }

        /// <summary>
        /// Fills the 3294 warning with a single Entity parameter for Element. The name comes from
        /// ElementNameHelper, so the text shown for the element matches the other messages in this
        /// class.
        /// </summary>
        internal static RawMessage PortAPIOptionsHaveNoEffectMessage(IBaseElement Element)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreatePortAPIOptionsHaveNoEffectMessage();
            string strName; string strAlias;
            // Both out variables are definitely assigned by this call, as C# requires for out
            // parameters. Only strName is used afterwards, and the alias is dropped.
            ElementNameHelper.GetMessageInfos(Element, out strName, out strAlias);
            // The element object is passed together with its display name, so the parameter
            // carries a link to the element and not only text.
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Element, strName);
            return result;
        }

        /// <summary>
        /// Creates the warning with id 3295. Besides 3294 and 3305, it is one of only three
        /// warnings here; every other id in this file is created with Severity.Error.
        /// </summary>
        static torneTec.SystemDesk.Core.RawMessage CreateOnlyInternalConstraintsForTexttableCompuMethodMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3295, torneTec.SystemDesk.Core.Severity.Warning, torneTec.SystemDesk.Core.DialogFormat.Message, null);
        }

        /// <summary>
        /// Adds three Entity parameters in the order Element, dataConstr, compuMethod. To change
        /// that order, change the calls below, because the parameters are added in the sequence of
        /// the calls.
        /// </summary>
        internal static RawMessage OnlyInternalConstraintsForTexttableCompuMethodMessage(IBaseElement Element, IBaseElement dataConstr, IBaseElement compuMethod)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateOnlyInternalConstraintsForTexttableCompuMethodMessage();
            string strName; string strAlias;
            // strName and strAlias are shared by all three lookups. Each GetMessageInfos call
            // overwrites them before the next AddParameter reads strName, so each parameter gets
            // the name of its own element.
            ElementNameHelper.GetMessageInfos(Element, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Element, strName);
            // Looks up the name of the data constraint, which becomes the second parameter.
            ElementNameHelper.GetMessageInfos(dataConstr, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, dataConstr, strName);
            // Looks up the name of the computation method, which becomes the third and last
            // parameter.
            ElementNameHelper.GetMessageInfos(compuMethod, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, compuMethod, strName);
            return result;
        }

        /// <summary>
        /// Creates the error with id 3296, which takes one element parameter.
        /// </summary>
        static torneTec.SystemDesk.Core.RawMessage CreateTlAcceptsConstantValueTexttableOnlyMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3296, torneTec.SystemDesk.Core.Severity.Error, torneTec.SystemDesk.Core.DialogFormat.Message, null);
        }

        /// <summary>
        /// Takes the same single-element shape as the 3294 wrapper, but its message is created as
        /// an error, not a warning.
        /// </summary>
        internal static RawMessage TlAcceptsConstantValueTexttableOnlyMessage(IBaseElement Element)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateTlAcceptsConstantValueTexttableOnlyMessage();
            string strName; string strAlias;
            ElementNameHelper.GetMessageInfos(Element, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Element, strName);
            return result;
        }

        /// <summary>
        /// Creates the error with id 3297, which has two entity parameters.
        /// </summary>
        static torneTec.SystemDesk.Core.RawMessage CreateNoMatchingErrorFoundMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3297, torneTec.SystemDesk.Core.Severity.Error, torneTec.SystemDesk.Core.DialogFormat.Message, null);
        }

        /// <summary>
        /// The application error is added first and the client-server operation second. Swapping
        /// the arguments at a call site swaps them in the message, because nothing here checks
        /// their kinds.
        /// </summary>
        internal static RawMessage NoMatchingErrorFoundMessage(IBaseElement ApplicationError, IBaseElement ClientServerOperation)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateNoMatchingErrorFoundMessage();
            string strName; string strAlias;
            ElementNameHelper.GetMessageInfos(ApplicationError, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, ApplicationError, strName);
            ElementNameHelper.GetMessageInfos(ClientServerOperation, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, ClientServerOperation, strName);
            return result;
        }

        /// <summary>
        /// Creates the error with id 3298 for a pair of arguments.
        /// </summary>
        static torneTec.SystemDesk.Core.RawMessage CreateArgumentsIncompatibleDirectionMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3298, torneTec.SystemDesk.Core.Severity.Error, torneTec.SystemDesk.Core.DialogFormat.Message, null);
        }

        /// <summary>
        /// Argument1 and Argument2 become parameters one and two. Like the other pair messages
        /// below, it only records the two elements and decides nothing about whether they are
        /// compatible.
        /// </summary>
        internal static RawMessage ArgumentsIncompatibleDirectionMessage(IBaseElement Argument1, IBaseElement Argument2)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateArgumentsIncompatibleDirectionMessage();
            string strName; string strAlias;
            ElementNameHelper.GetMessageInfos(Argument1, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Argument1, strName);
            ElementNameHelper.GetMessageInfos(Argument2, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Argument2, strName);
            return result;
        }

        /// <summary>
        /// Creates the error with id 3299, which has the same two-argument shape as 3298.
        /// </summary>
        static torneTec.SystemDesk.Core.RawMessage CreateArgumentsIncompatibleUseVoidMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3299, torneTec.SystemDesk.Core.Severity.Error, torneTec.SystemDesk.Core.DialogFormat.Message, null);
        }

        /// <summary>
        /// Fills the 3299 error with Entity parameters for the two arguments, first Argument1 and
        /// then Argument2.
        /// </summary>
        internal static RawMessage ArgumentsIncompatibleUseVoidMessage(IBaseElement Argument1, IBaseElement Argument2)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateArgumentsIncompatibleUseVoidMessage();
            string strName; string strAlias;
            ElementNameHelper.GetMessageInfos(Argument1, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Argument1, strName);
            ElementNameHelper.GetMessageInfos(Argument2, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Argument2, strName);
            return result;
        }

        /// <summary>
        /// Creates the error with id 3300 for two arguments whose data types are involved.
        /// </summary>
        static torneTec.SystemDesk.Core.RawMessage CreateArgumentsIncompatibleDataTypesMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3300, torneTec.SystemDesk.Core.Severity.Error, torneTec.SystemDesk.Core.DialogFormat.Message, null);
        }

        /// <summary>
        /// Adds Argument1 and then Argument2 as linked parameters, in the same way as the 3298 and
        /// 3299 wrappers.
        /// </summary>
        internal static RawMessage ArgumentsIncompatibleDataTypesMessage(IBaseElement Argument1, IBaseElement Argument2)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateArgumentsIncompatibleDataTypesMessage();
            string strName; string strAlias;
            ElementNameHelper.GetMessageInfos(Argument1, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Argument1, strName);
            ElementNameHelper.GetMessageInfos(Argument2, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Argument2, strName);
            return result;
        }

        /// <summary>
        /// Creates the error with id 3301, which takes one element parameter.
        /// </summary>
        static torneTec.SystemDesk.Core.RawMessage CreateOperationArgumentDirectionDefinedMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3301, torneTec.SystemDesk.Core.Severity.Error, torneTec.SystemDesk.Core.DialogFormat.Message, null);
        }

        /// <summary>
        /// Adds the single element as an Entity parameter and returns the message.
        /// </summary>
        internal static RawMessage OperationArgumentDirectionDefinedMessage(IBaseElement Element)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateOperationArgumentDirectionDefinedMessage();
            string strName; string strAlias;
            ElementNameHelper.GetMessageInfos(Element, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Element, strName);
            return result;
        }

        /// <summary>
        /// Creates the error with id 3302, whose wrapper mixes entity parameters with one text
        /// parameter.
        /// </summary>
        static torneTec.SystemDesk.Core.RawMessage CreateTextTableCompuMethodOnlyForImplementationDataTypeMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3302, torneTec.SystemDesk.Core.Severity.Error, torneTec.SystemDesk.Core.DialogFormat.Message, null);
        }

        /// <summary>
        /// Builds three parameters: Element, compuMethod, and then the string current as unlinked
        /// text. current is added as given, without a lookup through ElementNameHelper.
        /// </summary>
        internal static RawMessage TextTableCompuMethodOnlyForImplementationDataTypeMessage(IBaseElement Element, IBaseElement compuMethod, string current)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateTextTableCompuMethodOnlyForImplementationDataTypeMessage();
            string strName; string strAlias;
            ElementNameHelper.GetMessageInfos(Element, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Element, strName);
            ElementNameHelper.GetMessageInfos(compuMethod, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, compuMethod, strName);
            // DataHelper is the alias for MessageHelper.ParameterLinkItem. With LinkType.None and
            // a null third argument, it makes a parameter that has text but no element behind it.
            result.AddParameter(DataHelper.Create(torneTec.SystemDesk.Core.Enumerations.LinkType.None, current, null));
            return result;
        }

        /// <summary>
        /// Creates the error with id 3303, which has two entity parameters.
        /// </summary>
        static torneTec.SystemDesk.Core.RawMessage CreateRTEEventTypeNotSupportedByRTEGenerationMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3303, torneTec.SystemDesk.Core.Severity.Error, torneTec.SystemDesk.Core.DialogFormat.Message, null);
        }

        /// <summary>
        /// internalBehavior is added first and entity second, each with the name ElementNameHelper
        /// reports for it.
        /// </summary>
        internal static RawMessage RTEEventTypeNotSupportedByRTEGenerationMessage(IBaseElement internalBehavior, IBaseElement entity)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateRTEEventTypeNotSupportedByRTEGenerationMessage();
            string strName; string strAlias;
            ElementNameHelper.GetMessageInfos(internalBehavior, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, internalBehavior, strName);
            ElementNameHelper.GetMessageInfos(entity, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, entity, strName);
            return result;
        }

        /// <summary>
        /// Creates the error with id 3304. It is marked Obsolete with the text shown, so every
        /// reference to it is reported as a use of an obsolete member.
        /// </summary>
        [Obsolete("message state is set to obsolete")]
        static torneTec.SystemDesk.Core.RawMessage CreateDataReceiveByValueNotSupportedByRTEGenerationMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3304, torneTec.SystemDesk.Core.Severity.Error, torneTec.SystemDesk.Core.DialogFormat.Message, null);
        }
        /// <summary>
        /// This wrapper is marked Obsolete as well, so callers get the same report. Its body still
        /// builds a complete message with one Entity parameter.
        /// </summary>
        [Obsolete("message state is set to obsolete")]
        internal static RawMessage DataReceiveByValueNotSupportedByRTEGenerationMessage(IBaseElement entity)
        {
            // Calls the obsolete Create method above. Because both members carry the attribute,
            // this reference between them is consistent.
            torneTec.SystemDesk.Core.RawMessage result = CreateDataReceiveByValueNotSupportedByRTEGenerationMessage();
            string strName; string strAlias;
            ElementNameHelper.GetMessageInfos(entity, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, entity, strName);
            return result;
        }

        /// <summary>
        /// Creates the warning with id 3305, the last warning in the sequence; every later id is
        /// created as an error.
        /// </summary>
        static torneTec.SystemDesk.Core.RawMessage CreateRunnableIsNotTriggeredMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3305, torneTec.SystemDesk.Core.Severity.Warning, torneTec.SystemDesk.Core.DialogFormat.Message, null);
        }

        /// <summary>
        /// Adds the single element as a linked parameter to the 3305 warning.
        /// </summary>
        internal static RawMessage RunnableIsNotTriggeredMessage(IBaseElement Element)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateRunnableIsNotTriggeredMessage();
            string strName; string strAlias;
            ElementNameHelper.GetMessageInfos(Element, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Element, strName);
            return result;
        }

        /// <summary>
        /// Creates the error with id 3306. It begins a group of ids 3306 to 3309 whose names share
        /// a prefix and end in Root, Child1, Child2 and Child3.
        /// </summary>
        static torneTec.SystemDesk.Core.RawMessage CreateTlAcceptsMappingToSameIdtOnlyRootMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3306, torneTec.SystemDesk.Core.Severity.Error, torneTec.SystemDesk.Core.DialogFormat.Message, null);
        }

        /// <summary>
        /// Fills the Root variant with one element. The Child variants below take one, four and two
        /// elements.
        /// </summary>
        internal static RawMessage TlAcceptsMappingToSameIdtOnlyRootMessage(IBaseElement Element)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateTlAcceptsMappingToSameIdtOnlyRootMessage();
            string strName; string strAlias;
            ElementNameHelper.GetMessageInfos(Element, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Element, strName);
            return result;
        }

        /// <summary>
        /// Creates the error with id 3307 for the first Child variant.
        /// </summary>
        static torneTec.SystemDesk.Core.RawMessage CreateTlAcceptsMappingToSameIdtOnlyChild1Message()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3307, torneTec.SystemDesk.Core.Severity.Error, torneTec.SystemDesk.Core.DialogFormat.Message, null);
        }

        /// <summary>
        /// Adds one Entity parameter, built from Argument1.
        /// </summary>
        internal static RawMessage TlAcceptsMappingToSameIdtOnlyChild1Message(IBaseElement Argument1)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateTlAcceptsMappingToSameIdtOnlyChild1Message();
            string strName; string strAlias;
            ElementNameHelper.GetMessageInfos(Argument1, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Argument1, strName);
            return result;
        }

        /// <summary>
        /// Creates the error with id 3308, the only message in this file that takes four elements.
        /// </summary>
        static torneTec.SystemDesk.Core.RawMessage CreateTlAcceptsMappingToSameIdtOnlyChild2Message()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3308, torneTec.SystemDesk.Core.Severity.Error, torneTec.SystemDesk.Core.DialogFormat.Message, null);
        }

        /// <summary>
        /// Adds four linked parameters, Argument1 through Argument4, in that order. A call site
        /// with its arguments shifted still compiles, because all four are IBaseElement, but the
        /// message then shows them in the wrong positions.
        /// </summary>
        internal static RawMessage TlAcceptsMappingToSameIdtOnlyChild2Message(IBaseElement Argument1, IBaseElement Argument2, IBaseElement Argument3, IBaseElement Argument4)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateTlAcceptsMappingToSameIdtOnlyChild2Message();
            string strName; string strAlias;
            ElementNameHelper.GetMessageInfos(Argument1, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Argument1, strName);
            ElementNameHelper.GetMessageInfos(Argument2, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Argument2, strName);
            ElementNameHelper.GetMessageInfos(Argument3, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Argument3, strName);
            ElementNameHelper.GetMessageInfos(Argument4, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Argument4, strName);
            return result;
        }

        /// <summary>
        /// Creates the error with id 3309, the third Child variant.
        /// </summary>
        static torneTec.SystemDesk.Core.RawMessage CreateTlAcceptsMappingToSameIdtOnlyChild3Message()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3309, torneTec.SystemDesk.Core.Severity.Error, torneTec.SystemDesk.Core.DialogFormat.Message, null);
        }

        /// <summary>
        /// Adds Argument1 and Argument2 as Entity parameters.
        /// </summary>
        internal static RawMessage TlAcceptsMappingToSameIdtOnlyChild3Message(IBaseElement Argument1, IBaseElement Argument2)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateTlAcceptsMappingToSameIdtOnlyChild3Message();
            string strName; string strAlias;
            ElementNameHelper.GetMessageInfos(Argument1, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Argument1, strName);
            ElementNameHelper.GetMessageInfos(Argument2, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Argument2, strName);
            return result;
        }

        /// <summary>
        /// Creates the error with id 3310, which has two entity parameters.
        /// </summary>
        static torneTec.SystemDesk.Core.RawMessage CreateTlNoCompuMethodsAllowedOnCompositeDataTypeElementMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3310, torneTec.SystemDesk.Core.Severity.Error, torneTec.SystemDesk.Core.DialogFormat.Message, null);
        }

        /// <summary>
        /// The first argument becomes the first parameter and the second argument the second. Both
        /// are resolved to names through ElementNameHelper.
        /// </summary>
        internal static RawMessage TlNoCompuMethodsAllowedOnCompositeDataTypeElementMessage(IBaseElement Argument1, IBaseElement Argument2)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateTlNoCompuMethodsAllowedOnCompositeDataTypeElementMessage();
            string strName; string strAlias;
            ElementNameHelper.GetMessageInfos(Argument1, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Argument1, strName);
            ElementNameHelper.GetMessageInfos(Argument2, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Argument2, strName);
            return result;
        }

        /// <summary>
        /// Creates the error with id 3311, which takes one element.
        /// </summary>
        static torneTec.SystemDesk.Core.RawMessage CreateTlAcceptsNoReceivePointByValueMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3311, torneTec.SystemDesk.Core.Severity.Error, torneTec.SystemDesk.Core.DialogFormat.Message, null);
        }

        /// <summary>
        /// Adds Argument1 as the only linked parameter.
        /// </summary>
        internal static RawMessage TlAcceptsNoReceivePointByValueMessage(IBaseElement Argument1)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateTlAcceptsNoReceivePointByValueMessage();
            string strName; string strAlias;
            ElementNameHelper.GetMessageInfos(Argument1, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Argument1, strName);
            return result;
        }

        /// <summary>
        /// Creates the error with id 3312. It begins ids 3312 to 3316, whose names share a prefix
        /// and end in Root, Child, Root2, Child1 and Child2.
        /// </summary>
        static torneTec.SystemDesk.Core.RawMessage CreateNonUniqueConstantSpecificationMappingSetEntriesRootMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3312, torneTec.SystemDesk.Core.Severity.Error, torneTec.SystemDesk.Core.DialogFormat.Message, null);
        }

        /// <summary>
        /// Adds one Entity parameter for Argument1.
        /// </summary>
        internal static RawMessage NonUniqueConstantSpecificationMappingSetEntriesRootMessage(IBaseElement Argument1)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateNonUniqueConstantSpecificationMappingSetEntriesRootMessage();
            string strName; string strAlias;
            ElementNameHelper.GetMessageInfos(Argument1, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Argument1, strName);
            return result;
        }

        /// <summary>
        /// Creates the error with id 3313, the Child variant of the group.
        /// </summary>
        static torneTec.SystemDesk.Core.RawMessage CreateNonUniqueConstantSpecificationMappingSetEntriesChildMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3313, torneTec.SystemDesk.Core.Severity.Error, torneTec.SystemDesk.Core.DialogFormat.Message, null);
        }

        /// <summary>
        /// Has the same single-element shape as the Root wrapper above; only the message id
        /// differs.
        /// </summary>
        internal static RawMessage NonUniqueConstantSpecificationMappingSetEntriesChildMessage(IBaseElement Argument1)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateNonUniqueConstantSpecificationMappingSetEntriesChildMessage();
            string strName; string strAlias;
            ElementNameHelper.GetMessageInfos(Argument1, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Argument1, strName);
            return result;
        }

        /// <summary>
        /// Creates the error with id 3314, the only message in this group that takes a text
        /// parameter.
        /// </summary>
        static torneTec.SystemDesk.Core.RawMessage CreateNonUniqueConstantSpecificationMappingSetEntriesRoot2Message()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3314, torneTec.SystemDesk.Core.Severity.Error, torneTec.SystemDesk.Core.DialogFormat.Message, null);
        }

        /// <summary>
        /// Adds Argument1 as a linked element and then Type as plain text. This follows the same
        /// element-then-text order as the 3302 wrapper.
        /// </summary>
        internal static RawMessage NonUniqueConstantSpecificationMappingSetEntriesRoot2Message(IBaseElement Argument1, string Type)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateNonUniqueConstantSpecificationMappingSetEntriesRoot2Message();
            string strName; string strAlias;
            ElementNameHelper.GetMessageInfos(Argument1, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Argument1, strName);
            // Type is passed to DataHelper.Create unchanged, with LinkType.None, so it appears as
            // text only.
            result.AddParameter(DataHelper.Create(torneTec.SystemDesk.Core.Enumerations.LinkType.None, Type, null));
            return result;
        }

        /// <summary>
        /// Creates the error with id 3315.
        /// </summary>
        static torneTec.SystemDesk.Core.RawMessage CreateNonUniqueConstantSpecificationMappingSetChild1Message()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3315, torneTec.SystemDesk.Core.Severity.Error, torneTec.SystemDesk.Core.DialogFormat.Message, null);
        }

        /// <summary>
        /// Adds Argument1 as the single Entity parameter of the 3315 error.
        /// </summary>
        internal static RawMessage NonUniqueConstantSpecificationMappingSetChild1Message(IBaseElement Argument1)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateNonUniqueConstantSpecificationMappingSetChild1Message();
            string strName; string strAlias;
            ElementNameHelper.GetMessageInfos(Argument1, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Argument1, strName);
            return result;
        }

        /// <summary>
        /// Creates the error with id 3316.
        /// </summary>
        static torneTec.SystemDesk.Core.RawMessage CreateNonUniqueConstantSpecificationMappingSetChild2Message()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3316, torneTec.SystemDesk.Core.Severity.Error, torneTec.SystemDesk.Core.DialogFormat.Message, null);
        }

        /// <summary>
        /// Adds Argument1 as the single Entity parameter of the 3316 error.
        /// </summary>
        internal static RawMessage NonUniqueConstantSpecificationMappingSetChild2Message(IBaseElement Argument1)
        {
            torneTec.SystemDesk.Core.RawMessage result = CreateNonUniqueConstantSpecificationMappingSetChild2Message();
            string strName; string strAlias;
            ElementNameHelper.GetMessageInfos(Argument1, out strName, out strAlias);
            result.AddParameter(torneTec.SystemDesk.Core.Enumerations.LinkType.Entity, Argument1, strName);
            return result;
        }

        /// <summary>
        /// Creates the error with id 3317 in the same category, with the same leading numbers and
        /// the Message format. Like the other Create methods, it returns the message without
        /// parameters.
        /// </summary>
        static torneTec.SystemDesk.Core.RawMessage CreateEbTresosTargetLinkMatrixIncompatibilityMessage()
        {
            return torneTec.SystemDesk.Core.RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3317, torneTec.SystemDesk.Core.Severity.Error, torneTec.SystemDesk.Core.DialogFormat.Message, null);
        }

    }
}
