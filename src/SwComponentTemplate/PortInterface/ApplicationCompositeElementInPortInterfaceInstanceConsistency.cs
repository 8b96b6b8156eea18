/*
 * Checks that the root data prototype named by an application composite element instance reference
 * fits the kind of interface that owns it. A parameter interface must own a parameter data
 * prototype, and a port interface must own a variable data prototype. Any other owner is always
 * reported. Problems are gathered as child messages under one parent message, so each checked
 * reference yields at most one result entry. Entities of another type, and references with no root
 * prototype or no owner, give an empty result rather than an error.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Types;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.VariantHandling;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;
using System.Linq;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.PortInterface
{
    /// <summary>
    /// Validation to check that the data element's type matches the specified base element. 
    /// Tests whether the data element, specified by RootDataPrototypeRef, is either a Parameter Data-Prototype in the corresponding Parameter Interface or a Variable 
    /// Data-Prototype in the corresponding Port Interface.
    /// Fails if assertion is unsatisfied.
    /// </summary>
    public class ApplicationCompositeElementInPortInterfaceInstanceConsistency : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initialises validation rule
        /// </summary>
        /// <param name="type">the type being validated</param>
        /// <param name="ruleAttribute">the rule attribute</param>
        /// <param name="iIndex">the unique index</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            // The description text comes from the resources, after the base class has stored the
            // type, attribute and index.
            this.RuleDescription = Resources.AppCompositeElemInPortIfInstanceRefRootDataProtoTypeConsistencyRuleDescr;
        }

        /// <summary>
        /// Executes validation rule
        /// </summary>
        /// <param name="entity">the entity being validated</param>
        /// <returns>the result of the validation</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult ruleResult = new ValidationRuleResult();

            // Unlike the sibling rules, a wrong entity type is not an internal error here: the
            // cast yields null and an empty, passing result is returned.
            IApplicationCompositeElementInPortInterfaceInstanceRef appCompElemInPortIfInstanceRef = entity as IApplicationCompositeElementInPortInterfaceInstanceRef;
            if (appCompElemInPortIfInstanceRef == null)
            {
                return ruleResult;
            }

            // An unset root reference is left to other rules, so this rule passes it silently.
            if (appCompElemInPortIfInstanceRef.RootDataPrototypeRef.Value == null)
            {
                return ruleResult;
            }

            IRootDataPrototypeRef rootDataPrototypeRef = appCompElemInPortIfInstanceRef.RootDataPrototypeRef.Value;
            if (rootDataPrototypeRef != null)
            {
                IBaseElement refOwner = rootDataPrototypeRef.Owner;
                // Without an owner there is no interface to compare against, so the check is
                // skipped instead of reporting a mismatch.
                if (refOwner == null)
                {
                    return ruleResult;
                }

                // The parent message is created before the branches, but it is only reported if at
                // least one branch attaches a child to it.
                var msg = SoftwareSystemsMessages.AppCompositeElemInPortIfInstanceRefRootDataProtoTypeConsistencyErrorMessage(appCompElemInPortIfInstanceRef);
                // The parameter interface test comes first, so an owner that matched both
                // interface types would be judged only by the parameter rule. The child message
                // names the prototype, its element type and the owner.
                if (refOwner is IParameterInterface)
                {
                    if (!(rootDataPrototypeRef is IParameterDataPrototype))
                    {
                        var childMsg = SoftwareSystemsMessages.AppCompositeElemInPortIfInstanceRefRootDataProtoTypeConsistencyChildMessage1(rootDataPrototypeRef, rootDataPrototypeRef.ElementType, refOwner);
                        msg.AddChild(childMsg);
                    }
                }
                else if (refOwner is IPortInterface)
                {
                    if (!(rootDataPrototypeRef is IVariableDataPrototype))
                    {
                        var childMsg = SoftwareSystemsMessages.AppCompositeElemInPortIfInstanceRefRootDataProtoTypeConsistencyChildMessage2(rootDataPrototypeRef, rootDataPrototypeRef.ElementType, refOwner);
                        msg.AddChild(childMsg);
                    }
                }
                else
                {
                    // An owner that is neither kind of interface always fails, and the child
                    // message names the owner's element type.
                    var childMsg = SoftwareSystemsMessages.AppCompositeElemInPortIfInstanceRefRootDataProtoTypeConsistencyChildMessage3(refOwner, rootDataPrototypeRef, refOwner.ElementType);
                    msg.AddChild(childMsg);
                }

                // For example, a variable data prototype owned by a parameter interface adds child
                // message 1, so one message is reported on the instance reference. A matching
                // prototype adds no child, so nothing is reported.
                if (msg.ChildMessages.Count() > 0)
                {
                    ruleResult.AddMessage(msg, new ResultInfo(appCompElemInPortIfInstanceRef, this));
                }
            }
            return ruleResult;
        }
    }
}
