/*
 * Checks that a receiver communication specification has a replacement value exactly when
 * uninitialized-on-receipt handling applies. That handling counts as active if the spec's own
 * out-of-range handling is UNINIT_OF_DATA_RECEIVED. Failing that, it is active if the owning
 * port's sender-receiver interface owns the referenced data element and sets
 * UNINIT_OF_DATA_RECEVIED as that element's invalidation policy. Active handling without a
 * replacement, and a replacement without active handling, each produce their own message on the
 * spec's owner. At most one of the two can fire.
 */
using System;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
  /// <summary>
  /// Defines the <see cref="ValidationRuleReceiverComSpecExternalReplacement" />.
  /// </summary>
  public class ValidationRuleReceiverComSpecExternalReplacement : ValidationRuleNormalBase
  {
    #region Protected Methods

    /// <summary>
    /// Initializes the specified type, rule attribute, and index for the <see cref="ValidationRuleReceiverComSpecExternalReplacement" /> rule.
    /// </summary>
    /// <param name="type">The type.</param>
    /// <param name="ruleAttribute">The rule attribute.</param>
    /// <param name="iIndex">The index.</param>
    public override void Initialize(Type type,
                                    IValidationRuleAttribute ruleAttribute,
                                    int iIndex)
    {
      base.Initialize(type, ruleAttribute, iIndex);
      RuleDescription = Properties.Resources.RuleDescriptionReceiverComSpecExternalReplacement;
    }

    #endregion Protected Methods

    #region Public Methods

    /// <summary>
    /// Executes the entity.
    /// </summary>
    /// <param name="entity">The entity.</param>
    /// <returns>The <see cref="ValidationRuleResult"/>.</returns>
    /// <exception cref="ValidationRulesInternalErrorException"></exception>
    public override ValidationRuleResult Execute(IBaseElement entity)
    {
      IReceiverComSpec iReceiverComSpec = entity as IReceiverComSpec;
      if (iReceiverComSpec == null)
      {
        throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
      }

      ValidationRuleResult ruleResult = new ValidationRuleResult();

      // A spec that references no data element passes with an empty result.
      if (iReceiverComSpec.DataElementRef.Value == null)
      {
        return ruleResult;
      }

      bool isRecieverComSpecItemUninitOfDataReceived = iReceiverComSpec.HandleOutOfRange.Value == HandleOutOfRangeEnum.UNINIT_OF_DATA_RECEIVED;

      // The invalidation policy is consulted only when the out-of-range handling has not already
      // set the flag.
      if (!isRecieverComSpecItemUninitOfDataReceived)
      {
        // The spec's owner is cast to a port prototype, which throws if it is anything else. An
        // interface that is not sender-receiver becomes null here and leaves the flag false.
        var portPrototypeInterface = ((IPortPrototype)iReceiverComSpec.Owner).GetInterface() as ISenderReceiverInterface;

        // The policy is read only when the port's interface is the one that owns the referenced
        // element, so a reference into another interface leaves the flag false.
        if (portPrototypeInterface != null && portPrototypeInterface == iReceiverComSpec.DataElementRef.Value.Owner)
        {
          // The referenced element is cast to a variable data prototype for the policy lookup.
          isRecieverComSpecItemUninitOfDataReceived = portPrototypeInterface.GetInvalidationPolicy((IVariableDataPrototype)iReceiverComSpec.DataElementRef.Value) == HandleInvalidEnum.UNINIT_OF_DATA_RECEVIED;
        }
      }

      // Example: flag true with no replacement gives this message, and flag false with a
      // replacement gives the next one. Flag true with a replacement, or false without one,
      // passes.
      if (isRecieverComSpecItemUninitOfDataReceived && iReceiverComSpec.ReplaceWith.Value == null)
      {
        ruleResult.AddMessage(SoftwareSystemsMessages.ReceiverComSpecExternalReplacementMessage(iReceiverComSpec.Owner, iReceiverComSpec.RelatedInterfaceElement()), new ResultInfo(iReceiverComSpec.Owner, this));
      }

      if (!isRecieverComSpecItemUninitOfDataReceived && iReceiverComSpec.ReplaceWith.Value != null)
      {
        ruleResult.AddMessage(SoftwareSystemsMessages.ReceiverComSpecExternalReplacementMessage1(iReceiverComSpec.Owner, iReceiverComSpec.RelatedInterfaceElement()), new ResultInfo(iReceiverComSpec.Owner, this));
      }

      return ruleResult;
    }
    #endregion Public Methods
  }
}
