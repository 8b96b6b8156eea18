/*
 * Builds the rule messages for software systems. Each private Create... factory returns a
 * RawMessage from RawMessage.CreateMessage with a fixed category name, two leading numbers shared
 * by every factory here, a message-specific code, a severity and DialogFormat.None. Each internal
 * builder calls a Create... factory and then adds parameters to the message it gets back. Model
 * elements go in as LinkType.Entity links, labelled with the name string that
 * ElementNameHelper.GetMessageInfos reports for them. Plain strings go in as ParameterLinkItem
 * values with LinkType.None. The builders keep no state of their own, and the parameters follow
 * the order of each method's arguments.
 */
#pragma warning disable 1591

using System.Resources;

using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using static torneTec.SystemDesk.Core.MessageHelper;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages
{
    partial class SoftwareSystemsMessages
    {
        /// <summary>
        /// Adds five parameters in this order: the reporting entity as a link, the ElementType
        /// element as a link, two plain-text strings, and ReferencedElement2 as a link. Reordering
        /// the AddParameter calls changes the position each value takes in the message.
        /// </summary>
        internal static RawMessage RunnableEntityDuplicatePointsAndAccessesMessage(IBaseElement entity, IBaseElement ElementType, string ReferencedElementType, string ReferencedElementType2, IBaseElement ReferencedElement2)
        {
            // The factory call comes first because every later step adds to this message instance,
            // which is then returned as is.
            RawMessage msg = CreateRunnableEntityDuplicatePointsAndAccessesMessage();

            {
                // The braces scope these locals so that each following block can declare the same
                // names again. Without the braces, a second declaration of ModelElementNameString
                // in the same method scope would not compile.
                string ModelElementNameString;
                string ModelElementMetaClassString;

                // GetMessageInfos fills both out variables, and the name string becomes the label
                // of the entity link added next.
                ElementNameHelper.GetMessageInfos(entity, out ModelElementNameString, out ModelElementMetaClassString);

                // LinkType.Entity passes the element itself together with its label, unlike the
                // LinkType.None items further down, which carry only text.
                msg.AddParameter(LinkType.Entity, entity, ModelElementNameString);
            }
            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(ElementType, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, ElementType, ModelElementNameString);
            }
            // Strings are wrapped with ParameterLinkItem.Create and LinkType.None, so they enter
            // the message as text with no model element behind them and need no name lookup.
            msg.AddParameter(ParameterLinkItem.Create(LinkType.None, ReferencedElementType));
            // ReferencedElementType2 follows ReferencedElementType directly, so the two strings
            // sit together between the second and third entity links.
            msg.AddParameter(ParameterLinkItem.Create(LinkType.None, ReferencedElementType2));
            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(ReferencedElement2, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, ReferencedElement2, ModelElementNameString);
            }

            // The caller receives the populated message, and nothing in this method reports or
            // stores it.
            return msg;
        }

        /// <summary>
        /// Factory for the second duplicate-points variant: severity Error with code 3269, using
        /// the same category and leading numbers as every other factory in this file.
        /// </summary>
        private static RawMessage CreateRunnableEntityDuplicatePointsAndAccessesMessage2()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3269, Severity.Error, DialogFormat.None);
        }

        /// <summary>
        /// Unlike the first variant, the element type arrives here as a string. The resulting order
        /// is an entity link, ElementType text, ReferencedElementType text, then links for
        /// ReferencedElement, PortPrototype and runnable, six parameters in all.
        /// </summary>
        internal static RawMessage RunnableEntityDuplicatePointsAndAccessesMessage2(IBaseElement entity, string ElementType, string ReferencedElementType, IBaseElement ReferencedElement, IBaseElement PortPrototype, IBaseElement runnable)
        {
            RawMessage msg = CreateRunnableEntityDuplicatePointsAndAccessesMessage2();

            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(entity, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, entity, ModelElementNameString);
            }
            // Both type arguments are text, so they skip the name lookup and take the second and
            // third positions in the parameter list.
            msg.AddParameter(ParameterLinkItem.Create(LinkType.None, ElementType));
            msg.AddParameter(ParameterLinkItem.Create(LinkType.None, ReferencedElementType));
            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(ReferencedElement, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, ReferencedElement, ModelElementNameString);
            }
            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(PortPrototype, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, PortPrototype, ModelElementNameString);
            }
            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(runnable, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, runnable, ModelElementNameString);
            }

            return msg;
        }

        /// <summary>
        /// Factory for DuplicatePortApiOptionsMessage, with code 3270 and severity Error.
        /// </summary>
        private static RawMessage CreateDuplicatePortApiOptionsMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3270, Severity.Error, DialogFormat.None);
        }

        /// <summary>
        /// Adds two entity links, the reporting entity first and PortPrototype second, each
        /// labelled through GetMessageInfos.
        /// </summary>
        internal static RawMessage DuplicatePortApiOptionsMessage(IBaseElement entity, IBaseElement PortPrototype)
        {
            RawMessage msg = CreateDuplicatePortApiOptionsMessage();

            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(entity, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, entity, ModelElementNameString);
            }
            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(PortPrototype, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, PortPrototype, ModelElementNameString);
            }

            return msg;
        }

        /// <summary>
        /// The Root and Child collision factories use the adjacent codes 3271 and 3272, both with
        /// severity Error. The Root builder takes two elements, while the Child builder takes one
        /// element plus a symbol string.
        /// </summary>
        private static RawMessage CreateImplementationDataTypeSymbolCollisionRoot()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3271, Severity.Error, DialogFormat.None);
        }

        /// <summary>
        /// Has the same two-link shape as DuplicatePortApiOptionsMessage (entity, then
        /// PortPrototype), but is built on the collision root factory.
        /// </summary>
        internal static RawMessage ImplementationDataTypeSymbolCollisionRoot(IBaseElement entity, IBaseElement PortPrototype)
        {
            RawMessage msg = CreateImplementationDataTypeSymbolCollisionRoot();

            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(entity, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, entity, ModelElementNameString);
            }
            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(PortPrototype, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, PortPrototype, ModelElementNameString);
            }

            return msg;
        }

        /// <summary>
        /// Factory for the child collision message, with code 3272.
        /// </summary>
        private static RawMessage CreateImplementationDataTypeSymbolCollisionChild()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3272, Severity.Error, DialogFormat.None);
        }

        /// <summary>
        /// Produces two parameters: dataType as a labelled entity link, then the symbol as plain
        /// text.
        /// </summary>
        internal static RawMessage ImplementationDataTypeSymbolCollisionChild(IBaseElement dataType, string symbol)
        {
            RawMessage msg = CreateImplementationDataTypeSymbolCollisionChild();

            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(dataType, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, dataType, ModelElementNameString);
            }
            // The symbol is passed on as given, with no check here. What an empty or null symbol
            // produces therefore depends on ParameterLinkItem.Create.
            msg.AddParameter(ParameterLinkItem.Create(LinkType.None, symbol));

            return msg;
        }

        /// <summary>
        /// Factory for the fourth SwDataDefProps redefinition variant, with code 3273 and severity
        /// Error.
        /// </summary>
        private static RawMessage CreateValidationRuleSwDataDefPropsRedefinitionMessage4()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3273, Severity.Error, DialogFormat.None);
        }

        /// <summary>
        /// Adds entity and then type as two entity links. Here type is an IBaseElement, not a
        /// string, so it also goes through the name lookup.
        /// </summary>
        internal static RawMessage ValidationRuleSwDataDefPropsRedefinitionMessage4(IBaseElement entity, IBaseElement type)
        {
            RawMessage msg = CreateValidationRuleSwDataDefPropsRedefinitionMessage4();

            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(entity, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, entity, ModelElementNameString);
            }
            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(type, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, type, ModelElementNameString);
            }

            return msg;
        }

        /// <summary>
        /// The generic error factory uses code 3274 at Error severity, and its builder below takes
        /// no model element.
        /// </summary>
        private static RawMessage CreateGenericErrorMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3274, Severity.Error, DialogFormat.None);
        }

        /// <summary>
        /// Produces a message with a single text parameter, for conditions that have no element to
        /// link.
        /// </summary>
        internal static RawMessage GenericErrorMessage(string Message)
        {
            RawMessage msg = CreateGenericErrorMessage();

            // Message is the only parameter, so the result carries no entity link pointing back
            // into the model.
            msg.AddParameter(ParameterLinkItem.Create(LinkType.None, Message));

            return msg;
        }

        /// <summary>
        /// The NvBlock pair shares one name prefix: this Error factory uses code 3275, and the
        /// Warning factory below uses 3276.
        /// </summary>
        private static RawMessage CreateNvBlockNeedsPortAndDataRolesErrorMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3275, Severity.Error, DialogFormat.None);
        }

        /// <summary>
        /// Error variant with three parameters: an entity link, a ServiceDependency link, then
        /// UseCaseName as text.
        /// </summary>
        internal static RawMessage NvBlockNeedsPortAndDataRolesErrorMessage(IBaseElement entity, IBaseElement ServiceDependency, string UseCaseName)
        {
            RawMessage msg = CreateNvBlockNeedsPortAndDataRolesErrorMessage();

            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(entity, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, entity, ModelElementNameString);
            }
            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(ServiceDependency, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, ServiceDependency, ModelElementNameString);
            }
            // The Warning variant lacks UseCaseName, so the two NvBlock messages differ by this
            // trailing text as well as by severity.
            msg.AddParameter(ParameterLinkItem.Create(LinkType.None, UseCaseName));

            return msg;
        }

        private static RawMessage CreateNvBlockNeedsPortAndDataRolesWarningMessage()
        {
            // Among the factories written out in this file, this is the only one that passes
            // Severity.Warning.
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3276, Severity.Warning, DialogFormat.None);
        }

        /// <summary>
        /// Warning variant with only the entity and ServiceDependency links and no use-case text.
        /// </summary>
        internal static RawMessage NvBlockNeedsPortAndDataRolesWarningMessage(IBaseElement entity, IBaseElement ServiceDependency)
        {
            RawMessage msg = CreateNvBlockNeedsPortAndDataRolesWarningMessage();

            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(entity, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, entity, ModelElementNameString);
            }
            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(ServiceDependency, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, ServiceDependency, ModelElementNameString);
            }

            return msg;
        }

        /// <summary>
        /// Factory for EcuFlatViewNoCompositionsErrorMessage, with code 3277 and severity Error.
        /// </summary>
        private static RawMessage CreateEcuFlatViewNoCompositionsErrorMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3277, Severity.Error, DialogFormat.None);
        }

        /// <summary>
        /// A single-parameter message: only the reporting entity, as a labelled link.
        /// </summary>
        internal static RawMessage EcuFlatViewNoCompositionsErrorMessage(IBaseElement entity)
        {
            RawMessage msg = CreateEcuFlatViewNoCompositionsErrorMessage();

            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(entity, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, entity, ModelElementNameString);
            }

            return msg;
        }

        /// <summary>
        /// The child variant uses the next code, 3278, and is also an Error.
        /// </summary>
        private static RawMessage CreateEcuFlatViewNoCompositionsChildErrorMessage()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3278, Severity.Error, DialogFormat.None);
        }

        /// <summary>
        /// Takes an ISwComponentPrototype instead of a general IBaseElement. It is added as the
        /// only entity link, labelled by GetMessageInfos like the other elements.
        /// </summary>
        internal static RawMessage EcuFlatViewNoCompositionsChildErrorMessage(torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.ISwComponentPrototype swc)
        {
            RawMessage msg = CreateEcuFlatViewNoCompositionsChildErrorMessage();

            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(swc, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, swc, ModelElementNameString);
            }

            return msg;
        }

        /// <summary>
        /// Factory for ConnectorCompatibilityMessage2, with code 3281 and severity Error.
        /// </summary>
        private static RawMessage CreateConnectorCompatibilityMessage2()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3281, Severity.Error, DialogFormat.None);
        }

        /// <summary>
        /// Builds the longest parameter list here, twelve in all. First come links for the ECU
        /// configuration entity, connector, swc1, port1, swc2 and port2. Then, for each original
        /// port, its path as text followed by links to its parent and to the port itself, with port
        /// 1 before port 2.
        /// </summary>
        internal static RawMessage ConnectorCompatibilityMessage2(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IEcuConfiguration entity, torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.ISwConnector connector, torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses.IIdentifiable swc1, torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.IPortPrototype port1, torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.ISwComponentPrototype swc2, torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.IPortPrototype port2, string origPort1path, torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses.IIdentifiable origPort1parent, torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses.IIdentifiable origPort1, string origPort2path, torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses.IIdentifiable origPort2parent, torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses.IIdentifiable origPort2)
        {
            RawMessage msg = CreateConnectorCompatibilityMessage2();

            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(entity, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, entity, ModelElementNameString);
            }
            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(connector, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, connector, ModelElementNameString);
            }
            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(swc1, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, swc1, ModelElementNameString);
            }
            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(port1, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, port1, ModelElementNameString);
            }
            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(swc2, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, swc2, ModelElementNameString);
            }
            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(port2, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, port2, ModelElementNameString);
            }
            // The first original path goes in as text ahead of the links for origPort1parent and
            // origPort1, keeping path, parent and port together as a group of three.
            msg.AddParameter(ParameterLinkItem.Create(LinkType.None, origPort1path));
            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(origPort1parent, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, origPort1parent, ModelElementNameString);
            }
            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(origPort1, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, origPort1, ModelElementNameString);
            }
            // The second original-port group repeats the shape of the first: origPort2path as
            // text, then links for origPort2parent and origPort2.
            msg.AddParameter(ParameterLinkItem.Create(LinkType.None, origPort2path));
            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(origPort2parent, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, origPort2parent, ModelElementNameString);
            }
            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(origPort2, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, origPort2, ModelElementNameString);
            }

            return msg;
        }

        /// <summary>
        /// Factory for SingleClientInterfaceConnectionMessage2, with code 3282 and severity Error.
        /// </summary>
        private static RawMessage CreateSingleClientInterfaceConnectionMessage2()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3282, Severity.Error, DialogFormat.None);
        }

        /// <summary>
        /// Adds six parameters: links for the ECU configuration entity, swc and port, then
        /// origPortPath as text, then links for origPortParent and origPort. The last three form
        /// the same path-parent-port group that ConnectorCompatibilityMessage2 adds once per port.
        /// </summary>
        internal static RawMessage SingleClientInterfaceConnectionMessage2(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IEcuConfiguration entity, torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses.IIdentifiable swc, torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.IPortPrototype port, string origPortPath, torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses.IIdentifiable origPortParent, torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses.IIdentifiable origPort)
        {
            RawMessage msg = CreateSingleClientInterfaceConnectionMessage2();

            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(entity, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, entity, ModelElementNameString);
            }
            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(swc, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, swc, ModelElementNameString);
            }
            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(port, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, port, ModelElementNameString);
            }
            // origPortPath is the only text item, and it separates the links for the current swc
            // and port from the links for the original port and its parent.
            msg.AddParameter(ParameterLinkItem.Create(LinkType.None, origPortPath));
            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(origPortParent, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, origPortParent, ModelElementNameString);
            }
            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(origPort, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, origPort, ModelElementNameString);
            }

            return msg;
        }

        /// <summary>
        /// Factory for SingleModeReceiverInterfaceConnectionMessage2, with code 3283 and severity
        /// Error.
        /// </summary>
        private static RawMessage CreateSingleModeReceiverInterfaceConnectionMessage2()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3283, Severity.Error, DialogFormat.None);
        }

        /// <summary>
        /// Uses the same six-parameter layout as SingleClientInterfaceConnectionMessage2, except
        /// that entity is typed as IBaseElement rather than IEcuConfiguration.
        /// </summary>
        internal static RawMessage SingleModeReceiverInterfaceConnectionMessage2(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement entity, torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses.IIdentifiable swc, torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.IPortPrototype port, string origPortPath, torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses.IIdentifiable origPortParent, torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses.IIdentifiable origPort)
        {
            RawMessage msg = CreateSingleModeReceiverInterfaceConnectionMessage2();

            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(entity, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, entity, ModelElementNameString);
            }
            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(swc, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, swc, ModelElementNameString);
            }
            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(port, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, port, ModelElementNameString);
            }
            // Text item for the original port path, placed fourth as in the client-interface
            // builder, so both messages keep the same parameter positions.
            msg.AddParameter(ParameterLinkItem.Create(LinkType.None, origPortPath));
            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(origPortParent, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, origPortParent, ModelElementNameString);
            }
            {
                string ModelElementNameString;
                string ModelElementMetaClassString;

                ElementNameHelper.GetMessageInfos(origPort, out ModelElementNameString, out ModelElementMetaClassString);

                msg.AddParameter(LinkType.Entity, origPort, ModelElementNameString);
            }

            return msg;
        }

        /// <summary>
        /// Factory for the single trigger connection message, with code 3284 and severity Error,
        /// built like the other factories with DialogFormat.None.
        /// </summary>
        private static RawMessage CreateSingleTriggerConnectionMessage2()
        {
            return RawMessage.CreateMessage("SoftwareSystems", 101, 720, 3284, Severity.Error, DialogFormat.None);
        }
    }
}
#pragma warning restore
