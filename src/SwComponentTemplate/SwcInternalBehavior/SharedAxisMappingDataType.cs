using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using Resources = torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties.Resources2;
using PortPrototype = torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.IPortPrototype;
using ApplicationPrimitiveDataType = torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.IApplicationPrimitiveDataType;
using ParameterDataPrototypeInAdt = torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.IParameterDataPrototype;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior
{
    /// <summary>
    /// Validation rule: <c>Data types of shared CURVE/MAP axes extending parameters should match.</c>
    /// </summary>
    /// <remarks>The data type of a parameter mapped to a shared x or y axis should be the shared axis
    /// data type expected by the CURVE/MAP data type of the mapped parameter.</remarks>
    public class SharedAxisMappingDataType : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initializes the rule instance. Sets the rule's description to be displayed in GUI.
        /// </summary>
        /// <see cref="ValidationRuleBase.Initialize"/>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources.RuleDescriptionSharedAxisMappingDataType;
        }

        /// <summary>
        /// Executes the rule.
        /// </summary>
        /// <param name="entity">Current internal behavior.</param>
        /// <returns>The validation result.</returns>
        /// <see cref="ValidationRuleBase.Execute"/>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();
            // The cast throws if the rule is run on any other element type.
            ISwcInternalBehavior internalBehavior = (ISwcInternalBehavior)entity;

            foreach (ISharedAxisMapping mapping in internalBehavior.SharedAxisMappings)
            {
                ParameterDataPrototypeInAdt parameter = mapping.Parameter.Parameter;
                // Mappings with no parameter, or whose parameter type is not an application
                // primitive type, are skipped. Only CURVE and MAP categories are checked below.
                ApplicationPrimitiveDataType adt = parameter?.TypeTref.Value as ApplicationPrimitiveDataType;
                if (adt != null)
                {
                    string portName = GetPortName(mapping.Parameter.Port);
                    switch (adt.Category.Value)
                    {
                        case "CURVE":
                        case "MAP":
                            // IParameterDataPrototype can't be used to differ between axis because of sharedXInputAxis/sharedYInputAxis
                            CheckAxisMapping(result, internalBehavior, "x", mapping.SharedXAxisParameter, adt.SharedXInputAxis, portName, parameter, adt);
                            break;
                    }
                    // A MAP has both axes, so after the shared x check above it also needs its y
                    // axis checked; a CURVE has only the x axis and stops there.
                    if (adt.Category.Value == "MAP")
                    {
                        CheckAxisMapping(result, internalBehavior, "y", mapping.SharedYAxisParameter, adt.SharedYInputAxis, portName, parameter, adt);
                    }
                }
            }
            return result;
        }

        private void CheckAxisMapping(ValidationRuleResult result, ISwcInternalBehavior internalBehavior, string axis, ParameterInstance? mappedAxisParameter, ApplicationPrimitiveDataType expectedComAxisAdt, string mappingPortName, ParameterDataPrototypeInAdt mappingParameter, ApplicationPrimitiveDataType mappingAdt)
        {
            ParameterDataPrototypeInAdt mappedParameter = mappedAxisParameter != null ? mappedAxisParameter.Value.Parameter : null;
            // If no parameter is mapped to this axis, there is nothing to compare.
            if (mappedParameter == null) return;

            var adt = mappedParameter.TypeTref.Value;
            // A mismatch is reported only when both the expected and the mapped type are set and
            // differ; if either is missing, nothing is reported.
            if (expectedComAxisAdt != null && adt != null && expectedComAxisAdt != adt)
            {
                var mappedPortName = GetPortName(mappedAxisParameter.Value.Port);
                result.AddMessage(SoftwareSystemsMessages.SharedAxisMappingDataType(internalBehavior, axis, mappingPortName, mappingParameter, mappedPortName, mappedParameter, mappingAdt, adt, expectedComAxisAdt),
                    new ResultInfo(internalBehavior, this));
            }
        }

        private static string GetPortName(PortPrototype port)
        {
            if (port != null)
            {
                // The trailing dot lets callers put the name in front of a parameter name, as in
                // "Port.Param". With no port the prefix is empty.
                return port.ShortName.Value + ".";
            }
            return string.Empty;
        }
    }
}
