/*
 * Checks the ports of a parameter software component type. Every required port is reported, and a
 * provided port is reported when its interface is set and is not a parameter interface. One
 * message is added per offending port, so a component can get several, and any other entity type
 * makes Execute throw.
 */
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    public class ValidationRuleParamSwcOnlyProvidedParamInterfaces : ValidationRuleNormalBase
    {
        // setting the rule description
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources2.RuleDescriptionParamSwcOnlyProvidedParamInterfaces;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();
            var element = entity as IParameterSwComponentType;

            if (element != null)
            {
                // check if RPort or PPort has invalid port interface
                foreach (IPortPrototype port in element.Ports)
                {
                    // Tested first, so a port that is an IRPortPrototype is reported here and
                    // never reaches the provided-port check, even if it is also an
                    // IPPortPrototype. Ports of neither kind are passed over.
                    if (port is IRPortPrototype)
                    {
                        result.AddMessage(new ValidationRuleParamSwcOnlyProvidedParamInterfacesMessage(RuleName, element, port));
                    }
                    else if (port is IPPortPrototype)
                    {
                        IPPortPrototype pPort = port as IPPortPrototype;
                        // A provided port with no interface set is not reported by this rule.
                        if (pPort.ProvidedInterfaceTref.Value != null)
                        {
                            IPortInterface portInterface = pPort.ProvidedInterfaceTref.ValueAs<IPortInterface>();
                            if (!(portInterface is IParameterInterface))
                            {
                                result.AddMessage(new ValidationRuleParamSwcOnlyProvidedParamInterfacesMessage(RuleName, element, port));
                            }
                        }
                    }
                }
            }
            else
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }
            return result;
        }
    }
}
