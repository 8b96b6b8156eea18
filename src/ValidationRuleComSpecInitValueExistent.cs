/*
 * Reports unconnected ports of component prototypes inside a composition whose data elements or
 * parameters lack a com spec with an init value. Execute accepts only a composition and passes it
 * with a fresh result to ExecuteForComposition. That method walks the ports of each prototype's
 * type, and TestPortInitValues drops ports that are not IRPortPrototype, prototypes typed by a
 * composition, and connected ports. For the remaining ports the sender-receiver, NV data and
 * parameter checks run in that order. Each check returns whether the port's interface is of its
 * kind, so only the first match adds messages, all attached to the composition.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;


namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    public class ValidationRuleComSpecInitValueExistent : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Properties.Resources.RuleDescriptionComSpecInitValueExistent;
        }

        /// <summary>
        /// Any entity other than a composition is an internal error and throws instead of returning
        /// an empty result.
        /// </summary>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ICompositionSwComponentType comp = entity as ICompositionSwComponentType;
            if( comp == null)
            {
                throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            ValidationRuleResult ruleResult = new ValidationRuleResult();

            ExecuteForComposition(comp, ruleResult);
            return ruleResult;
        }

        private void ExecuteForComposition(ICompositionSwComponentType comp, ValidationRuleResult ruleResult)
        {            
            foreach (ISwComponentPrototype proto in comp.Components)
            { 
                // A prototype with no resolved type is skipped, since it has no ports to inspect.
                ISwComponentType type = proto.TypeTref.Value;

                if (type != null)
                {
                    foreach (IPortPrototype port in proto.TypeTref.Value.Ports)
                    {
                        // The as-cast turns every other kind of port into null, which
                        // TestPortInitValues ignores, so only IRPortPrototype ports are checked.
                        TestPortInitValues( comp, proto, port as IRPortPrototype, ruleResult );
                    }
                }
            }
        }

        /// <summary>
        /// For a given port prototype instance, test all associated communication
        /// interface elements and communication specs if they exist and if they
        /// have init values set. Stop immediately if the port is connected.
        /// </summary>
        private void TestPortInitValues( ICompositionSwComponentType comp, ISwComponentPrototype prototype, IRPortPrototype port, ValidationRuleResult ruleResult )
        {
            if (port == null)
                return;

            // Prototypes typed by a nested composition are skipped here; their inner ports are not
            // visited by this rule's walk.
            if (prototype.TypeTref.Value is ICompositionSwComponentType)
                return;

            if (comp.IsPortConnected(prototype, port))
                return;

            // Because || short-circuits, the NV check runs only when the interface is not
            // sender-receiver, and the parameter check only when neither matched. For example, a
            // port with an NV data interface makes TestSrInterface return false, TestNvInterface
            // report and return true, and the parameter check is skipped. The parameter check's
            // own return value is not used.
            if (!(TestSrInterface(comp, prototype, port, ruleResult) || TestNvInterface(comp, prototype, port, ruleResult)))
            {
                TestParamInterface(comp, prototype, port, ruleResult);
            }
        }

        private bool TestParamInterface(ICompositionSwComponentType comp, ISwComponentPrototype prototype, IRPortPrototype port, ValidationRuleResult ruleResult)
        {
            IParameterInterface paramInterface = port.GetInterface() as IParameterInterface;
            if (paramInterface != null)
            {
                foreach (IParameterDataPrototype parameter in paramInterface.Parameters)
                {
                    // Check if port has a receiver com spec set

                    IParameterRequireComSpec receiverComSpec = port.GetParameterReceiverComSpec(parameter);
                    // A missing com spec and a com spec without an init value produce the same
                    // message, one per parameter of the interface.
                    if (receiverComSpec == null || receiverComSpec.GetInitValueProxy().ThisValue() == null)
                    {
                        ruleResult.AddMessage(SoftwareSystemsMessages.ComSpecInitValueExistentMessage(comp, prototype, port, parameter),
                                              new ResultInfo(comp, this));
                    }
                }

                // Returns true whenever the interface is a parameter interface, even if it has no
                // parameters or some were reported.
                return true;
            }
            else
            {
                return false;
            }            
        }


        private bool TestNvInterface(ICompositionSwComponentType comp, ISwComponentPrototype prototype, IRPortPrototype port, ValidationRuleResult ruleResult)
        {
            INvDataInterface nvInterface = port.GetInterface() as INvDataInterface;
            if (nvInterface != null)
            { 
                foreach (IVariableDataPrototype variableDataProto in nvInterface.NvDatas)
                {
                    // Check if port has NvRequireComSpec

                    INvRequireComSpec nvRequireComSpec = port.GetNvRequireComSpec(variableDataProto);

                    // As with parameters, each NV data element reports at most one message,
                    // whether the com spec is absent or only its init value is.
                    if (nvRequireComSpec == null || nvRequireComSpec.GetInitValueProxy().ThisValue() == null)
                    {
                        ruleResult.AddMessage(SoftwareSystemsMessages.ComSpecInitValueExistentMessage(comp, prototype, port, variableDataProto),
                                              new ResultInfo(comp, this));
                    }
                }

                return true;
            }
            else
            {
                return false;
            }            
        }

        private bool TestSrInterface(ICompositionSwComponentType comp, ISwComponentPrototype prototype, IRPortPrototype port, ValidationRuleResult ruleResult)
        {
            ISenderReceiverInterface srInterface = port.GetInterface() as ISenderReceiverInterface;
            if( srInterface != null)
            { 
                foreach (IVariableDataPrototype variableDataProto in srInterface.DataElements)
                {
                    // Only data elements whose implementation policy is not QUEUED are checked;
                    // queued elements never produce a message here.
                    if (variableDataProto.GetSwImplPolicy() != torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary.SwImplPolicyEnum.QUEUED)
                    {
                        // Check if port has NonqueuedReceiverComSpec
                        INonqueuedReceiverComSpec nonqueuedReceiverComSpec = port.GetReceiverComSpec(variableDataProto) as INonqueuedReceiverComSpec;
                        // The as-cast means a receiver com spec of any other kind is treated the
                        // same as having none.
                        if (nonqueuedReceiverComSpec == null || nonqueuedReceiverComSpec.GetInitValueProxy().ThisValue() == null)
                        {
                            ruleResult.AddMessage(SoftwareSystemsMessages.ComSpecInitValueExistentMessage(comp, prototype, port, variableDataProto),
                                                    new ResultInfo(comp, this));
                        }
                    }
                }

                // True signals that the interface was sender-receiver, which stops the NV and
                // parameter checks even if every element was queued.
                return true;
            }
            else
            { 
                return false;
            }            
        }
    }
}
