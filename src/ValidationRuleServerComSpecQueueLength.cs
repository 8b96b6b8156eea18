/*
 * Checks that a server com spec has a queue length of at least 1. Execute first rejects any entity
 * that is not an IServerComSpec by throwing. It then checks only specs whose related interface
 * element resolves. A failure is reported against the spec's owner, with the related element named
 * in the message.
 */
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
   using SoftwareSystems.Messages;

   /// <summary>
   /// Represents the check direction related to the ServerComSpec: "QueueLength.must.be.greater.equal.1 "
   /// </summary>
   public class ValidationRuleServerComSpecQueueLength : ValidationRuleNormalBase
   {
      #region Methods

      /// <inheritdoc />
      public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
      {
         base.Initialize(type, ruleAttribute, iIndex);

         RuleDescription = Properties.Resources.RuleDescriptionServerComSpecQueueLength;
      }

      /// <inheritdoc />
      public override ValidationRuleResult Execute(IBaseElement entity)
      {
         IServerComSpec testEntity = entity as IServerComSpec;

         // The type check comes before the result is created, so a wrong entity type throws and
         // never returns a partial result.
         if (null == testEntity)
         {
            throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
         }

         ValidationRuleResult res = new ValidationRuleResult();
         //In case that related dataelement exists
         if (null != testEntity.RelatedInterfaceElement())
         {
            // check QueueLength value
            // null or < 1
            if (!testEntity.QueueLength.Value.HasValue || testEntity.QueueLength.Value < 1)
            {
               // Both an unset value and values such as 0 or -3 fail, while 1 passes;
               // RelatedInterfaceElement() is called again here to name the element in the
               // message.
               res.AddMessage(SoftwareSystemsMessages.ServerComSpecQueueLengthMessage(testEntity.Owner, testEntity.RelatedInterfaceElement()),
                  new ResultInfo(testEntity.Owner, this));
            }
         }
         // A spec with no related interface element returns an empty result, even when its queue
         // length is unset.
         return res;
      }

      #endregion // Methods
   }
}
