/*
 * Reports a component separation whose two components are not disjoint in the component hierarchy.
 * This happens when both references name the same prototype, or when one component's prototype
 * lies on the context path of the other's instance reference. Like the clustering rule, it checks
 * only separations with exactly two resolved references and throws for any other entity type.
 */
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.SWmapping;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using System;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    public class ValidationRuleComponentSeparationHierarchieNotDisjoint : ValidationRuleNormalBase
    {
        // setting the rule description
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources2.RuleDescriptionComponentSeparationHierarchieNotDisjoint;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();
            var element = entity as IComponentSeparation;

            if (element != null)
            {
                if (element.SeparatedComponentIrefs.Count == 2)
                {
                    var e = element.SeparatedComponentIrefs.GetEnumerator();
                    e.MoveNext();
                    IComponentInSystemInstanceRef compInst1 = e.Current;
                    e.MoveNext();
                    IComponentInSystemInstanceRef compInst2 = e.Current;
                    ISwComponentPrototype swcProto1 = compInst1.TargetComponentRef.Value;
                    ISwComponentPrototype swcProto2 = compInst2.TargetComponentRef.Value;

                    if (swcProto1 != null && swcProto2 != null)
                    {
                        // ContextComponentRef holds the prototypes an instance reference passes
                        // through. For example, if the first reference has the context path Top, B
                        // and the target X, and the second reference targets B, the first lies
                        // inside the second and the separation is reported. At most one message is
                        // added, and it always names the first prototype.
                        if (swcProto1.Equals(swcProto2) || compInst1.ContextComponentRef.Contains(swcProto2) || compInst2.ContextComponentRef.Contains(swcProto1))
                        {
                            result.AddMessage(new ValidationRuleComponentSeparationHierarchieNotDisjointMessage(RuleName, element, swcProto1));
                        }
                    }
                }
            }
            else
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            return result;
        }
    }
}
