using torneTec.SystemDesk.Core;
// If the torneTec.SystemDesk.Core.Enumerations namespace is not recognized, right-click on the 'References' node of the current project and add a reference to the 'torneTec.SystemDesk.Core.dll' assembly.
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using System.Diagnostics.CodeAnalysis;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages
{
    #pragma warning disable IDE1006
    partial class SoftwareSystemsMessages
    {
        #region Validation rule ArrayWidthZero
        private static RawMessage CreateValidationRuleArrayWidthZeroMessage()
        {
            RawMessage msg = RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1000, Severity.Warning, DialogFormat.Modal);
            return msg;
        }

        /// <summary>
        /// Create a message for validation rule ArrayWidthZero
        /// </summary>
        /// <param name="Element"><see cref="IBaseElement"/> for which the message should be created</param>
        /// <returns>The message</returns>
        [ExcludeFromCodeCoverage]  // Generated wrapper code. Testing this code doesn't add any value.
        internal static RawMessage ValidationRuleArrayWidthZeroMessage(IBaseElement Element)
        {
            RawMessage msg = CreateValidationRuleArrayWidthZeroMessage();
            ElementNameHelper.GetMessageInfos(Element, out string entityName, out _);
            msg.AddParameter(LinkType.Entity, Element, entityName);
            return msg;
        }
        #endregion

        #region Validation rule UnknownCategory
        private static RawMessage CreateValidationRuleUnknownCategoryMessage()
        {
            RawMessage msg = RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1001, Severity.Warning, DialogFormat.Modal);
            return msg;
        }

        /// <summary>
        /// Create a message for validation rule UnknownCategory
        /// </summary>
        /// <param name="Element"><see cref="IBaseElement"/> for which the message should be created</param>
        /// <param name="ElementType">ElementType</param>
        /// <param name="ValidCategories">ValidCategories</param>
        /// <returns>The message</returns>
        [ExcludeFromCodeCoverage]  // Generated wrapper code. Testing this code doesn't add any value.
        internal static RawMessage ValidationRuleUnknownCategoryMessage(IBaseElement Element, string ElementType, string ValidCategories)
        {
            RawMessage msg = CreateValidationRuleUnknownCategoryMessage();
            ElementNameHelper.GetMessageInfos(Element, out string entityName, out _);
            msg.AddParameter(LinkType.Entity, Element, entityName);
            msg.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, ElementType, null));
            msg.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, ValidCategories, null));
            return msg;
        }
        #endregion

        #region Validation rule CategoryNotSet1
        private static RawMessage CreateValidationRuleCategoryNotSetMessage1()
        {
            RawMessage msg = RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1002, Severity.Warning, DialogFormat.Modal);
            return msg;
        }

        /// <summary>
        /// Create a message for validation rule CategoryNotSet1
        /// </summary>
        /// <param name="Element"><see cref="IBaseElement"/> for which the message should be created</param>
        /// <returns>The message</returns>
        [ExcludeFromCodeCoverage]  // Generated wrapper code. Testing this code doesn't add any value.
        internal static RawMessage ValidationRuleCategoryNotSetMessage1(IBaseElement Element)
        {
            RawMessage msg = CreateValidationRuleCategoryNotSetMessage1();
            ElementNameHelper.GetMessageInfos(Element, out string entityName, out _);
            msg.AddParameter(LinkType.Entity, Element, entityName);
            return msg;
        }
        #endregion

        #region Validation rule UnknownBaseTypeEncoding
        private static RawMessage CreateValidationRuleUnknownBaseTypeEncodingMessage()
        {
            RawMessage msg = RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1003, Severity.Warning, DialogFormat.Modal);
            return msg;
        }

        /// <summary>
        /// Create a message for validation rule UnknownBaseTypeEncoding
        /// </summary>
        /// <param name="Element"><see cref="IBaseElement"/> for which the message should be created</param>
        /// <param name="ValidEncoding">ValidEncoding</param>
        /// <returns>The message</returns>
        [ExcludeFromCodeCoverage]  // Generated wrapper code. Testing this code doesn't add any value.
        internal static RawMessage ValidationRuleUnknownBaseTypeEncodingMessage(IBaseElement Element, string ValidEncoding)
        {
            RawMessage msg = CreateValidationRuleUnknownBaseTypeEncodingMessage();
            ElementNameHelper.GetMessageInfos(Element, out string entityName, out _);
            msg.AddParameter(LinkType.Entity, Element, entityName);
            msg.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, ValidEncoding, null));
            return msg;
        }
        #endregion

        #region Validation rule CategoryNotSupported
        private static RawMessage CreateValidationRuleCategoryNotSupportedMessage()
        {
            RawMessage msg = RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1004, Severity.Important, DialogFormat.Modal);
            return msg;
        }

        /// <summary>
        /// Create a message for validation rule CategoryNotSupported
        /// </summary>
        /// <param name="Element"><see cref="IBaseElement"/> for which the message should be created</param>
        /// <param name="EntityCategory">EntityCategory</param>
        /// <param name="NotSupportedCategories">NotSupportedCategories</param>
        /// <returns>The message</returns>
        [ExcludeFromCodeCoverage]  // Generated wrapper code. Testing this code doesn't add any value.
        internal static RawMessage ValidationRuleCategoryNotSupportedMessage(IBaseElement Element, string EntityCategory, string NotSupportedCategories)
        {
            RawMessage msg = CreateValidationRuleCategoryNotSupportedMessage();
            ElementNameHelper.GetMessageInfos(Element, out string entityName, out _);
            msg.AddParameter(LinkType.Entity, Element, entityName);
            msg.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, EntityCategory, null));
            msg.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, NotSupportedCategories, null));
            return msg;
        }
        #endregion

        #region Validation rule ReferencedRunnableMustBeInSameInternalBehavior
        private static RawMessage CreateValidationRuleReferencedRunnableMustBeInSameInternalBehaviorMessage()
        {
            RawMessage msg = RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1007, Severity.Warning, DialogFormat.Modal);
            return msg;
        }

        /// <summary>
        /// Create a message for validation rule ReferencedRunnableMustBeInSameInternalBehavior
        /// </summary>
        /// <param name="firstIb">firstIb</param>
        /// <param name="Element"><see cref="IBaseElement"/> for which the message should be created</param>
        /// <param name="secondIb">secondIb</param>
        /// <param name="Element2">Element2</param>
        /// <returns>The message</returns>
        [ExcludeFromCodeCoverage]  // Generated wrapper code. Testing this code doesn't add any value.
        internal static RawMessage ValidationRuleReferencedRunnableMustBeInSameInternalBehaviorMessage(IBaseElement firstIb, IBaseElement Element, IBaseElement secondIb, IBaseElement Element2)
        {
            RawMessage msg = CreateValidationRuleReferencedRunnableMustBeInSameInternalBehaviorMessage();
            ElementNameHelper.GetMessageInfos(firstIb, out string entityName, out _);
            msg.AddParameter(LinkType.Entity, firstIb, entityName);
            ElementNameHelper.GetMessageInfos(Element, out entityName, out _);
            msg.AddParameter(LinkType.Entity, Element, entityName);
            ElementNameHelper.GetMessageInfos(secondIb, out entityName, out _);
            msg.AddParameter(LinkType.Entity, secondIb, entityName);
            ElementNameHelper.GetMessageInfos(Element2, out entityName, out _);
            msg.AddParameter(LinkType.Entity, Element2, entityName);
            return msg;
        }
        #endregion

        #region Validation rule EventReferencedElementsMustBeInSameComponent#4
        private static RawMessage CreateValidationRuleEventReferencedElementsMustBeInSameComponentMessage4()
        {
            RawMessage msg = RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1011, Severity.Warning, DialogFormat.Modal);
            return msg;
        }

        /// <summary>
        /// Create a message for validation rule EventReferencedElementsMustBeInSameComponent#4
        /// </summary>
        /// <param name="Element"><see cref="IBaseElement"/> for which the message should be created</param>
        /// <param name="ElementType">ElementType</param>
        /// <param name="ReferencedIb">ReferencedIb</param>
        /// <param name="CorrectIb">CorrectIb</param>
        /// <returns>The message</returns>
        [ExcludeFromCodeCoverage]  // Generated wrapper code. Testing this code doesn't add any value.
        internal static RawMessage ValidationRuleEventReferencedElementsMustBeInSameComponentMessage4(IBaseElement Element, string ElementType, IBaseElement ReferencedIb, IBaseElement CorrectIb)
        {
            RawMessage msg = CreateValidationRuleEventReferencedElementsMustBeInSameComponentMessage4();
            ElementNameHelper.GetMessageInfos(Element, out string entityName, out _);
            msg.AddParameter(LinkType.Entity, Element, entityName);
            msg.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, ElementType, null));
            ElementNameHelper.GetMessageInfos(ReferencedIb, out entityName, out _);
            msg.AddParameter(LinkType.Entity, ReferencedIb, entityName);
            ElementNameHelper.GetMessageInfos(CorrectIb, out entityName, out _);
            msg.AddParameter(LinkType.Entity, CorrectIb, entityName);
            return msg;
        }
        #endregion

        #region Validation rule DataWriteAccessImplicitInSameInternalBehavior#1
        private static RawMessage CreateValidationRuleDataWriteAccessImplicitInSameInternalBehaviorMessage1()
        {
            RawMessage msg = RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1014, Severity.Warning, DialogFormat.Modal);
            return msg;
        }

        /// <summary>
        /// Create a message for validation rule DataWriteAccessImplicitInSameInternalBehavior#1
        /// </summary>
        /// <param name="Element"><see cref="IBaseElement"/> for which the message should be created</param>
        /// <param name="Runnable">Runnable</param>
        /// <returns>The message</returns>
        [ExcludeFromCodeCoverage]  // Generated wrapper code. Testing this code doesn't add any value.
        internal static RawMessage ValidationRuleDataWriteAccessImplicitInSameInternalBehaviorMessage1(IBaseElement Element, IBaseElement Runnable)
        {
            RawMessage msg = CreateValidationRuleDataWriteAccessImplicitInSameInternalBehaviorMessage1();
            ElementNameHelper.GetMessageInfos(Element, out string entityName, out _);
            msg.AddParameter(LinkType.Entity, Element, entityName);
            ElementNameHelper.GetMessageInfos(Runnable, out entityName, out _);
            msg.AddParameter(LinkType.Entity, Runnable, entityName);
            return msg;
        }
        #endregion

        #region Validation rule DataWriteAccessImplicitInSameInternalBehavior#2
        private static RawMessage CreateValidationRuleDataWriteAccessImplicitInSameInternalBehaviorMessage2()
        {
            RawMessage msg = RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1015, Severity.Warning, DialogFormat.Modal);
            return msg;
        }

        /// <summary>
        /// Create a message for validation rule DataWriteAccessImplicitInSameInternalBehavior#2
        /// </summary>
        /// <param name="Element"><see cref="IBaseElement"/> for which the message should be created</param>
        /// <param name="EventIb">EventIb</param>
        /// <param name="RunnableIb">RunnableIb</param>
        /// <returns>The message</returns>
        [ExcludeFromCodeCoverage]  // Generated wrapper code. Testing this code doesn't add any value.
        internal static RawMessage ValidationRuleDataWriteAccessImplicitInSameInternalBehaviorMessage2(IBaseElement Element, IBaseElement EventIb, IBaseElement RunnableIb)
        {
            RawMessage msg = CreateValidationRuleDataWriteAccessImplicitInSameInternalBehaviorMessage2();
            ElementNameHelper.GetMessageInfos(Element, out string entityName, out _);
            msg.AddParameter(LinkType.Entity, Element, entityName);
            ElementNameHelper.GetMessageInfos(EventIb, out entityName, out _);
            msg.AddParameter(LinkType.Entity, EventIb, entityName);
            ElementNameHelper.GetMessageInfos(RunnableIb, out entityName, out _);
            msg.AddParameter(LinkType.Entity, RunnableIb, entityName);
            return msg;
        }
        #endregion

        #region Validation rule RunnablesAndInterfaceElementsInSameAtomicSwc#1
        private static RawMessage CreateValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage1()
        {
            RawMessage msg = RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1016, Severity.Warning, DialogFormat.Modal);
            return msg;
        }

        /// <summary>
        /// Create a message for validation rule RunnablesAndInterfaceElementsInSameAtomicSwc#1
        /// </summary>
        /// <param name="Element"><see cref="IBaseElement"/> for which the message should be created</param>
        /// <param name="ElementType">ElementType</param>
        /// <param name="ReferencedElement">ReferencedElement</param>
        /// <param name="CorrectOwner">CorrectOwner</param>
        /// <param name="Owner">Owner</param>
        /// <param name="ReferencingElementType">ReferencingElementType</param>
        /// <param name="ReferencingElement">ReferencingElement</param>
        /// <returns>The message</returns>
        [ExcludeFromCodeCoverage]  // Generated wrapper code. Testing this code doesn't add any value.
        internal static RawMessage ValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage1(IBaseElement Element, string ElementType, IBaseElement ReferencedElement, IBaseElement CorrectOwner, IBaseElement Owner, string ReferencingElementType, IBaseElement ReferencingElement)
        {
            RawMessage msg = CreateValidationRuleRunnablesAndInterfaceElementsInSameAtomicSwcMessage1();
            ElementNameHelper.GetMessageInfos(Element, out string entityName, out _);
            msg.AddParameter(LinkType.Entity, Element, entityName);
            msg.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, ElementType, null));
            ElementNameHelper.GetMessageInfos(ReferencedElement, out entityName, out _);
            msg.AddParameter(LinkType.Entity, ReferencedElement, entityName);
            ElementNameHelper.GetMessageInfos(CorrectOwner, out entityName, out _);
            msg.AddParameter(LinkType.Entity, CorrectOwner, entityName);
            ElementNameHelper.GetMessageInfos(Owner, out entityName, out _);
            msg.AddParameter(LinkType.Entity, Owner, entityName);
            msg.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, ReferencingElementType, null));
            ElementNameHelper.GetMessageInfos(ReferencingElement, out entityName, out _);
            msg.AddParameter(LinkType.Entity, ReferencingElement, entityName);
            return msg;
        }
        #endregion

        #region Validation rule FormulaExpressionNotRecognized#1
        private static RawMessage CreateValidationRuleFormulaExpressionNotRecognizedMessage()
        {
            RawMessage msg = RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1025, Severity.Warning, DialogFormat.Modal);
            return msg;
        }

        /// <summary>
        /// Create a message for validation rule FormulaExpressionNotRecognized#1
        /// </summary>
        /// <param name="Element"><see cref="IBaseElement"/> for which the message should be created</param>
        /// <returns>The message</returns>
        [ExcludeFromCodeCoverage]  // Generated wrapper code. Testing this code doesn't add any value.
        internal static RawMessage ValidationRuleFormulaExpressionNotRecognizedMessage(IBaseElement Element)
        {
            RawMessage msg = CreateValidationRuleFormulaExpressionNotRecognizedMessage();
            ElementNameHelper.GetMessageInfos(Element, out string entityName, out _);
            msg.AddParameter(LinkType.Entity, Element, entityName);
            return msg;
        }
        #endregion

        #region Validation rule CategoryNotSet2
        private static RawMessage CreateValidationRuleCategoryNotSetMessage2()
        {
            RawMessage msg = RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1026, Severity.Warning, DialogFormat.Modal);
            return msg;
        }

        /// <summary>
        /// Create a message for validation rule CategoryNotSet2
        /// </summary>
        /// <param name="Element"><see cref="IBaseElement"/> for which the message should be created</param>
        /// <param name="ValidCategories">ValidCategories</param>
        /// <returns>The message</returns>
        [ExcludeFromCodeCoverage]  // Generated wrapper code. Testing this code doesn't add any value.
        internal static RawMessage ValidationRuleCategoryNotSetMessage2(IBaseElement Element, string ValidCategories)
        {
            RawMessage msg = CreateValidationRuleCategoryNotSetMessage2();
            ElementNameHelper.GetMessageInfos(Element, out string entityName, out _);
            msg.AddParameter(LinkType.Entity, Element, entityName);
            msg.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, ValidCategories, null));
            return msg;
        }
        #endregion

        #region Validation rule SwDataDefPropsMultiplicity
        private static RawMessage CreateValidationRuleSwDataDefPropsMultiplicityMessage()
        {
            RawMessage msg = RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1028, Severity.Warning, DialogFormat.Modal);
            return msg;
        }

        /// <summary>
        /// Create a message for validation rule SwDataDefPropsMultiplicity
        /// </summary>
        /// <param name="Element"><see cref="IBaseElement"/> for which the message should be created</param>
        /// <param name="MessageText">MessageText</param>
        /// <param name="SwDataDefPropsElement">SwDataDefPropsElement</param>
        /// <returns>The message</returns>
        [ExcludeFromCodeCoverage]  // Generated wrapper code. Testing this code doesn't add any value.
        internal static RawMessage ValidationRuleSwDataDefPropsMultiplicityMessage(IBaseElement Element, string MessageText, IBaseElement SwDataDefPropsElement)
        {
            RawMessage msg = CreateValidationRuleSwDataDefPropsMultiplicityMessage();
            ElementNameHelper.GetMessageInfos(Element, out string entityName, out _);
            msg.AddParameter(LinkType.Entity, Element, entityName);
            msg.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, MessageText, null));
            ElementNameHelper.GetMessageInfos(SwDataDefPropsElement, out entityName, out _);
            msg.AddParameter(LinkType.Entity, SwDataDefPropsElement, entityName);
            return msg;
        }
        #endregion

        #region Validation rule PortDefinedArgumentWrongType#Tref
        private static RawMessage CreatePortDefinedArgumentWrongTypeTrefMessage()
        {
            RawMessage msg = RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1029, Severity.Warning, DialogFormat.Modal);
            return msg;
        }

        /// <summary>
        /// Create a message for validation rule PortDefinedArgumentWrongType#Tref
        /// </summary>
        /// <param name="Element"><see cref="IBaseElement"/> for which the message should be created</param>
        /// <returns>The message</returns>
        [ExcludeFromCodeCoverage]  // Generated wrapper code. Testing this code doesn't add any value.
        internal static RawMessage PortDefinedArgumentWrongTypeTrefMessage(IBaseElement Element)
        {
            RawMessage msg = CreatePortDefinedArgumentWrongTypeTrefMessage();
            ElementNameHelper.GetMessageInfos(Element, out string entityName, out _);
            msg.AddParameter(LinkType.Entity, Element, entityName);
            return msg;
        }
        #endregion

        #region Validation rule WaitPointRteEventMustNotActivationReason
        private static RawMessage CreateWaitPointRteEventMustNotActivationReasonMessage()
        {
            RawMessage msg = RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1030, Severity.Warning, DialogFormat.Modal);
            return msg;
        }

        /// <summary>
        /// Create a message for validation rule WaitPointRteEventMustNotActivationReason
        /// </summary>
        /// <param name="Element"><see cref="IBaseElement"/> for which the message should be created</param>
        /// <param name="RteEvent">RteEvent</param>
        /// <returns>The message</returns>
        [ExcludeFromCodeCoverage]  // Generated wrapper code. Testing this code doesn't add any value.
        internal static RawMessage WaitPointRteEventMustNotActivationReasonMessage(IBaseElement Element, IBaseElement RteEvent)
        {
            RawMessage msg = CreateWaitPointRteEventMustNotActivationReasonMessage();
            ElementNameHelper.GetMessageInfos(Element, out string entityName, out _);
            msg.AddParameter(LinkType.Entity, Element, entityName);
            ElementNameHelper.GetMessageInfos(RteEvent, out entityName, out _);
            msg.AddParameter(LinkType.Entity, RteEvent, entityName);
            return msg;
        }
        #endregion

        #region Validation rule NoModeDisablingInitEvents
        private static RawMessage CreateNoModeDisablingInitEventsMessage()
        {
            RawMessage msg = RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1031, Severity.Warning, DialogFormat.Modal);
            return msg;
        }

        /// <summary>
        /// Create a message for validation rule NoModeDisablingInitEvents
        /// </summary>
        /// <param name="Element"><see cref="IBaseElement"/> for which the message should be created</param>
        /// <returns>The message</returns>
        [ExcludeFromCodeCoverage]  // Generated wrapper code. Testing this code doesn't add any value.
        internal static RawMessage NoModeDisablingInitEventsMessage(IBaseElement Element)
        {
            RawMessage msg = CreateNoModeDisablingInitEventsMessage();
            ElementNameHelper.GetMessageInfos(Element, out string entityName, out _);
            msg.AddParameter(LinkType.Entity, Element, entityName);
            return msg;
        }
        #endregion

        #region Validation rule TimingEventPeriodMustGreaterZero
        private static RawMessage CreateTimingEventPeriodMustGreaterZeroMessage()
        {
            RawMessage msg = RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1032, Severity.Warning, DialogFormat.Modal);
            return msg;
        }

        /// <summary>
        /// Create a message for validation rule TimingEventPeriodMustGreaterZero
        /// </summary>
        /// <param name="Element"><see cref="IBaseElement"/> for which the message should be created</param>
        /// <returns>The message</returns>
        [ExcludeFromCodeCoverage]  // Generated wrapper code. Testing this code doesn't add any value.
        internal static RawMessage TimingEventPeriodMustGreaterZeroMessage(IBaseElement Element)
        {
            RawMessage msg = CreateTimingEventPeriodMustGreaterZeroMessage();
            ElementNameHelper.GetMessageInfos(Element, out string entityName, out _);
            msg.AddParameter(LinkType.Entity, Element, entityName);
            return msg;
        }
        #endregion

        #region Validation rule InstantiationTimingEventPropsOnlyTimingEvents
        private static RawMessage CreateInstantiationTimingEventPropsOnlyTimingEventsMessage()
        {
            RawMessage msg = RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1033, Severity.Warning, DialogFormat.Modal);
            return msg;
        }

        /// <summary>
        /// Create a message for validation rule InstantiationTimingEventPropsOnlyTimingEvents
        /// </summary>
        /// <param name="Element"><see cref="IBaseElement"/> for which the message should be created</param>
        /// <returns>The message</returns>
        [ExcludeFromCodeCoverage]  // Generated wrapper code. Testing this code doesn't add any value.
        internal static RawMessage InstantiationTimingEventPropsOnlyTimingEventsMessage(IBaseElement Element)
        {
            RawMessage msg = CreateInstantiationTimingEventPropsOnlyTimingEventsMessage();
            ElementNameHelper.GetMessageInfos(Element, out string entityName, out _);
            msg.AddParameter(LinkType.Entity, Element, entityName);
            return msg;
        }
        #endregion

        #region Validation rule WaitPointDataReceivedEventNoDataElement
        private static RawMessage CreateWaitPointDataReceivedEventNoDataElementMessage()
        {
            RawMessage msg = RawMessage.CreateMessage("SoftwareSystems", 101, 720, 1034, Severity.Warning, DialogFormat.Modal);
            return msg;
        }

        /// <summary>
        /// Create a message for validation rule WaitPointDataReceivedEventNoDataElement
        /// </summary>
        /// <param name="Element"><see cref="IBaseElement"/> for which the message should be created</param>
        /// <param name="RteEvent">RteEvent</param>
        /// <returns>The message</returns>
        [ExcludeFromCodeCoverage]  // Generated wrapper code. Testing this code doesn't add any value.
        internal static RawMessage WaitPointDataReceivedEventNoDataElementMessage(IBaseElement Element, IBaseElement RteEvent)
        {
            RawMessage msg = CreateWaitPointDataReceivedEventNoDataElementMessage();
            ElementNameHelper.GetMessageInfos(Element, out string entityName, out _);
            msg.AddParameter(LinkType.Entity, Element, entityName);
            ElementNameHelper.GetMessageInfos(RteEvent, out entityName, out _);
            msg.AddParameter(LinkType.Entity, RteEvent, entityName);
            return msg;
        }
        #endregion
    }
    #pragma warning restore IDE1006
}
