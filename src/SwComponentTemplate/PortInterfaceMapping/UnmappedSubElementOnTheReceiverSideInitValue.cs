/*
 * Starts from a SwConnector that carries a variable-and-parameter interface mapping and finds its
 * logical receiver port and that port's data interface. For each data prototype mapping that has
 * both sides set and has sub-element mappings, it picks the side whose prototype belongs to the
 * receiver interface. It then reads the init value from the port's nonqueued receiver com spec. If
 * there is no init value and the receiver side has unmapped nodes or leaves, it adds one message
 * for that mapping, attributed to the connector.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;
using System;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.PortInterfaceMapping
{
    /// <summary>
    /// The rule checks whether unmapped sub-elements on the receiver side have the initValue set.
    /// </summary>
    public class UnmappedSubElementOnTheReceiverSideInitValue : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            RuleDescription = Properties.Resources.UnmappedDataEelementOnTheReceiverSidInitValueDescription;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult retVal = new ValidationRuleResult();

            // Ease the easier cases first.
            ISwConnector swConnector = (ISwConnector)entity;
            // A connector with no mapping, or with a mapping of another kind, gives an empty
            // result.
            IVariableAndParameterInterfaceMapping mapping = swConnector.MappingRef.Value as IVariableAndParameterInterfaceMapping;

            if (mapping == null)
            {
                return retVal;
            }

            IPortPrototype logicalReceiverPort = swConnector.GetLogicalReceiverPort();
            // Receiver ports owned by a composition are skipped, as is a connector with no logical
            // receiver port.
            if (logicalReceiverPort == null || logicalReceiverPort.Owner is ICompositionSwComponentType)
            {
                return retVal;
            }

            IDataInterface dataInterface = logicalReceiverPort.GetInterface() as IDataInterface;
            if (dataInterface == null)
            {
                return retVal;
            }

            foreach (IDataPrototypeMapping dataPrototypeMapping in mapping.DataMappings)
            {
                // Mappings with either side unset, or with no sub-element mappings, are skipped.
                if (dataPrototypeMapping.FirstDataPrototypeRef.Value != null && dataPrototypeMapping.SecondDataPrototypeRef.Value != null &&
                    dataPrototypeMapping.SubElementMappings.Count != 0)
                {
                    // The flag is true when the second data prototype belongs to the receiver
                    // interface. Whatever its name says, every branch keyed on it then uses the
                    // second side. If both sides belong to that interface, the second side wins.
                    bool isReceiverOnTheFirstSide = dataPrototypeMapping.SecondDataPrototypeRef.Value.Owner == dataInterface;

                    // If neither side belongs to the receiver interface, this mapping is ignored.
                    if (isReceiverOnTheFirstSide || dataPrototypeMapping.FirstDataPrototypeRef.Value.Owner == dataInterface)
                    {
                        // The receiver side must be a variable data prototype; any other prototype
                        // kind skips this mapping.
                        IVariableDataPrototype receiverPrototype = (isReceiverOnTheFirstSide ? dataPrototypeMapping.SecondDataPrototypeRef.Value : dataPrototypeMapping.FirstDataPrototypeRef.Value) as IVariableDataPrototype;
                        if (receiverPrototype == null)
                        {
                            continue;
                        }

                        IIdentifiable dataType;
                        INonqueuedReceiverComSpec ncs;
                        if (isReceiverOnTheFirstSide)
                        {
                            // Both branches look up the com spec the same way, and only the side
                            // used for the data type differs. A com spec that is missing or not
                            // nonqueued leaves ncs null, which is treated the same as a missing
                            // init value.
                            ncs = logicalReceiverPort.GetReceiverComSpec(receiverPrototype) as INonqueuedReceiverComSpec;
                            dataType = dataPrototypeMapping.SecondDataPrototypeRef.Value.TypeTref.Value;
                        }
                        else
                        {
                            ncs = logicalReceiverPort.GetReceiverComSpec(receiverPrototype) as INonqueuedReceiverComSpec;
                            dataType = dataPrototypeMapping.FirstDataPrototypeRef.Value.TypeTref.Value;
                        }

                        IValueSpecification initValue = null;
                        if (ncs != null)
                        {
                            initValue = ncs.InitValue.Value;
                        }

                        // A message is possible only when there is no init value and the receiver
                        // prototype has a type. A set init value silences the check entirely.
                        if (initValue == null && dataType != null)
                        {
                            // The mapping of sub-elements of this data type will probably be unmapped.
                            bool isUnmapped;
                            IIdentifiable subElement;
                            if (isReceiverOnTheFirstSide)
                            {
                                // Any unmapped node or leaf under the receiver-side prototype
                                // counts. For example, one unmapped leaf gives Count 1, so
                                // isUnmapped is true.
                                isUnmapped = dataPrototypeMapping.GetSecondUnmappedNodesAndLeafs(dataPrototypeMapping.SecondDataPrototypeRef.Value).Count > 0;
                                subElement = dataPrototypeMapping.SecondDataPrototypeRef.Value;
                            }
                            else
                            {
                                isUnmapped = dataPrototypeMapping.GetFirstUnmappedNodesAndLeafs(dataPrototypeMapping.FirstDataPrototypeRef.Value).Count > 0;
                                subElement = dataPrototypeMapping.FirstDataPrototypeRef.Value;
                            }

                            if (isUnmapped)
                            {
                                // At most one message is added per data prototype mapping, however
                                // many sub-elements are unmapped.
                                retVal.AddMessage(SoftwareSystemsMessages.UnmappedDataElementOnTheReceiverSideInitValueErrorMessage(swConnector, dataType, subElement, mapping, logicalReceiverPort), new ResultInfo(swConnector, this));
                            }
                        }
                    }
                }
            }
            return retVal;
        }
    }
}
