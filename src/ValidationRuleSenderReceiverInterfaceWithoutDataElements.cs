/*
 * Checks that a sender-receiver interface has at least one data element. Initialize sets the rule
 * description after the base setup. Execute returns an empty result for an interface with data
 * elements. For an interface with none, it returns one message with an attached solution. Any
 * other entity type makes it throw.
 */
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
   /// <summary>
   /// Represents the check direction related to the SenderReceiverInterface: "DataElement.cannot.be.empty"
   /// </summary>
   public class ValidationRuleSenderReceiverInterfaceWithoutDataElements : ValidationRuleNormalBase
   {
      #region Methods

      /// <inheritdoc />
      public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
      {
         base.Initialize(type, ruleAttribute, iIndex);

         RuleDescription = SoftwareSystems.Properties.Resources2.RuleDescriptionSenderReceiverInterfaceWithoutDataElements;
      }

      /// <inheritdoc />
      public override ValidationRuleResult Execute(IBaseElement entity)
      {
         ValidationRuleResult res = new ValidationRuleResult();
         // Cast entity to specific meta model type
         ISenderReceiverInterface testEntity = entity as ISenderReceiverInterface;

         // check entity
         if (null != testEntity)
         {
            // A count is never negative, so 1 > Count means the list is empty; one message is
            // added no matter how many elements are missing.
            if (1 > testEntity.DataElements.Count)
            {
               res.AddMessage(SoftwareSystemsMessages.ValidationRuleSenderReceiverInterfaceWithoutDataElementsMessage(testEntity),
                  new ResultInfo(testEntity, this, new Solution(SoftwareSystems.Properties.Resources.SolutionAddDataElementToInterface, () => 
                  { 
                     // The lambda captures testEntity, so running the solution later adds a data
                     // element to this same interface; Execute itself never runs it.
                     testEntity.DataElements.AddNew(true); 
                     
                  })));
            }
         }
         else
         {
            // A non-interface entity means the rule was applied to the wrong type, so this throws
            // an internal error instead of adding a validation message.
            throw new ValidationRulesInternalErrorException(SoftwareSystems.Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
         }

         return res;
      }
      #endregion // Methods
   }
}
