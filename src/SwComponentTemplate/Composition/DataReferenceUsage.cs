/*
 * Reports implementation data types of category DATA_REFERENCE used across an assembly connector
 * whose two ends are both typed by application or sensor/actuator component types. For the left
 * component and port, each data element, operation argument, parameter or NV data of the port
 * interface is mapped through the component type to an implementation data type. That type is then
 * walked recursively through its SwDataDefProps reference and its sub-elements, and each
 * DATA_REFERENCE node found adds a message anchored at that node. A circularity check on the
 * starting type gates the walk.
 */
using System.Collections.Generic;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.SwComponentPrototypeSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition
{
    /// <summary>
    /// Validation rule to check for disallowed DataReference usage between two application SW components.
    /// </summary>
    public class DataReferenceUsage : ValidationRuleNormalBase
    {
        #region Public methods
        /// <inheritdoc />
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            base.RuleDescription = Resources.DataReferenceUsageDescription;
        }
        #endregion

        #region IValidationRule members
        /// <inheritdoc />
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();
            // Only assembly connectors are accepted; delegation connectors and any other element
            // reach the exception below.
            IAssemblySwConnector connector = entity as IAssemblySwConnector;
            if (connector != null)
            {
                Execute(connector, result);
                return result;
            }
            //should never happen:
            System.Diagnostics.Debug.Fail("Unexpected entity type!");
            throw new ValidationRulesInternalErrorException(DomainRules.SoftwareSystems.Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }
        #endregion

        #region Private methods
        private void Execute(IAssemblySwConnector connector, ValidationRuleResult ruleResult)
        {
            // The connector is skipped unless both ends qualify, which also skips it when either
            // end has no prototype or no resolved type.
            if (!IsCheckRequired(connector)) { return; }

            // Only the left end is inspected here; the right component is used solely by
            // IsCheckRequired. The null-conditional keeps a missing left prototype from throwing,
            // and the next line then returns.
            ISwComponentType swc = connector.GetLeftComponentPrototype()?.TypeTref.Value;
            IPortPrototype port = connector.GetLeftPortPrototype();
            if (swc is null || port is null) { return; }

            IPortInterface portInterface = port.GetInterface();

            // The interface kinds are tested in turn and each matching branch returns, so one set
            // of prototypes is checked per port; interface kinds not listed produce no messages.
            if (portInterface is ISenderReceiverInterface SenderReceiverInterface)
            {
                foreach (IVariableDataPrototype dataElement in SenderReceiverInterface.DataElements)
                {
                    CheckForDataReference(connector, swc, port, dataElement, ruleResult);
                }
                return;
            } 
            if (portInterface is IClientServerInterface ClientServerInterface)
            {
                // Every argument of every operation is checked.
                foreach (IClientServerOperation clientServerOperation in ClientServerInterface.Operations)
                {
                    foreach (IArgumentDataPrototype argumentDataPrototype in clientServerOperation.Arguments)
                    {
                        CheckForDataReference(connector, swc, port, argumentDataPrototype, ruleResult);
                    }
                }
                return;
            }
            if (portInterface is IParameterInterface ParameterInterface)
            {
                foreach (IParameterDataPrototype parameterDataPrototype in ParameterInterface.Parameters)
                {
                    CheckForDataReference(connector, swc, port, parameterDataPrototype, ruleResult);
                }
                return;
            }
            if (portInterface is INvDataInterface NvDataInterface)
            {
                foreach (IVariableDataPrototype nvData in NvDataInterface.NvDatas)
                {
                    CheckForDataReference(connector, swc, port, nvData, ruleResult);
                }
            }
        }
        /// <summary>
        /// True only when both ends are typed by application or sensor/actuator component types;
        /// the left end is tested first, and failing it returns false without looking at the right.
        /// </summary>
        private static bool IsCheckRequired(IAssemblySwConnector connector)
        {
            // The strategy:  write a DataReference usage report message for application software component
            // if the connected component is also an application software component or a sensor/actuator
            if (IsApplicationOrSensorActuatorSwc(connector.GetLeftComponentPrototype()) == false) { return false; }
            return IsApplicationOrSensorActuatorSwc(connector.GetRightComponentPrototype());
        }
        private static bool IsApplicationOrSensorActuatorSwc(ISwComponentPrototype swcPrototype)
        {
            // A prototype without a resolved type never qualifies.
            if (swcPrototype is null || swcPrototype.TypeTref.Value is null) { return false; }
            return swcPrototype.TypeTref.Value is IApplicationSwComponentType or ISensorActuatorSwComponentType;
        }
        private void CheckForDataReference(IAssemblySwConnector connector, ISwComponentType swc, IPortPrototype port, IAutosarDataPrototype prototype, ValidationRuleResult ruleResult)
        {
            if (prototype is null) { return; }
            // The component type maps the prototype to its implementation data type; when none is
            // found the prototype is skipped.
            var idt = swc.TryGetIdtForDataPrototype(prototype);
            if (idt is null) { return; }
            // Circularity check needed since recursive at the end
            if (!idt.IsCirculary(new HashSet<IAutosarDataType>()))
            {
                // Each start type gets a new empty set for the circularity check, and only
                // non-circular types are walked, since the recursive overload follows references
                // and sub-elements without a visited set of its own.
                CheckForDataReference(connector, idt, swc, port, prototype, ruleResult);
            }
        }
        private void CheckForDataReference(IAssemblySwConnector connector, IImplementationDataTypeContent idt, ISwComponentType swc, IPortPrototype port, IAutosarDataPrototype prototype, ValidationRuleResult ruleResult)
        {
            // The comparison is exact and case-sensitive, so only the text DATA_REFERENCE matches;
            // a null category value simply does not match.
            if ("DATA_REFERENCE".Equals(idt.Category.Value, System.StringComparison.InvariantCulture))
            {
                // The message is anchored at the node where the category was found, not at the
                // connector, so one connector can yield several messages, and a type reached along
                // several paths is reported once per path.
                ruleResult.AddMessage(SoftwareSystemsMessages.DataReferenceTypeUsageAtApplSwcMessage((IIdentifiable)connector.Owner, connector, idt, swc, port, prototype), new ResultInfo(idt, this));
            }

            // A node without SwDataDefProps, or whose ImplementationDataTypeRef does not resolve
            // to an IImplementationDataType, adds no referenced type to the walk.
            ISwDataDefPropsConditional swDataDef = idt.GetSwDataDefProps();
            if (swDataDef != null)
            {
                var swIdt = swDataDef.ImplementationDataTypeRef.Value as IImplementationDataType;
                if (swIdt != null)
                {
                    CheckForDataReference(connector, swIdt, swc, port, prototype, ruleResult);
                }
            }
            // Sub-elements are walked too, so a structure whose two members both have category
            // DATA_REFERENCE gives two messages, one anchored at each member.
            foreach (var element in idt.SubElements)
            {
                CheckForDataReference(connector, element, swc, port, prototype, ruleResult);
            }
        }
        #endregion
    }
}
