/*
 * Validation rule that reports a physical dimension whose base-unit exponents are not whole
 * numbers. Execute reads the seven exponents for current, luminous intensity, length, mass, molar
 * amount, temperature and time. It adds one message for each exponent that has a fractional part,
 * so a single dimension can yield up to seven identical messages.
 */
using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Units;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
    public class PhysicalDimValidation : ValidationRuleNormalBase
    {
        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            RuleDescription = Resources.RuleDescriptionPhysicalDimValidation;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();
            IPhysicalDimension dimension = entity as IPhysicalDimension;
            if (dimension == null)
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            // Unset exponents become 0 through GetValueOrDefault and therefore always pass.
            double[] exponents =
            {
                dimension.CurrentExp.Value.GetValueOrDefault(),
                dimension.LuminousIntensityExp.Value.GetValueOrDefault(),
                dimension.LengthExp.Value.GetValueOrDefault(),
                dimension.MassExp.Value.GetValueOrDefault(),
                dimension.MolarAmountExp.Value.GetValueOrDefault(),
                dimension.TemperatureExp.Value.GetValueOrDefault(),
                dimension.TimeExp.Value.GetValueOrDefault()
            };

            foreach (double exponent in exponents)
            {
                if (IsNotInteger(exponent))
                {
                    result.AddMessage(SoftwareSystemsMessages.PhysicalDimensionExponentHasToBeEvenMessage(dimension), new ResultInfo(dimension, this));
                }
            }
            return result;
        }

        /// <summary>
        /// Compares the value with its floor: 2.0 and -3.0 pass, 1.5 has floor 1 and fails, and
        /// -0.5 has floor -1 and fails. NaN also fails because NaN never equals itself.
        /// </summary>
        private static bool IsNotInteger(double value)
        {
            return Math.Floor(value) != value;
        }
    }
}
