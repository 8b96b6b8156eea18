/*
 * Flags queued receiver communication specifications that have no queue length or a queue length
 * below 1. This applies only when the related interface element is owned by a classic port
 * interface. Entities of any other type raise an internal error. A spec with no related interface
 * element passes with an empty result.
 */
using System;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
  /// <summary>
  /// Defines the <see cref="ValidationRuleQueuedReceiverComSpecQueueLength" />.
  /// </summary>
  public class ValidationRuleQueuedReceiverComSpecQueueLength : ValidationRuleNormalBase
  {
    #region Protected Methods

    /// <summary>
    /// Initializes the ruleAttribute.
    /// </summary>
    /// <param name="type">The type<see cref="Type"/>.</param>
    /// <param name="ruleAttribute">The ruleAttribute<see cref="IValidationRuleAttribute"/>.</param>
    /// <param name="iIndex">The iIndex<see cref="int"/>.</param>
    public override void Initialize(Type type,
                                    IValidationRuleAttribute ruleAttribute,
                                    int iIndex)
    {
      base.Initialize(type, ruleAttribute, iIndex);
      RuleDescription = Properties.Resources.RuleDescriptionQueuedReceiverComSpecQueueLength;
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
      IQueuedReceiverComSpec iQueuedReceiverComSpec = entity as IQueuedReceiverComSpec;
      if (iQueuedReceiverComSpec == null)
      {
        throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
      }

      ValidationRuleResult ruleResult = new ValidationRuleResult();

      // Without a related interface element there is nothing to name and no owning interface to
      // classify, so the spec passes.
      if (iQueuedReceiverComSpec.RelatedInterfaceElement() != null)
      {
        // Example: a missing length or 0 is reported, and 1 or more passes. Because of
        // short-circuiting, the classic check and its cast of the element's owner to a port
        // interface run only when the length is invalid. An owner that is not classic passes
        // either way.
        if ((!iQueuedReceiverComSpec.QueueLength.Value.HasValue || iQueuedReceiverComSpec.QueueLength.Value < 1)
            && ((IPortInterface)iQueuedReceiverComSpec.RelatedInterfaceElement().Owner).IsClassic())
        {
          // The finding is attached to the spec's owner, and the message names that owner and the
          // interface element.
          ruleResult.AddMessage(SoftwareSystemsMessages.QueuedReceiverComSpecQueueLengthMessage(iQueuedReceiverComSpec.Owner,
                                                                                                iQueuedReceiverComSpec.RelatedInterfaceElement()),
                                new ResultInfo(iQueuedReceiverComSpec.Owner, this));
        }
      }

      return ruleResult;
    }
    #endregion Public Methods
  }
}
