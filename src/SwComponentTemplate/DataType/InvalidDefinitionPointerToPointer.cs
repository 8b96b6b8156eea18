/*
 * Flags an implementation data type of category DATA_REFERENCE whose pointer target is itself a
 * DATA_REFERENCE. Execute walks the type's SwDataDefProps variants down two pointer levels and
 * reports each innermost referenced implementation data type whose category is in a fixed list.
 * All reports are grouped as children under one root message attached to the checked type.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using System;
using System.Collections.Generic;
using System.Linq;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType
{
    public class InvalidDefinitionPointerToPointer : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources.RuleDescrDefinitionPtrToPtr;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();

            // Any entity that is not an implementation data type passes with an empty result.
            if (!(entity is IImplementationDataType recordLayout_DataDef)) return result;
            // A null or empty category returns before Equals could be called on null; the
            // comparison is case-sensitive.
            if (String.IsNullOrEmpty(recordLayout_DataDef.Category.Value) ||
                !recordLayout_DataDef.Category.Value.Equals("DATA_REFERENCE")) return result;


            var def = recordLayout_DataDef.SwDataDefProps.Value;
            if (def == null) return result;

            // Keeps only variants whose pointer target props exist and carry a target category, so
            // the lambdas below can read TargetCategory.Value without a null check.
            var variants = (def.SwDataDefPropsVariants.Where(x => x.SwPointerTargetProps.Value?.TargetCategory.Value!=null));
            if (variants.Count() == 0) return result;

            // From variants pointing at another DATA_REFERENCE, takes that target's own variants
            // and their pointer target props; the target category at this second level is not
            // checked.
            var pointerTargets = variants.Where(x => x.SwPointerTargetProps.Value.TargetCategory.Value.Equals("DATA_REFERENCE"))
                .Select(x => x.SwPointerTargetProps.Value).Where(x => x.SwDataDefProps.Value != null)
                .SelectMany(x => x.SwDataDefProps.Value.SwDataDefPropsVariants.ToList()).ToList()
                .Where(x => x.SwPointerTargetProps.Value != null).Select(x => x.SwPointerTargetProps.Value);
            if (pointerTargets.Count() == 0) return result;

            // Innermost variants referencing an implementation data type with a non-null category;
            // e.g. A, pointing to a DATA_REFERENCE whose target variant references a VALUE type,
            // yields one entry.
            var valueDefinitions = pointerTargets.Where(x => x.SwDataDefProps.Value != null)
                .SelectMany(x => x.SwDataDefProps.Value.SwDataDefPropsVariants.ToList()).ToList()
                .Where(x => x.ImplementationDataTypeRef.Value != null && x.ImplementationDataTypeRef.Value.Category.Value != null).ToList();


            if (valueDefinitions.Count() == 0) return result;
            // Membership uses case-sensitive string equality, so a category outside this list, or
            // in other casing, produces no child message.
            List<string> validCategories = new List<string>()
            {
                "VALUE", "DATA_REFERENCE", "FUNCTION_REFERENCE", "TYPE_REFERENCE" , "UNION", "ARRAY", "STRUCTURE"
            };
            List<RawMessage> lstMessages = new List<RawMessage>();
            foreach (var item in valueDefinitions)
            {
                if (validCategories.Contains(item.ImplementationDataTypeRef.Value.Category.Value))
                {
                    RawMessage validationMessage = SoftwareSystemsMessages.InvaliDefinitionPointerToAPointerErrorChildMsg(recordLayout_DataDef, item, item.ImplementationDataTypeRef.Value);
                    lstMessages.Add(validationMessage);
                }
            }

            // The root message is created only when at least one child exists; otherwise the
            // result stays empty.
            if(lstMessages.Count > 0)
            {
                RawMessage rootMsg = SoftwareSystemsMessages.InvaliDefinitionPointerToAPointerErrorMsg();
                lstMessages.ForEach(x => rootMsg.AddChild(x));
                result.AddMessage(rootMsg, new ResultInfo(recordLayout_DataDef, this));
            }            

            return result;
        }

    }
}
