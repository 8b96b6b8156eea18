/*
 * Builds the warning and information messages that software-system rule checks raise about
 * trigger, port, connector and client-interface connections and about duplicate runnable symbols
 * and activation-reason bit positions. Each internal builder gets a RawMessage from a private
 * factory, then attaches its arguments as parameters in a fixed sequence and returns the message.
 * The factory fixes the category, the numeric identifiers, the severity and the OK-only dialog.
 * Model elements are attached as LinkType.Entity parameters with a caption from
 * ElementNameHelper.GetMessageInfos, and plain strings as LinkType.None parameters with a null
 * third argument. No state is shared between calls; each builder works only on its own locals.
 */
using torneTec.SystemDesk.Core;
using static torneTec.SystemDesk.Core.MessageHelper;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages
{
    internal partial class SoftwareSystemsMessages
    {
        /// <summary>
        /// Attaches six parameters: the element set, the component, the port, then one original
        /// port given as its path text, its parent and the port itself. Unlike the eight-argument
        /// builders below, it carries a single original port and takes IBaseElement and
        /// IPortPrototype rather than an ECU configuration and connector.
        /// </summary>
        internal static RawMessage SingleTriggerConnectionMessage2(
            IBaseElement set,
            IIdentifiable swc,
            IPortPrototype port,
            string origPortPath,
            IIdentifiable origPortParent,
            IIdentifiable origPort)
        {
            // Every AddParameter below targets this one instance, and the same instance is
            // returned at the end.
            RawMessage raw = CreateSingleTriggerConnectionMessage2();
            string cap, shortCap;
            // cap is reused for every element, so each GetMessageInfos call must stay directly
            // before the AddParameter that reads it; moving it would attach the previous element's
            // caption to the next element.
            ElementNameHelper.GetMessageInfos(set, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                set,
                cap);
            ElementNameHelper.GetMessageInfos(swc, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                swc,
                cap);
            ElementNameHelper.GetMessageInfos(port, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                port,
                cap);
            // The path is attached as text of LinkType.None with no target, so it survives even
            // when no element object is passed for it, while the following two parameters link the
            // path's parent and port as entities.
            raw.AddParameter(ParameterLinkItem.Create(
                torneTec.SystemDesk.Core.Enumerations.LinkType.None,
                origPortPath,
                null));
            // The parent goes after the path and before the port, giving the group path, owner,
            // port; the eight-argument builders repeat this same group once per original port.
            ElementNameHelper.GetMessageInfos(origPortParent, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                origPortParent,
                cap);
            ElementNameHelper.GetMessageInfos(origPort, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                origPort,
                cap);
            // Parameter sequence for a caller: set, swc, port, origPortPath, origPortParent,
            // origPort.
            return raw;
        }

        /// <summary>
        /// Fixed header for the first combinations warning: category "SoftwareSystems", then 101,
        /// 720 and 3285, Warning severity, an OK-only dialog and null as the last argument. The
        /// factories below use the same values except the fourth argument and, for two of them, the
        /// severity.
        /// </summary>
        static private RawMessage CreatePrPortConnectionCombinationsMessage_()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3285,
                Severity.Warning,
                DialogFormat.OkOnly,
                null);
        }

        /// <summary>
        /// Attaches eight parameters: the ECU configuration, the connector, then two groups of path
        /// text, parent and port. For example, with configuration E, connector C and original ports
        /// "A/P1" under A1 and "B/P2" under B1, the message holds E, C, "A/P1", A1, P1, "B/P2", B1,
        /// P2 in that sequence.
        /// </summary>
        internal static RawMessage PrPortConnectionCombinationsMessage_(
            IEcuConfiguration entity,
            ISwConnector connector,
            string origPort1path,
            IIdentifiable origPort1parent,
            IIdentifiable origPort1,
            string origPort2path,
            IIdentifiable origPort2parent,
            IIdentifiable origPort2)
        {
            // The header, including the Warning severity, comes from the factory; only the
            // parameters are set here.
            RawMessage raw = CreatePrPortConnectionCombinationsMessage_();
            string cap, shortCap;
            ElementNameHelper.GetMessageInfos(entity, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                entity,
                cap);
            // The connector is linked as an entity, just like the configuration, and its caption
            // is fetched into the shared cap first.
            ElementNameHelper.GetMessageInfos(connector, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                connector,
                cap);
            // First original port group starts here; origPort1path is plain text, and
            // origPort1parent and origPort1 follow as linked entities.
            raw.AddParameter(ParameterLinkItem.Create(
                torneTec.SystemDesk.Core.Enumerations.LinkType.None,
                origPort1path,
                null));
            ElementNameHelper.GetMessageInfos(origPort1parent, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                origPort1parent,
                cap);
            ElementNameHelper.GetMessageInfos(origPort1, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                origPort1,
                cap);
            // Second group, same layout as the first; keeping both groups identical lets the two
            // ports be told apart only by their position in the parameter list.
            raw.AddParameter(ParameterLinkItem.Create(
                torneTec.SystemDesk.Core.Enumerations.LinkType.None,
                origPort2path,
                null));
            ElementNameHelper.GetMessageInfos(origPort2parent, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                origPort2parent,
                cap);
            ElementNameHelper.GetMessageInfos(origPort2, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                origPort2,
                cap);
            // Returns the message with exactly eight parameters.
            return raw;
        }

        /// <summary>
        /// Same header as the previous factory except the fourth argument, 3286.
        /// </summary>
        static private RawMessage CreatePrPortConnectionCombinationsMessage1_()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3286,
                Severity.Warning,
                DialogFormat.OkOnly,
                null);
        }

        /// <summary>
        /// Body identical to the builder above, with the same eight parameters in the same
        /// sequence; only the factory, and so the header, differs.
        /// </summary>
        internal static RawMessage PrPortConnectionCombinationsMessage1_(
            IEcuConfiguration entity,
            ISwConnector connector,
            string origPort1path,
            IIdentifiable origPort1parent,
            IIdentifiable origPort1,
            string origPort2path,
            IIdentifiable origPort2parent,
            IIdentifiable origPort2)
        {
            // Uses the 3286 header; a change to the parameter sequence here should be matched in
            // the sibling builders that share this signature.
            RawMessage raw = CreatePrPortConnectionCombinationsMessage1_();
            string cap, shortCap;
            ElementNameHelper.GetMessageInfos(entity, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                entity,
                cap);
            ElementNameHelper.GetMessageInfos(connector, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                connector,
                cap);
            // First path as unlinked text, followed by its parent and port as entities.
            raw.AddParameter(ParameterLinkItem.Create(
                torneTec.SystemDesk.Core.Enumerations.LinkType.None,
                origPort1path,
                null));
            ElementNameHelper.GetMessageInfos(origPort1parent, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                origPort1parent,
                cap);
            ElementNameHelper.GetMessageInfos(origPort1, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                origPort1,
                cap);
            // Second path, same handling as the first.
            raw.AddParameter(ParameterLinkItem.Create(
                torneTec.SystemDesk.Core.Enumerations.LinkType.None,
                origPort2path,
                null));
            ElementNameHelper.GetMessageInfos(origPort2parent, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                origPort2parent,
                cap);
            ElementNameHelper.GetMessageInfos(origPort2, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                origPort2,
                cap);
            return raw;
        }

        /// <summary>
        /// Same header as the two factories above except the fourth argument, 3287.
        /// </summary>
        static private RawMessage CreatePrPortConnectionCombinationsMessage2_()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3287,
                Severity.Warning,
                DialogFormat.OkOnly,
                null);
        }

        /// <summary>
        /// Third builder with the configuration, connector and two-port signature; parameters go in
        /// the same sequence as in the two before it.
        /// </summary>
        internal static RawMessage PrPortConnectionCombinationsMessage2_(
            IEcuConfiguration entity,
            ISwConnector connector,
            string origPort1path,
            IIdentifiable origPort1parent,
            IIdentifiable origPort1,
            string origPort2path,
            IIdentifiable origPort2parent,
            IIdentifiable origPort2)
        {
            // Takes the 3287 header from the factory above.
            RawMessage raw = CreatePrPortConnectionCombinationsMessage2_();
            string cap, shortCap;
            ElementNameHelper.GetMessageInfos(entity, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                entity,
                cap);
            ElementNameHelper.GetMessageInfos(connector, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                connector,
                cap);
            // Text parameter for the first original port's path; no element is linked for it.
            raw.AddParameter(ParameterLinkItem.Create(
                torneTec.SystemDesk.Core.Enumerations.LinkType.None,
                origPort1path,
                null));
            ElementNameHelper.GetMessageInfos(origPort1parent, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                origPort1parent,
                cap);
            ElementNameHelper.GetMessageInfos(origPort1, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                origPort1,
                cap);
            // Text parameter for the second original port's path, followed by its parent and port.
            raw.AddParameter(ParameterLinkItem.Create(
                torneTec.SystemDesk.Core.Enumerations.LinkType.None,
                origPort2path,
                null));
            ElementNameHelper.GetMessageInfos(origPort2parent, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                origPort2parent,
                cap);
            ElementNameHelper.GetMessageInfos(origPort2, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                origPort2,
                cap);
            return raw;
        }

        /// <summary>
        /// Warning header with fourth argument 3288; all other arguments match the combinations
        /// factories.
        /// </summary>
        static private RawMessage CreatePrPortInitvalueConsistencyMessage2()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3288,
                Severity.Warning,
                DialogFormat.OkOnly,
                null);
        }

        /// <summary>
        /// Same eight parameters and sequence as the combinations builders; only the header
        /// differs.
        /// </summary>
        internal static RawMessage PrPortInitvalueConsistencyMessage2(
            IEcuConfiguration entity,
            ISwConnector connector,
            string origPort1path,
            IIdentifiable origPort1parent,
            IIdentifiable origPort1,
            string origPort2path,
            IIdentifiable origPort2parent,
            IIdentifiable origPort2)
        {
            // Uses the 3288 header built just above.
            RawMessage raw = CreatePrPortInitvalueConsistencyMessage2();
            string cap, shortCap;
            ElementNameHelper.GetMessageInfos(entity, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                entity,
                cap);
            ElementNameHelper.GetMessageInfos(connector, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                connector,
                cap);
            // The path text precedes its parent and port, as in every two-port builder in this
            // file.
            raw.AddParameter(ParameterLinkItem.Create(
                torneTec.SystemDesk.Core.Enumerations.LinkType.None,
                origPort1path,
                null));
            ElementNameHelper.GetMessageInfos(origPort1parent, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                origPort1parent,
                cap);
            ElementNameHelper.GetMessageInfos(origPort1, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                origPort1,
                cap);
            // Second original port group, same shape as the first.
            raw.AddParameter(ParameterLinkItem.Create(
                torneTec.SystemDesk.Core.Enumerations.LinkType.None,
                origPort2path,
                null));
            ElementNameHelper.GetMessageInfos(origPort2parent, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                origPort2parent,
                cap);
            ElementNameHelper.GetMessageInfos(origPort2, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                origPort2,
                cap);
            return raw;
        }

        /// <summary>
        /// Warning header with fourth argument 3289.
        /// </summary>
        static private RawMessage CreateNvComponentConnectionMessage2()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3289,
                Severity.Warning,
                DialogFormat.OkOnly,
                null);
        }

        /// <summary>
        /// Same configuration, connector and two-port parameter layout as the builders above, under
        /// the 3289 header.
        /// </summary>
        internal static RawMessage NvComponentConnectionMessage2(
            IEcuConfiguration entity,
            ISwConnector connector,
            string origPort1path,
            IIdentifiable origPort1parent,
            IIdentifiable origPort1,
            string origPort2path,
            IIdentifiable origPort2parent,
            IIdentifiable origPort2)
        {
            // Message starts from the 3289 header.
            RawMessage raw = CreateNvComponentConnectionMessage2();
            string cap, shortCap;
            ElementNameHelper.GetMessageInfos(entity, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                entity,
                cap);
            ElementNameHelper.GetMessageInfos(connector, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                connector,
                cap);
            // First port path as unlinked text.
            raw.AddParameter(ParameterLinkItem.Create(
                torneTec.SystemDesk.Core.Enumerations.LinkType.None,
                origPort1path,
                null));
            ElementNameHelper.GetMessageInfos(origPort1parent, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                origPort1parent,
                cap);
            ElementNameHelper.GetMessageInfos(origPort1, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                origPort1,
                cap);
            // Second port path as unlinked text.
            raw.AddParameter(ParameterLinkItem.Create(
                torneTec.SystemDesk.Core.Enumerations.LinkType.None,
                origPort2path,
                null));
            ElementNameHelper.GetMessageInfos(origPort2parent, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                origPort2parent,
                cap);
            ElementNameHelper.GetMessageInfos(origPort2, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                origPort2,
                cap);
            return raw;
        }

        /// <summary>
        /// Warning header with fourth argument 3290.
        /// </summary>
        static private RawMessage CreateNoServicePortOnNvComponentMessage2()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3290,
                Severity.Warning,
                DialogFormat.OkOnly,
                null);
        }

        /// <summary>
        /// Last builder with the two-port layout; six builders in this file share the signature and
        /// body and differ only in the factory they call.
        /// </summary>
        internal static RawMessage NoServicePortOnNvComponentMessage2(
            IEcuConfiguration entity,
            ISwConnector connector,
            string origPort1path,
            IIdentifiable origPort1parent,
            IIdentifiable origPort1,
            string origPort2path,
            IIdentifiable origPort2parent,
            IIdentifiable origPort2)
        {
            // Uses the 3290 header.
            RawMessage raw = CreateNoServicePortOnNvComponentMessage2();
            string cap, shortCap;
            ElementNameHelper.GetMessageInfos(entity, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                entity,
                cap);
            ElementNameHelper.GetMessageInfos(connector, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                connector,
                cap);
            // Path text for the first original port, then its parent and port as entities.
            raw.AddParameter(ParameterLinkItem.Create(
                torneTec.SystemDesk.Core.Enumerations.LinkType.None,
                origPort1path,
                null));
            ElementNameHelper.GetMessageInfos(origPort1parent, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                origPort1parent,
                cap);
            ElementNameHelper.GetMessageInfos(origPort1, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                origPort1,
                cap);
            // Path text for the second original port, then its parent and port as entities.
            raw.AddParameter(ParameterLinkItem.Create(
                torneTec.SystemDesk.Core.Enumerations.LinkType.None,
                origPort2path,
                null));
            ElementNameHelper.GetMessageInfos(origPort2parent, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                origPort2parent,
                cap);
            ElementNameHelper.GetMessageInfos(origPort2, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                origPort2,
                cap);
            return raw;
        }

        /// <summary>
        /// Unlike the factories above, this one sets Severity.Information; the fourth argument is
        /// 3291.
        /// </summary>
        static private RawMessage CreateSwcInternalBehaviorRunnablesMustUniqueSymbolsInfoMessage()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3291,
                Severity.Information,
                DialogFormat.OkOnly,
                null);
        }

        /// <summary>
        /// Attaches two parameters: the runnable as a linked entity with its caption, then the
        /// symbol value as plain text.
        /// </summary>
        internal static RawMessage SwcInternalBehaviorRunnablesMustUniqueSymbolsInfoMessage(
            IBaseElement Runnable,
            string SymbolValue)
        {
            // Takes the Information-severity header, so this message is raised at a lower level
            // than the connection warnings.
            RawMessage raw = CreateSwcInternalBehaviorRunnablesMustUniqueSymbolsInfoMessage();
            string cap, shortCap;
            // Caption of the runnable goes into cap for the AddParameter that follows.
            ElementNameHelper.GetMessageInfos(Runnable, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                Runnable,
                cap);
            // The symbol value is text only and links to no element, the same way the port paths
            // are handled above.
            raw.AddParameter(ParameterLinkItem.Create(
                torneTec.SystemDesk.Core.Enumerations.LinkType.None,
                SymbolValue,
                null));
            // Returns the message with two parameters: runnable, then symbol.
            return raw;
        }

        /// <summary>
        /// Information severity as well, with fourth argument 3292.
        /// </summary>
        static private RawMessage CreateExecutableEntityActivationReasonBitPositionUniqueInfoMessage()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3292,
                Severity.Information,
                DialogFormat.OkOnly,
                null);
        }

        /// <summary>
        /// Same two-parameter shape as the runnable builder: the activation reason as a linked
        /// entity, then the bit position passed in as a string and attached as text.
        /// </summary>
        internal static RawMessage ExecutableEntityActivationReasonBitPositionUniqueInfoMessage(
            IBaseElement ActivationReason,
            string BitPosition)
        {
            // Takes the 3292 Information header.
            RawMessage raw = CreateExecutableEntityActivationReasonBitPositionUniqueInfoMessage();
            string cap, shortCap;
            // The caption for the activation reason is read just before it is attached.
            ElementNameHelper.GetMessageInfos(ActivationReason, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                ActivationReason,
                cap);
            // BitPosition is already a string, so no conversion happens here; it is attached as
            // unlinked text.
            raw.AddParameter(ParameterLinkItem.Create(
                torneTec.SystemDesk.Core.Enumerations.LinkType.None,
                BitPosition,
                null));
            return raw;
        }

        /// <summary>
        /// Back to Warning severity, with fourth argument 3293.
        /// </summary>
        static private RawMessage CreateSingleClientInterfaceConnectionMessage3()
        {
            return RawMessage.CreateMessage(
                "SoftwareSystems",
                101,
                720,
                3293,
                Severity.Warning,
                DialogFormat.OkOnly,
                null);
        }

        /// <summary>
        /// Attaches two linked entities, the element and the port, with no text parameters; both
        /// are typed IBaseElement.
        /// </summary>
        internal static RawMessage SingleClientInterfaceConnectionMessage3(
            IBaseElement entity,
            IBaseElement port)
        {
            // Takes the 3293 Warning header.
            RawMessage raw = CreateSingleClientInterfaceConnectionMessage3();
            string cap, shortCap;
            // cap is set for the entity and overwritten below for the port, so each lookup stays
            // right before its own AddParameter.
            ElementNameHelper.GetMessageInfos(entity, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                entity,
                cap);
            ElementNameHelper.GetMessageInfos(port, out cap, out shortCap);
            raw.AddParameter(
                torneTec.SystemDesk.Core.Enumerations.LinkType.Entity,
                port,
                cap);
            // Returns the message with two parameters: entity, then port.
            return raw;
        }
    }
}
