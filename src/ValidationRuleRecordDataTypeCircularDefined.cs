/*
 * Flags an application composite data type that is defined in terms of itself, using the element
 * returned by its circular-definition lookup. Entities that are not application composite data
 * types raise an internal error. A null lookup result gives an empty result.
 */
using System;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
  /// <summary>
  /// Defines the <see cref="ValidationRuleRecordDataTypeCircularDefined" />.
  /// </summary>
  public class ValidationRuleRecordDataTypeCircularDefined : ValidationRuleNormalBase
  {
    #region Protected Methods

    /// <summary>
    /// Unlike the other rules here, this one takes its description from Resources2, after base
    /// initialization has run with the same arguments.
    /// </summary>
    public override void Initialize(Type type,
                                    IValidationRuleAttribute ruleAttribute,
                                    int iIndex)
    {
      base.Initialize(type, ruleAttribute, iIndex);
      RuleDescription = Properties.Resources2.RuleDescriptionRecordDataTypeCircularDefined;
    }

    #endregion Protected Methods

    #region Public Methods

    /// <summary>
    /// Executes the entity.
    /// </summary>
    /// <param name="entity">The entity<see cref="IBaseElement"/>.</param>
    /// <returns>The <see cref="ValidationRuleResult"/>.</returns>
    public override ValidationRuleResult Execute(IBaseElement entity)
    {
      ValidationRuleResult ruleResult = new ValidationRuleResult();

      IApplicationCompositeDataType iApplicationCompositeDataType = entity as IApplicationCompositeDataType;
      if (iApplicationCompositeDataType != null)
      {
        // Any non-null element is treated as a circular definition and is named in the message
        // together with the type.
        var circulareDefinedElement = iApplicationCompositeDataType.GetCircularDefinedElement();
        if (circulareDefinedElement != null)
        {
          // There is at most one message for each data type, and it is attached to the type
          // itself.
          ruleResult.AddMessage(SoftwareSystemsMessages.ValidationRuleRecordDataTypeCircularDefinedMessage(iApplicationCompositeDataType, circulareDefinedElement),
                                new ResultInfo(iApplicationCompositeDataType, this));
        }
      }
      else
      {
        throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
      }

      return ruleResult;
    }
    #endregion Public Methods
  }
}
