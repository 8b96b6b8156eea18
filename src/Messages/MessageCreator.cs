using System;
using System.Linq;

using torneTec.Runtime.Utility.GlobalizedMessages;
using torneTec.Runtime.Utility;
using torneTec.SystemDesk.Core;

using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Constraints;
using torneTec.SystemDesk.ValidationRulesBase.Messages;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages
{
    #region Messages for ValidationRuleDataWriteAccessImplicitInSameInternalBehavior

    /// <summary>
    /// Message when SingleWriteRunnableAndWorkspaceDataElement is not a frozen ImplicitRead sub element of IDR
    /// </summary>
    [GlobalizedMessage(MessageCode = 1014, MessageString = Core.Properties.ValidationRuleResultReceiverPortImplicitReadOnlyMessage1, MessageDetail = Core.Properties.ValidationRuleResultReceiverPortImplicitReadOnlyMessageDetail1)]
    internal class ValidationRuleDataWriteAccessImplicitInSameInternalBehaviorMessage1 : DefaultErrorMessage
    {
        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="ValidationRuleDataWriteAccessImplicitInSameInternalBehaviorMessage1"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">Entity to report</param>
        /// <param name="runnable">Runnable that writes a port that is implicitly frozen for this runnable</param>
        internal ValidationRuleDataWriteAccessImplicitInSameInternalBehaviorMessage1(
            string ruleName, 
            IBaseElement entity,
            IBaseElement runnable)
            : base(Constants.ValidationRuleDataWriteAccessImplicitInSameInternalBehavior1, ruleName, entity)
        {
            // The reported entity goes to the base constructor. The Runnable that writes the
            // implicitly frozen data is added as the only extra parameter.
            this.AddLinkParameter(runnable);
        }
    }

    /// <summary>
    /// Message when SingleWriteRunnableAndWorkspaceDataElement is not a frozen ImplicitRead sub element of IDR
    /// </summary>
    [GlobalizedMessage(MessageCode = 1015, MessageString = Core.Properties.ValidationRuleResultReceiverPortImplicitReadOnlyMessage2, MessageDetail = Core.Properties.ValidationRuleResultReceiverPortImplicitReadOnlyMessageDetail2)]
    internal class ValidationRuleDataWriteAccessImplicitInSameInternalBehaviorMessage2 : DefaultErrorMessage
    {
        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="ValidationRuleDataWriteAccessImplicitInSameInternalBehaviorMessage2"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">Entity to report</param>
        /// <param name="eventIb">The InternalBehavior that supports this behavior to the ApplicationSwComponentType</param>
        /// <param name="runnableIb">The InternalBehavior that supports the Runnable to the InternalBehavior</param>
        internal ValidationRuleDataWriteAccessImplicitInSameInternalBehaviorMessage2(
            string ruleName,
            IBaseElement entity,
            IBaseElement eventIb,
            IBaseElement runnableIb)
            : base(Constants.ValidationRuleDataWriteAccessImplicitInSameInternalBehavior2, ruleName, entity)
        {
            // The event's InternalBehavior is added first, then the Runnable's InternalBehavior.
            // Swapping these calls swaps which behavior appears in which place of the message.
            this.AddLinkParameter(eventIb);
            // Both InternalBehaviors are added as links, so the message carries the two elements
            // themselves and not only their names.
            this.AddLinkParameter(runnableIb);
        }
    }
    #endregion


    #region Messages for ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSWC
    /// <summary>
    /// Message when referenced Port is not on the correct SW Component
    /// </summary>
    [GlobalizedMessage(MessageCode = 1016, MessageString = Core.Properties.ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessage1, MessageDetail = Core.Properties.ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessageDetail1)]
    internal class ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage1 : DefaultErrorMessage
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage1"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">Entity to report</param>
        /// <param name="referencedType">Type of entity which is the object of the restricted reference (Port)</param>
        /// <param name="referencedElement">The Port which is used anyway</param>
        /// <param name="correctOwner">The SW Component on which the Port should be (owner)</param>
        /// <param name="owner">The SW Component on which the Port actually is (owner)</param>
        /// <param name="referencingType">Type of entity which uses the reference (Runnable)</param>
        /// <param name="referencingElement">The InternalBehavior which is the context of the Runnable</param>
        internal ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage1(
            string ruleName,
            IBaseElement entity,
            string referencedType,
            IBaseElement referencedElement,
            IBaseElement correctOwner,
            IBaseElement owner,
            string referencingType,
            IBaseElement referencingElement)
            : base(Constants.ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwc1, ruleName, entity)
        {
            // These calls mix plain string parameters and link parameters. Their order is:
            // referenced type, referenced Port, expected owner, actual owner, referencing type,
            // referencing context. If the message text uses parameters by position, a change here
            // must be made there as well.
            this.AddParameter(referencedType);
            // The referenced Port is linked right after its type text, so the type and the element
            // stay next to each other.
            this.AddLinkParameter(referencedElement);
            // The expected owner is added before the actual owner, so the two components sit side
            // by side in the parameters.
            this.AddLinkParameter(correctOwner);
            // The actual owner follows the expected owner.
            this.AddLinkParameter(owner);
            // The referencing type is a plain string, like the referenced type above, not an
            // element link.
            this.AddParameter(referencingType);
            // The InternalBehavior giving the Runnable's context is the last parameter.
            this.AddLinkParameter(referencingElement);
        }
    }

    /// <summary>
    /// Message when ByArgument Port access is not defined bidirectional
    /// </summary>
    [GlobalizedMessage(MessageCode = 1017, MessageString = Core.Properties.ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessage2, MessageDetail = Core.Properties.ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessageDetail2)]
    internal class ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage2 : DefaultErrorMessage
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage2"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">Entity to report</param>
        /// <param name="referencedType">Type of entity which is the restricted reference (ByArgument ClientServerOperation)</param>
        /// <param name="referencingElement">BswSchedulable that invokes the single ByArgument ClientServerOperation</param>
        internal ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage2(
            string ruleName,
            IBaseElement entity,
            string referencedType,
            IBaseElement referencingElement)
            : base(Constants.ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwc2, ruleName, entity)
        {
            // The referenced type goes in first as text. The BswSchedulable that invokes the
            // operation is linked after it.
            this.AddParameter(referencedType);
            // The BswSchedulable is added as a link, so the message refers to the element and not
            // only its name.
            this.AddLinkParameter(referencingElement);
        }
    }

    /// <summary>
    /// Message when ByArgument Port access is not defined bidirectional
    /// </summary>
    [GlobalizedMessage(MessageCode = 1018, MessageString = Core.Properties.ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessage3, MessageDetail = Core.Properties.ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessageDetail3)]
    internal class ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage3 : DefaultErrorMessage
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage3"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">Entity to report</param>
        /// <param name="referencedType">Type of entity which is the restricted reference (ByArgument ClientServerOperation)</param>
        /// <param name="referencingElement">Runnable that invokes the single ByArgument ClientServerOperation</param>
        internal ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage3(
            string ruleName,
            IBaseElement entity,
            string referencedType,
            IBaseElement referencingElement)
            : base(Constants.ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwc3, ruleName, entity)
        {
            // This has the same parameter layout as the BswSchedulable variant above, but the
            // linked element here is a Runnable.
            this.AddParameter(referencedType);
            // The Runnable that invokes the operation is the only element link.
            this.AddLinkParameter(referencingElement);
        }
    }

    /// <summary>
    /// Message when KeepInstanceRef Port access times are not the same for all sides
    /// </summary>
    [GlobalizedMessage(MessageCode = 1019, MessageString = Core.Properties.ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessage4, MessageDetail = Core.Properties.ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessageDetail4)]
    internal class ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage4 : DefaultErrorMessage
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage4"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">Entity to report</param>
        /// <param name="referencedType">Type of entity which has the restricted reference (KeepInstanceRef Port)</param>
        /// <param name="referencingElement">BswSchedulable that is affected</param>
        internal ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage4(
            string ruleName,
            IBaseElement entity,
            string referencedType,
            IBaseElement referencingElement)
            : base(Constants.ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwc4, ruleName, entity)
        {
            // The referenced type is plain text describing the kind of Port. The affected
            // BswSchedulable follows as a link.
            this.AddParameter(referencedType);
            // The affected BswSchedulable is the second and last parameter.
            this.AddLinkParameter(referencingElement);
        }
    }

    /// <summary>
    /// Message when KeepInstanceRef Port access Runnables are not from the same InternalBehavior
    /// </summary>
    [GlobalizedMessage(MessageCode = 1020, MessageString = Core.Properties.ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessage5, MessageDetail = Core.Properties.ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessageDetail5)]
    internal class ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage5 : DefaultErrorMessage
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage5"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">Entity to report</param>
        /// <param name="referencedType">Type of entity which has the restricted reference (KeepInstanceRef Port)</param>
        /// <param name="referencingElement">The InternalBehavior where the Runnables of the KeepInstanceRef Port are located</param>
        /// <param name="nextDp">The Runnable of the VariableDataPrototypeInSystemInstanceRef</param>
        /// <param name="currentDp">The Runnable of the VariableDataPrototype</param>
        internal ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage5(
            string ruleName,
            IBaseElement entity,
            string referencedType,
            IBaseElement referencingElement,
            IBaseElement nextDp,
            IBaseElement currentDp)
            : base(Constants.ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwc5, ruleName, entity)
        {
            // The referenced type is added first as text. The three element links follow in a
            // fixed order.
            this.AddParameter(referencedType);
            // The InternalBehavior that holds the Runnables comes before the two Runnables it is
            // compared with.
            this.AddLinkParameter(referencingElement);
            // The Runnable found through the instance reference is added before the Runnable of
            // the data prototype. Keep this order if the message text uses parameters by position.
            this.AddLinkParameter(nextDp);
            // The Runnable of the current data prototype is the last parameter.
            this.AddLinkParameter(currentDp);
        }
    }

    /// <summary>
    /// Message when ByValue Port access Runnables are not from the same InternalBehavior
    /// </summary>
    [GlobalizedMessage(MessageCode = 1021, MessageString = Core.Properties.ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessage6, MessageDetail = Core.Properties.ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessageDetail6)]
    internal class ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage6 : DefaultErrorMessage
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage6"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">Entity to report</param>
        /// <param name="referencedType">Type of entity which has the restricted reference (ByValue Port)</param>
        /// <param name="referencingElement">The BswSchedulables where the Runnables of the ByValue Port are located</param>
        internal ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage6(
            string ruleName,
            IBaseElement entity,
            string referencedType,
            IBaseElement referencingElement)
            : base(Constants.ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwc6, ruleName, entity)
        {
            // The referenced type describes the kind of Port as plain text. The element where the
            // Runnables are located follows as a link.
            this.AddParameter(referencedType);
            // The element where the Runnables are located is the last parameter.
            this.AddLinkParameter(referencingElement);
        }
    }

    /// <summary>
    /// Message when Runnable has not distinct CS ports
    /// </summary>
    [GlobalizedMessage(MessageCode = 1022, MessageString = Core.Properties.ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessage7, MessageDetail = Core.Properties.ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessageDetail7)]
    internal class ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage7 : DefaultErrorMessage
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage7"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">Entity to report</param>
        /// <param name="referencedType">Type of entity which has the restricted reference (ClientServerOperation)</param>
        /// <param name="referencingElement">Runnable for which distinctness is required</param>
        internal ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage7(
            string ruleName,
            IBaseElement entity,
            string referencedType,
            IBaseElement referencingElement)
            : base(Constants.ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwc7, ruleName, entity)
        {
            // The referenced type names the operation kind as text. The Runnable that requires
            // distinct ports follows.
            this.AddParameter(referencedType);
            // The Runnable is linked so the message points at the element that needs distinct
            // ports.
            this.AddLinkParameter(referencingElement);
        }
    }

    /// <summary>
    /// Message when BswSchedulable has not distinct CS ports
    /// </summary>
    [GlobalizedMessage(MessageCode = 1023, MessageString = Core.Properties.ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessage8, MessageDetail = Core.Properties.ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessageDetail8)]
    internal class ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage8 : DefaultErrorMessage
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage8"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">Entity to report</param>
        /// <param name="referencedType">Type of entity which has the restricted reference (ClientServerOperation)</param>
        /// <param name="referencingElement">BswSchedulable for which distinctness is required</param>
        internal ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage8(
            string ruleName,
            IBaseElement entity,
            string referencedType,
            IBaseElement referencingElement)
            : base(Constants.ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwc8, ruleName, entity)
        {
            // This has the same layout as the Runnable variant above, but the linked element is a
            // BswSchedulable.
            this.AddParameter(referencedType);
            // The BswSchedulable is the last and only linked parameter.
            this.AddLinkParameter(referencingElement);
        }
    }

    /// <summary>
    /// Message when on ab PortInterface with attribute is not the same attribute on all elements
    /// </summary>
    [GlobalizedMessage(MessageCode = 1024, MessageString = Core.Properties.ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessage9, MessageDetail = Core.Properties.ValidationRuleResultRunnablesAndInterfaceElementsInSameAtomicSWCMessageDetail9)]
    internal class ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage9 : DefaultErrorMessage
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage9"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">Entity to report</param>
        /// <param name="elementType">Type of entity which has the restricted reference (PortInterface)</param>
        /// <param name="referencingElement">PortInterface which is affected</param>
        /// <param name="referencedElementType">Type of entity which is expected to have the restricted reference (PortPrototype, DataElement or ClientServerOperation)</param>
        /// <param name="attributeName1">Attribute name 1</param>
        /// <param name="attributeName2">Attribute name 2</param>
        internal ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage9(
            string ruleName,
            IBaseElement entity,
            string elementType,
            IBaseElement referencingElement,
            string referencedElementType,
            string attributeName1,
            string attributeName2)
            : base(Constants.ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwc9, ruleName, entity)
        {
            // This message mixes text and element parameters. The order is: element type, affected
            // PortInterface, expected element type, first attribute name, second attribute name.
            this.AddParameter(elementType);
            // The affected PortInterface is the only link parameter in this message. The other
            // values are passed in as preformatted strings.
            this.AddLinkParameter(referencingElement);
            // The expected element type is plain text. It sits between the PortInterface link and
            // the two attribute names.
            this.AddParameter(referencedElementType);
            // The two attribute names are added in the order the caller passes them. The message
            // keeps that order rather than sorting them.
            this.AddParameter(attributeName1);
            // The second attribute name is always the last parameter of this message.
            this.AddParameter(attributeName2);
        }
    }
    #endregion

    #region Messages for ValidationRuleFormulaExpressionNotRecognized
    /// <summary>
    /// Message when the compumethod formula expression is not recognized
    /// </summary>
    [GlobalizedMessage(MessageCode = 1025, MessageString = Core.Properties.ValidationRuleResultFormulaExpressionNotRecognizedMessage, MessageDetail = Core.Properties.ValidationRuleResultFormulaExpressionNotRecognizedMessageDetail)]
    internal class ValidationRuleFormulaExpressionNotRecognizedMessage : DefaultErrorMessage
    {
        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="ValidationRuleFormulaExpressionNotRecognizedMessage"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">The Entity to report (CompuMethod)</param>
        public ValidationRuleFormulaExpressionNotRecognizedMessage(
            string ruleName,
            IBaseElement entity)
            : base(Constants.ValidationRuleFormulaExpressionNotRecognized, ruleName, entity)
        {
        }
    }
    #endregion

    #region Messages for ValidationRuleCompuMethodComputationNotSupported
    /// <summary>
    /// Message when a CompuMethod uses a computation that cannot be validated.
    /// </summary>
    [GlobalizedMessage(MessageCode = Constants.ValidationRuleCompuMethodComputationNotSupported, MessageString = Core.Properties.ValidationRuleResultCompuMethodComputationNotSupportedMessage, MessageDetail = Core.Properties.ValidationRuleResultCompuMethodComputationNotSupportedMessageDetail)]
    internal class ValidationRuleCompuMethodComputationNotSupportedMessage : DefaultErrorMessage
    {

        /// <summary>
        /// Initializes a new instance of <see cref="ValidationRuleCompuMethodComputationNotSupportedMessage"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">Entity to report</param>
        public ValidationRuleCompuMethodComputationNotSupportedMessage(
            string ruleName,
            IBaseElement entity)
            : base(Constants.ValidationRuleCompuMethodComputationNotSupported, ruleName, entity)
        {
            // This runs after the base constructor and overrides whatever severity it set, so this
            // finding is reported as a warning. Remove the line and the message keeps the base
            // class severity.
            this.Severity = Severity.Warning;
        }
    }
    #endregion


    #region Messages for ValidationRuleSwDataDefPropsMultiplicity
    /// <summary>
    /// Message when the number of ISwDataDefProps instances exceeds 1.
    /// </summary>
    [GlobalizedMessage(MessageCode = Constants.ValidationRuleSwDataDefPropsMultiplicity, MessageString = Core.Properties.ValidationRuleResultSwDataPropsMultiplicityMessageDetail, MessageDetail = Core.Properties.ValidationRuleResultSwDataPropsMultiplicityMessageDetail)]
    internal class ValidationRuleSwDataDefPropsMultiplicityMessage : DefaultErrorMessage
    {

        /// <summary>
        /// Initializes a new instance of <see cref="ValidationRuleSwDataDefPropsMultiplicityMessage"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">Entity to report</param>
        public ValidationRuleSwDataDefPropsMultiplicityMessage(
            string ruleName,
            IBaseElement entity,
            string messageText,
            IBaseElement swDataDefProps)
            : base(Constants.ValidationRuleSwDataDefPropsMultiplicity, ruleName, entity)
        {
            // The caller supplies the text already built. It is added as plain text before the
            // link to the SwDataDefProps element, and this constructor does not format it further.
            this.AddParameter(messageText);
            // The SwDataDefProps element is linked after the text, so the message refers to the
            // element itself.
            this.AddLinkParameter(swDataDefProps);
        }
    }
    #endregion

    #region Messages for ValidationRuleDataTypeLimitsNotProperlyDefined

    /// <summary>
    /// Message when DataTypeLimits are not properly defined according to requirement AR1296.
    /// </summary>
    [GlobalizedMessage(MessageCode = Constants.ValidationRuleDataTypeLimitsNotProperlyDefined, MessageString = Core.Properties.ValidationRuleResultDataTypeLimitsNotProperlyDefined, MessageDetail = Core.Properties.ValidationRuleResultDataTypeLimitsNotProperlyDefinedDetail)]
    internal class ValidationRuleDataTypeLimitsNotProperlyDefinedMessage : DefaultTwoEntitiesErrorMessage
    {

        /// <summary>
        /// Initializes a new instance of <see cref="ValidationRuleDataTypeLimitsNotProperlyDefinedMessage"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">The Entity to report (applicaiton DT or implementation DT)</param>
        /// <param name="dataConstrs">Second Entity to report whose limits are not defined properly.</param>
        internal ValidationRuleDataTypeLimitsNotProperlyDefinedMessage(
            string ruleName,
            IBaseElement entity,
            IBaseElement dataConstrs)
            : base(Constants.ValidationRuleDataTypeLimitsNotProperlyDefined, ruleName, entity, dataConstrs)
        {
        }
    }
    #endregion

    #region Messages for ValidationRuleArrayDataTypeCircularDefined

    /// <summary>
    /// Message when Circular reference of Array Data Type Found
    /// </summary>
    [GlobalizedMessage(MessageCode = Constants.ValidationRuleArrayDataTypeCircularDefined, MessageString = Core.Properties.ValidationRuleResultArrayDataTypeCircularDefined, MessageDetail = Core.Properties.ValidationRuleResultArrayDataTypeCircularDefinedDetail)]
    internal class ValidationRuleArrayDataTypeCircularDefinedMessage : DefaultTwoEntitiesErrorMessage
    {

        /// <summary>
        /// Initializes a new instance of <see cref="ValidationRuleArrayDataTypeCircularDefinedMessage"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">The Entity to report (ImplementationDataTypeElement)</param>
        /// <param name="element">Second Entity to report where circular reference is found.</param>
        internal ValidationRuleArrayDataTypeCircularDefinedMessage(
            string ruleName,
            IBaseElement entity,
            IBaseElement element)
            : base(Constants.ValidationRuleArrayDataTypeCircularDefined, ruleName, entity, element)
        {
        }
    }
    #endregion

    #region Messages for ValidationRuleConstantSpecificationCircularDefined

    /// <summary>
    /// Message when Circular reference of Constant Specification Data Type Found
    /// </summary>
    [GlobalizedMessage(MessageCode = Constants.ValidationRuleConstantSpecificationCircularDefined, MessageString = Core.Properties.ValidationRuleResultConstantSpecificationCircularDefined, MessageDetail = Core.Properties.ValidationRuleResultConstantSpecificationCircularDefinedDetail)]
    internal class ValidationRuleConstantSpecificationCircularDefinedMessage : DefaultTwoEntitiesErrorMessage
    {

        /// <summary>
        /// Initializes a new instance of <see cref="ValidationRuleConstantSpecificationCircularDefinedMessage"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">The Entity to report (ImplementationDataTypeElement)</param>
        /// <param name="constRef">Second Entity to report where circular reference is found.</param>
        internal ValidationRuleConstantSpecificationCircularDefinedMessage(
            string ruleName,
            IBaseElement entity,
            IBaseElement constRef)
            : base(Constants.ValidationRuleConstantSpecificationCircularDefined, ruleName, entity, constRef)
        {
        }
    }
    #endregion

    #region Messages for ValidationRuleRecordDataTypeCircularDefined

    /// <summary>
    /// Message when Circular reference of Record Data Type Found
    /// </summary>
    [GlobalizedMessage(MessageCode = Constants.ValidationRuleRecordDataTypeCircularDefined, MessageString = Core.Properties.ValidationRuleResultRecordDataTypeCircularDefined, MessageDetail = Core.Properties.ValidationRuleResultRecordDataTypeCircularDefinedDetail)]
    internal class ValidationRuleRecordDataTypeCircularDefinedMessage : DefaultTwoEntitiesErrorMessage
    {

        /// <summary>
        /// Initializes a new instance of <see cref="ValidationRuleRecordDataTypeCircularDefinedMessage"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">The Entity to report (ImplementationDataTypeElement)</param>
        /// <param name="element">Second Entity to report where circular reference is found.</param>
        internal ValidationRuleRecordDataTypeCircularDefinedMessage(
            string ruleName,
            IBaseElement entity,
            IBaseElement element)
            : base(Constants.ValidationRuleRecordDataTypeCircularDefined, ruleName, entity, element)
        {
        }
    }
    #endregion

    #region Messages for ValidationRuleImplementationDataTypeCircularDefined

    /// <summary>
    /// Message when Circular reference of Implementation Data Type Found
    /// </summary>
    [GlobalizedMessage(MessageCode = Constants.ValidationRuleImplementationDataTypeCircularDefined, MessageString = Core.Properties.ValidationRuleResultImplementationDataTypeCircularDefined, MessageDetail = Core.Properties.ValidationRuleResultImplementationDataTypeCircularDefinedDetail)]
    internal class ValidationRuleImplementationDataTypeCircularDefinedMessage : DefaultErrorMessage
    {

        /// <summary>
        /// Initializes a new instance of <see cref="ValidationRuleImplementationDataTypeCircularDefinedMessage"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">The Entity to report (ImplementationDataTypeElement)</param>
        internal ValidationRuleImplementationDataTypeCircularDefinedMessage(
            string ruleName,
            IBaseElement entity)
            : base(Constants.ValidationRuleImplementationDataTypeCircularDefined, ruleName, entity)
        {
        }
    }

    /// <summary>
    /// Message when Circular reference of Array Data Type Found
    /// </summary>
    [GlobalizedMessage(MessageCode = Constants.ValidationRuleImplementationDataTypeCircularDefinedElement, MessageString = Core.Properties.ValidationRuleResultImplementationDataTypeCircularDefined, MessageDetail = Core.Properties.ValidationRuleResultImplementationDataTypeCircularDefinedElementDetail)]
    internal class ValidationRuleImplementationDataTypeCircularDefinedElementMessage : DefaultTwoEntitiesErrorMessage
    {

        /// <summary>
        /// Initializes a new instance of <see cref="ValidationRuleImplementationDataTypeCircularDefinedElementMessage"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">The Entity to report (ImplementationDataTypeElement)</param>
        /// <param name="element">Second Entity to report where circular reference is found.</param>
        internal ValidationRuleImplementationDataTypeCircularDefinedElementMessage(
            string ruleName,
            IBaseElement entity,
            IBaseElement element)
            : base(Constants.ValidationRuleImplementationDataTypeCircularDefinedElement, ruleName, entity, element)
        {
        }
    }
    #endregion

    #region Messages for ValidationRuleParamSwcOnlyProvidedParamInterfaces

    /// <summary>
    /// Message when ParameterPortPrototype references a ParameterInterface via required Port
    /// </summary>
    [GlobalizedMessage(MessageCode = Constants.ValidationRuleParamSwcOnlyProvidedParamInterfaces, MessageString = Core.Properties.ValidationRuleResultParamSwcOnlyProvidedParamInterfacesMessage, MessageDetail = Core.Properties.ValidationRuleResultParamSwcOnlyProvidedParamInterfacesMessageDetail)]
    internal class ValidationRuleParamSwcOnlyProvidedParamInterfacesMessage : DefaultTwoEntitiesErrorMessage
    {

        /// <summary>
        /// Initializes a new instance of <see cref="ValidationRuleParamSwcOnlyProvidedParamInterfacesMessage"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">The Entity to report (Parameter Port)</param>
        /// <param name="secondEntity">Second Entity to report (PortInterface)</param>
        internal ValidationRuleParamSwcOnlyProvidedParamInterfacesMessage(
            string ruleName,
            IBaseElement entity,
            IBaseElement secondEntity)
            : base(Constants.ValidationRuleParamSwcOnlyProvidedParamInterfaces, ruleName, entity, secondEntity)
        {
        }
    }
    #endregion

    #region Messages for ValidationRuleSenderReceiverInterfaceWithoutDataElements

    /// <summary>
    /// Message when SenderReceiverInterface has no Data Element
    /// </summary>
    [GlobalizedMessage(MessageCode = Constants.ValidationRuleSenderReceiverInterfaceWithoutDataElements, MessageString = Core.Properties.ValidationRuleResultSenderReceiverInterfaceWithoutDataElementsMessage, MessageDetail = Core.Properties.ValidationRuleResultSenderReceiverInterfaceWithoutDataElementsMessageDetail)]
    internal class ValidationRuleSenderReceiverInterfaceWithoutDataElementsMessage : DefaultErrorMessage
    {

        /// <summary>
        /// Initializes a new instance of <see cref="ValidationRuleSenderReceiverInterfaceWithoutDataElementsMessage"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">The invalid SenderReceiverInterface</param>
        internal ValidationRuleSenderReceiverInterfaceWithoutDataElementsMessage(
            string ruleName,
            IBaseElement entity)
            : base(Constants.ValidationRuleSenderReceiverInterfaceWithoutDataElements, ruleName, entity)
        {
        }
    }
    #endregion

    #region Messages for ValidationRulePortDefinedArgumentSimpleType

    /// <summary>
    /// Message when ArgumentPrototype references a non-simple type
    /// </summary>
    [GlobalizedMessage(MessageCode = Constants.ValidationRulePortDefinedArgumentSimpleType, MessageString = Core.Properties.ValidationRuleResultPortDefinedArgumentSimpleTypeMessage, MessageDetail = Core.Properties.ValidationRuleResultPortDefinedArgumentSimpleTypeMessageDetail)]
    internal class ValidationRulePortDefinedArgumentSimpleTypeMessage : DefaultErrorMessage
    {

        /// <summary>
        /// Initializes a new instance of <see cref="ValidationRulePortDefinedArgumentSimpleTypeMessage"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">The invalid ArgumentPrototype</param>
        internal ValidationRulePortDefinedArgumentSimpleTypeMessage(
            string ruleName,
            IBaseElement entity)
            : base(Constants.ValidationRulePortDefinedArgumentSimpleType, ruleName, entity)
        {
        }
    }
    #endregion

    #region Messages for ValidationRuleSwcServiceDependencyReferencedElementsNotInComponent

    /// <summary>
    /// Message when ServiceDependency references Element that are not in Component
    /// </summary>
    [GlobalizedMessage(MessageCode = Constants.ValidationRuleSwcServiceDependencyReferencedElementsNotInComponent, MessageString = Core.Properties.ValidationRuleResultSwcServiceDependencyReferencedElementsNotInComponentMessage, MessageDetail = Core.Properties.ValidationRuleResultSwcServiceDependencyReferencedElementsNotInComponentMessageDetail)]
    internal class ValidationRuleSwcServiceDependencyReferencedElementsNotInComponentMessage : DefaultTwoEntitiesErrorMessage
    {

        /// <summary>
        /// Initializes a new instance of <see cref="ValidationRuleSwcServiceDependencyReferencedElementsNotInComponentMessage"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">The Runnable</param>
        /// <param name="secondEntity">The referenced Element</param>
        internal ValidationRuleSwcServiceDependencyReferencedElementsNotInComponentMessage(
            string ruleName,
            IBaseElement entity,
            IBaseElement secondEntity)
            : base(Constants.ValidationRuleSwcServiceDependencyReferencedElementsNotInComponent, ruleName, entity, secondEntity)
        {
        }
    }
    #endregion

    #region Messages for ValidationRuleComponentSeparationHierarchieNotDisjoint

    /// <summary>
    /// Message when Element Separation and Element Clustering is not disjoint in its elements
    /// </summary>
    [GlobalizedMessage(MessageCode = Constants.ValidationRuleComponentSeparationHierarchieNotDisjoint, MessageString = Core.Properties.ValidationRuleResultComponentSeparationHierarchieNotDisjointMessage, MessageDetail = Core.Properties.ValidationRuleResultComponentSeparationHierarchieNotDisjointMessageDetail)]
    internal class ValidationRuleComponentSeparationHierarchieNotDisjointMessage : DefaultTwoEntitiesErrorMessage
    {

        /// <summary>
        /// Initializes a new instance of <see cref="ValidationRuleComponentSeparationHierarchieNotDisjointMessage"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">The EcuMocComponentSeparation</param>
        /// <param name="secondEntity">The EcuMocComponentClustering</param>
        internal ValidationRuleComponentSeparationHierarchieNotDisjointMessage(
            string ruleName,
            IBaseElement entity,
            IBaseElement secondEntity)
            : base(Constants.ValidationRuleComponentSeparationHierarchieNotDisjoint, ruleName, entity, secondEntity)
        {
        }
    }
    #endregion

    #region Messages for ValidationRuleComponentSeparationAndClusteringNotExclusive

    /// <summary>
    /// Message when Element Separation and Clustering do not exclusively address different Prototypes
    /// </summary>
    [GlobalizedMessage(MessageCode = Constants.ValidationRuleComponentSeparationAndClusteringNotExclusive, MessageString = Core.Properties.ValidationRuleResultComponentSeparationAndClusteringNotExclusiveMessage, MessageDetail = Core.Properties.ValidationRuleResultComponentSeparationAndClusteringNotExclusiveMessageDetail)]
    internal class ValidationRuleComponentSeparationAndClusteringNotExclusiveMessage : DefaultTwoEntitiesErrorMessage
    {

        /// <summary>
        /// Initializes a new instance of <see cref="ValidationRuleComponentSeparationAndClusteringNotExclusiveMessage"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">The EcuMocComponentSeparation</param>
        /// <param name="secondEntity">The EcuMocComponentClustering</param>
        internal ValidationRuleComponentSeparationAndClusteringNotExclusiveMessage(
            string ruleName,
            IBaseElement entity,
            IBaseElement secondEntity)
            : base(Constants.ValidationRuleComponentSeparationAndClusteringNotExclusive, ruleName, entity, secondEntity)
        {
        }
    }
    #endregion

    #region Messages for ValidationRuleMultipleOptionalReference

    /// <summary>
    /// Message when element has multiple optional references
    /// </summary>
    [GlobalizedMessage(MessageCode = Constants.ValidationRuleMultipleOptionalReference1, MessageString = Core.Properties.ValidationRuleResultMultipleOptionalReferenceMessage1, MessageDetail = Core.Properties.ValidationRuleResultMultipleOptionalReferenceMessageDetail1)]
    internal class ValidationRuleMultipleOptionalReferenceMessage1 : DefaultErrorMessage
    {

        /// <summary>
        /// Initializes a new instance of <see cref="ValidationRuleMultipleOptionalReferenceMessage1"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">The entity to report</param>
        /// <param name="referenceNames">The names of references that are not allowed to be set at the same time</param>
        internal ValidationRuleMultipleOptionalReferenceMessage1(string ruleName, IBaseElement entity, string[] referenceNames)
            : base(Constants.ValidationRuleMultipleOptionalReference1, ruleName, entity)
        {
            // The caller must pass at least one reference name. The shown code does not prove what
            // Dev.Assert does when that fails, so do not count on it to stop execution.
            Dev.Assert(referenceNames != null && referenceNames.Length > 0, "referenceNames has to be set");
            // All conflicting reference names go into one comma-separated parameter. For example,
            // { "RefA", "RefB" } gives "RefA, RefB". A null array makes string.Join throw
            // ArgumentNullException. A null entry inside the array is joined as if it were empty.
            this.AddParameter(string.Join(", ", referenceNames));
        }
    }

    /// <summary>
    /// Message when element has multiple optional references
    /// </summary>
    [GlobalizedMessage(MessageCode = Constants.ValidationRuleMultipleOptionalReference2, MessageString = Core.Properties.ValidationRuleResultMultipleOptionalReferenceMessage2, MessageDetail = Core.Properties.ValidationRuleResultMultipleOptionalReferenceMessageDetail2)]
    internal class ValidationRuleMultipleOptionalReferenceMessage2 : DefaultErrorMessage
    {

        /// <summary>
        /// Initializes a new instance of <see cref="ValidationRuleMultipleOptionalReferenceMessage2"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">The entity to report</param>
        internal ValidationRuleMultipleOptionalReferenceMessage2(
            string ruleName,
            IBaseElement entity)
            : base(Constants.ValidationRuleMultipleOptionalReference2, ruleName, entity)
        {
        }
    }
    /// <summary>
    /// Message when element has multiple optional references
    /// </summary>
    [GlobalizedMessage(MessageCode = Constants.ValidationRuleMultipleOptionalReference3, MessageString = Core.Properties.ValidationRuleResultMultipleOptionalReferenceMessage3, MessageDetail = Core.Properties.ValidationRuleResultMultipleOptionalReferenceMessageDetail3)]
    internal class ValidationRuleMultipleOptionalReferenceMessage3 : DefaultErrorMessage
    {

        /// <summary>
        /// Initializes a new instance of <see cref="ValidationRuleMultipleOptionalReferenceMessage3"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">The entity to report</param>
        internal ValidationRuleMultipleOptionalReferenceMessage3(
            string ruleName,
            IBaseElement entity)
            : base(Constants.ValidationRuleMultipleOptionalReference3, ruleName, entity)
        {
        }
    }

    /// <summary>
    /// Message when element has multiple optional references
    /// </summary>
    [GlobalizedMessage(MessageCode = Constants.ValidationRuleMultipleOptionalReference4, MessageString = Core.Properties.ValidationRuleResultMultipleOptionalReferenceMessage4, MessageDetail = Core.Properties.ValidationRuleResultMultipleOptionalReferenceMessageDetail4)]
    internal class ValidationRuleMultipleOptionalReferenceMessage4 : DefaultErrorMessage
    {

        /// <summary>
        /// Initializes a new instance of <see cref="ValidationRuleMultipleOptionalReferenceMessage4"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">The entity to report</param>
        internal ValidationRuleMultipleOptionalReferenceMessage4(
            string ruleName,
            IBaseElement entity)
            : base(Constants.ValidationRuleMultipleOptionalReference4, ruleName, entity)
        {
        }
    }
    #endregion

    #region Messages for ValidationRuleSwDataPropsRedefinition

    /// <summary>
    /// Message for occurrence within role IDataDefProperties.variableDataPrototype
    /// </summary>
    [GlobalizedMessage(MessageCode = Constants.ValidationRuleSwDataDefPropsRedefinition1, MessageString = Core.Properties.ValidationRuleResultSwDataDefPropsRedefinitionMessage1, MessageDetail = Core.Properties.ValidationRuleResultSwDataDefPropsRedefinitionDetail1)]
    internal class ValidationRuleSwDataDefPropsRedefinitionMessage1 : DefaultErrorMessage
    {

        /// <summary>
        /// Initializes a new instance of <see cref="ValidationRuleSwDataDefPropsRedefinitionMessage1"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="offendingRule">The element which is rule violating for the specified restriction</param>
        /// <param name="offendingRuleOwner">Owner of rule violating element</param>
        /// <param name="restrictingRule">The element which establishes the specified restriction</param>
        /// <param name="restrictingRuleOwner">Owner of restriction establishing element</param>
        internal ValidationRuleSwDataDefPropsRedefinitionMessage1(string ruleName, IBaseElement offendingRule, IBaseElement offendingRuleOwner,
            IBaseElement restrictingRule, IBaseElement restrictingRuleOwner)
            : base(Constants.ValidationRuleSwDataDefPropsRedefinition1, ruleName, offendingRule)
        {
            // The offending element is already the reported entity passed to the base constructor,
            // so it is not added again here. The link parameters follow in the order: owner of the
            // offending element, restricting element, owner of the restricting element. If the
            // message text uses parameters by position, reordering these calls swaps what the text
            // shows.
            this.AddLinkParameter(offendingRuleOwner);
            // The restricting element comes between the two owners, so each owner follows the
            // element it belongs to in the parameter list.
            this.AddLinkParameter(restrictingRule);
            // The owner of the restricting element is the last parameter.
            this.AddLinkParameter(restrictingRuleOwner);
        }
    }

    /// <summary>
    /// Message for occurrence within role IDataDefProperties.implementationDataTypeElement
    /// </summary>
    [GlobalizedMessage(MessageCode = Constants.ValidationRuleSwDataDefPropsRedefinition2, MessageString = Core.Properties.ValidationRuleResultSwDataDefPropsRedefinitionMessage2, MessageDetail = Core.Properties.ValidationRuleResultSwDataDefPropsRedefinitionDetail2)]
    internal class ValidationRuleSwDataDefPropsRedefinitionMessage2 : DefaultErrorMessage
    {

        /// <summary>
        /// Initializes a new instance of <see cref="ValidationRuleSwDataDefPropsRedefinitionMessage2"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">The Element to report (CompuMethod which is refined by two contradictionary CompuMethod)</param>
        /// <param name="idt">ImplementationDataType using the refining variable data prototype</param>
        /// <param name="adt">ApplicationDataType refined by another application data type</param>
        internal ValidationRuleSwDataDefPropsRedefinitionMessage2(string ruleName, IBaseElement entity,
            IBaseElement idt, IBaseElement adt)
            : base(Constants.ValidationRuleSwDataDefPropsRedefinition2, ruleName, entity)
        {
            // The ImplementationDataType is added before the ApplicationDataType. The reported
            // entity itself goes to the base constructor and is not repeated here.
            this.AddLinkParameter(idt);
            // The ApplicationDataType is the last parameter. Swapping these two calls would swap
            // the two types in the message.
            this.AddLinkParameter(adt);
        }
    }
    #endregion

    #region Messages of ValidationRuleUniqueDataConstrLevels
    /// <summary>
    /// Message when DataConstr has two DataConstrRules on the same level
    /// </summary>
    [GlobalizedMessage(MessageCode = Constants.ValidationRuleUniqueDataConstrLevels, MessageString = Core.Properties.ValidationRuleUniqueDataConstrLevelsMessage, MessageDetail = Core.Properties.ValidationRuleUniqueDataConstrLevelsMessageDetail)]
    internal class ValidationRuleUniqueDataConstrLevelsMessage : DefaultErrorMessage
    {

        /// <summary>
        /// Initializes a new instance of the 
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">Entity to report (the DataConstr in which the subsequent elements are referenced)</param>
        internal ValidationRuleUniqueDataConstrLevelsMessage(
            string ruleName,
            IBaseElement entity, int? level)
            : base(Constants.ValidationRuleUniqueDataConstrLevels, ruleName, entity)
        {
            // A null level becomes the literal text "null" so the message still gets a parameter.
            // A set level is formatted with the invariant culture, so the shown number does not
            // change with the user's regional settings. For example, level 3 gives "3" and no
            // level gives "null".
            this.AddParameter((null != level) ? level.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) : "null");
        }

    }
    #endregion

    #region Messages for ValidationRuleArrayWidthZero
    /// <summary>
    /// Message when Array Data Type Width is zero
    /// </summary>
    [GlobalizedMessage(MessageCode = Constants.ValidationRuleArrayWidthZero2, MessageString = Core.Properties.ValidationRuleArrayWidthZeroMessage2, MessageDetail = Core.Properties.ValidationRuleArrayWidthZeroMessageDetail2)]
    internal class ValidationRuleArrayWidthZeroMessage2 : DefaultErrorMessage
    {

        /// <summary>
        /// Initializes a new instance of <see cref="ValidationRuleArrayWidthZeroMessage2"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">The Entity to report (ImplementationDataTypeElement)</param>
        internal ValidationRuleArrayWidthZeroMessage2(
            string ruleName,
            IBaseElement entity)
            : base(Constants.ValidationRuleArrayWidthZero2, ruleName, entity)
        {
        }
    }
    #endregion

    #region Messages for ValidationRuleDataTypeInvalidValueFitsBaseType
    /// <summary>
    /// Message when a constraint on an Implementation type contains any value that does not fit to the items on baseType level, i.e fits in that baseType.
    /// </summary>
    [GlobalizedMessage(MessageCode = Constants.ValidationRuleDataTypeInvalidValueFitsBaseType1, MessageString = Core.Properties.ValidationRuleResultDataTypeInvalidValueFitsBaseType1, MessageDetail = Core.Properties.ValidationRuleResultDataTypeInvalidValueFitsBaseTypeDetail1)]
    internal class ValidationRuleDataTypeInvalidValueFitsBaseTypeMessage1 : DefaultErrorMessage
    {

        /// <summary>
        /// Initializes a new instance of <see cref="ValidationRuleDataTypeInvalidValueFitsBaseTypeMessage1"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">The Entity to report (ImplementationDataTypeElement)</param>
        internal ValidationRuleDataTypeInvalidValueFitsBaseTypeMessage1(
            string ruleName,
            IBaseElement entity, string messageText)
            : base(Constants.ValidationRuleDataTypeInvalidValueFitsBaseType1, ruleName, entity)
        {
            // The caller builds the whole text of the value problem. This constructor adds it
            // unchanged as the only parameter.
            this.AddParameter(messageText);
        }
    }

    /// <summary>
    /// Message when value is invalid
    /// </summary>
    [GlobalizedMessage(MessageCode = Constants.ValidationRuleDataTypeInvalidValueFitsBaseType2, MessageString = Core.Properties.ValidationRuleResultDataTypeInvalidValueFitsBaseType2, MessageDetail = Core.Properties.ValidationRuleResultDataTypeInvalidValueFitsBaseTypeDetail2)]
    internal class ValidationRuleDataTypeInvalidValueFitsBaseTypeMessage2 : DefaultErrorMessage
    {

        /// <summary>
        /// Initializes a new instance of <see cref="ValidationRuleDataTypeInvalidValueFitsBaseTypeMessage2"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">The Entity to report (ImplementationDataTypeElement)</param>
        internal ValidationRuleDataTypeInvalidValueFitsBaseTypeMessage2(
            string ruleName,
            IBaseElement entity, string invalidValue, string interval)
            : base(Constants.ValidationRuleDataTypeInvalidValueFitsBaseType2, ruleName, entity)
        {
            // The invalid value is passed as a string, so the caller controls how the number is
            // formatted.
            this.AddParameter(invalidValue);
            // The interval follows the invalid value and is also passed in as text that is already
            // formatted.
            this.AddParameter(interval);
        }
    }
    #endregion

    #region Messages for ValidationRuleInitValueStructureFitsToDataType
    /// <summary>
    /// Message when InitValueStructure does not fit to DataType
    /// </summary>
    [GlobalizedMessage(MessageCode = Constants.ValidationRuleInitValueStructureFitsToDataType, MessageString = Core.Properties.ValidationRuleResultInitValueStructureFitsToDataType, MessageDetail = Core.Properties.ValidationRuleResultInitValueStructureFitsToDataTypeDetail)]
    internal class ValidationRuleInitValueStructureFitsToDataTypeMessage : DefaultErrorMessage
    {
        /// <summary>
        /// Initializes a new instance of <see cref="ValidationRuleInitValueStructureFitsToDataTypeMessage"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">The Entity to report (ImplementationDataTypeElement)</param>
        internal ValidationRuleInitValueStructureFitsToDataTypeMessage(
            string ruleName,
            IBaseElement entity)
            : base(Constants.ValidationRuleInitValueStructureFitsToDataType, ruleName, entity)
        {
        }
    }
    #endregion

    #region Messages for ValidationRuleUnknownBaseType
    /// <summary>
    /// Message when BaseType is unknown
    /// </summary>
    [GlobalizedMessage(MessageCode = Constants.ValidationRuleUnknownBaseType, MessageString = Core.Properties.ValidationRuleResultUnknownBaseType, MessageDetail = Core.Properties.ValidationRuleResultUnknownBaseTypeDetail)]
    internal class ValidationRuleUnknownBaseTypeMessage : DefaultErrorMessage
    {

        /// <summary>
        /// Initializes a new instance of <see cref="ValidationRuleUnknownBaseTypeMessage"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">The Entity to report (ImplementationDataTypeElement)</param>
        internal ValidationRuleUnknownBaseTypeMessage(
            string ruleName,
            IBaseElement entity)
            : base(Constants.ValidationRuleUnknownBaseType, ruleName, entity)
        {
            // An unknown base type is reported only as a warning. This assignment overrides the
            // severity set by the base constructor and must stay in this constructor, after the
            // base call.
            this.Severity = Severity.Warning;
        }
    }
    #endregion

    #region Messages for ValidationRuleDataTypeMinMaxBaseTypeLimits
    /// <summary>
    /// Message when a constraint on an Implementation type contains any value that does not fit to the items on baseType level, i.e fits in that baseType.
    /// </summary>
    [GlobalizedMessage(MessageCode = Constants.ValidationRuleDataTypeMinMaxBaseTypeLimits, MessageString = Core.Properties.ValidationRuleResultDataTypeMinMaxBaseTypeLimits, MessageDetail = Core.Properties.ValidationRuleResultDataTypeMinMaxBaseTypeLimitsDetail)]
    internal class ValidationRuleDataTypeMinMaxBaseTypeLimitsMessage : DefaultErrorMessage
    {
        /// <summary>
        /// Initializes a new instance of <see cref="ValidationRuleDataTypeMinMaxBaseTypeLimitsMessage"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="entity">The Entity to report (ImplementationDataTypeElement)</param>
        internal ValidationRuleDataTypeMinMaxBaseTypeLimitsMessage(
            string ruleName,
            IBaseElement entity)
            : base(Constants.ValidationRuleDataTypeMinMaxBaseTypeLimits, ruleName, entity)
        {
        }
    }
    #endregion

    #region Messages for check Autosar composition model structures
    /// <summary>
    /// Message when a composition is part of itself (circular)
    /// </summary>
    [GlobalizedMessage(MessageCode = Constants.ValidationRuleCircularComposition, MessageString = Core.Properties.ValidationRuleCircularCompositionMessage, MessageDetail = Core.Properties.ValidationRuleCircularCompositionMessageDetail)]
    internal class CircularCompositionMessage : DefaultErrorMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CircularCompositionMessage" />
        /// </summary>
        /// <param name="composition">The containing composition</param>
        /// <param name="ruleName">The name of the validation rule</param>
        internal CircularCompositionMessage(torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses.IIdentifiable composition, string ruleName)
            : base(Constants.ValidationRuleCircularComposition, ruleName, composition)
        {
            // errors will not be ignored to avoid stack overflow within rule execution
            this.Severity = torneTec.SystemDesk.Core.Severity.Fatal;
        }
    }
    #endregion

    #region Messages for ImplementationDataType sub element category
    /// <summary>
    /// Message when ImplementationDataType, which category is ARRAY/STRUCTURE, has different sub-elements count with target ImplementationDataType.
    /// </summary>
    [GlobalizedMessage(MessageCode = Constants.ValidationRuleImplementationDataTypeSubElementCountMatchCategory, MessageString = Core.Properties.ValidationRuleImplementationDataTypeSubElementCountMatchCategory, MessageDetail = Core.Properties.ValidationRuleImplementationDataTypeSubElementCountMatchCategoryDetail)]
    internal class ValidationRuleImplementationDataTypeSubElementCountMatchCategoryMessage : DefaultErrorMessage
    {
        /// <summary>
        /// Initializes a new instance of <see cref="ValidationRuleImplementationDataTypeSubElementCountMatchCategoryMessage"/>
        /// </summary>
        /// <param name="ruleName">Rule name which reports the message</param>
        /// <param name="implementationDataType">The Entity to report (ImplementationDataType)</param>
        internal ValidationRuleImplementationDataTypeSubElementCountMatchCategoryMessage(
            string ruleName, 
            IImplementationDataType implementationDataType, 
            string category, 
            string actualSubElementsCount, 
            string targetSubElementsCount)
            : base(Constants.ValidationRuleImplementationDataTypeSubElementCountMatchCategory, ruleName, implementationDataType)
        {
            // The category string is added first. The summary names ARRAY and STRUCTURE as the
            // categories this check concerns.
            this.AddParameter(category);
            // The actual and target sub-element counts are passed as strings, so the caller
            // formats the numbers. Actual comes before target. For example, an ARRAY with 2
            // elements checked against a target with 3 gives the parameters "ARRAY", "2", "3".
            this.AddParameter(actualSubElementsCount);
            // The target count is the last parameter. Keep it after the actual count if the
            // message text uses parameters by position.
            this.AddParameter(targetSubElementsCount);
        }
    }
    #endregion
}
