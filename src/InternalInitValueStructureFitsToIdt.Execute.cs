/*
 * Runs the init-value check for one SWC internal behavior. It gathers init values, first from the
 * com specs of the owning component's ports and then from the behavior's own data prototypes. It
 * passes them, with the behavior's constant value mappings and two lookups bound to the component,
 * to ValidateMappings. The values come from a lazy iterator, so the model is read only while
 * ValidateMappings enumerates them.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.SwDataDefProps;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System.Collections.Generic;
using System.Linq;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    public partial class InternalInitValueStructureFitsToIdt
    {
        /// <summary>
        /// Checks the constant mappings of the SWC internal behavior against the init values of its component's port com specs and of its own data prototypes.
        /// </summary>
        /// <param name="entity">Entity for validation execution</param>
        /// <returns>Container with result information</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            // Any entity other than an ISwcInternalBehavior ends the call with an internal error
            // exception rather than a result.
            if (entity is not ISwcInternalBehavior behavior)
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            var result = new ValidationRuleResult();
            // Null when the owner is not an ISwComponentType; GetInitValues then yields no port
            // entries, only the behavior's prototypes.
            var component = behavior.Owner as ISwComponentType;
            // The two lambdas capture component, so both type lookups resolve against the
            // behavior's owner.
            ValidateMappings(GetInitValues(behavior, component),
                behavior.ConstantValueMappingRefs,
                adt => component.TryGetIdtForAdt(adt) as IImplementationDataType,
                prototype => component.GetResultingSwDataDefProps(prototype),
                result);
            return result;
        }

        /// <summary>
        /// Port is set for com spec values and null for the behavior's own prototypes. Example: one
        /// port with an NvProvideComSpec and a NonqueuedReceiverComSpec, and two per-instance
        /// parameters, gives 2 + 1 + 2 = 5 tuples, port entries first.
        /// </summary>
        private static IEnumerable<(IPortPrototype? Port, IAutosarDataPrototype? Element, IValueSpecification? Value)> GetInitValues(ISwcInternalBehavior behavior, ISwComponentType? component)
        {
            foreach (IPortPrototype port in component?.Ports ?? new List<IPortPrototype>())
            {
                // A null from either getter counts as no com specs, and provided com specs come
                // before required ones.
                IEnumerable<IPortComSpec> comSpecs = (port.GetProvidedComSpecs() ?? Enumerable.Empty<IPortComSpec>()).Concat(port.GetRequiredComSpecs() ?? Enumerable.Empty<IPortComSpec>());
                foreach (IPortComSpec comSpec in comSpecs)
                {
                    // The first matching case wins, and a com spec of any type not listed adds
                    // nothing.
                    switch (comSpec)
                    {
                        case INonqueuedSenderComSpec sender:
                            yield return (port, sender.DataElementRef.Value, sender.InitValue.Value);
                            break;
                        case INonqueuedReceiverComSpec receiver:
                            yield return (port, receiver.DataElementRef.Value, receiver.InitValue.Value);
                            break;
                        case IParameterProvideComSpec parameterProvide:
                            yield return (port, parameterProvide.ParameterRef.Value, parameterProvide.InitValue.Value);
                            break;
                        case IParameterRequireComSpec parameterRequire:
                            yield return (port, parameterRequire.ParameterRef.Value, parameterRequire.InitValue.Value);
                            break;
                        case INvProvideComSpec nvProvide:
                            // One NV provide com spec yields two entries for the same variable,
                            // RAM block value first, then ROM.
                            yield return (port, nvProvide.VariableRef.Value, nvProvide.RamBlockInitValue.Value);
                            yield return (port, nvProvide.VariableRef.Value, nvProvide.RomBlockInitValue.Value);
                            break;
                        case INvRequireComSpec nvRequire:
                            yield return (port, nvRequire.VariableRef.Value, nvRequire.InitValue.Value);
                            break;
                    }
                }
            }

            // Cast is deferred, so a non-IAutosarDataPrototype element throws InvalidCastException
            // only during enumeration.
            IEnumerable<IAutosarDataPrototype> prototypes = behavior.ExplicitInterRunnableVariables
                .Concat(behavior.ImplicitInterRunnableVariables)
                .Concat(behavior.ArTypedPerInstanceMemorys)
                .Cast<IAutosarDataPrototype>()
                .Concat(behavior.PerInstanceParameters)
                .Concat(behavior.SharedParameters);
            foreach (IAutosarDataPrototype prototype in prototypes)
            {
                yield return (null, prototype, prototype.GetInitValue());
            }
        }
    }
}
