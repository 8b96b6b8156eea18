/*
 * Checks that implementation constants reached through constant specification mappings have a
 * value structure fitting the implementation data type derived from each data prototype's
 * application type. ValidateMappings first indexes the supplied port/element/value triples by the
 * constant specification owning each value's resulting value, then passes every mapping of every
 * set to ValidateMapping. ValidateMapping resolves the constant behind a mapping's
 * application-side reference, finds the indexed data instances that use it and hands the mapping's
 * implementation constant to ValidateConstant for each instance with a resolvable implementation
 * type. ValidateConstant reports an empty value or a structural mismatch, sometimes with a
 * conversion solution.
 */
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Helper;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core.InterfaceTable;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.Constant;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.SwDataDefProps;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using System;
using System.Collections.Generic;
using System.Linq;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    /// <summary>
    /// The initialization value of an constant mapping should fit to the referenced implementation data type.
    /// </summary>
    public partial class InternalInitValueStructureFitsToIdt : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);

            RuleDescription = Properties.Resources2.RuleDescriptionInternalInitValueStructureFitsToIdt;
        }

        /// <summary>
        /// The delegates let the caller decide how an application type maps to an implementation
        /// type and where a prototype's compu method comes from; a null result from tryGetIdtFunc
        /// skips that instance.
        /// </summary>
        internal void ValidateMappings(IEnumerable<(IPortPrototype? Port, IAutosarDataPrototype? Element, IValueSpecification? Value)> elements,
            IEnumerable<IConstantSpecificationMappingSet> constantMappingSets,
            Func<IApplicationDataType, IImplementationDataType> tryGetIdtFunc,
            Func<IDataPrototype, ISwDataDefPropsHelper> swDataDefPropsFunc,
            ValidationRuleResult result)
        {
            // The index is built once, so each mapping looks up its users in the dictionary
            // instead of rescanning the elements.
            Dictionary<IConstantSpecification, IList<DataInstance>> adtConstants = ToAdtConstantDict(elements);
            foreach (IConstantSpecificationMapping mapping in constantMappingSets.SelectMany(x => x.Mappings))
            {
                ValidateMapping(mapping, tryGetIdtFunc, swDataDefPropsFunc, adtConstants, result);
            }
        }

        private Dictionary<IConstantSpecification, IList<DataInstance>> ToAdtConstantDict(IEnumerable<(IPortPrototype? Port, IAutosarDataPrototype? Element, IValueSpecification? Value)> elements)
        {
            var constants = new Dictionary<IConstantSpecification, IList<DataInstance>>();
            foreach ((IPortPrototype? port, IAutosarDataPrototype? element, IValueSpecification? value) in elements)
            {
                // Triples with a null value, or whose resulting value is not owned by a constant
                // specification, are not indexed, so no mapping ever checks them.
                if (value?.GetResultingValue()?.Owner is IConstantSpecification constant)
                {
                    CollectionHelper.Add(constants, constant, new DataInstance(port, element));
                }
            }

            return constants;
        }



        internal void ValidateMapping(IConstantSpecificationMapping mapping,
            Func<IApplicationDataType, IImplementationDataType> tryGetIdtFunc,
            Func<IDataPrototype, ISwDataDefPropsHelper> swDataDefPropsFunc,
            Dictionary<IConstantSpecification, IList<DataInstance>> adtConstants,
            ValidationRuleResult result)
        {
            // This constant is not used as the lookup key itself; the key is the constant owning
            // the resulting value of its value specification, which matches how ToAdtConstantDict
            // keyed the elements.
            IConstantSpecification? idtConstant = mapping.ApplConstantRef.Value;
            // Returns without reporting when that owner is missing, the mapping has no
            // implementation constant, or no indexed element uses the resolved constant.
            if (idtConstant?.ValueSpec.Value?.GetResultingValue()?.Owner is not IConstantSpecification adtConstant
                || mapping.ImplConstantRef.Value is not { } implConstant
                || !adtConstants.TryGetValue(adtConstant, out IList<DataInstance>? elements))
            {
                return;
            }

            foreach (DataInstance element in elements)
            {
                // Instances without a prototype, typed by something other than an application data
                // type, or without an implementation type are skipped.
                if (element.DataPrototype?.TypeTref.Value is IApplicationDataType applicationType
                    && tryGetIdtFunc(applicationType) is { } idt)
                {
                    ValidateConstant(implConstant,
                        idt,
                        element,
                        adtConstant,
                        swDataDefPropsFunc(element.DataPrototype).CompuMethodRef,
                        result);
                }
            }
        }

        private void ValidateConstant(IConstantSpecification idtConstant,
            IImplementationDataType idt,
            DataInstance element,
            IConstantSpecification adtConstant,
            ICompuMethod? compuMethod,
            ValidationRuleResult result)
        {
            RawMessage rawMessage;
            if (idtConstant.ValueSpec.Value is null)
            {
                rawMessage = SoftwareSystemsMessages.InternalInitValueIsEmpty(idtConstant);
            }
            else
            {
                // Only the message of the structure check is used; the ref result starts at its
                // default and is discarded afterwards.
                ElementCheckResult elementCheckResult = default;
                rawMessage = idt.CheckConstantValueStructure(idtConstant.ValueSpec.Value, ref elementCheckResult).Message;
            }

            // A null message means the value structure fits the type, so nothing is reported.
            if (rawMessage is null)
            {
                return;
            }

            // DataPrototype is non-null here because ValidateMapping passes only instances whose
            // prototype type matched; the message names the port, or the prototype's owner when
            // there is no port.
            RawMessage message = SoftwareSystemsMessages.InternalInitValueMustFitIdt(element.Port ?? element.DataPrototype?.Owner, element.DataPrototype!, idtConstant, idt);
            message.AddChild(rawMessage);
            // A fix is offered only when a compu method exists and the application constant's
            // value follows the MinusInfinityForReals pattern; the fix converts that constant into
            // the implementation constant using the type and compu method.
            Solution? solution = compuMethod is not null && adtConstant.GetValueSpecProxy().GetPattern() == ConstantValuePattern.MinusInfinityForReals
                ? new Solution(Properties.Resources2.UpdateInternalInitValueSolution, () => adtConstant.ConvertTo(idtConstant, idt, compuMethod))
                : null;
            result.AddMessage(message, new ResultInfo(idtConstant, this, solution));
        }
    }
}
