using System;
using System.Diagnostics.CodeAnalysis;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.ApplicationAttributes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;


namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
   /// <summary>
   /// Validation rule that ensures that parameter port annotations only belong to P-port prototypes which are part of a parameterSwComponentType. If this is not the case, the parameter port annotations of the port will be deleted.
   /// </summary>
   public class ContextOfParameterPortAnnotation : ValidationRuleNormalBase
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
         RuleDescription = Properties.Resources.RuleDescriptionContextOfParameterPortAnnotation;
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
         if (entity is IParameterPortAnnotation parameterPortAnno)
         {
            // The rule runs on the annotation, not the port, so the port is reached through the
            // annotation's owner.
            IBaseElement owner = parameterPortAnno.Owner;

            // An annotation whose owner is not a port prototype, including a null owner, passes
            // without a message.
            if (owner is IPortPrototype portPrototype)
            {
               // Both must hold: the port is a P-port and its owner is a parameter software
               // component type. Failing either one reports the annotation.
               if (!(portPrototype.Owner is IParameterSwComponentType) || !(portPrototype is IPPortPrototype))
               {
                  // The result points at this annotation, but the solution clears every parameter
                  // port annotation on its port, not only this one.
                  ruleResult.AddMessage(Messages.SoftwareSystemsMessages.ContextOfParameterPortAnnotationMessage(portPrototype, parameterPortAnno), new ResultInfo(parameterPortAnno, this, new Solution(Properties.Resources.DeleteUnsupportedAnnotationsSolution, () => DeleteUnsupportedAnnotations(portPrototype))));
               }
            }          

            return ruleResult;
         }

         // Only parameter port annotations are handled. Any other entity is reported as an
         // internal error.
         throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
      }

      private static void DeleteUnsupportedAnnotations(IPortPrototype port)
      {
         // The parameter port annotations are the only ones which are checked in this rule.
         port.ParameterPortAnnotations.Clear();
      }
   }
}
