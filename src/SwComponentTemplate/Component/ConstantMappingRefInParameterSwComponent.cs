/*
 * Checks parameter software components in the current ECU's flat view for parameters of
 * compound-primitive application data types whose init value is not backed by a mapped constant.
 * Execute(IBaseElement) finds the flat view composition through the ValidationManager's ECU
 * configuration and hands each parameter component type to the private Execute. The private
 * Execute walks every provided parameter com spec and adds one message per offending parameter
 * data prototype to the shared result. An entity that is not an ISystem, or a missing ECU
 * configuration or flat view, yields an empty result rather than an exception.
 */
using System;
using System.Linq;

using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper;
using torneTec.SystemDesk.ValidationRulesBase;
using SwComponentPrototypeSubtypes = torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.SwComponentPrototypeSubtypes;
using AutosarDataPrototypeSubtypes = torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.AutosarDataPrototypeSubtypes;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Component
{

  /// <summary>
  /// 'Constant mapping reference in ParameterSwComponent'
  /// </summary>
  internal class ConstantMappingRefInParameterSwComponent : ValidationRuleNormalBase
  {

    #region ValidationRuleBase methods

    /// <summary>
    /// Initializes after registration is finished
    /// </summary>
    /// <param name="type"></param>
    /// <param name="ruleAttribute"></param>
    /// <param name="iIndex"></param>
    public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
    {
      base.Initialize(type, ruleAttribute, iIndex);
      RuleDescription = Properties.Resources2.ConstantMappingRefInParameterSwComponentDescription;
    }

    public override ValidationRuleResult Execute(IBaseElement entity)
    {
      var result = new ValidationRuleResult();
      var casted = entity as ISystem;

      // Each part of the context must be present before the flat view is dereferenced, otherwise
      // the rule silently reports nothing for this system.
      if (casted != null && ValidationManager != null && ValidationManager.ContextEcuConfiguration != null && ValidationManager.ContextEcuConfiguration.GetEcuFlatViewPrototype() != null)
      {
        // Only the direct components of the flat view's software composition are visited; the cast
        // assumes SoftwareCompositionTref is a property descriptor of a composition type.
        foreach (var softwareComponentPrototype in ((IPropertyDescriptor<ICompositionSwComponentType>)ValidationManager.ContextEcuConfiguration.GetEcuFlatViewPrototype().SoftwareCompositionTref).Value.Components)
        {
          // The prototype's type is read through its TypeTref descriptor, and the `as` cast turns
          // every non-parameter component type into null so it is skipped.
          var parameterSwComponentType = ((IPropertyDescriptor<SwComponentPrototypeSubtypes.ITypeTref>)softwareComponentPrototype.TypeTref).Value as IParameterSwComponentType;
          if (parameterSwComponentType != null)
          {
            Execute(parameterSwComponentType, result, casted);
          }
        }
      }

      return result;
    }

    #endregion // ValidationRuleBase methods

    #region Private methods

    /// <summary>
    /// Execution of the rule
    /// </summary>
    /// <param name="parameterSwComponentType"></param>
    /// <param name="ruleResult"></param>
    private void Execute(IParameterSwComponentType parameterSwComponentType, ValidationRuleResult ruleResult, ISystem system)
    {
      foreach (var port in parameterSwComponentType.Ports)
      {
        foreach (var parameterProvideComSpec in port.GetProvidedComSpecs().OfType<IParameterProvideComSpec>())
        {
          // The null-conditional chain below lets a com spec with no parameter, or a parameter
          // with no type, end as null and fail the following check.
          var parameterDataPrototype = ((IPropertyDescriptor<IParameterDataPrototype>)parameterProvideComSpec.ParameterRef).Value;
          var applicationPrimitiveDataType = ((parameterDataPrototype?.TypeTref as IPropertyDescriptor<AutosarDataPrototypeSubtypes.ITypeTref>)?.Value) as IApplicationPrimitiveDataType;
          // Only application primitive types whose category is listed in
          // ApplicationDataTypeInfo.CompoundPrimitiveCategories are examined; all other parameters
          // are ignored.
          if (applicationPrimitiveDataType != null && ApplicationDataTypeInfo.CompoundPrimitiveCategories.Contains(applicationPrimitiveDataType.Category.Value))
          {
            IValueSpecification initValue = ((IPropertyDescriptor<IValueSpecification>)parameterProvideComSpec.InitValue).Value;
            // Three outcomes: a constant reference is fine when its constant is unresolved or
            // mapped, a missing init value is fine, and anything else falls through to the
            // message.
            if (initValue is IConstantReference constantReference)
            {
              IConstantSpecification constantSpecification = ((IPropertyDescriptor<IConstantSpecification>)constantReference.ConstantRef).Value;
              // A null constant is skipped here, as is one for which the component type has a
              // mapped constant specification.
              if (constantSpecification == null || parameterSwComponentType.TryGetMappedConstantSpecification(constantSpecification) != null)
              {
                continue;
              }
            }
            else if (initValue == null)
            {
              continue;
            }
            // Reached for a constant reference whose constant has no mapping, or for any non-null
            // init value that is not a constant reference; the message is anchored at the system.
            ruleResult.AddMessage(Messages.SoftwareSystemsMessages.ConstantMappingRefInParameterSwComponentMessage(system, parameterDataPrototype, parameterSwComponentType), new ResultInfo(system, this));
          }
        }
      }
    }

    #endregion // Private methods

  }
}
