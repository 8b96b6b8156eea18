/*
 * Reports scale symbols that collide across the data types a software component type uses. Execute
 * first gathers a prefix per data type and the sets of used application and implementation data
 * types. Each type that has a compu method goes to AnalyzeSymbols, which passes every scale of
 * both conversion directions to AnalyzeSingleScale unless the category is skipped. All types share
 * one dictionary that maps a prefixed symbol to the first scale seen, so collisions are found
 * across ADTs and IDTs alike. All findings become children of one message for the component.
 */
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using System;
using System.Collections.Generic;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.SystemHelper.InstanceStructure;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.VariantHandling;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CompuMethods;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Component
{
    /// <summary>
    /// Class representing the rule CompuMethodSymbolCollision.
    /// </summary>
    public class CompuMethodSymbolCollision : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initializes the rule.
        /// </summary>
        /// <param name="type">Type of the enclosing class.</param>
        /// <param name="ruleAttribute">Validation rule metadata.</param>
        /// <param name="iIndex">Rule index.</param>
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Properties.Resources2.CompuMethodSymbolCollisionDescription;
        }

        /// <summary>
        /// Executes the rule.
        /// </summary>
        /// <param name="entity">The entity to be validated.</param>
        /// <returns>The result of the rule execution.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            // Create result object.
            ValidationRuleResult result = new ValidationRuleResult();

            // Try to cast the entity to the type specified by the rule's scope.
            ISwComponentType castedEntity = entity as ISwComponentType;
            // Any entity that is not a software component type raises an internal error instead of
            // passing, so this rule must only be run on component types.
            if (castedEntity == null)
            {
                Exception e = new ValidationRulesInternalErrorException(
                    Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);

                throw e;
            }

            // Continue with Execute overload taking the casted entity.
            Execute(castedEntity, result);

            return result;
        }

        private void Execute(ISwComponentType casted, ValidationRuleResult ruleResult)
        {
             // Query components's adts walking over variable data prototypes and data element prototypes
            var prefixDict = new Dictionary<IAutosarDataType, string>();
            // Types with no entry in prefixDict later get a null prefix, which C# string
            // concatenation treats as empty, so their symbols are used unprefixed.
            casted.GatherDataTypePrefixes(prefixDict);

            // One dictionary is shared by all ADTs and IDTs of the component and maps each
            // prefixed symbol to the first scale and data type that produced it; later scales are
            // only compared with that first entry.
            var scaleDict = new Dictionary<string, ScaleInfo>();
            var allAdts = new HashSet<IApplicationDataType>();
            casted.GatherUsedAdts(allAdts, (IInternalBehavior)null);
            var allIdts = new HashSet<IAbstractImplementationDataType>();
            casted.GatherUsedIdts(allIdts, (IInternalBehavior)null);

            var messages = new List<RawMessage>();
            foreach (var adt in allAdts)
            {
                // Types without a compu method are skipped here because AnalyzeSymbols
                // dereferences the compu method without a null check.
                if (adt.GetCompuMethod() != null)
                {
                    // Lookup prefix
                    string prefix;
                    prefixDict.TryGetValue(adt, out prefix);
                    AnalyzeSymbols(messages, adt, scaleDict, prefix);
                }
            }

            foreach (var idt in allIdts)
            {
                if (idt.GetCompuMethod() != null)
                {
                    string prefix;
                    prefixDict.TryGetValue(idt, out prefix);
                    AnalyzeSymbols(messages, idt, scaleDict, prefix);
                }
            }

            // A result is added only when at least one collision was found, with every collision
            // attached as a child of a single message tied to the component.
            if (messages.Count > 0)
            {
                var parent = Messages.SoftwareSystemsMessages.CompuMethodSymbolCollisionMessage(casted);
                foreach (var child in messages)
                {
                    parent.AddChild(child);
                }
                ruleResult.AddMessage(parent, new ResultInfo(casted, this));
            }
        }

        private static void AnalyzeSymbols(List<RawMessage> messages, IAutosarDataType t, Dictionary<string, ScaleInfo> resultingScales, string prefix)
        {
            var cm = t.GetCompuMethod();
            var category = cm.Category.Value;
            // The method returns at once for these categories, so symbols are checked only for
            // compu methods of any other category.
            if (category== "IDENTICAL" || category == "LINEAR" || category == "RAT_FUNC" || category == "SCALE_LINEAR" || category == "SCALE_RAT_FUNC" || category == "TAB_NOINTP")
            {
                return;
            }

            // Scales of both conversion directions feed the same dictionary, so a symbol repeated
            // between the two directions is also compared, subject to the owner check in
            // AnalyzeSingleScale.
            if (cm.CompuPhysToInternal.Value != null)
            {
                foreach (var scale in cm.CompuPhysToInternal.Value.CompuScales)
                {
                    AnalyzeSingleScale(t , cm, scale, prefix, resultingScales, messages);
                }
            }

            if (cm.CompuInternalToPhys.Value != null)
            {
                foreach (var scale in cm.CompuInternalToPhys.Value.CompuScales)
                {
                    AnalyzeSingleScale(t, cm, scale, prefix, resultingScales, messages);
                }
            }
        }

        /// <summary>
        /// Holds the first scale seen for a prefixed symbol together with the data type it was
        /// reached through, for use in the collision message.
        /// </summary>
        internal struct ScaleInfo
        {
            internal ICompuScale Scale { get; set; }
            internal IAutosarDataType DataType { get; set; }
        }

        private static void AnalyzeSingleScale(IAutosarDataType t, ICompuMethod cm, ICompuScale scale, string prefix, Dictionary<string, ScaleInfo> resultingScales, List<RawMessage> messages)
        {
            var str = scale.GetResultingSymbol();
            // Scales without a resulting symbol are ignored and never enter the dictionary.
            if (!String.IsNullOrEmpty(str))
            {
                // Combine resulting string with prefix
                str = prefix + str;

                ScaleInfo info;
                // Example: a type with prefix "Gear_" and scale symbol "Park" stores the key
                // "Gear_Park", and a later type with no prefix and symbol "Gear_Park" hits that
                // same key.
                if (resultingScales.TryGetValue(str, out info))
                {
                    // A hit is reported only when the lower or upper limits differ and the two
                    // scales' owners' owners are different objects; equal limits, or a repeat
                    // under the same owner's owner, are not a collision.
                    if (LimitsDiffer(info.Scale, scale) && info.Scale.Owner.Owner != scale.Owner.Owner)
                    {
                        // Add a new message
                        messages.Add(Messages.SoftwareSystemsMessages.CompuMethodSymbolCollisionMessage1(info.Scale.Owner.Owner, cm, info.DataType, t, str));
                    }
                }
                else
                {
                    // Only the first occurrence is stored and repeats never replace it, so every
                    // later scale with this symbol is checked against the first.
                    resultingScales.Add(str, new ScaleInfo() { Scale = scale, DataType = t });
                }
            }
        }

        /// <summary>
        /// Returns true unless both the lower and the upper limits compare equal through
        /// LimitHelper.LimitsEqual.
        /// </summary>
        private static bool LimitsDiffer(ICompuScale left, ICompuScale right)
        {
            return !(LimitHelper.LimitsEqual(left.LowerLimit.Value, right.LowerLimit.Value) && 
                LimitHelper.LimitsEqual(left.UpperLimit.Value, right.UpperLimit.Value));
        }
    }
}
