using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using System.Collections.Generic;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages
{
    // Methods for creating messages are already defined in SoftwareSystems.Messages.SoftwareSystemsMessages
    partial class SoftwareSystemsMessages
    {
        /// <summary>
        /// Creates a message that indicates that either two SwDataDefProps must be assigned to a ModeTransition or to an ModeDependency or an completed SwDataDefProps has to be assigned
        /// </summary>
        /// <param name="entity">Element for which the message should be created</param>
        /// <param name="messageText">Text that is added to the message</param>
        /// <param name="swDataDefProps">Optional SwDataDefProps element; if <c>null</c> the text SwDataDefPropsConditional is added instead</param>
        /// <returns><see cref="RawMessage"/> with the correct message setting</returns>
        public static RawMessage ValidationRuleSwDataDefPropsMultiplicityMessageMod(IBaseElement entity, string messageText, IBaseElement swDataDefProps)
        {
            // This uses the same message as ValidationRuleSwDataDefPropsMultiplicityMessage, but
            // adds the entities without resolving a display name through ElementNameHelper.
            RawMessage msg = CreateValidationRuleSwDataDefPropsMultiplicityMessage();
            msg.AddParameter(LinkType.Entity, entity);
            msg.AddParameter(messageText);

            // The third parameter is always filled, with either the element or the fixed text, so
            // the message keeps three parameters even when swDataDefProps is null.
            if (swDataDefProps != null)
            {
                msg.AddParameter(LinkType.Entity, swDataDefProps);
            }
            else
            {
                msg.AddParameter("SwDataDefPropsConditional");
            }

            return msg;
        }

        /// <summary>
        /// Indicates that a transmitting/queued send feature of a trigger does not match the sending/queued sending behavior of a runnable, although there is a transmitting/queued send interface on the provide port.
        /// </summary>
        /// <param name="elementList">Connectors that are involved in delegation object mapping of CompatibilityOfTriggerInterfaceMapping.</param>
        /// <returns>Raw message for delegation object mapping relation.</returns>
        internal static RawMessage CompatibilityOfTriggerInterfaceMappingChildMessage2(List<ISwConnector> elementList)
        {
            // Passing no argument selects the parameterless overload of this name, so this is not
            // a recursive call. Parameters are then appended to the message it returns.
            RawMessage msg = CompatibilityOfTriggerInterfaceMappingChildMessage2();
            // Connectors are added in list order. An empty list leaves the message without entity
            // parameters, and a null list throws.
            elementList.ForEach(x => msg.AddParameter(LinkType.Entity, x));
            return msg;
        }

        /// <summary>
        /// Indicates that a transmitting/queued send feature of a trigger does not match the receiving/queued receiving behavior of a runnable, although there is a transmitting/queued send interface on the require port.
        /// </summary>
        /// <param name="elementList">Connectors that are involved in delegation object mapping of CompatibilityOfTriggerInterfaceMapping.</param>
        /// <returns>Raw message for delegation object mapping relation.</returns>
        internal static RawMessage CompatibilityOfTriggerInterfaceMappingChildMessage3(List<ISwConnector> elementList)
        {
            RawMessage msg = CompatibilityOfTriggerInterfaceMappingChildMessage3();
            elementList.ForEach(x => msg.AddParameter(LinkType.Entity, x));
            return msg;
        }
    }
}
