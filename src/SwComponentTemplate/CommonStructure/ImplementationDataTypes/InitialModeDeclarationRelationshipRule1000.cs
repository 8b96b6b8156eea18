/*
 * Validation rule that checks the initial mode reference of a mode declaration group. It reports
 * when the referenced mode has an Owner other than this group, and, with a different message, when
 * no initial mode is set. The public Execute casts the entity and hands it to a private overload
 * that adds any messages to the same result. An entity of the wrong type raises an internal error
 * exception.
 */
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;


namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ImplementationDataTypes {
  /// <summary>
  /// Rule 1000 Initial mode declaration relationship.
  /// </summary>
  public class InitialModeDeclarationRelationship: ValidationRuleNormalBase {
    public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex) {
      base.Initialize(type, ruleAttribute, iIndex);
      RuleDescription = Resources2.InitialModeDeclarationRelationship;
    }

    public override ValidationRuleResult Execute(IBaseElement entity) 
		{
      var ruleResult = new ValidationRuleResult();
      var casted = entity as IModeDeclarationGroup;
      if (casted != null) {
        // The overload writes into ruleResult, which is then returned as it stands.
        Execute(casted, ruleResult);
        return ruleResult;
      }

      // Reached only when the entity is not an IModeDeclarationGroup.
      throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
    }

    private void Execute(IModeDeclarationGroup casted, ValidationRuleResult ruleResult) {
      // A mode that is set but whose Owner differs from this group under != gets the first
      // message.
      if (casted.InitialModeRef.Value != null && casted.InitialModeRef.Value.Owner != casted)
        ruleResult.AddMessage(SoftwareSystemsMessages.InitialModeDeclarationRelationshipMessage(casted), 
          new ResultInfo(casted, this));

      // This condition and the one above cannot both hold, so each group gets at most one message.
      if (casted.InitialModeRef.Value == null)
        ruleResult.AddMessage(SoftwareSystemsMessages.InitialModeDeclarationRelationshipMessage1(casted), 
          new ResultInfo(casted, this));
    }
  }
}
