using System;
using System.Diagnostics.CodeAnalysis;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.ApplicationAttributes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;


namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
   /// <summary>
   /// Validation rule that ensures that port prototypes don't contain any annotations for senderReceiver, parameterPort, clientServer, modePort and triggerPort, if interface type is NvDataInterface. If this is not the case, the annotations will be deleted.
   /// </summary>
   public class ContextOfNvDataPortAnnotation : ValidationRuleNormalBase
   {
      /// <summary>
      /// Initializes the object.
      /// </summary>
      /// <param name="type">The type of the entity for which the instance of the rule is created.</param>
      /// <param name="ruleAttribute">The <see cref="ValidationRuleAttribute"/> instance for the rule.</param>
      /// <param name="iIndex">The index of an item in an array obtained from <see cref="ValidationRuleAttribute.GetValidationRuleNames"/> which is equal to validation rule name.</param>
      public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
      {
         // Calling base class implementation
         base.Initialize(type, ruleAttribute, iIndex);

         /*** Localized description ***/
         RuleDescription = Properties.Resources.RuleDescriptionContextOfNvDataPortAnnotation;
      }

      /// <summary>
      /// Executes the validation rule.
      /// </summary>
      /// <param name="entity">The entity to execute the rule against.</param>
      /// <returns>The result of the validation rule.</returns>
      public override ValidationRuleResult Execute(IBaseElement entity)
      {
         ValidationRuleResult ruleResult = new ValidationRuleResult();

         // Check the type of the entity first
         if (entity is IPortPrototype port)
         {
            // Ports with any other interface, or with none, since null fails the type test, pass
            // without a message.
            if (port.GetInterface() is INvDataInterface)
            {
               // NvData port annotations are not tested because they are the kind this interface
               // allows. Any one non-empty list produces a single message for the whole port.
               if (port.SenderReceiverAnnotations.Count != 0 || port.ParameterPortAnnotations.Count != 0 || port.ClientServerAnnotations.Count != 0 || port.ModePortAnnotations.Count != 0 || port.TriggerPortAnnotations.Count != 0)
               {
                  // The lambda captures the port and runs only when the user applies the solution,
                  // so the model is unchanged by validation itself.
                  ruleResult.AddMessage(Messages.SoftwareSystemsMessages.ContextOfNvDataPortAnnotationMessage(port), new ResultInfo(port, this, new Solution(Properties.Resources.DeleteUnsupportedAnnotationsSolution, () => DeleteUnsupportedAnnotations(port))));
               }
            }

            return ruleResult;
         }

         // Only port prototypes are handled. Any other entity becomes an internal error instead of
         // a rule message.
         throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
      }

      private static void DeleteUnsupportedAnnotations(IPortPrototype port)
      {
         // Must clear the same five lists Execute tests, leaving the NvData port annotations
         // intact.
         port.SenderReceiverAnnotations.Clear();
         port.ParameterPortAnnotations.Clear();
         port.ClientServerAnnotations.Clear();
         port.ModePortAnnotations.Clear();
         port.TriggerPortAnnotations.Clear();
      }
   }
}
