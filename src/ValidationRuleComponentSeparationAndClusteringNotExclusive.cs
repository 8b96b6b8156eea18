/*
 * Reports a component separation whose two separated components are also placed together in one
 * component clustering anywhere in the same system. From the separation it goes up through its
 * owner to the system mapping and then to the system. From there it checks the clusterings among
 * the mapping constraints of every mapping of that system, adding one message for each clustering
 * that contains both components. A separation without exactly two references, with a reference
 * that does not resolve, or not placed under a system mapping owned by a system produces no
 * message, while an entity of another type makes Execute throw.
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
    public class ValidationRuleComponentSeparationAndClusteringNotExclusive : ValidationRuleNormalBase
    {
        // setting the rule description
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources2.RuleDescriptionComponentSeparationAndClusteringNotExclusive;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();
            var element = entity as IComponentSeparation;

            if (element != null)
            {
                // Only a separation of exactly two components is checked, and with any other count
                // the result stays empty.
                if (element.SeparatedComponentIrefs.Count == 2)
                {
                    // Because Count is 2, both MoveNext calls succeed and Current yields the first
                    // and the second reference in enumeration order.
                    var e = element.SeparatedComponentIrefs.GetEnumerator();
                    e.MoveNext();
                    IComponentInSystemInstanceRef compInst1 = e.Current;
                    e.MoveNext();
                    IComponentInSystemInstanceRef compInst2 = e.Current;
                    ISwComponentPrototype swcProto1 = compInst1.TargetComponentRef.Value;
                    // Components are compared by target prototype only, and the context path of
                    // the instance reference is not looked at. As a result, two instances of the
                    // same prototype in different contexts count as the same component.
                    ISwComponentPrototype swcProto2 = compInst2.TargetComponentRef.Value;

                    // If either reference does not resolve, the separation is skipped rather than
                    // reported.
                    if (swcProto1 != null && swcProto2 != null)
                    {
                        ISystemMapping systemMapping = element.Owner as ISystemMapping;
                        if (systemMapping != null)
                        {
                            ISystem system = systemMapping.Owner as ISystem;
                            if(system != null)
                            {
                                // iterate over all system mappings, system mapping constraints ans component clusterings.
                                // check if swActs of sep are not part of same cluster
                                foreach (ISystemMapping sysMapping in system.Mappings)
                                {
                                    foreach (IMappingConstraint mappingConstraint in sysMapping.MappingConstraints)
                                    {
                                        IComponentClustering componentClustering = mappingConstraint as IComponentClustering;
                                        if (componentClustering != null)
                                        {
                                            // The flags are reset for each clustering, so both
                                            // components must be found in the same clustering.
                                            // Components spread over two different clusterings are
                                            // not reported.
                                            bool clusteringContainsSwActor1 = false;
                                            bool clusteringContainsSwActor2 = false;
                                            foreach (IComponentInSystemInstanceRef clusteredIRef in componentClustering.ClusteredComponentIrefs)
                                            {
                                                ISwComponentPrototype swcProto = clusteredIRef.TargetComponentRef.Value;
                                                if (swcProto != null)
                                                {
                                                    // Each flag is set at most once, and once it is true
                                                    // the Equals call is skipped. If both separated
                                                    // references name the same prototype, a single
                                                    // clustered reference sets both flags.
                                                    if (!clusteringContainsSwActor1 && swcProto1.Equals(swcProto))
                                                    {
                                                        clusteringContainsSwActor1 = true;
                                                    }
                                                    if (!clusteringContainsSwActor2 && swcProto2.Equals(swcProto))
                                                    {
                                                        clusteringContainsSwActor2 = true;
                                                    }
                                                    // Checked after every clustered reference, so the
                                                    // message is added as soon as the second of the two
                                                    // is found. For example, with a separation of A and
                                                    // B and a clustering of A, C, B: A sets the first
                                                    // flag, C sets nothing, and B sets the second flag,
                                                    // so the message is added.
                                                    if (clusteringContainsSwActor1)
                                                    {
                                                        if (clusteringContainsSwActor2)
                                                        {
                                                            result.AddMessage(new ValidationRuleComponentSeparationAndClusteringNotExclusiveMessage(RuleName, element, componentClustering));
                                                            // Leaves only the loop over this clustering's
                                                            // references, so each clustering is reported at most
                                                            // once while the search continues through the
                                                            // remaining constraints and mappings.
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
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
