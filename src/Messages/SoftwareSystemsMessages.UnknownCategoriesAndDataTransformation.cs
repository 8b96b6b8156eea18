/*
 * Builds the error and warning messages raised by software-system domain rules, each one fixed by
 * its arguments to RawMessage.CreateMessage and then filled with parameters naming the model
 * elements involved. Most messages come as a pair: a private static Create method fixes the
 * numeric identifiers, severity and dialog format, and an internal method of the same name calls
 * it and appends parameters in a set order. Element arguments pass through
 * ElementNameHelper.GetMessageInfos to get a display name and are added as entity links, while
 * string arguments are added as unlinked text items. No state is kept between calls, and each
 * method works only on the message it creates.
 */
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages
{
    internal partial class SoftwareSystemsMessages
    {
        #region SubElementMappingReferenceConsistency
        /// <summary>
        /// Keeping the fixed arguments in their own method leaves a single place to change the
        /// identity of this message, separate from the parameter filling in the builder below.
        /// </summary>
        static RawMessage CreateSubElementMappingReferenceConsistencyMessage()
        {
            // Every message in this file passes the same first three arguments, DialogFormat.Ok
            // and a null last argument; only the final number (here 3513) and the severity vary,
            // and no two messages here share that number, so a copied block must get a new one.
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3513, Severity.Error, DialogFormat.Ok, null);
        }
        
        /// <summary>
        /// Yields an error with exactly one parameter: the element passed as first, added as an
        /// entity link carrying both the element and its display name.
        /// </summary>
        internal static RawMessage SubElementMappingReferenceConsistencyMessage(DomainModel.EntityFoundation.Core.IBaseElement first)
        {
            RawMessage result = CreateSubElementMappingReferenceConsistencyMessage();
            string firstName, firstSecondaryInformation;
            // The display name comes from the shared GetMessageInfos helper rather than from the
            // element directly, the same way every builder in this file names its elements.
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(first, out firstName, out firstSecondaryInformation);  
            // AddParameter appends, so this first call puts the element at position one; with a
            // single element the message has just that one parameter.
            result.AddParameter(LinkType.Entity, first, firstName);
            return result;
        } 
        #endregion

        #region MappingInvalidInConnector
        static RawMessage CreateMappingInvalidInConnector()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3514, Severity.Error, DialogFormat.Ok, null);
        }
        
        /// <summary>
        /// Adds two entity parameters in the order of the arguments: passing elements X and Y
        /// yields [X name, Y name], and swapping the arguments swaps their places in the message.
        /// </summary>
        internal static RawMessage MappingInvalidInConnector(DomainModel.EntityFoundation.Core.IBaseElement first, DomainModel.EntityFoundation.Core.IBaseElement second)
        {
            RawMessage result = CreateMappingInvalidInConnector();
            string firstName, firstSecondaryInformation;
            // Each element gets its own name lookup, so the two parameters are resolved
            // independently and may come from unrelated parts of the model.
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(first, out firstName, out firstSecondaryInformation);  
            result.AddParameter(LinkType.Entity, first, firstName);
            string secondName, secondSecondaryInformation;
            // The second lookup and append must follow the first; moving these lines above would
            // reverse the parameter order the message receives.
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(second, out secondName, out secondSecondaryInformation);  
            result.AddParameter(LinkType.Entity, second, secondName);
            return result;
        } 
        #endregion

        #region BitfieldTexttableHasNegativeLimits
        /// <summary>
        /// Shares its shape with the preceding single-element messages; only the identifier 3515
        /// differs.
        /// </summary>
        static RawMessage CreateBitfieldTexttableHasNegativeLimits()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3515, Severity.Error, DialogFormat.Ok, null);
        }
        
        /// <summary>
        /// One entity parameter, the element passed as first, linked by its display name.
        /// </summary>
        internal static RawMessage BitfieldTexttableHasNegativeLimits(DomainModel.EntityFoundation.Core.IBaseElement first)
        {
            RawMessage result = CreateBitfieldTexttableHasNegativeLimits();
            string firstName, firstSecondaryInformation;
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(first, out firstName, out firstSecondaryInformation);  
            result.AddParameter(LinkType.Entity, first, firstName);
            return result;
        } 
        #endregion

        #region BitfieldTexttableEqualLabelPerMask
        /// <summary>
        /// Differs from its neighbours in severity as well as identifier.
        /// </summary>
        static RawMessage CreateBitfieldTexttableEqualLabelPerMask()
        {
            // This is the only message in the file raised with Severity.Warning; every other one
            // here is created with Severity.Error, so changing it alters how the finding is
            // ranked, not just its text.
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3516, Severity.Warning, DialogFormat.Ok, null);
        }
        
        /// <summary>
        /// One entity parameter for the element passed as first; the warning severity comes
        /// entirely from the Create call above.
        /// </summary>
        internal static RawMessage BitfieldTexttableEqualLabelPerMask(DomainModel.EntityFoundation.Core.IBaseElement first)
        {
            RawMessage result = CreateBitfieldTexttableEqualLabelPerMask();
            string firstName, firstSecondaryInformation;
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(first, out firstName, out firstSecondaryInformation);  
            result.AddParameter(LinkType.Entity, first, firstName);
            return result;
        } 
        #endregion

        #region ReferenceToSpecDataTransformationRootErrorMessage
        /// <summary>
        /// Unlike the other internal builders, this one has no separate Create helper and appends
        /// nothing, so the caller receives the message with no parameters at all.
        /// </summary>
        internal static RawMessage ReferenceToSpecDataTransformationRootErrorMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3517, Severity.Error, DialogFormat.Ok, null);
        } 
        #endregion

        #region ReferenceToSpecDataTransformationRootErrorChildMsg1
        /// <summary>
        /// Holds the fixed arguments for identifier 3518, all at error severity.
        /// </summary>
        static RawMessage CreateReferenceToSpecDataTransformationRootErrorChildMsg1()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3518, Severity.Error, DialogFormat.Ok, null);
        }
        
        /// <summary>
        /// Appends five entity parameters strictly in argument order: dataTransformation at 1,
        /// iSignal at 2, dataMapping at 3, systemSignal at 4 and dataPrototypeMapping at 5. All
        /// five have the same IBaseElement type, so the compiler cannot catch two arguments swapped
        /// at a call site.
        /// </summary>
        internal static RawMessage ReferenceToSpecDataTransformationRootErrorChildMsg1(DomainModel.EntityFoundation.Core.IBaseElement dataTransformation, DomainModel.EntityFoundation.Core.IBaseElement iSignal, DomainModel.EntityFoundation.Core.IBaseElement dataMapping, DomainModel.EntityFoundation.Core.IBaseElement systemSignal, DomainModel.EntityFoundation.Core.IBaseElement dataPrototypeMapping)
        {
            RawMessage result = CreateReferenceToSpecDataTransformationRootErrorChildMsg1();
            string dataTransformationName, dataTransformationSecondaryInformation;
            // Each of the five elements repeats the same two steps, a name lookup followed by an
            // append, so inserting a new element means choosing its position among these pairs.
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(dataTransformation, out dataTransformationName, out dataTransformationSecondaryInformation);  
            result.AddParameter(LinkType.Entity, dataTransformation, dataTransformationName);
            string iSignalName, iSignalSecondaryInformation;
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(iSignal, out iSignalName, out iSignalSecondaryInformation);  
            result.AddParameter(LinkType.Entity, iSignal, iSignalName);
            string dataMappingName, dataMappingSecondaryInformation;
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(dataMapping, out dataMappingName, out dataMappingSecondaryInformation);  
            result.AddParameter(LinkType.Entity, dataMapping, dataMappingName);
            string systemSignalName, systemSignalSecondaryInformation;
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(systemSignal, out systemSignalName, out systemSignalSecondaryInformation);  
            result.AddParameter(LinkType.Entity, systemSignal, systemSignalName);
            string dataPrototypeMappingName, dataPrototypeMappingSecondaryInformation;
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(dataPrototypeMapping, out dataPrototypeMappingName, out dataPrototypeMappingSecondaryInformation);  
            // The last append closes the list at five parameters; the message is returned only
            // after all of them are in place.
            result.AddParameter(LinkType.Entity, dataPrototypeMapping, dataPrototypeMappingName);
            return result;
        } 
        #endregion

        #region ReferenceToSpecDataTransformationRootErrorChildMsg2
        static RawMessage CreateReferenceToSpecDataTransformationRootErrorChildMsg2()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3519, Severity.Error, DialogFormat.Ok, null);
        }
        
        /// <summary>
        /// Mixes one linked element with one plain string: dataTransformation is an entity
        /// parameter and role follows as text.
        /// </summary>
        internal static RawMessage ReferenceToSpecDataTransformationRootErrorChildMsg2(DomainModel.EntityFoundation.Core.IBaseElement dataTransformation, string role)
        {
            RawMessage result = CreateReferenceToSpecDataTransformationRootErrorChildMsg2();
            string dataTransformationName, dataTransformationSecondaryInformation;
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(dataTransformation, out dataTransformationName, out dataTransformationSecondaryInformation);  
            result.AddParameter(LinkType.Entity, dataTransformation, dataTransformationName);
            // Strings are wrapped with LinkType.None and a null third argument, so they carry text
            // but no target element; with role "x" the parameters become [dataTransformation name,
            // "x"].
            result.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, role, null));
            return result;
        } 
        #endregion

        #region RunnableTimingEventNvBlockDescriptorMessage1
        static RawMessage CreateRunnableTimingEventNvBlockDescriptorMessage1()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3520, Severity.Error, DialogFormat.Ok, null);
        }
        
        /// <summary>
        /// One entity parameter for nvBlockDescriptor, using identifier 3520.
        /// </summary>
        internal static RawMessage RunnableTimingEventNvBlockDescriptorMessage1(DomainModel.EntityFoundation.Core.IBaseElement nvBlockDescriptor)
        {
            RawMessage result = CreateRunnableTimingEventNvBlockDescriptorMessage1();
            string nvBlockDescriptorName, nvBlockDescriptorSecondaryInformation;
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(nvBlockDescriptor, out nvBlockDescriptorName, out nvBlockDescriptorSecondaryInformation);  
            // The descriptor is linked with its looked-up name, not with any caller-supplied text.
            result.AddParameter(LinkType.Entity, nvBlockDescriptor, nvBlockDescriptorName);
            return result;
        } 
        #endregion

        #region NvBlockDescriptorClientServerPortRoleNamesMessage2
        static RawMessage CreateNvBlockDescriptorClientServerPortRoleNamesMessage2()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3521, Severity.Error, DialogFormat.Ok, null);
        }
        
        /// <summary>
        /// Same shape as ReferenceToSpecDataTransformationRootErrorChildMsg2: the element portRole
        /// is linked first, then role is appended as plain text in second position.
        /// </summary>
        internal static RawMessage NvBlockDescriptorClientServerPortRoleNamesMessage2(DomainModel.EntityFoundation.Core.IBaseElement portRole, string role)
        {
            RawMessage result = CreateNvBlockDescriptorClientServerPortRoleNamesMessage2();
            string portRoleName, portRoleSecondaryInformation;
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(portRole, out portRoleName, out portRoleSecondaryInformation);  
            result.AddParameter(LinkType.Entity, portRole, portRoleName);
            // role is passed through unchanged; no name lookup is done for string arguments, so
            // whatever formatting the caller applies appears as is.
            result.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, role, null));
            return result;
        } 
        #endregion

        #region QueuedCommunicationOnPrPortMessage3
        static RawMessage CreateQueuedCommunicationOnPrPortMessage3()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3522, Severity.Error, DialogFormat.Ok, null);
        }
        
        /// <summary>
        /// One entity parameter for dataElement under identifier 3522.
        /// </summary>
        internal static RawMessage QueuedCommunicationOnPrPortMessage3(DomainModel.EntityFoundation.Core.IBaseElement dataElement)
        {
            RawMessage result = CreateQueuedCommunicationOnPrPortMessage3();
            string dataElementName, dataElementSecondaryInformation;
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(dataElement, out dataElementName, out dataElementSecondaryInformation);  
            result.AddParameter(LinkType.Entity, dataElement, dataElementName);
            return result;
        } 
        #endregion

        #region ValidationRuleUnknownCategoryMessage2
        static RawMessage CreateValidationRuleUnknownCategoryMessage2()
        {
            // The first of a run of builders (3530 to 3535) that share the same argument pattern
            // but differ in identifier.
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3530, Severity.Error, DialogFormat.Ok, null);
        }
        
        /// <summary>
        /// Appends three parameters: the data element as a link, then category and validCategories
        /// as plain text. With category "A" and validCategories "B, C" the parameters are [element
        /// name, "A", "B, C"]; the list text is used exactly as the caller joined it.
        /// </summary>
        internal static RawMessage ValidationRuleUnknownCategoryMessage2(DomainModel.EntityFoundation.Core.IBaseElement dataElement, string category, string validCategories)
        {
            RawMessage result = CreateValidationRuleUnknownCategoryMessage2();
            string dataElementName, dataElementSecondaryInformation;
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(dataElement, out dataElementName, out dataElementSecondaryInformation);  
            result.AddParameter(LinkType.Entity, dataElement, dataElementName);
            // category and validCategories are both strings, so the only thing keeping them in the
            // right places is the order of these two calls and of the caller's arguments.
            result.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, category, null));
            result.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, validCategories, null));
            return result;
        } 
        #endregion

        #region ValidationRuleUnknownCategoryMessage3
        static RawMessage CreateValidationRuleUnknownCategoryMessage3()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3531, Severity.Error, DialogFormat.Ok, null);
        }
        
        /// <summary>
        /// Same three-parameter shape as ValidationRuleUnknownCategoryMessage2, only bound to
        /// identifier 3531.
        /// </summary>
        internal static RawMessage ValidationRuleUnknownCategoryMessage3(DomainModel.EntityFoundation.Core.IBaseElement dataElement, string category, string validCategories)
        {
            RawMessage result = CreateValidationRuleUnknownCategoryMessage3();
            string dataElementName, dataElementSecondaryInformation;
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(dataElement, out dataElementName, out dataElementSecondaryInformation);  
            result.AddParameter(LinkType.Entity, dataElement, dataElementName);
            // The text parameters follow the element link, giving category position two and
            // validCategories position three.
            result.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, category, null));
            result.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, validCategories, null));
            return result;
        } 
        #endregion

        #region ValidationRuleUnknownCategoryMessage4
        static RawMessage CreateValidationRuleUnknownCategoryMessage4()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3532, Severity.Error, DialogFormat.Ok, null);
        }
        
        /// <summary>
        /// Same three-parameter shape under identifier 3532; keep the argument order identical to
        /// its siblings so callers can switch between them safely.
        /// </summary>
        internal static RawMessage ValidationRuleUnknownCategoryMessage4(DomainModel.EntityFoundation.Core.IBaseElement dataElement, string category, string validCategories)
        {
            RawMessage result = CreateValidationRuleUnknownCategoryMessage4();
            string dataElementName, dataElementSecondaryInformation;
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(dataElement, out dataElementName, out dataElementSecondaryInformation);  
            result.AddParameter(LinkType.Entity, dataElement, dataElementName);
            result.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, category, null));
            result.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, validCategories, null));
            return result;
        } 
        #endregion

        #region ValidationRuleUnknownCategoryMessage5
        static RawMessage CreateValidationRuleUnknownCategoryMessage5()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3533, Severity.Error, DialogFormat.Ok, null);
        }
        
        /// <summary>
        /// The widest of the category builders: it adds a fourth parameter, type, after
        /// validCategories.
        /// </summary>
        internal static RawMessage ValidationRuleUnknownCategoryMessage5(DomainModel.EntityFoundation.Core.IBaseElement dataElement, string category, string validCategories, string type)
        {
            RawMessage result = CreateValidationRuleUnknownCategoryMessage5();
            string dataElementName, dataElementSecondaryInformation;
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(dataElement, out dataElementName, out dataElementSecondaryInformation);  
            result.AddParameter(LinkType.Entity, dataElement, dataElementName);
            result.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, category, null));
            result.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, validCategories, null));
            // type is appended last, so it lands at position four; with type "T" and the earlier
            // example the parameters become [element name, "A", "B, C", "T"].
            result.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, type, null));
            return result;
        } 
        #endregion

        #region ValidationRuleUnknownCategoryMessage6
        static RawMessage CreateValidationRuleUnknownCategoryMessage6()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3534, Severity.Error, DialogFormat.Ok, null);
        }
        
        /// <summary>
        /// Three parameters under identifier 3534, in the same element, category, validCategories
        /// order.
        /// </summary>
        internal static RawMessage ValidationRuleUnknownCategoryMessage6(DomainModel.EntityFoundation.Core.IBaseElement dataElement, string category, string validCategories)
        {
            RawMessage result = CreateValidationRuleUnknownCategoryMessage6();
            string dataElementName, dataElementSecondaryInformation;
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(dataElement, out dataElementName, out dataElementSecondaryInformation);  
            result.AddParameter(LinkType.Entity, dataElement, dataElementName);
            result.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, category, null));
            result.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, validCategories, null));
            return result;
        } 
        #endregion

        #region ValidationRuleUnknownCategoryMessage7
        static RawMessage CreateValidationRuleUnknownCategoryMessage7()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3535, Severity.Error, DialogFormat.Ok, null);
        }
        
        /// <summary>
        /// Three parameters under identifier 3535, matching the order of the other category
        /// builders.
        /// </summary>
        internal static RawMessage ValidationRuleUnknownCategoryMessage7(DomainModel.EntityFoundation.Core.IBaseElement dataElement, string category, string validCategories)
        {
            RawMessage result = CreateValidationRuleUnknownCategoryMessage7();
            string dataElementName, dataElementSecondaryInformation;
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(dataElement, out dataElementName, out dataElementSecondaryInformation);  
            result.AddParameter(LinkType.Entity, dataElement, dataElementName);
            result.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, category, null));
            result.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, validCategories, null));
            return result;
        } 
        #endregion

        #region MissingApplicationArrayElement
        static RawMessage CreateMissingApplicationArrayElement()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3536, Severity.Error, DialogFormat.Ok, null);
        }
        
        /// <summary>
        /// One entity parameter for dataElement under identifier 3536.
        /// </summary>
        internal static RawMessage MissingApplicationArrayElement(DomainModel.EntityFoundation.Core.IBaseElement dataElement)
        {
            RawMessage result = CreateMissingApplicationArrayElement();
            string dataElementName, dataElementSecondaryInformation;
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(dataElement, out dataElementName, out dataElementSecondaryInformation);  
            result.AddParameter(LinkType.Entity, dataElement, dataElementName);
            return result;
        } 
        #endregion

        #region ValidationRuleArrayWidthZeroMessage4
        static RawMessage CreateValidationRuleArrayWidthZeroMessage4()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3537, Severity.Error, DialogFormat.Ok, null);
        }
        
        /// <summary>
        /// One entity parameter for dataElement under identifier 3537.
        /// </summary>
        internal static RawMessage ValidationRuleArrayWidthZeroMessage4(DomainModel.EntityFoundation.Core.IBaseElement dataElement)
        {
            RawMessage result = CreateValidationRuleArrayWidthZeroMessage4();
            string dataElementName, dataElementSecondaryInformation;
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(dataElement, out dataElementName, out dataElementSecondaryInformation);  
            result.AddParameter(LinkType.Entity, dataElement, dataElementName);
            return result;
        } 
        #endregion

        #region DataReceivePointByValueOnlyForPrimitiveDataTypeMessage
        static RawMessage CreateDataReceivePointByValueOnlyForPrimitiveDataTypeMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3538, Severity.Error, DialogFormat.Ok, null);
        }
        
        /// <summary>
        /// Two entity parameters: variableAccess first, then dataElement; both are IBaseElement, so
        /// passing them in the wrong order compiles but swaps their positions in the message.
        /// </summary>
        internal static RawMessage DataReceivePointByValueOnlyForPrimitiveDataTypeMessage(DomainModel.EntityFoundation.Core.IBaseElement variableAccess, DomainModel.EntityFoundation.Core.IBaseElement dataElement)
        {
            RawMessage result = CreateDataReceivePointByValueOnlyForPrimitiveDataTypeMessage();
            string variableAccessName, variableAccessSecondaryInformation;
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(variableAccess, out variableAccessName, out variableAccessSecondaryInformation);  
            result.AddParameter(LinkType.Entity, variableAccess, variableAccessName);
            string dataElementName, dataElementSecondaryInformation;
            // The data element lookup runs after the variable access has been appended, which
            // keeps it in second position.
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(dataElement, out dataElementName, out dataElementSecondaryInformation);  
            result.AddParameter(LinkType.Entity, dataElement, dataElementName);
            return result;
        } 
        #endregion

        #region RunnableVariableAccessIntegrityMessage
        static RawMessage CreateRunnableVariableAccessIntegrityMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3539, Severity.Error, DialogFormat.Ok, null);
        }
        
        /// <summary>
        /// Appends the runnable link, then the variableAccess link, then properties as plain text,
        /// three parameters in all.
        /// </summary>
        internal static RawMessage RunnableVariableAccessIntegrityMessage(DomainModel.EntityFoundation.Core.IBaseElement runnable, DomainModel.EntityFoundation.Core.IBaseElement variableAccess, string properties)
        {
            RawMessage result = CreateRunnableVariableAccessIntegrityMessage();
            string runnableName, runnableSecondaryInformation;
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(runnable, out runnableName, out runnableSecondaryInformation);  
            result.AddParameter(LinkType.Entity, runnable, runnableName);
            string variableAccessName, variableAccessSecondaryInformation;
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(variableAccess, out variableAccessName, out variableAccessSecondaryInformation);  
            result.AddParameter(LinkType.Entity, variableAccess, variableAccessName);
            // properties arrives as a single string; any list of property names must be joined by
            // the caller, since this method adds it as one unlinked item.
            result.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, properties, null));
            return result;
        } 
        #endregion

        #region RunnableParameterAccessIntegrityMessage
        static RawMessage CreateRunnableParameterAccessIntegrityMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3560, Severity.Error, DialogFormat.Ok, null);
        }
        
        /// <summary>
        /// Same three-part layout as RunnableVariableAccessIntegrityMessage but for parameterAccess
        /// and identifier 3560: runnable link, access link, then properties as text.
        /// </summary>
        internal static RawMessage RunnableParameterAccessIntegrityMessage(DomainModel.EntityFoundation.Core.IBaseElement runnable, DomainModel.EntityFoundation.Core.IBaseElement parameterAccess, string properties)
        {
            RawMessage result = CreateRunnableParameterAccessIntegrityMessage();
            string runnableName, runnableSecondaryInformation;
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(runnable, out runnableName, out runnableSecondaryInformation);  
            result.AddParameter(LinkType.Entity, runnable, runnableName);
            string parameterAccessName, parameterAccessSecondaryInformation;
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(parameterAccess, out parameterAccessName, out parameterAccessSecondaryInformation);  
            result.AddParameter(LinkType.Entity, parameterAccess, parameterAccessName);
            // As in the variable access message, properties becomes one text parameter in third
            // position.
            result.AddParameter(MessageHelper.ParameterLinkItem.Create(LinkType.None, properties, null));
            return result;
        } 
        #endregion

        #region ImplementationDataTypeSubElementCountMatchCategoryMessage4
        static RawMessage CreateImplementationDataTypeSubElementCountMatchCategoryMessage4()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3561, Severity.Error, DialogFormat.Ok, null);
        }
        
        /// <summary>
        /// One entity parameter for the element passed as Element under identifier 3561.
        /// </summary>
        internal static RawMessage ImplementationDataTypeSubElementCountMatchCategoryMessage4(DomainModel.EntityFoundation.Core.IBaseElement Element)
        {
            RawMessage result = CreateImplementationDataTypeSubElementCountMatchCategoryMessage4();
            string ElementName, ElementSecondaryInformation;
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(Element, out ElementName, out ElementSecondaryInformation);  
            result.AddParameter(LinkType.Entity, Element, ElementName);
            return result;
        } 
        #endregion

        #region NvBlockCyclicWritingPeriodMessage1
        static RawMessage CreateNvBlockCyclicWritingPeriodMessage1()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3562, Severity.Error, DialogFormat.Ok, null);
        }
        
        /// <summary>
        /// One entity parameter for the descriptor passed as NvBlockDescriptor under identifier
        /// 3562.
        /// </summary>
        internal static RawMessage NvBlockCyclicWritingPeriodMessage1(DomainModel.EntityFoundation.Core.IBaseElement NvBlockDescriptor)
        {
            RawMessage result = CreateNvBlockCyclicWritingPeriodMessage1();
            string NvBlockDescriptorName, NvBlockDescriptorSecondaryInformation;
            DomainModel.EntityFoundation.Core.ElementNameHelper.GetMessageInfos(NvBlockDescriptor, out NvBlockDescriptorName, out NvBlockDescriptorSecondaryInformation);  
            result.AddParameter(LinkType.Entity, NvBlockDescriptor, NvBlockDescriptorName);
            return result;
        } 
        #endregion

        #region TlUnsupportedCompuMethodsMessage1
        /// <summary>
        /// Fixes identifier 3563 at error severity and returns the message as created, with no
        /// parameters added by this method.
        /// </summary>
        static RawMessage CreateTlUnsupportedCompuMethodsMessage1()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3563, Severity.Error, DialogFormat.Ok, null);
        } 
        #endregion
    }
}
