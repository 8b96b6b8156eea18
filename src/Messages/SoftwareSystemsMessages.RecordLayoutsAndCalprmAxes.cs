/*
 * Creates the error and warning messages that software-system validation rules report. Most
 * messages use a pair of methods: a private factory calls RawMessage.CreateMessage with the module
 * name "SoftwareSystems", the numbers 101 and 720, a message ID between 3633 and 3653, a severity
 * and a dialog format, and an internal builder then fills in the parameters. Model elements go
 * through ElementNameHelper.GetMessageInfos to get a display name and are added as entity links.
 * Strings and integers are added as plain items. The order of the AddParameter calls sets which
 * placeholder, starting at {0}, each value fills.
 */
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using static torneTec.SystemDesk.Core.MessageHelper;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages {


    internal partial class SoftwareSystemsMessages {

        ///<summary>
        ///Unknown category "{1}". Valid categories are: {2}. This excludes validation of '{3}'.
        ///</summary>
        ///<param name="dataElement">The data element being validated</param>
        ///<param name="category">The unsupported category used in data()</param>
        ///<param name="validCategories">An array of legal categories</param>
        ///<param name="type">indicates if this is SWC level validation for differentiation purposes</param>
        internal static RawMessage ValidationRuleUnknownCategoryMessage8(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement dataElement, string category, string validCategories, string type) {
            // The message is created first so its ID is fixed. The AddParameter calls below then
            // fill the placeholders in order: dataElement is {0}, category {1}, validCategories
            // {2} and type {3}, matching the summary text.
            RawMessage result = CreateValidationRuleUnknownCategoryMessage8();
            string entityName;
            string attributeName;
            // GetMessageInfos fills two out values from the element. Only the entity name is used,
            // as the link's display text, and attributeName is discarded.
            ElementNameHelper.GetMessageInfos(dataElement, out entityName, out attributeName);
            // The element is added as an entity link, so the message can point back to the model
            // element instead of only printing its name.
            result.AddParameter(LinkType.Entity, dataElement, entityName);
            // Strings added with LinkType.None appear as plain text with no link target.
            result.AddParameter(ParameterLinkItem.Create(LinkType.None, category));
            result.AddParameter(ParameterLinkItem.Create(LinkType.None, validCategories));
            result.AddParameter(ParameterLinkItem.Create(LinkType.None, type));


            return result;
        }
        /// <summary>
        /// Factory for message 3633, with severity Error and a non-dialog format; the builder below
        /// adds the parameters.
        /// </summary>
        private static RawMessage CreateBswModeSwitchEventModeIrefCountMessage1() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3633, Severity.Error, DialogFormat.NotDialog);
        }

        /// <summary>
        /// The mode declaration group prototype "{1}" is referenced more than one time in the mode declaration mapping.
        /// </summary>
        /// <param name="Element">The interface instance element.</param>
        /// <param name="ModeIrefCount">The multiple reference MDGP.</param>
        internal static RawMessage BswModeSwitchEventModeIrefCountMessage1(IBaseElement Element, string ModeIrefCount) {
            // Element fills {0} and ModeIrefCount fills {1}, the prototype name quoted in the
            // summary.
            RawMessage result = CreateBswModeSwitchEventModeIrefCountMessage1();
            string entityName;
            string attributeName;
            ElementNameHelper.GetMessageInfos(Element, out entityName, out attributeName);
            result.AddParameter(LinkType.Entity, Element, entityName);
            result.AddParameter(ParameterLinkItem.Create(LinkType.None, ModeIrefCount));

            return result;
        }
        /// <summary>
        /// Same shape as the previous factory with the next ID, 3634, so each message keeps its own
        /// number.
        /// </summary>
        private static RawMessage CreateBswModeSwitchEventModeIrefCountMessage2() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3634, Severity.Error, DialogFormat.NotDialog);
        }

        /// <summary>
        /// The mode declaration group prototype "{1}" is not used in the mode declaration mapping. 
        /// </summary>
        /// <param name="Element">The interface instance element.</param>
        /// <param name="ModeIrefCount">The unused MDGP.</param>
        internal static RawMessage BswModeSwitchEventModeIrefCountMessage2(IBaseElement Element, string ModeIrefCount) {
            // Same parameter order as the first mode-switch message: the element at {0} and the
            // prototype name at {1}.
            RawMessage result = CreateBswModeSwitchEventModeIrefCountMessage2();
            string entityName;
            string attributeName;
            ElementNameHelper.GetMessageInfos(Element, out entityName, out attributeName);
            result.AddParameter(LinkType.Entity, Element, entityName);
            result.AddParameter(ParameterLinkItem.Create(LinkType.None, ModeIrefCount));

            return result;
        }
        private static RawMessage CreateBswModeSwitchEventModeIrefCountMessage3() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3635, Severity.Error, DialogFormat.NotDialog);
        }

        /// <summary>
        /// Non-mapped mode declaration group prototypes are not supported for asynchronous bsw mode switch events. The asynchronous bsw mode switch event "{1}" is not supported. 
        /// </summary>
        /// <param name="Element">The interface instance element.</param>
        internal static RawMessage BswModeSwitchEventModeIrefCountMessage3(IBaseElement Element) {
            // Only the event element is added, as an entity link at {0}.
            RawMessage result = CreateBswModeSwitchEventModeIrefCountMessage3();
            string entityName;
            string attributeName;
            ElementNameHelper.GetMessageInfos(Element, out entityName, out attributeName);
            result.AddParameter(LinkType.Entity, Element, entityName);

            return result;
        }
        /// <summary>
        /// Factory for message 3636, severity Error.
        /// </summary>
        private static RawMessage CreateSwRecordLayoutVPropValidationMessage() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3636, Severity.Error, DialogFormat.NotDialog);
        }

        /// <summary>
        /// The swRecordlayout "{1}" contains invalid "v" property elements. Valid elements are: {2}. 
        /// </summary>
        /// <param name="entity">The swRecordlayout element.</param>
        /// <param name="RecordLayoutName">The swRecordlayout name.</param>
        /// <param name="ValidProps">The valid "v" properties.</param>
        internal static RawMessage SwRecordLayoutVPropValidationMessage(IBaseElement entity, string RecordLayoutName, string ValidProps) {
            // entity fills {0}, RecordLayoutName {1} and ValidProps {2}. The valid properties
            // arrive as one string, so they fill a single placeholder however many there are.
            RawMessage result = CreateSwRecordLayoutVPropValidationMessage();
            string entityName;
            string attributeName;
            ElementNameHelper.GetMessageInfos(entity, out entityName, out attributeName);
            result.AddParameter(LinkType.Entity, entity, entityName);
            result.AddParameter(ParameterLinkItem.Create(LinkType.None, RecordLayoutName));
            result.AddParameter(ParameterLinkItem.Create(LinkType.None, ValidProps));

            return result;
        }
        /// <summary>
        /// Factory for message 3637, severity Error.
        /// </summary>
        private static RawMessage CreateInvalidNumberofCalprmAxesApplicationDataType() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3637, Severity.Error, DialogFormat.NotDialog);
        }

        /// <summary>
        /// Builds the axis-count message: the data type is {0}, Category {1}, the axis set {2}, and
        /// the two counts {3} and {4}. For example, expectedAxes 2 and foundAxes 3 put the numbers
        /// 2 and 3 in the last two placeholders. This method compares nothing, so the caller
        /// decides that the counts differ.
        /// </summary>
        internal static RawMessage InvalidNumberofCalprmAxesApplicationDataType(IBaseElement ADT, string Category, IBaseElement SwCalprmAxisSet, int expectedAxes, int foundAxes) {
            RawMessage result = CreateInvalidNumberofCalprmAxesApplicationDataType();
            string entityName;
            string attributeName;
            ElementNameHelper.GetMessageInfos(ADT, out entityName, out attributeName);
            result.AddParameter(LinkType.Entity, ADT, entityName);
            result.AddParameter(ParameterLinkItem.Create(LinkType.None, Category));
            // The same locals are reused for the second element. This works only because the first
            // entity name was already passed to AddParameter above; if this call moved earlier,
            // both links would show the axis set's name.
            ElementNameHelper.GetMessageInfos(SwCalprmAxisSet, out entityName, out attributeName);
            result.AddParameter(LinkType.Entity, SwCalprmAxisSet, entityName);
            // Integers go through ParameterLinkItem.Create as unlinked values, the same way
            // strings do.
            result.AddParameter(ParameterLinkItem.Create(LinkType.None, expectedAxes));
            result.AddParameter(ParameterLinkItem.Create(LinkType.None, foundAxes));


            return result;
        }
        private static RawMessage CreateInvalidAxisIndexCalprmAxesApplicationDataType() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3638, Severity.Error, DialogFormat.NotDialog);
        }

        /// <summary>
        /// Same first three parameters as the axis-count message, without the counts: the data type
        /// at {0}, Category at {1} and the axis set at {2}.
        /// </summary>
        internal static RawMessage InvalidAxisIndexCalprmAxesApplicationDataType(IBaseElement ADT, string Category, IBaseElement SwCalprmAxisSet) {
            RawMessage result = CreateInvalidAxisIndexCalprmAxesApplicationDataType();
            string entityName;
            string attributeName;
            ElementNameHelper.GetMessageInfos(ADT, out entityName, out attributeName);
            result.AddParameter(LinkType.Entity, ADT, entityName);
            result.AddParameter(ParameterLinkItem.Create(LinkType.None, Category));
            ElementNameHelper.GetMessageInfos(SwCalprmAxisSet, out entityName, out attributeName);
            result.AddParameter(LinkType.Entity, SwCalprmAxisSet, entityName);


            return result;
        }
        /// <summary>
        /// Factory for message 3639, severity Error.
        /// </summary>
        private static RawMessage CreateValidationRuleUnknownCategoryMessage9() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3639, Severity.Error, DialogFormat.NotDialog);
        }

        ///<summary>
        ///Unknown category "{1}" on element "{0}" of type "{3}". Valid categories are: {2}. 
        ///</summary>
        ///<param name="dataElement">The data element being validated</param>
        ///<param name="category">The unsupported category used in data()</param>
        ///<param name="validCategories">An array of legal categories</param>
        ///<param name="type">indicates if this is SWC level validation for differentiation purposes</param>
        internal static RawMessage ValidationRuleUnknownCategoryMessage9(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement dataElement, string category, string validCategories, string type) {
            // Same four parameters in the same order as the other unknown-category builder, so the
            // summary's "{0}" names the element and "{3}" its type text.
            RawMessage result = CreateValidationRuleUnknownCategoryMessage9();
            string entityName;
            string attributeName;
            ElementNameHelper.GetMessageInfos(dataElement, out entityName, out attributeName);
            result.AddParameter(LinkType.Entity, dataElement, entityName);
            result.AddParameter(ParameterLinkItem.Create(LinkType.None, category));
            result.AddParameter(ParameterLinkItem.Create(LinkType.None, validCategories));
            result.AddParameter(ParameterLinkItem.Create(LinkType.None, type));


            return result;
        }
        /// <summary>
        /// Factory for message 3640, severity Error.
        /// </summary>
        private static RawMessage CreateValidationRuleDataConstNotSetMessage() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3640, Severity.Error, DialogFormat.NotDialog);
        }

        /// <summary>
        /// Builds a message whose single parameter is the individual axis itself, at {0}.
        /// </summary>
        internal static RawMessage ValidationRuleDataConstNotSetMessage(ISwAxisIndividual swAxisIndividual) {
            RawMessage result = CreateValidationRuleDataConstNotSetMessage();
            string entityName;
            string attributeName;
            // The axis is cast to IBaseElement because GetMessageInfos takes that type. If the
            // object does not implement IBaseElement, the cast throws InvalidCastException; a null
            // reference passes through the cast as null.
            ElementNameHelper.GetMessageInfos((IBaseElement)swAxisIndividual, out entityName, out attributeName);
            result.AddParameter(LinkType.Entity, swAxisIndividual, entityName);

            return result;
        }
        /// <summary>
        /// Factory for message 3641, severity Error.
        /// </summary>
        private static RawMessage CreateSwRecordLayoutVPropReservedValidationMessage() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3641, Severity.Error, DialogFormat.NotDialog);
        }
        
        /// <summary>
        /// The swRecordlayout "{1}" contains reserved "v" values. 
        /// </summary>
        /// <param name="entity">The swRecordlayout element.</param>
        /// <param name="RecordLayoutName">The swRecordlayout name.</param>
        internal static RawMessage SwRecordLayoutVPropReservedValidationMessage(IBaseElement entity, string RecordLayoutName) {
            // entity fills {0} and RecordLayoutName {1}. Unlike the other "v" property message,
            // there is no list of valid values.
            RawMessage result = CreateSwRecordLayoutVPropReservedValidationMessage();
            string entityName;
            string attributeName;
            ElementNameHelper.GetMessageInfos(entity, out entityName, out attributeName);
            result.AddParameter(LinkType.Entity, entity, entityName);
            result.AddParameter(ParameterLinkItem.Create(LinkType.None, RecordLayoutName));

            return result;
        }
        /// <summary>
        /// Factory for message 3642, severity Error.
        /// </summary>
        private static RawMessage CreateValidateNumberOfNvRomBlocksMessage() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3642, Severity.Error, DialogFormat.NotDialog);
        }

        ///<summary>
        ///The number of NvRomBlocks '{0}' is the same as or higher than the dependent NvM block dependency '{1}' . NvM block dependency must be less than to number of configured NvRam blocks
        ///</summary>
        internal static RawMessage ValidateNumberOfNvRomBlocksMessage(IBaseElement NvBlockNeeds, IBaseElement ServiceDependency) {
            // NvBlockNeeds becomes {0} and ServiceDependency {1}, matching the quoted names in the
            // summary. The method only reports; the count comparison is done by the caller.
            RawMessage result = CreateValidateNumberOfNvRomBlocksMessage();
            string entityName;
            string attributeName;
            ElementNameHelper.GetMessageInfos(NvBlockNeeds, out entityName, out attributeName);
            result.AddParameter(LinkType.Entity, NvBlockNeeds, entityName);
            ElementNameHelper.GetMessageInfos(ServiceDependency, out entityName, out attributeName);
            result.AddParameter(LinkType.Entity, ServiceDependency, entityName);

            return result;
        }
        /// <summary>
        /// Factory for message 3643, severity Error.
        /// </summary>
        private static RawMessage CreateResultingA2lFragmentIdentifierToLongMessage() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3643, Severity.Error, DialogFormat.NotDialog);
        }

        ///<summary>
        ///ResultingA2lFragmentIdentifier '{2}.{3}' is too long
        ///</summary>
        ///<param name="InternalBehavior">SwcInternalBehaviour element</param>
        ///<param name="SegmentElement">Element such as : runnable, data or mode switch point,...</param>
        ///<param name="Element">Element associated with segment such as : Analysis Point, DataId, Port to Mode Iref,...</param>
        ///<param name="ElementAttribute">Attribute from element.Example Spot and Element = End-to-End Chain, Attribute = Short Name.In this way we have SpotShortName and ElementShortName</param>
        internal static RawMessage ResultingA2lFragmentIdentifierToLongMessage(IBaseElement InternalBehavior, IBaseElement SegmentElement, IBaseElement Element, string ElementAttribute) {
            // Four parameters in fixed order: the behaviour at {0}, the segment element at {1},
            // the element at {2} and the attribute text at {3}. The summary's '{2}.{3}' therefore
            // joins the element name with the attribute.
            RawMessage result = CreateResultingA2lFragmentIdentifierToLongMessage();
            string entityName;
            string attributeName;
            ElementNameHelper.GetMessageInfos(InternalBehavior, out entityName, out attributeName);
            result.AddParameter(LinkType.Entity, InternalBehavior, entityName);
            ElementNameHelper.GetMessageInfos(SegmentElement, out entityName, out attributeName);
            result.AddParameter(LinkType.Entity, SegmentElement, entityName);
            ElementNameHelper.GetMessageInfos(Element, out entityName, out attributeName);
            result.AddParameter(LinkType.Entity, Element, entityName);
            result.AddParameter(ParameterLinkItem.Create(LinkType.None, ElementAttribute));

            return result;
        }
        /// <summary>
        /// Factory for message 3644, severity Error.
        /// </summary>
        private static RawMessage CreateResultingA2lPartialFragmentIdentifierToLongMessage() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3644, Severity.Error, DialogFormat.NotDialog);
        }

        ///<summary>
        ///ResultingA2lPartialFragmentIdentifier '{2}.{3}' is too long
        ///</summary>
        ///<param name="InternalBehavior">SwcInternalBehaviour element</param>
        ///<param name="SegmentElement">Element such as : runnable, data or mode switch point,...</param>
        ///<param name="Element">Element associated with segment such as : Analysis Point, DataId, Port to Mode Iref,...</param>
        ///<param name="ElementAttribute">Attribute from element.Example Spot and Element = End-to-End Chain, Attribute = Short Name.In this way we have SpotShortName and ElementShortName</param>
        internal static RawMessage ResultingA2lPartialFragmentIdentifierToLongMessage(IBaseElement InternalBehavior, IBaseElement SegmentElement, IBaseElement Element, string ElementAttribute) {
            // Same parameter layout as the full-identifier message above; only the message ID
            // differs.
            RawMessage result = CreateResultingA2lPartialFragmentIdentifierToLongMessage();
            string entityName;
            string attributeName;
            ElementNameHelper.GetMessageInfos(InternalBehavior, out entityName, out attributeName);
            result.AddParameter(LinkType.Entity, InternalBehavior, entityName);
            ElementNameHelper.GetMessageInfos(SegmentElement, out entityName, out attributeName);
            result.AddParameter(LinkType.Entity, SegmentElement, entityName);
            ElementNameHelper.GetMessageInfos(Element, out entityName, out attributeName);
            result.AddParameter(LinkType.Entity, Element, entityName);
            result.AddParameter(ParameterLinkItem.Create(LinkType.None, ElementAttribute));

            return result;
        }
        private static RawMessage CreateApplicationPrimitiveDataTypeToRecordLayoutCompatibilityRootMessage() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3645, Severity.Error, DialogFormat.NotDialog);
        }

        /// <summary>
        /// Builds message 3645 with two entity links: the application data type at {0} and the
        /// record layout at {1}.
        /// </summary>
        internal static RawMessage ApplicationPrimitiveDataTypeToRecordLayoutCompatibilityRootMessage(IBaseElement adt, IBaseElement swRecordLayout) {
            RawMessage result = CreateApplicationPrimitiveDataTypeToRecordLayoutCompatibilityRootMessage();
            string entityName;
            string attributeName;
            ElementNameHelper.GetMessageInfos(adt, out entityName, out attributeName);
            result.AddParameter(LinkType.Entity, adt, entityName);
            ElementNameHelper.GetMessageInfos(swRecordLayout, out entityName, out attributeName);
            result.AddParameter(LinkType.Entity, swRecordLayout, entityName);

            return result;
        }
        /// <summary>
        /// Factory for message 3646, severity Error.
        /// </summary>
        private static RawMessage CreateMissingMatchingSwRecordLayoutVForIndividualAxis() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3646, Severity.Error, DialogFormat.NotDialog);
        }

        /// <summary>
        /// Builds the message from an axis name only. With no element attached, {0} is plain text
        /// and the message carries no link back to the model.
        /// </summary>
        internal static RawMessage MissingMatchingSwRecordLayoutVForIndividualAxis(string axis) {
            RawMessage result = CreateMissingMatchingSwRecordLayoutVForIndividualAxis();
            result.AddParameter(ParameterLinkItem.Create(LinkType.None, axis));

            return result;
        }
        /// <summary>
        /// Factory for message 3647, severity Error.
        /// </summary>
        private static RawMessage CreateInvalidSwRecordLayoutContainsValuesForSharedAxis() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3647, Severity.Error, DialogFormat.NotDialog);
        }

        /// <summary>
        /// Same single-string shape as the previous builder: the axis name fills {0}.
        /// </summary>
        internal static RawMessage InvalidSwRecordLayoutContainsValuesForSharedAxis(string axis) {
            RawMessage result = CreateInvalidSwRecordLayoutContainsValuesForSharedAxis();
            result.AddParameter(ParameterLinkItem.Create(LinkType.None, axis));

            return result;
        }
        /// <summary>
        /// Factory for message 3648, severity Error.
        /// </summary>
        private static RawMessage CreateInvalidNumberOfSwRecordLayoutGroups() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3648, Severity.Error, DialogFormat.NotDialog);
        }

        /// <summary>
        /// Both counts are unlinked numbers: the iterator group count fills {0} and the data type's
        /// input axis count fills {1}. For example, 1 and 2 are reported as given, with no check
        /// here.
        /// </summary>
        internal static RawMessage InvalidNumberOfSwRecordLayoutGroups(int numberOfIteratorGroups, int numberOfInputAxesOfDataType) {
            RawMessage result = CreateInvalidNumberOfSwRecordLayoutGroups();
            result.AddParameter(ParameterLinkItem.Create(LinkType.None, numberOfIteratorGroups));
            result.AddParameter(ParameterLinkItem.Create(LinkType.None, numberOfInputAxesOfDataType));

            return result;
        }

        /// <summary>
        /// Unlike the paired methods, this one calls CreateMessage directly and adds no parameters,
        /// so the message text is fixed.
        /// </summary>
        internal static RawMessage MissingMatchingSwRecordLayoutVForValueAxis() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3649, Severity.Error, DialogFormat.NotDialog);
        }
        /// <summary>
        /// Factory for message 3650, severity Error.
        /// </summary>
        private static RawMessage CreateInvalidSwRecordLayoutContainsValuesForNonExistingAxis() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3650, Severity.Error, DialogFormat.NotDialog);
        }

        /// <summary>
        /// axisName fills {0} as plain text, with no link to a model element.
        /// </summary>
        internal static RawMessage InvalidSwRecordLayoutContainsValuesForNonExistingAxis(string axisName) {
            RawMessage result = CreateInvalidSwRecordLayoutContainsValuesForNonExistingAxis();
            result.AddParameter(ParameterLinkItem.Create(LinkType.None, axisName));



            return result;
        }

        /// <summary>
        /// Another message built without parameters, ID 3651, created directly without a separate
        /// factory.
        /// </summary>
        internal static RawMessage InvalidSwRecordLayoutContainsValuesForValueAxis() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3651, Severity.Error, DialogFormat.NotDialog);
        }
        /// <summary>
        /// This factory differs from the others in this class: it uses severity Warning and
        /// DialogFormat.NotDialogBut instead of Error and NotDialog.
        /// </summary>
        private static RawMessage CreateSharedAxisMappingDataType() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3652, Severity.Warning, DialogFormat.NotDialogBut);
        }

        /// <summary>
        /// {0}: The correctness of the shared axis data mapping '{1}' for the mapping port '{2}' and the mapping parameter '{3}' could not be validated because of reasons discribed below:
        /// {4}.{5} is mapped to {6}, which references {8}, but an integer type with BitCount '{7}' is expected.
        /// </summary>
        internal static RawMessage SharedAxisMappingDataType(IBaseElement internalBehavior
            , string axisName
            , string mappingPortName
            , IBaseElement mappingParameter
            , string mappedPortName
            , IBaseElement mappedParameter
            , IBaseElement mappingAdt
            , IBaseElement mappedComAxisAdt
            , IBaseElement expectedComAxisAdt)
        {
            // Nine parameters are added in the order of the method's arguments, so
            // internalBehavior is {0} and expectedComAxisAdt is the last, {8}. The six elements
            // become entity links; the axis name and the two port names become plain text.
            RawMessage result = CreateSharedAxisMappingDataType();
            string entityName;
            string attributeName;
            // Each element lookup overwrites entityName, so every GetMessageInfos call must stay
            // directly before the AddParameter that uses its result.
            ElementNameHelper.GetMessageInfos(internalBehavior, out entityName, out attributeName);
            result.AddParameter(LinkType.Entity, internalBehavior, entityName);
            result.AddParameter(ParameterLinkItem.Create(LinkType.None, axisName));
            result.AddParameter(ParameterLinkItem.Create(LinkType.None, mappingPortName));
            ElementNameHelper.GetMessageInfos(mappingParameter, out entityName, out attributeName);
            result.AddParameter(LinkType.Entity, mappingParameter, entityName);
            result.AddParameter(ParameterLinkItem.Create(LinkType.None, mappedPortName));
            ElementNameHelper.GetMessageInfos(mappedParameter, out entityName, out attributeName);
            result.AddParameter(LinkType.Entity, mappedParameter, entityName);
            ElementNameHelper.GetMessageInfos(mappingAdt, out entityName, out attributeName);
            result.AddParameter(LinkType.Entity, mappingAdt, entityName);
            ElementNameHelper.GetMessageInfos(mappedComAxisAdt, out entityName, out attributeName);
            result.AddParameter(LinkType.Entity, mappedComAxisAdt, entityName);
            ElementNameHelper.GetMessageInfos(expectedComAxisAdt, out entityName, out attributeName);
            result.AddParameter(LinkType.Entity, expectedComAxisAdt, entityName);


            return result;
        }
        /// <summary>
        /// Factory for message 3653, severity Error. It only creates the bare message and adds no
        /// parameters.
        /// </summary>
        private static RawMessage CreateInternalInitValueMustFitIdt() {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3653, Severity.Error, DialogFormat.NotDialog);
        }
    }
}
