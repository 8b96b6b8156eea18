/*
 * Checks that names meant for an A2L file stay within two length limits: at most 1024 characters
 * overall and at most 128 for each dot-separated part. For an internal behavior, the names come
 * from the A2L_NAME custom string attribute of its static and constant memories. For an alias name
 * set, they are the short labels of alias names that point at a computation method, unit or record
 * layout. Each name goes through both checks independently, so one name can produce two messages.
 * Any other entity type makes Execute throw.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.FlatMap;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.AdminData;
using System.Collections.Generic;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// The rule 'IdentifierToLongForA2LGeneration' implements the checks defined by [SWS_INTRTE_90029].
    /// </summary>
    /// <remarks>
    /// The rule 'IdentifierToLongForA2LGeneration' is to be used to evaluate torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.FlatMap.IAliasNameSet, torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior.IInternalBehavior objects.
    /// </remarks>
    public class IdentifierToLongForA2LGeneration
        :
        ValidationRuleNormalBase
    {
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            RuleDescription = Properties.Resources2.IdentifierToLongForA2LGenerationRuleDescription;
        }

        /// <summary>
        /// Executes the rule.
        /// </summary>
        /// <param name="entity">The entity to evaluate.</param>
        /// <returns>The result of evaluating the rule.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult retVal = new ValidationRuleResult();
            IInternalBehavior behavior = entity as IInternalBehavior;
            if (behavior != null)
            {
                // Static memories are checked before constant memories, and each memory
                // contributes at most one name.
                foreach (var m in behavior.StaticMemorys.Concat(behavior.ConstantMemorys))
                {
                    // The attribute name is matched without regard to case, and only the first
                    // matching attribute is used if there are several.
                    CustomStringAttribute stringAtt = m.CustomStringAttributes.FirstOrDefault(x => string.Equals(x.Name, "A2L_NAME", System.StringComparison.InvariantCultureIgnoreCase));
                    // Memories without the attribute are skipped rather than reported.
                    if (stringAtt != null)
                    {
                        var name = stringAtt.StringAttributeValue;
                        if (!HasValidIdentifierMaxLength(name))
                        {
                            // The message points at the memory and its admin data and passes the
                            // literal "Sdgs" as the field label, whereas the alias branch below
                            // passes "ShortLabel".
                            retVal.AddMessage(Messages.SoftwareSystemsMessages.ResultingA2lFragmentIdentifierToLongMessage(behavior, m, m.GetAdminData(), "Sdgs"), new ResultInfo(behavior, this));
                        }
                        // This is not an else branch: a 1100-character name without dots fails
                        // both this check and the total-length check.
                        if (!HasValidIdentifierPartialLength(name))
                        {
                            retVal.AddMessage(Messages.SoftwareSystemsMessages.ResultingA2lPartialFragmentIdentifierToLongMessage(behavior, m, m.GetAdminData(), "Sdgs"), new ResultInfo(behavior, this));
                        }
                    }
                }
            }
            else
            {
                IAliasNameSet ans = entity as IAliasNameSet;
                if (ans != null)
                {
                    foreach (var ana in ans.AliasNames)
                    {
                        // Alias names that reference any other kind of element, or nothing at all,
                        // are not checked.
                        if (ana.IdentifiableRef.Value is torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod.ICompuMethod || ana.IdentifiableRef.Value is torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Units.IUnit || ana.IdentifiableRef.Value is torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary.ISwRecordLayout)
                        {
                            // Alias names without a short label are skipped.
                            if (ana.ShortLabel.Value != null)
                            {
                                var shortLabel = ana.ShortLabel.Value;
                                if (!HasValidIdentifierMaxLength(shortLabel))
                                {
                                    // Results in this branch attach to the alias name set, while
                                    // the message names the referenced element and the alias name.
                                    retVal.AddMessage(Messages.SoftwareSystemsMessages.ResultingA2lFragmentIdentifierToLongMessage(ans, ana.IdentifiableRef.Value, ana, "ShortLabel"), new ResultInfo(ans, this));
                                }
                                if (!HasValidIdentifierPartialLength(shortLabel))
                                {
                                    retVal.AddMessage(Messages.SoftwareSystemsMessages.ResultingA2lPartialFragmentIdentifierToLongMessage(ans, ana.IdentifiableRef.Value, ana, "ShortLabel"), new ResultInfo(ans, this));
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Reached only when the entity is neither an internal behavior nor an alias
                    // name set.
                    throw new ValidationRulesInternalErrorException(Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Checks the valid length for a 2L.
        /// App. IL is 1024 this is checked here.
        /// </summary>
        /// <param name="identifier">A2l after a2l profile.</param>
        /// <returns>Returns if the A2l length profile is consisted.</returns>
        private bool HasValidIdentifierMaxLength(string identifier)
        {
            // The limit is inclusive: 1024 characters pass and 1025 fail.
            return identifier.Length <= 1024;
        }

        /// <summary>
        /// Checks the valid length for partial identifier for a 2L.
        /// App. IL is 128 this is checked here.
        /// </summary>
        /// <param name="identifier">A2l after a2l profile.</param>
        /// <returns>Returns if the A2l length profile is consisted for partial identifier.</returns>
        private bool HasValidIdentifierPartialLength(string identifier)
        {
            // Parts are trimmed and empty ones dropped, so "ab. .cd" yields only "ab" and "cd". A
            // name with no dot counts as a single part.
            IEnumerable<string> identifierParts = identifier.Split(".", System.StringSplitOptions.RemoveEmptyEntries | System.StringSplitOptions.TrimEntries);
            foreach (var identifierPart in identifierParts)
            {
                // Returns false on the first part longer than 128 characters; a part of exactly
                // 128 characters passes.
                if (identifierPart.Length > 128)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
