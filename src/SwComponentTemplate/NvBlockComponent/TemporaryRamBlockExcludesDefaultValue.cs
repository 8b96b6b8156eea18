/*
 * Reports a service dependency that assigns both a data type in the role temporaryRamBlock and
 * data in the role defaultValue. Either assignment alone is accepted.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;

#nullable enable

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.NvBlockComponent
{
    /// <summary>
    /// Implementation of rule TemporaryRamBlockExcludesDefaultValue.
    /// </summary>
    public class TemporaryRamBlockExcludesDefaultValue : ValidationRuleNormalBase
    {
        /// <summary>
        /// Specialized implementation of <see cref="Initialize(System.Type,IValidationRuleAttribute,int)"/>.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="ruleAttribute"></param>
        /// <param name="iIndex"></param>
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription =
                Resources.TemporaryRamBlockExcludesDefaultValueDescription;
        }

        /// <summary>
        /// Specialized implementation of <see cref="Execute(IBaseElement)"/>.
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult ruleResult = new();
            // A direct cast is used, so an entity of another type throws InvalidCastException
            // instead of the internal-error exception.
            ISwcServiceDependency casted = (ISwcServiceDependency)entity;
            // Role names are compared with ordinal, case-sensitive equality, so another casing
            // does not count. An empty collection yields false.
            var temporaryRamBlock = casted.AssignedDataTypes.Any(i => i.Role.Value == "temporaryRamBlock");
            // The two roles are looked up in separate collections, AssignedDataTypes and
            // AssignedDatas, independently of each other.
            var defaultValue = casted.AssignedDatas.Any(i => i.Role.Value == "defaultValue");
            // One message per dependency no matter how many entries match, and no solution is
            // attached.
            if (temporaryRamBlock && defaultValue)
            {
                ruleResult.AddMessage(
                    SoftwareSystemsMessages.TemporaryRamBlockExcludesDefaultValueMessage(casted),
                    new ResultInfo(casted, this));
            }

            return ruleResult;
        }
    }
}
