/*
 * Checks an AUTOSAR data prototype whose SwDataDefProps redefine those of its referenced type, and
 * reports two kinds of conflict. Execute casts the entity and passes it to ValidateDataPrototype.
 * That method first compares the lowest-level data constraint rules of type and prototype through
 * RulesAreCompatible. RulesAreCompatible splits the check into internal and physical constraints,
 * and each of those into a lower and an upper limit check. Separately, it warns when type and
 * prototype both set an implementation policy other than STANDARD. Any missing reference, rule,
 * constraint set or limit value counts as compatible.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Constraints;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.AutosarDataPrototypeSubtypes;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// ValidationRuleSwDataDefPropsRedefinition:
    /// </summary>
    public class ValidationRuleSwDataDefPropsRedefinition : ValidationRuleNormalBase
    {
        #region Overridden ValidationRuleBase base class methods
        /// <summary>
        /// Initialize the rule.
        /// </summary>
        /// <param name="type">The entity type the rule is bound to..</param>
        /// <param name="ruleAttribute">The attribute used for dynamically instantiated rule classes.</param>
        /// <param name="iIndex">The index used for dynamically instantiated rule classes.</param>
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            this.RuleDescription = Resources.RuleDescriptionValidationRuleSwDataDefPropsRedefinition;
        }

        /// <summary>
        /// Executes the validation rule.
        /// </summary>
        /// <param name="entity">The entity to validate.</param>
        /// <returns>The result of the validation.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult ruleResult = new ValidationRuleResult();

            IAutosarDataPrototype dataPrototype = entity as IAutosarDataPrototype;

            // Any other entity type is an internal error, so the rule must only be bound to data
            // prototypes.
            if (dataPrototype != null)
            {
                this.ValidateDataPrototype(ruleResult, dataPrototype);
            }
            else
            {
                // entity should be a data prototype
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }
            return ruleResult;
        }

        private void ValidateDataPrototype(ValidationRuleResult ruleResult, IAutosarDataPrototype dataPrototype)
        {
            // Nothing is checked unless the prototype has a type reference and both sides carry
            // SwDataDefProps; otherwise the returned result stays empty.
            ITypeTref typeTref = dataPrototype.TypeTref.Value;
            if (typeTref != null &&
                typeTref.GetSwDataDefProps() != null &&
                dataPrototype.GetSwDataDefProps() != null)
            {
                ISwDataDefPropsConditional typeDataDefProps = typeTref.GetSwDataDefProps();
                ISwDataDefPropsConditional dataPrototypeDataDefProps = dataPrototype.GetSwDataDefProps();

                // The range comparison runs only when both sides reference a data constraint, but
                // the policy check below runs either way.
                IDataConstr typeDataConstr = typeDataDefProps.DataConstrRef.Value;
                IDataConstr dataPrototypeDataConstr = dataPrototypeDataDefProps.DataConstrRef.Value;
                if (typeDataConstr != null && dataPrototypeDataConstr != null)
                {
                    // Each side is judged by the rule GetLowestLevelRule returns, not by every
                    // rule of the constraint.
                    IDataConstrRule typeRule = typeDataConstr.GetLowestLevelRule();
                    IDataConstrRule dataPrototypeRule = dataPrototypeDataConstr.GetLowestLevelRule();
                    if (!this.RulesAreCompatible(typeRule, dataPrototypeRule))
                    {
                        // The message names the prototype's rule owner, the prototype, the type's
                        // rule owner and the type reference, and it is attached to the prototype's
                        // rule rather than to the prototype.
                        var msg = Messages.SoftwareSystemsMessages.ValidationRuleSwDataDefPropsRedefinitionMessage1(
                            dataPrototypeRule.Owner,
                            dataPrototype,
                            typeRule.Owner,
                            typeTref);
                        ruleResult.AddMessage(msg, new ResultInfo(dataPrototypeRule, this));
                    }
                }
                // STANDARD is folded into NULL, so it counts the same as no policy. For example, a
                // STANDARD type with a non-standard prototype policy raises no warning.
                SwImplPolicyEnum typeImplPolicyRel = typeDataDefProps.SwImplPolicy.Value == SwImplPolicyEnum.STANDARD ?
                    SwImplPolicyEnum.NULL : typeDataDefProps.SwImplPolicy.Value;
                SwImplPolicyEnum dataPrototypeImplPolicyRel = dataPrototypeDataDefProps.SwImplPolicy.Value == SwImplPolicyEnum.STANDARD ?
                    SwImplPolicyEnum.NULL : dataPrototypeDataDefProps.SwImplPolicy.Value;
                // This check is independent of the range check, so one prototype can receive both
                // messages.
                if ((typeImplPolicyRel != SwImplPolicyEnum.NULL) && (dataPrototypeImplPolicyRel != SwImplPolicyEnum.NULL))
                {
                    // no absolute implementation policies -> no override possible -> warning
                    var msg = Messages.SoftwareSystemsMessages.ValidationRuleSwDataDefPropsRedefinitionMessage4(
                        dataPrototype, typeTref);
                    ruleResult.AddMessage(msg, new ResultInfo(dataPrototype, this));
                }
            }
        }

        /// <summary>
        /// A missing rule on either side passes. Otherwise the internal and the physical
        /// constraints must both pass, and because of the short-circuit the physical ones are not
        /// read once the internal ones fail.
        /// </summary>
        private bool RulesAreCompatible(IDataConstrRule typeRule, IDataConstrRule prototypeRule)
        {
            if (typeRule == null || prototypeRule == null)
            {
                return true;
            }

            return this.InternalConstrsAreCompatible(typeRule.InternalConstrs.Value, prototypeRule.InternalConstrs.Value) &&
                   this.PhysConstrsAreCompatible(typeRule.PhysConstrs.Value, prototypeRule.PhysConstrs.Value);
        }

        /// <summary>
        /// A missing internal constraint set on either side passes the check.
        /// </summary>
        private bool InternalConstrsAreCompatible(IInternalConstrs typeConstrs, IInternalConstrs prototypeConstrs)
        {
            if (typeConstrs == null || prototypeConstrs == null)
            {
                return true;
            }

            return this.LimitsAreCompatible(typeConstrs.LowerLimit.Value, typeConstrs.UpperLimit.Value,
                    prototypeConstrs.LowerLimit.Value, prototypeConstrs.UpperLimit.Value);
        }

        /// <summary>
        /// A missing physical constraint set on either side passes the check.
        /// </summary>
        private bool PhysConstrsAreCompatible(IPhysConstrs typeConstrs, IPhysConstrs prototypeConstrs)
        {
            if (typeConstrs == null || prototypeConstrs == null)
            {
                return true;
            }

            return this.LimitsAreCompatible(typeConstrs.LowerLimit.Value, typeConstrs.UpperLimit.Value,
                    prototypeConstrs.LowerLimit.Value, prototypeConstrs.UpperLimit.Value);
        }

        /// <summary>
        /// Lower limits are compared with lower set to true and upper limits with it set to false,
        /// so the prototype's range must lie inside the type's range. Example: type 0..100 with
        /// prototype 10..50 passes; prototype -5..50 fails on the lower limit.
        /// </summary>
        private bool LimitsAreCompatible(torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.VariantHandling.ILimitValueVariationPoint typeLower,
            torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.VariantHandling.ILimitValueVariationPoint typeUpper,
            torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.VariantHandling.ILimitValueVariationPoint prototypeLower,
            torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.VariantHandling.ILimitValueVariationPoint prototypeUpper)
        {
            return this.LimitsAreCompatible(typeLower, prototypeLower, true) &&
                   this.LimitsAreCompatible(typeUpper, prototypeUpper, false);
        }

        private bool LimitsAreCompatible(
            torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.VariantHandling.ILimitValueVariationPoint type,
            torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.VariantHandling.ILimitValueVariationPoint prototype,
            bool lower)
        {
            // A limit given on only one side cannot conflict.
            if (type == null || prototype == null)
            {
                return true;
            }
            double? typeLimit = type.CalculatedValue(null, null);
            double? prototypeLimit = prototype.CalculatedValue(null, null);
            if (!typeLimit.HasValue || !prototypeLimit.HasValue)
            {
                return true;
            }
            // For a lower limit the type's value must not exceed the prototype's, for example 0 <=
            // 10 passes. For an upper limit it must not be below, for example 100 >= 50 passes,
            // while 100 >= 120 falls through to false.
            if (lower == true &&
                typeLimit <= prototypeLimit)
            {
                return true;
            }
            else if (lower == false &&
                typeLimit >= prototypeLimit)
            {
                return true;
            }
            return false;
        }

        #endregion
    }
}
