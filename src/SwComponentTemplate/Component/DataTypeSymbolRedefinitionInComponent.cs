/*
 * Reports implementation data types used by one software component that share a short name but
 * carry different symbols. Execute(IBaseElement) accepts only ISwComponentType and throws for
 * anything else. The private Execute gathers the used implementation data types and groups them by
 * short name, then by symbol. Every short name that has more than one distinct symbol produces
 * child messages, and these are collected under a single root message for the component.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Component
{

  /// <summary>
  /// 'No data type/symbol redefinition in component'
  /// </summary>
  public class DataTypeSymbolRedefinitionInComponent : ValidationRuleNormalBase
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
      RuleDescription = Properties.Resources2.DataTypeSymbolRedefinitionInComponentDescription;
    }

    /// <summary>
    /// Execution of the rule
    /// </summary>
    /// <param name="entity"></param>
    /// <returns></returns>
    public override ValidationRuleResult Execute(IBaseElement entity)
    {
      var result = new ValidationRuleResult();
      var casted = entity as ISwComponentType;
      // Unlike rules that return an empty result, a wrong entity type is treated as an internal
      // error.
      if (casted != null)
      {
        Execute(casted, result);
        return result;
      }

      throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
    }

    #endregion // ValidationRuleBase methods

    #region Private methods

    /// <summary>
    /// This method evaluates the rule check.
    /// </summary>
    /// <param name="casted"></param>
    /// <param name="ruleResult"></param>
    private void Execute(ISwComponentType casted, ValidationRuleResult ruleResult)
    {
      var usedIdts = new HashSet<IAbstractImplementationDataType>();
      // The hash set removes repeated uses of the same data type before grouping.
      casted.GatherUsedIdts(usedIdts, null);

      // The outer key is the type's short name and the inner key its symbol, so an inner count
      // above one means one name defined with several different symbols.
      var symbolDefinitions = new Dictionary<string, Dictionary<string /*symbol*/, IImplementationDataType>>();
      // OfType drops abstract implementation data types that are not IImplementationDataType; they
      // cannot carry symbol props here.
      foreach (var dataType in usedIdts.OfType<IImplementationDataType>())
      {
        // Types without symbol props or with a null or empty symbol take no part in the check.
        if (((IPropertyDescriptor<ISymbolProps>)dataType.SymbolProps).Value != null && !string.IsNullOrEmpty(((IPropertyDescriptor<string>)((IPropertyDescriptor<ISymbolProps>)dataType.SymbolProps).Value.Symbol).Value))
        {
          if (!symbolDefinitions.ContainsKey(((IPropertyDescriptor<string>)((IReferrable)dataType).ShortName).Value))
          {
            var dict = new Dictionary<string /*symbol*/, IImplementationDataType>();
            dict.Add(((IPropertyDescriptor<string>)((IPropertyDescriptor<ISymbolProps>)dataType.SymbolProps).Value.Symbol).Value, dataType);
            symbolDefinitions[((IPropertyDescriptor<string>)((IReferrable)dataType).ShortName).Value] = dict;
          }
          else
          {
            // A second type with the same short name and the same symbol overwrites the earlier
            // entry, so identical redefinitions never raise the count.
            symbolDefinitions[((IPropertyDescriptor<string>)((IReferrable)dataType).ShortName).Value][((IPropertyDescriptor<string>)((IPropertyDescriptor<ISymbolProps>)dataType.SymbolProps).Value.Symbol).Value] = dataType;
          }
        }
      }

      var messageList = new List<RawMessage>(); // create a message list
      foreach (var parameter in symbolDefinitions)
      {
        // Example: types named T with symbols A and B give an inner count of 2 and two child
        // messages, while two types named T both with symbol A give a count of 1 and no message.
        if (parameter.Value.Count > 1)
        {
          foreach (var data in parameter.Value.Values)
          {
            // One child per conflicting type, naming the symbol it defines.
            messageList.Add(Messages.SoftwareSystemsMessages.DataTypeSymbolRedefinitionInComponentMessage1(data, ((IPropertyDescriptor<string>)((IPropertyDescriptor<ISymbolProps>)data.SymbolProps).Value.Symbol).Value));
          }
        }
      }
      // All conflicts of the component are grouped under one root message, and no message is added
      // when there are none.
      if (messageList.Count > 0)
      {
        RawMessage rawMessage = Messages.SoftwareSystemsMessages.DataTypeSymbolRedefinitionInComponentMessage(casted);
        foreach (var childToAdd in messageList)
        {
          rawMessage.AddChild(childToAdd);
        }
        ruleResult.AddMessage(rawMessage, new ResultInfo(casted, this));
      }
    }
    #endregion // Private methods

  }
}
