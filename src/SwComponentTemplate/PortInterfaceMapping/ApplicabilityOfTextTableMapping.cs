/*
 * Checks a data prototype mapping that has text table mappings: the compu method categories of its
 * first and second data prototype must form an allowed pair. Execute holds a fixed table from a
 * first-side category to the second-side categories it may map to, looks up both categories, and
 * records any mismatch as a child of one parent message. The parent message is reported against
 * the mapping only when a child was added, so an allowed pair gives an empty result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;

#pragma warning disable

#pragma warning restore

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.PortInterfaceMapping
{
    /// <summary>
    /// Class ApplicabilityOfTextTableMapping which implements the rule for checking the applicability of TextTableMapping
    /// </summary>
    /// <superClass><see cref="ValidationRuleNormalBase"/></superClass>
    public class ApplicabilityOfTextTableMapping : ValidationRuleNormalBase
    {
        #region Public methods

        /// <summary>
        /// Initialize rule
        /// </summary>
        /// <param name="type">Type of menu object for rule targets</param>
        /// <param name="ruleAttribute">Rule attribute from rule module or rule set</param>
        /// <param name="iIndex">Rule index according to 'ValidationRuleInfoResult' from 'OnValidationRuleList' method</param>
        /// <include file='..\Documentation\dox_ValidationRules.xml' path='//method[@name="Initialize"]/*' />
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            RuleDescription = torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties.Resources.ApplicabilityOfTextTableMappingDescription;
        }

        /// <summary>
        /// Execute rule
        /// </summary>
        /// <param name="entity">Target object of the rule</param>
        /// <returns>Validation result of running the rule</returns>
        /// <include file='..\Documentation\dox_ValidationRules.xml' path='//method[@name="Execute_Entity"]/*' />
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            //For category ApplicationValueCategoryEnum
            Dictionary<string, List<string>> textTableMappingMap = new Dictionary<string, List<string>>();
            // The table is rebuilt on each call; each key is a first-side category and its list
            // holds every second-side category accepted for it, so TEXTTABLE accepts all three
            // while SCALE_LINEAR_AND_TEXTTABLE accepts only TEXTTABLE.
            textTableMappingMap.Add("TEXTTABLE", new List<string>() { "TEXTTABLE", "SCALE_LINEAR_AND_TEXTTABLE", "BITFIELD_TEXTTABLE" });
            textTableMappingMap.Add("SCALE_LINEAR_AND_TEXTTABLE", new List<string>() { "TEXTTABLE" });
            textTableMappingMap.Add("BITFIELD_TEXTTABLE", new List<string>() { "TEXTTABLE", "BITFIELD_TEXTTABLE" });

            ValidationRuleResult result = new ValidationRuleResult();
            // Entities of another type give an empty result, not an exception.
            IDataPrototypeMapping iDataPrototypeMapping = entity as IDataPrototypeMapping;
            if (iDataPrototypeMapping == null)
            {
                return result;
            }
            // With no text table mappings the categories do not matter, so the check is skipped.
            if (iDataPrototypeMapping.TextTableMappings.Count == 0)
            {
                return result;
            }
            // The null-conditional lookups let an unresolved data prototype reference pass without
            // a message, as does a data type with no compu method.
            var firstCompuMethod = iDataPrototypeMapping.FirstDataPrototypeRef.Value?.GetDataTypeCompuMethod();
            var secondCompuMethod = iDataPrototypeMapping.SecondDataPrototypeRef.Value?.GetDataTypeCompuMethod();
            if (firstCompuMethod != null && secondCompuMethod != null)
            {
                var textTableParentCategory = firstCompuMethod.Category.Value;
                var textTableChildCategory = secondCompuMethod.Category.Value;
                // The parent message is built before the empty-category test, but it is only
                // reported if a child is attached below.
                RawMessage result1 = torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages.SoftwareSystemsMessages.ApplicabilityOfTextTableMappingErrorMesage(iDataPrototypeMapping);
                if (string.IsNullOrEmpty(textTableParentCategory) || string.IsNullOrEmpty(textTableChildCategory))
                {
                    return result;
                }
                // A first-side category outside the table, for example LINEAR, has no allowed
                // partner, so the child message names the first compu method, its category and its
                // prototype.
                if (!textTableMappingMap.ContainsKey(textTableParentCategory))
                {
                    RawMessage result2 = torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages.SoftwareSystemsMessages.ApplicabilityOfTextTableMappingErrorChildMesage1(firstCompuMethod, textTableParentCategory, iDataPrototypeMapping.FirstDataPrototypeRef.Value);
                    result1.AddChild(result2);
                }
                else
                {
                    // Example: first side BITFIELD_TEXTTABLE, second side
                    // SCALE_LINEAR_AND_TEXTTABLE; the list lacks it, so the child message quotes
                    // the allowed list joined as "TEXTTABLE, BITFIELD_TEXTTABLE".
                    List<string> list = textTableMappingMap[textTableParentCategory];
                    if (!list.Contains(textTableChildCategory))
                    {
                        string str = string.Join(", ", list);
                        RawMessage result2 = torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages.SoftwareSystemsMessages.ApplicabilityOfTextTableMappingErrorChildMesage2(secondCompuMethod, textTableChildCategory, iDataPrototypeMapping.SecondDataPrototypeRef.Value, iDataPrototypeMapping.FirstDataPrototypeRef.Value, firstCompuMethod, textTableParentCategory, str);
                        result1.AddChild(result2);
                    }
                }
                // At most one child can be added per call, so the result holds at most one
                // message.
                if (result1.ChildMessages.Any())
                {
                    result.AddMessage(result1, new ResultInfo(entity, this));
                }
            }
            return result;
        }

        #endregion
    }
}
