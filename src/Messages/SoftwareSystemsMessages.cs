using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using System.Collections.Generic;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages
{
    /// <summary>
    /// The message catalog of SoftwareSystems services and validation rules.
    /// </summary>
    /// <remarks>
    /// CreateXXX methods can be used to create the desired RawMessage and get access to the full message builder API.
    /// XXX methods can be used to create the desired RawMessage and add the given parameters without using the message builder API.
    /// </remarks>
    internal partial class SoftwareSystemsMessages
    {
        /// <summary>
        /// Create a message instance.
        /// </summary>
        /// <param name="portOrIb">Port or InterRunnableVariable</param>
        /// <param name="dataPrototype">Data prototype</param>
        /// <param name="initValue">Initial value</param>
        /// <param name="idt">Implementation data type</param>
        /// <returns>message instance</returns>
        internal static RawMessage InternalInitValueMustFitIdt(
            IBaseElement portOrIb, IBaseElement dataPrototype, IBaseElement initValue, IBaseElement idt)
        {
            // Each call builds a fresh message instance, and the parameters below are added to
            // that instance only.
            RawMessage message =
                CreateInternalInitValueMustFitIdt();
            // The name returned by GetMessageInfos is never used. Only the id is passed as the
            // parameter text for each linked element.
            string id, name;
            ElementNameHelper.GetMessageInfos(portOrIb, out id, out name);
            // Parameters are added in argument order: port or variable, data prototype, init
            // value, implementation data type. Reordering these calls changes the order in which
            // the message receives them.
            message.AddParameter(
                LinkType.Entity,
                portOrIb,
                id);
            ElementNameHelper.GetMessageInfos(dataPrototype, out id, out name);
            message.AddParameter(
                LinkType.Entity,
                dataPrototype,
                id);
            ElementNameHelper.GetMessageInfos(initValue, out id, out name);
            message.AddParameter(
                LinkType.Entity,
                initValue,
                id);
            ElementNameHelper.GetMessageInfos(idt, out id, out name);
            message.AddParameter(
                LinkType.Entity,
                idt,
                id);
            return message;
        }

        private static RawMessage CreateInternalInitValueIsEmpty()
        {
            // The only differences from the factory below are the fourth number and the severity.
            // Here the severity is error, so this message is reported as an error, not a warning.
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3654,
                Severity.error,
                DialogFormat.IMessageBox);
        }

        /// <summary>
        /// Create a message instance.
        /// </summary>
        /// <param name="constant">Constant</param>
        /// <returns>message instance</returns>
        internal static RawMessage InternalInitValueIsEmpty(IBaseElement constant)
        {
            RawMessage message =
                CreateInternalInitValueIsEmpty();
            // There is exactly one parameter, the constant, linked by its id. The name output is
            // discarded.
            string id, name;
            ElementNameHelper.GetMessageInfos(constant, out id, out name);
            message.AddParameter(
                LinkType.Entity,
                constant,
                id);
            return message;
        }

        private static RawMessage CreateConstantMappingRefInParameterSwComponentMessage()
        {
            // The severity is warning, unlike the init-value messages, so this finding is not
            // reported as an error.
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3655,
                Severity.warning,
                DialogFormat.IMessageBox);
        }

        /// <summary>
        /// Create a message instance.
        /// </summary>
        /// <param name="entity">Parameter definition</param>
        /// <param name="dataElement">Constant</param>
        /// <param name="component">SwComponent</param>
        /// <returns>message instance</returns>
        internal static RawMessage ConstantMappingRefInParameterSwComponentMessage(
            IBaseElement entity,
            IBaseElement dataElement,
            IBaseElement component)
        {
            // Three parameters are added in argument order: entity, data element, component. Each
            // one is linked by its id only.
            RawMessage message =
                CreateConstantMappingRefInParameterSwComponentMessage();
            string id, name;
            ElementNameHelper.GetMessageInfos(entity, out id, out name);
            message.AddParameter(LinkType.Entity, entity, id);
            ElementNameHelper.GetMessageInfos(dataElement, out id, out name);
            message.AddParameter(LinkType.Entity, dataElement, id);
            ElementNameHelper.GetMessageInfos(component, out id, out name);
            message.AddParameter(
                LinkType.Entity,
                component,
                id);
            return message;
        }
    }

    /// <summary>
    /// Helper class for adding IEnumerable<RawMessage> to the parent message.
    /// </summary>
    internal static class RawMessageExtension
    {
        /// <summary>
        /// Add a collection of messages as childs to the given parent message instance.
        /// </summary>
        /// <param name="parentMessage">Message instance where we adds the collection of messages into.</param>
        /// <param name="childMessages">Collection of messages</param>
        internal static void AddChilds(this RawMessage parentMessage, IEnumerable<RawMessage> childMessages)
        {
            // Children are added in enumeration order, and the sequence is enumerated once. An
            // empty sequence leaves the parent unchanged. A null sequence throws a
            // NullReferenceException at the foreach.
            foreach (RawMessage msg in childMessages)
            {
                parentMessage.AddChild(msg);
            }
        }
    }
}
