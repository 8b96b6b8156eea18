/*
 * Checks that the invalid value of an application primitive data type, or of implementation data
 * type content, fits the type's category and compu method. Execute dispatches on the entity's
 * runtime type to one of two overloads, and every message goes into a single ValidationRuleResult
 * created per call. Each overload resolves the invalid value and returns early when there is none
 * or it is numeric. Textual values go to TestSymbolicValueInCompuMethod, which uses
 * AnyScaleMatches to check the symbol against the compu scales and to collect every defined symbol
 * for the message. Any other entity type raises an internal error exception.
 */
#region Using directives

using System;
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Constants;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

#endregion

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.CommonStructure.Constants
{
   public class InvalidValueConsistency : ValidationRuleNormalBase
   {
      public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
      {
         base.Initialize(type, ruleAttribute, iIndex);
         this.RuleDescription = Resources.InvalidValueConsistencyDescription;
      }

      /// <summary>
      /// The IImplementationDataTypeContent test comes first, so an entity that implements both
      /// interfaces takes the implementation data type path.
      /// </summary>
      public override ValidationRuleResult Execute(IBaseElement entity)
      {
         var ruleResult = new ValidationRuleResult();
         if (entity is IImplementationDataTypeContent idtContent)
         {
            this.Execute(idtContent, ruleResult);
         }
         else if (entity is IApplicationPrimitiveDataType primtives)
         {
            this.Execute(primtives, ruleResult);
         }
         else
         {
            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
         }
         return ruleResult;
      }

      /// <summary>
      /// Composite categories get a message that offers to clear the value. The break leaves only
      /// the switch, not the method, so a composite type whose invalid value is a text
      /// specification also reaches the compu-method check below.
      /// </summary>
      private void Execute(IApplicationPrimitiveDataType casted, ValidationRuleResult ruleResult)
      {
         var invalidValue = casted.GetInvalidValue()?.GetResultingValue();
         if (invalidValue == null)
         {
            return;
         }

         switch (casted.Category.Value)
         {
            case "VAL_BLK":
            case "COM_AXIS":
            case "RES_AXIS":
            case "CURVE":
            case "MAP":
            case "CUBOID":
            case "CUBE_4":
            case "CUBE_5":
               {
                  ruleResult.AddMessage(SoftwareSystemsMessages.InvalidValueConsistency6(casted, casted.Category.Value, invalidValue), new ResultInfo(casted, this,
                     new Solution(Resources.ClearInvalidValueSolution, () =>
                     {
                        // The solution runs later, when the user applies it, so the props are
                        // fetched again at that point. If there are none, there is nothing to
                        // clear.
                        var props = ((IHasSwDataDefProps)casted).GetSwDataDefProps();
                        if (props == null) { return; }
                        props.InvalidValue.Clear();
                     })));
                  break;
               }
            default: break;
         }

         // Numerical values need no symbol check, and the categories that reject them have already
         // been handled above.
         if (invalidValue is INumericalValueSpecification _)
         {
            return;
         }

         // Application value specifications are checked only for the VALUE and BOOLEAN categories.
         // Any other category, or an empty text, passes without a message.
         if (invalidValue is IApplicationValueSpecification symbol)
         {
            switch (casted.Category.Value)
            {
               case "VALUE":
               case "BOOLEAN":
                  {
                     var textValue = symbol.TextValue();
                     if (!string.IsNullOrEmpty(textValue))
                     {
                        this.TestSymbolicValueInCompuMethod(ruleResult, symbol, textValue, ((IAutosarDataTypeCommonBase)casted).GetCompuMethod(), casted);
                     }
                  }
                  break;
            }
         }
         else if (invalidValue is ITextValueSpecification textValue)
         {
            // An empty text value is skipped here. The implementation data type path below passes
            // its text without this test.
            if (!string.IsNullOrEmpty(textValue.Value.Value))
            {
               this.TestSymbolicValueInCompuMethod(ruleResult, textValue, textValue.Value.Value, ((IAutosarDataTypeCommonBase)casted).GetCompuMethod(), casted);
            }
         }
         else
         {
            // Any other specification kind is reported as unsuitable for an application primitive
            // type.
            ruleResult.AddMessage(SoftwareSystemsMessages.InvalidValueConsistency4(casted, invalidValue), new ResultInfo(casted, this));
         }
      }

      private void Execute(IImplementationDataTypeContent casted, ValidationRuleResult ruleResult)
      {
         // This path uses the resulting compu method, while the application path calls
         // GetCompuMethod on the type itself.
         var invalidValue = casted.GetInvalidValue()?.GetResultingValue();
         if (invalidValue == null)
         {
            return;
         }

         // VALUE and BOOLEAN are caught in the switch above because they're APDTs rather than IDTs
         if (invalidValue is INumericalValueSpecification)
         {
            return;
         }

         // Record and array values are accepted without any symbol check.
         if (invalidValue is IRecordValueSpecification || invalidValue is IArrayValueSpecification)
         {
            return;
         }

         if (invalidValue is ITextValueSpecification text)
         {
            this.TestSymbolicValueInCompuMethod(ruleResult, text, text.Value.Value, casted.GetResultingCompuMethod(), casted);
         }
         else
         {
            // Any remaining specification kind is reported with its own message.
            ruleResult.AddMessage(SoftwareSystemsMessages.InvalidValueConsistency1(casted, invalidValue), new ResultInfo(casted, this));
         }
      }

      private void TestSymbolicValueInCompuMethod(ValidationRuleResult ruleResult, IValueSpecification invalidValue, string symbol, ICompuMethod cm, IBaseElement casted)
      {
         // The && operators bind tighter than ||, so the message is raised when the compu method
         // is null or its category is none of the four text-table kinds.
         if (cm == null || cm.Category.Value != "TEXTTABLE" && cm.Category.Value != "SCALE_LINEAR_AND_TEXTTABLE" && cm.Category.Value != "BITFIELD_TEXTTABLE" && cm.Category.Value != "SCALE_RATIONAL_AND_TEXTTABLE")
         {
            ruleResult.AddMessage(SoftwareSystemsMessages.InvalidValueConsistency3(casted, invalidValue), new ResultInfo(casted, this));
            return;
         }

         var possibleSymbols = new System.Collections.Generic.List<string>();
         // Without an internal-to-physical conversion there are no scales to search, so the symbol
         // is reported as undefined.
         if (cm.CompuInternalToPhys.Value == null)
         {
            ruleResult.AddMessage(SoftwareSystemsMessages.InvalidValueConsistency5(casted, symbol, cm), new ResultInfo(casted, this));
         }
         else if (cm.Category.Value == "TEXTTABLE" || cm.Category.Value == "BITFIELD_TEXTTABLE")
         {
            if (!this.AnyScaleMatches(cm.CompuInternalToPhys.Value.CompuScales, symbol, possibleSymbols))
            {
               // When some scales define symbols, the message lists them, for example "OFF, ON".
               // When none do, the undefined-symbol message is used instead.
               if (possibleSymbols.Count > 0)
               {
                  ruleResult.AddMessage(SoftwareSystemsMessages.InvalidValueConsistency2(casted, symbol, cm, string.Join(", ", possibleSymbols)), new ResultInfo(casted, this));
               }
               else
               {
                  ruleResult.AddMessage(SoftwareSystemsMessages.InvalidValueConsistency5(casted, symbol, cm), new ResultInfo(casted, this));
               }
            }
         }
         else if (cm.Category.Value == "SCALE_LINEAR_AND_TEXTTABLE" || cm.Category.Value == "SCALE_RATIONAL_AND_TEXTTABLE")
         {
            // Skip(1) leaves the first scale out of the search. Example: scales [first, "OFF",
            // "ON"] with symbol "ON" search only "OFF" and "ON", so the symbol matches.
            if (!this.AnyScaleMatches(cm.CompuInternalToPhys.Value.CompuScales.Skip(1), symbol, possibleSymbols))
            {
               if (possibleSymbols.Count > 0)
               {
                  ruleResult.AddMessage(SoftwareSystemsMessages.InvalidValueConsistency2(casted, symbol, cm, string.Join(", ", possibleSymbols)), new ResultInfo(casted, this));
               }
               else
               {
                  ruleResult.AddMessage(SoftwareSystemsMessages.InvalidValueConsistency5(casted, symbol, cm), new ResultInfo(casted, this));
               }
            }
         }
      }

      /// <summary>
      /// The loop does not stop at the first match, because every non-empty symbol is needed for
      /// the message. The == comparison is ordinal and case-sensitive, and duplicate symbols are
      /// kept.
      /// </summary>
      private bool AnyScaleMatches(System.Collections.Generic.IEnumerable<ICompuScale> compu, string invalidValue, System.Collections.Generic.List<string> possibleSymbols)
      {
         bool matches = false;
         foreach (var scale in compu)
         {
            var possibleSymbol = scale.GetResultingSymbol();
            if (!string.IsNullOrEmpty(possibleSymbol))
            {
               possibleSymbols.Add(possibleSymbol);
               matches |= (invalidValue == possibleSymbol);
            }
         }
         return matches;
      }
   }
}
