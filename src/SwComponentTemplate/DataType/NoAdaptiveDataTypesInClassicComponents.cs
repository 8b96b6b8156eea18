/*
 * Reports every implementation or application data type used by a software component or BSW module
 * that fails IsClassicDataType, but only while an ECU configuration is the validation context. The
 * entity is narrowed to a component, which contributes both implementation and application types,
 * or to a BSW module, which contributes implementation types only. Each such type yields one
 * message attached to the entity.
 */
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.BswModuleTemplate.BswOverview;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.DataType
{
    /// <summary>
    /// Test if in an ECU configuration adaptive DataTypes are used.
    /// </summary>
    public class NoAdaptiveDataTypesInClassicComponents : ValidationRuleNormalBase
    {
        /// <summary>
        /// Sets the rule description.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="ruleAttribute">The rule attribute.</param>
        /// <param name="iIndex">Index of the i.</param>
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources.NoAdaptiveDataTypesInEcuConfigurationDescription;
        }

        /// <summary>
        /// Executes the rule.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns>ValidationRuleResult. </returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            var ruleResult = new ValidationRuleResult();
            // Outside an ECU configuration context the rule returns an empty result, so no data
            // type usage is inspected at all.
            if (ValidationManager.ContextEcuConfiguration == null)
            {
                return ruleResult;
            }

            // Sets collapse duplicates, so a type gathered more than once for this entity is
            // reported only once.
            var idts = new HashSet<IAbstractImplementationDataType>();
            var adts = new HashSet<IApplicationDataType>();
            var swComponent = entity as ISwComponentType;
            if (swComponent != null)
            {
                // Components fill both sets, so adaptive implementation and application types are
                // both found.
                swComponent.GatherUsedIdts(idts, null);
                swComponent.GatherUsedAdts(adts, null);
            }
            else
            {
                // BSW modules contribute implementation types only, so adts stays empty for them;
                // any other entity kind leaves both sets empty and produces no messages.
                var bswModule = entity as IBswModuleDescription;
                if (bswModule != null)
                {
                    bswModule.GatherUsedIdts(idts);
                }
            }

            if (idts.Any())
            {
                foreach (
                    var idt in
                        from idt in idts
                        where !idt.IsClassicDataType
                        select idt)
                {
                    // The message is attached to the validated entity rather than to the offending
                    // type, which appears only inside the message text.
                    ruleResult.AddMessage(
                        SoftwareSystemsMessages.NoAdaptiveDataTypesInEcuConfigurationMessage(entity, idt),
                        new ResultInfo(entity, this));
                }
            }

            // Application types get the same classic check and the same message form as
            // implementation types.
            if (adts.Any())
            {
                foreach (
                    var idt in
                        from idt in adts
                        where !idt.IsClassicDataType
                        select idt)
                {
                    ruleResult.AddMessage(
                        SoftwareSystemsMessages.NoAdaptiveDataTypesInEcuConfigurationMessage(entity, idt),
                        new ResultInfo(entity, this));
                }
            }

            // Example: a component using one non-classic implementation type and two non-classic
            // application types returns three messages.
            return ruleResult;
        }
    }
}
