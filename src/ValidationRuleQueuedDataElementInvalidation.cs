/*
 * Flags queued data elements of a sender-receiver interface whose invalidation policy is anything
 * other than KEEP or UNDEFINED. The public Execute throws an internal error for any entity that is
 * not a sender-receiver interface. Otherwise it hands off to a private overload that walks the
 * data elements and adds one message for each offending element to the shared result. Findings are
 * attached to the data element, not to the interface.
 */
using System;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
  /// <summary>
  /// Defines the <see cref="ValidationRuleQueuedDataElementInvalidation" />.
  /// </summary>
  public class ValidationRuleQueuedDataElementInvalidation : ValidationRuleNormalBase
  {
    #region Protected Methods

    /// <summary>
    /// Initializes the ruleAttribute.
    /// </summary>
    /// <param name="type">The type<see cref="Type"/>.</param>
    /// <param name="ruleAttribute">The ruleAttribute<see cref="IValidationRuleAttribute"/>.</param>
    /// <param name="iIndex">The iIndex<see cref="int"/>.</param>
    public override void Initialize(
        Type type,
        IValidationRuleAttribute ruleAttribute,
        int iIndex)
    {
      base.Initialize(type, ruleAttribute, iIndex);
      RuleDescription = Properties.Resources.ValidationRuleQueuedDataElementInvalidationDescription;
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

      ISenderReceiverInterface iSenderReceiverInterface = entity as ISenderReceiverInterface;

      // The private overload fills ruleResult in place, so the same instance is returned
      // afterwards.
      if (iSenderReceiverInterface != null)
        Execute(iSenderReceiverInterface, ruleResult);
      else
        throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);

      return ruleResult;
    }

    /// <summary>
    /// Execute an ISenderReceiverInterface.
    /// </summary>
    /// <param name="entity">The entity<see cref="ISenderReceiverInterface"/>.</param>
    /// <param name="ruleResult"></param>
    private void Execute(ISenderReceiverInterface entity, ValidationRuleResult ruleResult)
    {
      // The foreach casts each data element to a variable data prototype, so an element of another
      // type would throw an invalid cast.
      foreach (IVariableDataPrototype value in entity.DataElements)
      {
        // Elements without data definition properties are skipped and never produce a finding.
        if (value.GetSwDataDefProps() != null)
        {
          // Example: a queued element whose policy is KEEP or UNDEFINED passes, while the same
          // element with any other policy is reported. A non-queued element passes whatever its
          // policy is.
          if (value.GetSwDataDefProps().SwImplPolicy.Value == SwImplPolicyEnum.queued
              && entity.GetInvalidationPolicy(value) != HandleInvalidEnum.KEEP
              && entity.GetInvalidationPolicy(value) != HandleInvalidEnum.UNDEFINED)
          {
            // Each offending element gets its own message, attached to that element.
            ruleResult.AddMessage(SoftwareSystemsMessages.QueuedDataElementInvalidationMessage(value), new ResultInfo(value, this));
          }
        }
      }
    }
    #endregion Public Methods
  }
}
