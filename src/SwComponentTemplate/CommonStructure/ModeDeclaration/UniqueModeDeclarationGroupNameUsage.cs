/*
 * Validation rule that checks one software component type. Among its ports whose interface is a
 * mode switch interface, the mode declaration groups they reference must not share a short name
 * unless they are equivalent. The first port seen for each group short name is stored in a map.
 * Each later port with the same name is compared against that stored port, and a message is added
 * when AreEqual rejects the pair. The component that is the ECU flat view of the current ECU
 * configuration context is skipped.
 */
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ModeDeclaration
{
    /// <summary>
    ///   <ParametrizedTestName>DR_VariableDataPrototypeValuesSet</ParametrizedTestName>
    ///   <ExpectedAnalysisConfigurations>FullAnalysis</ExpectedAnalysisConfigurations>
    ///   <ExpectedResults><Message>..</Message></ExpectedResults>
    /// </summary>
    #region SystemDesk coding rule exceptions 
    //- this code region is maintained by SystemDesk.
    //- modifications done here are overwritten by SystemDesk automatically
    #endregion
    public class UniqueModeDeclarationGroupNameUsage : ValidationRuleNormalBase
    {
        #region IValidationRule overrides

        public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            // The description is read from Resources2.
            this.RuleDescription = Resources2.UniqueModeDeclarationGroupNameUsage;
        }

        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            #region SystemDesk coding rule exceptions
            //- this code region is maintained by SystemDesk.
            //- modifications done here are overwritten by SystemDesk automatically
            #endregion

            ValidationRuleResult ruleResult = new ValidationRuleResult();
            var casted = entity as ISwComponentType;
            if (casted is not null)
            {
                // The context ECU configuration may be null, in which case no component is
                // skipped.
                IEcuConfiguration ecuConfiguration = this.ValidationManager.ContextEcuConfiguration;
                // The component that serves as the configuration's ECU flat view returns an empty
                // result without any port checks.
                if (ecuConfiguration is not null && ecuConfiguration.GetEcuFlatViewType() == casted)
                {
                    // stop validation here.
                    return ruleResult;
                }
                Execute(casted, ruleResult);
                return ruleResult;
            }
            // Entities that are not software component types are rejected as an internal error.
            throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
        }

        #endregion IValidationRule overrides

        #region Rule Execution

        private void Execute(ISwComponentType casted, ValidationRuleResult ruleResult)
        {
            // Key is the group short name; value is the first port found referencing a group with
            // that name.
            Dictionary<string, IPortPrototype> map = new Dictionary<string, IPortPrototype>();
            foreach (IPortPrototype port in casted.Ports)
            {
                // Ports with other interfaces, or without a mode group or group type, are ignored.
                // The null-conditional chain keeps a missing link from throwing.
                if ((port.GetInterface() as IModeSwitchInterface) is IModeSwitchInterface casteddecl &&
                    casteddecl.ModeGroup?.Value?.TypeTref?.Value is IModeDeclarationGroup grp)
                {
                    // Later ports are always compared with the first stored port, never with each
                    // other. With P1, P2 and P3 all naming "Modes", P2 and P3 each get a message
                    // if they differ from P1, even when P2 and P3 match each other.
                    if (map.TryGetValue(grp.ShortName.Value, out IPortPrototype stored))
                    {

                        // The stored port's interface and group are fetched again here. They were
                        // non-null when the port was stored, so the chain is dereferenced without
                        // null checks.
                        if (!AreEqual((stored.GetInterface() as IModeSwitchInterface).ModeGroup.Value.TypeTref.Value, casteddecl.ModeGroup.Value.TypeTref.Value))
                        {
                            // The message names both ports, both groups and the shared short name.
                            // It is attached to the component, not to a port.
                            ruleResult.AddMessage(
                                SoftwareSystemsMessages.UniqueModeDeclarationGroupNameUsageMessage(
                                casted, port, stored, casteddecl.ModeGroup.Value.TypeTref.Value, (stored.GetInterface() as IModeSwitchInterface).ModeGroup.Value.TypeTref.Value, grp.ShortName.Value),
                                new ResultInfo(casted, this));
                        }
                    }
                    else
                    {
                        // Reached only for a new name, so the indexer never overwrites an earlier
                        // port.
                        map[grp.ShortName.Value] = port;
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether two groups with the same short name count as equivalent.
        /// </summary>
        private static bool AreEqual(IModeDeclarationGroup left, IModeDeclarationGroup right)
        {
            // Reference equality covers two ports that use the same group instance.
            if (left == right)
            {
                return true;
            }
            // Groups with different numbers of mode declarations are treated as different without
            // the compatibility check.
            if (left.ModeDeclarations.Count != right.ModeDeclarations.Count)
            {
                return false;
            }

            // Equal counts defer to CheckIsCompatible, called here with both extra arguments null.
            return left.CheckIsCompatible(right, null, null);
        }

        #endregion Rule Execution

    }
}
