/*
 * Validation rule that reports array size semantics left at EMPTY. It checks either an
 * implementation data type content of category ARRAY or an application array element. The public
 * Execute picks one of two private overloads by entity type and throws an internal error for any
 * other type. Each finding comes with a quick fix that sets the semantics to FIXED_SIZE.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using System;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ImplementationDataTypes
{
    /// <summary>
    ///   <ParametrizedTestName>ArraySizeSemanticsUndefined</ParametrizedTestName>
    ///   <ExpectedAnalysisConfigurations>FullAnalysis</ExpectedAnalysisConfigurations>
    ///   <ExpectedResults><Message>..</Message></ExpectedResults>
    /// </summary>
    public class ArraySizeSemanticsUndefined : ValidationRuleNormalBase
    {
        #region IValidationRule overrides

        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            #region SystemDesk coding rule exceptions
            //- this code region is maintained by SystemDesk.
            //- modifications done here are overwritten by SystemDesk automatically
            #endregion

            base.Initialize(type, ruleAttribute, iIndex);
            // The description comes from resources; the property name keeps its existing spelling.
            this.RuleDescription = Resources.RuleDecsArraySizeSemanticsUndefined;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            #region SystemDesk coding rule exceptions
            //- this code region is maintained by SystemDesk.
            //- modifications done here are overwritten by SystemDesk automatically
            #endregion

            ValidationRuleResult ruleResult = new ValidationRuleResult();

            // Implementation data type content is tested first, so an entity matching both
            // interfaces is only checked as content and returns without reaching the application
            // branch.
            if (entity is IImplementationDataTypeContent idtImplementationDataTypeContent)
            {
                this.Execute(idtImplementationDataTypeContent, ruleResult);
                return ruleResult;
            }

            // Each branch returns at once, so at most one overload runs per call.
            if (entity is IApplicationArrayElement adt)
            {
                this.Execute(adt, ruleResult);
                return ruleResult;
            }

            // Reaching this line means the rule was applied to an unsupported element type; this
            // is raised as an internal error, not recorded as a finding.
            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }

        #endregion IValidationRule overrides

        #region Rule Execution
        
        /// <summary>
        /// Checks an application array element; it adds at most one message.
        /// </summary>
        private void Execute(IApplicationArrayElement adt, ValidationRuleResult ruleResult)
        {
            // Only EMPTY counts as undefined; every other semantics value passes.
            if (adt.ArraySizeSemantics.Value == ArraySizeSemanticsEnum.EMPTY)
            {
                // Message and result are attached to the element's Owner, so the finding is shown
                // on the enclosing type, while the quick fix changes the semantics on the element
                // itself.
                ruleResult.AddMessage(SoftwareSystemsMessages.ArraySizeSemanticsUndefinedMessage(adt.Owner), new ResultInfo(adt.Owner, this, new Solution[] {
                        new Solution(Resources.SolutionArraySizeSemanticsUndefined, () => adt.ArraySizeSemantics.TrySet(ArraySizeSemanticsEnum.FIXED_SIZE))}));
            }

        }

        /// <summary>
        /// Checks implementation data type content; it adds at most one message.
        /// </summary>
        private void Execute(IImplementationDataTypeContent idt, ValidationRuleResult ruleResult)
        {
            // The category comparison is ordinal and case-sensitive, so only exactly "ARRAY"
            // matches. Content without an array element is skipped, which also keeps the later
            // GetArrayElement dereferences away from null.
            if (idt.Category.Value == "ARRAY" && idt.GetArrayElement() != null)
            {
                if (idt.GetArrayElement().ArraySizeSemantics.Value == ArraySizeSemanticsEnum.EMPTY)
                {
                    // The quick fix calls GetArrayElement again when applied, so it changes
                    // whichever element that returns at that time.
                    ruleResult.AddMessage(SoftwareSystemsMessages.ArraySizeSemanticsUndefinedMessage(idt), new ResultInfo(idt, this, new Solution[] {
                        new Solution(Resources.SolutionArraySizeSemanticsUndefined, () => idt.GetArrayElement().ArraySizeSemantics.TrySet(ArraySizeSemanticsEnum.FIXED_SIZE))}));
                }
            }
        }

        #endregion Rule Execution
    }
}
