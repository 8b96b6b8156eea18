/*
 * Checks a software component's sender-receiver data elements whose implementation data type is a
 * variable-size array. Execute walks the component's ports, visits each distinct sender-receiver
 * interface once, and resolves the implementation data type behind every data element. It reports
 * an element whose type has variable array size semantics when the element's implementation policy
 * is not queued and the type names no dynamic array size profile. Messages are attached to the
 * data element, not to the component.
 */
namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    using System;
    using System.Collections.Generic;

    using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
    using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
    using torneTec.SystemDesk.ValidationRulesBase;
    using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

    using DomainRules.SoftwareSystems.Messages;
    using DomainRules.SoftwareSystems.Properties;

    /// <summary>
    /// Software system related validation rules.
    /// Checks related to Implementation DataTypes (ImplementationDataType).
    /// </summary>
    public class ImplementationDataTypeWithArraySizeSemanticsNeedsSwImplPolicyEqualToQueued : ValidationRuleNormalBase
    {
        /// <inheritdoc />
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Resources.RuleDescriptionImplementationDataTypeWithArraySizeSemanticsNeedsSwImplPolicyEqualToQueued;
        }

        /// <inheritdoc />
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var result = new ValidationRuleResult();

            // This is a direct cast, so an entity that is not a software component type throws an
            // invalid cast exception instead of the rule's internal-error exception.
            var realEntity = (ISwComponentType)entity;

            // Tracks interfaces already checked: if two ports use the same interface, its data
            // elements are examined once, so a faulty element yields one message per component
            // rather than one per port.
            var swInterfaces = new HashSet<ISenderReceiverInterface>();
            #pragma warning disable SA1313 // Parameter names must begin with lower-case letter
            foreach (var port in realEntity.Ports)
            {
                if (port.GetInterface() is ISenderReceiverInterface swInterface)
                {
                    if (!swInterfaces.Contains(swInterface))
                    {
                        swInterfaces.Add(swInterface);
                        foreach (var dataElement in swInterface.DataElements)
                        {
                            // The lookup may give no type or a type of another kind; the as-cast
                            // and the null-conditional resolve then both leave null, and the
                            // element is skipped.
                            var swImplIdt = realEntity.TryGetIdtForDataPrototype(dataElement) as IImplementationDataType;
                            swImplIdt = (IImplementationDataType)swImplIdt?.ResolveReference();
                            if (swImplIdt != null)
                            {
                                if (swImplIdt.GetEffectiveArraySizeSemantics() ==
                                    ArraySizeSemanticsEnum.ARRAYSIZESEMANTICS_VARIABLEARRAY)
                                {
                                    // Either a queued policy or a non-empty profile name is enough
                                    // to pass; for instance, a non-queued element whose type has
                                    // an empty profile is reported.
                                    if (dataElement.GetSwImplPolicy() != SwImplPolicyEnum.SwImplPolicy_Queued &&
                                        string.IsNullOrEmpty(swImplIdt.DynamicArraySizeProfile.Value))
                                    {
                                        result.AddMessage(SoftwareSystemsMessages.ImplementationDataTypeWithArraySizeSemanticsNeedsSwImplPolicyEqualToQueuedMessage(dataElement, swImplIdt), new ResultInfo(dataElement, this));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            #pragma warning restore SA1313 // Parameter names must begin with lower-case letter

            return result;
        }
    }
}
