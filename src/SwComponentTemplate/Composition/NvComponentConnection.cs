using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition
{
    /// <summary>
    /// Class to check for a connection between two NV blocks
    /// </summary>
    public class NvComponentConnection : ValidationRuleNormalBase
    {
        /// <summary>
        /// The Initialize method is valid for each rule class and will be called by the framework.
        /// <para>This method initializes a rule class and provides it with the associated meta model information. In addition, the validation rule attribute is available, 
        /// which contains the optional values of the AddValidationRule custom attribute specified with the rule method.
        /// The fall-back order of the rule attribute which is actually evaluated is first directly from the method, then from the class and last from the assembly level.
        /// The type of the associated entity in the metamodel is passed and other rule specific information such as the rule index.</para>
        /// <para>The default implementation just calls the base implementation.
        ///     Its purpose is to load resources and/or other initializations to be performed at runtime.
        ///     Providing descriptions and error messages is a possible task here. The currently running model version is implicitly available.
        /// </para>
        /// <para>This method is called for each available process during the validation pass. A localized UI string resource for the rule description,
        /// different languages would be one exemplary purpose for using this entry point.</para>
        /// </summary>
        /// <param name="type">The type of the entity from the metamodel which is associated with this rule being validated.</param>
        /// <param name="ruleAttribute">The rule attribute as metadata of this rule method. This object is constructed according to the settings in the validation rule attributes
        ///     [ValidationRule&lt;k&gt;]] 
        /// </param>
        /// <param name="iIndex">An internal index that internally represents the location of the rule in the corresponding assembly</param>
        public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(type, ruleAttribute, iIndex);
            // This is set after the base initialisation, so the rule's own description is the one
            // kept.
            this.RuleDescription = Resources.NvComponentConnection;
        }

        /// <summary>
        /// The validation rule executable method of this rule implementation.
        /// This is called for each entity of the type specified with this rule implementation.
        /// <para>Within this method, the validation rule implementor provides the implementation of this validation rule.
        ///     It checks for a certain error or warning case, collects validation issues if the corresponding constraints are violated and appends them to the globally available validation report.</para>
        ///     The entity to be validated with this method is passed. The currently running model version is implicitly available.
        /// <para>Calling conditions on entities and their context are primarily done by separate conditions within this method.
        ///     This is necessary to be able to differentiate between different validation issues within one validation rule.</para>
        /// </summary>
        /// <param name="entity">The related composition element to be validated in the global context of the application</param>
        /// <returns>The result of the validation of a constraint for one specific entity.</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            ValidationRuleResult ruleResult = new ValidationRuleResult();

            // Only assembly connectors are valid input. Any other entity means the rule was
            // registered against the wrong type.
            if (entity is IAssemblySwConnector le_casted)
            {
                Execute(le_casted, ruleResult);
            }
            else
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }
            return ruleResult;
        }

        /// <summary>
        /// Unlike the service port rule, this rule needs only both component prototypes to resolve.
        /// The target port references are not checked because the generic message names components,
        /// not ports. An unresolved end skips the check without a message.
        /// </summary>
        private void Execute(IAssemblySwConnector casted, ValidationRuleResult ruleResult)
        {
            // Check if connector is valid and both connected ports are connected to NvBlockSwComponentTypes
            if (casted.ProviderIref.Value != null &&
                casted.RequesterIref.Value != null &&
                casted.ProviderIref.Value.ContextComponentRef.Value != null &&
                casted.RequesterIref.Value.ContextComponentRef.Value != null &&
                casted.ProviderIref.Value.ContextComponentRef.Value.TypeTref.Value is INvBlockSwComponentType &&
                casted.RequesterIref.Value.ContextComponentRef.Value.TypeTref.Value is INvBlockSwComponentType)
            {
                // This is null outside an ECU configuration context. In that case the generic
                // message attributed to the connector is always used.
                IEcuConfiguration ecuConfiguration = ValidationManager.ContextEcuConfiguration;
                // Check if we are checking in the context of an ECU not in the context of a mapping or software composition
                if (ecuConfiguration != null && ecuConfiguration.GetEcuFlatViewType() == casted.Owner)
                {
                    // Get the two NvBlock prototypes whose ports are connected to this connector on the original code base (without substitutions due to deployment or mapping)
                    var msgParamsP = ecuConfiguration.GetOriginalPortMsgParams(casted.GetLeftComponentPrototype(), casted.GetLeftPortPrototype());
                    // The left end is passed in the P position of the message and the right end in
                    // the R position.
                    var msgParamsR = ecuConfiguration.GetOriginalPortMsgParams(casted.GetRightComponentPrototype(), casted.GetRightPortPrototype());
                    // Both ends must trace back. If only one resolves, the detailed message would
                    // be incomplete, so the generic one is used and attributed to the connector
                    // rather than the ECU configuration.
                    if (msgParamsP != null && msgParamsR != null)
                    {
                        // Issue an error
                        ruleResult.AddMessage(SoftwareSystemsMessages.NvComponentConnectionMessage2(
                            ecuConfiguration, casted, msgParamsP.Item1, msgParamsP.Item2, msgParamsP.Item3, msgParamsR.Item1, msgParamsR.Item2, msgParamsR.Item3
                            ),
                            new ResultInfo(ecuConfiguration, this));
                    }
                    else
                    {
                        // Issue an error
                        ruleResult.AddMessage(SoftwareSystemsMessages.NvComponentConnectionMessage(casted.Owner, 
                            casted, 
                            casted.ProviderIref.Value.ContextComponentRef.Value,
                            casted.RequesterIref.Value.ContextComponentRef.Value), new ResultInfo(casted, this));
                    }


                }
                else
                {
                    // Issue an error
                    ruleResult.AddMessage(SoftwareSystemsMessages.NvComponentConnectionMessage(casted.Owner, 
                        casted, 
                        casted.ProviderIref.Value.ContextComponentRef.Value,
                        casted.RequesterIref.Value.ContextComponentRef.Value), new ResultInfo(casted, this));
                }
            }
        }

    }
}
