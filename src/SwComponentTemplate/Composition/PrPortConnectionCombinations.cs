using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using System;
using DomainModelAUTOSARComposition = torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using DomainModelAUTOSARPortInterface = torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Composition
{
	/// <summary>
	/// PrPortConnectionCombinations validation rule.
	/// This Validation rule is used to check the usage of required communication with Client-Server based or Trigger port.
	/// It will detect the wrong usage of the signal in order for the designer to correct the error.
	/// </summary>
	public class PrPortConnectionCombinations : torneTec.SystemDesk.ValidationRulesBase.ValidationRuleNormalBase
	{
		/// <summary>
		/// Initialize validation rule
		/// </summary>
		/// <param name="type">The type of the entity on which this validation rule is to be executed.</param>
		/// <param name="ruleAttribute">The original rule attribute.</param>
		/// <param name="iIndex">The number of repetition of the rule attribute.</param>
		public override void Initialize(Type type, torneTec.SystemDesk.ValidationRulesBase.IValidationRuleAttribute ruleAttribute, int iIndex)
		{
			base.Initialize(type, ruleAttribute, iIndex);

			// the old documentation to be used with old messages. Be cautious when modifying it.
			RuleDescription = Resources.PrPortConnectionCombinations;
		}

		/// <summary>
		/// Start checking an entity
		/// </summary>
		/// <param name="entity">Entity that is checked.</param>
		/// <returns>Result of the check.</returns>
		public override torneTec.SystemDesk.ValidationRulesBase.ValidationRuleResult Execute(DomainModel.EntityFoundation.Core.IBaseElement entity)
		{
			torneTec.SystemDesk.ValidationRulesBase.ValidationRuleResult result = new torneTec.SystemDesk.ValidationRulesBase.ValidationRuleResult();

			// Assembly connectors are tried first and delegation connectors second. Any other
			// entity type throws.
			DomainModelAUTOSARComposition.IAssemblySwConnector assemblySwConnector = entity as DomainModelAUTOSARComposition.IAssemblySwConnector;
			if (assemblySwConnector != null)
			{
				Execute(assemblySwConnector, result);
				return result;
			}

			DomainModelAUTOSARComposition.IDelegationSwConnector delegationSwConnector = entity as DomainModelAUTOSARComposition.IDelegationSwConnector;
			if (delegationSwConnector != null)
			{
				Execute(delegationSwConnector, result);
				return result;
			}

			throw new torneTec.SystemDesk.ValidationRulesBase.Exceptions.ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
		}

		/// <summary>
		/// For an assembly connector where one end is a PR port with a client-server, mode switch
		/// or trigger interface, the opposite end must be a plain R port.
		/// </summary>
		private void Execute(DomainModelAUTOSARComposition.IAssemblySwConnector casted, torneTec.SystemDesk.ValidationRulesBase.ValidationRuleResult ruleResult)
		{
			// An unresolved end skips the check without a message.
			if ((casted.ProviderIref.Value == null) || (casted.RequesterIref.Value == null))
			{
				return;
			}

			// The provider end is examined first. If it is not a PR port, or is null, the two ends
			// swap roles, so autoTargetRPort always holds the end opposite the PR port. For
			// example, a P provider with a PR requester gives autoTargetPPort as the requester and
			// autoTargetRPort as the provider.
			IPRPortPrototype autoTargetPPort = casted.ProviderIref.Value.TargetPPortRef.Value as IPRPortPrototype;
			DomainModel.AUTOSAR.SWComponentTemplate.Components.IPortPrototype autoTargetRPort = casted.RequesterIref.Value.TargetRPortRef.Value;
			if (autoTargetPPort == null)
			{
				autoTargetPPort = casted.RequesterIref.Value.TargetRPortRef.Value as IPRPortPrototype;
				autoTargetRPort = casted.ProviderIref.Value.TargetPPortRef.Value;
			}

			if (autoTargetPPort != null)
			{
				if ((autoTargetPPort.ProvidedRequiredInterfaceTref.Value is DomainModelAUTOSARPortInterface.IClientServerInterface)
					|| (autoTargetPPort.ProvidedRequiredInterfaceTref.Value is DomainModelAUTOSARPortInterface.IModeSwitchInterface)
					|| (autoTargetPPort.ProvidedRequiredInterfaceTref.Value is DomainModelAUTOSARPortInterface.ITriggerInterface))
				{
					// When both ends are PR ports, only the provider's interface is tested, and
					// the requester end fails this test because it is not an R port.
					if (!(autoTargetRPort is IRPortPrototype))
					{
						IEcuConfiguration ecuConfiguration = ValidationManager.ContextEcuConfiguration;

						// check if connector is in FlatEcu and target ports can be mapped to source ports
						if ((ecuConfiguration != null) && (ecuConfiguration.GetEcuFlatViewType() == casted.Owner))
						{
							// The detailed ECU message replaces the connector message only when
							// both ends trace back to original prototypes.
							InstanceRefTuple originalprovider = ecuConfiguration.GetOriginalPortMsgParams(casted.GetLeftComponentPrototype(), casted.GetLeftPortPrototype());
							InstanceRefTuple originalrequester = ecuConfiguration.GetOriginalPortMsgParams(casted.GetRightComponentPrototype(), casted.GetRightPortPrototype());

							// checks if we have valid portprototype to provide detailedly to user and adds message to respective message array based on latter existence
							if ((originalprovider != null) && (originalrequester != null))
							{
								ruleResult.AddMessage(SoftwareSystemsMessages.PrPortConnectionCombinationsMessage_(ecuConfiguration, casted, originalprovider.Item1, originalprovider.Item2, originalprovider.Item3, originalrequester.Item1, originalrequester.Item2, originalrequester.Item3),
								   new torneTec.SystemDesk.ValidationRulesBase.ResultInfo(ecuConfiguration, this));
								return;
							}

						}
						ruleResult.AddMessage(SoftwareSystemsMessages.PrPortConnectionCombinationsMessage(casted),
							new torneTec.SystemDesk.ValidationRulesBase.ResultInfo(casted, this));
					}

					return;
				}

				return;
			}
			return;
		}

		/// <summary>
		/// For delegation connectors, three cases are tried in order. An outer PR port with a
		/// restricted interface is always reported. Otherwise an inner PR port with a restricted
		/// interface is reported unless the outer port is a P port. Otherwise a mismatch between
		/// the inner and outer port classes is reported.
		/// </summary>
		private void Execute(DomainModelAUTOSARComposition.IDelegationSwConnector casted, torneTec.SystemDesk.ValidationRulesBase.ValidationRuleResult ruleResult)
		{
			// The inner port must resolve, because its class is compared in the last case.
			if ((casted.InnerPortIref.Value == null) || (casted.OuterPortRef.Value == null)
					|| (casted.InnerPortIref.Value.GetPortPrototype() == null))
			{
				return;
			}

			DomainModel.AUTOSAR.SWComponentTemplate.Components.IPortPrototype autoInnerPortPrototype = casted.InnerPortIref.Value.GetPortPrototype();
			IPRPortPrototype autoOuterPPort = casted.OuterPortRef.Value as IPRPortPrototype;
			// The inner port's kind does not matter here: an outer PR port with a client-server,
			// mode switch or trigger interface is always reported.
			if (autoOuterPPort != null)
			{
				if ((autoOuterPPort.ProvidedRequiredInterfaceTref.Value is DomainModelAUTOSARPortInterface.IClientServerInterface)
					|| (autoOuterPPort.ProvidedRequiredInterfaceTref.Value is DomainModelAUTOSARPortInterface.IModeSwitchInterface)
					|| (autoOuterPPort.ProvidedRequiredInterfaceTref.Value is DomainModelAUTOSARPortInterface.ITriggerInterface))
				{
					IEcuConfiguration ecuConfiguration = ValidationManager.ContextEcuConfiguration;

					// check if connector is in FlatEcu and target ports can be mapped to source ports
					if ((ecuConfiguration != null) && (ecuConfiguration.GetEcuFlatViewType() == casted.Owner))
					{
						// The left end is traced through the delegation lookup, which takes only a
						// port and no component prototype.
						InstanceRefTuple originalProvider = ecuConfiguration.GetOriginalDelegationPortMsgParams(casted.GetLeftPortPrototype());
						InstanceRefTuple originalRequester = ecuConfiguration.GetOriginalPortMsgParams(casted.GetRightComponentPrototype(), casted.GetRightPortPrototype());

						// checks if we have valid portprototype to provide detailedly to user and adds message to respective message array based on latter existence
						if ((originalProvider != null) && (originalRequester != null))
						{
							ruleResult.AddMessage(SoftwareSystemsMessages.PrPortConnectionCombinationsMessage2_(ecuConfiguration, casted, originalProvider.Item1, originalProvider.Item2, originalProvider.Item3, originalRequester.Item1, originalRequester.Item2, originalRequester.Item3),
							   new torneTec.SystemDesk.ValidationRulesBase.ResultInfo(ecuConfiguration, this));
							return;
						}
					}
					ruleResult.AddMessage(SoftwareSystemsMessages.PrPortConnectionCombinationsMessage2(casted),
						new torneTec.SystemDesk.ValidationRulesBase.ResultInfo(casted, this));

					return;
				}

				// An outer PR port with any other interface ends the check, and the inner port is
				// not examined.
				return;
			}


			IPRPortPrototype autoInnerPRPort = autoInnerPortPrototype as IPRPortPrototype;
			if (autoInnerPRPort != null)
			{
				if ((autoInnerPRPort.ProvidedRequiredInterfaceTref.Value is DomainModelAUTOSARPortInterface.IClientServerInterface)
					|| (autoInnerPRPort.ProvidedRequiredInterfaceTref.Value is DomainModelAUTOSARPortInterface.IModeSwitchInterface)
					|| (autoInnerPRPort.ProvidedRequiredInterfaceTref.Value is DomainModelAUTOSARPortInterface.ITriggerInterface))
				{
					// An outer P port is the only combination this case accepts.
					if (!(casted.OuterPortRef.Value is IPPortPrototype))
					{
						IEcuConfiguration ecuConfiguration = ValidationManager.ContextEcuConfiguration;

						// check if connector is in FlatEcu and target ports can be mapped to source ports
						if ((ecuConfiguration != null) && (ecuConfiguration.GetEcuFlatViewType() == casted.Owner))
						{
							InstanceRefTuple originalProvider = ecuConfiguration.GetOriginalDelegationPortMsgParams(casted.GetLeftPortPrototype());
							InstanceRefTuple originalRequester = ecuConfiguration.GetOriginalPortMsgParams(casted.GetRightComponentPrototype(), casted.GetRightPortPrototype());

							// checks if we have valid portprototype to provide detailedly to user and adds message to respective message array based on latter existence
							if ((originalProvider != null) && (originalRequester != null))
							{
								ruleResult.AddMessage(SoftwareSystemsMessages.PrPortConnectionCombinationsMessage1_(ecuConfiguration, casted, originalProvider.Item1, originalProvider.Item2, originalProvider.Item3, originalRequester.Item1, originalRequester.Item2, originalRequester.Item3),
								   new torneTec.SystemDesk.ValidationRulesBase.ResultInfo(ecuConfiguration, this));

								return;
							}
						}
						ruleResult.AddMessage(SoftwareSystemsMessages.PrPortConnectionCombinationsMessage1(casted), new torneTec.SystemDesk.ValidationRulesBase.ResultInfo(casted, this));
					}

					return;
				}

				return;
			}

			// GetType compares the runtime classes, so, for example, an inner R port delegated to
			// an outer P port is reported, while equal classes pass.
			if (autoInnerPortPrototype.GetType() != casted.OuterPortRef.Value.GetType())
			{
				IEcuConfiguration ecuConfiguration = ValidationManager.ContextEcuConfiguration;

				// check if connector is in FlatEcu and target ports can be mapped to source ports
				if ((ecuConfiguration != null) && (ecuConfiguration.GetEcuFlatViewType() == casted.Owner))
				{
					InstanceRefTuple originalProvider = ecuConfiguration.GetOriginalDelegationPortMsgParams(casted.GetLeftPortPrototype());
					InstanceRefTuple originalRequester = ecuConfiguration.GetOriginalPortMsgParams(casted.GetRightComponentPrototype(), casted.GetRightPortPrototype());

					// checks if we have valid portprototype to provide detailedly to user and adds message to respective message array based on latter existence
					if ((originalProvider != null) && (originalRequester != null))
					{
						// A class mismatch uses the same message pair as the inner PR port case.
						ruleResult.AddMessage(SoftwareSystemsMessages.PrPortConnectionCombinationsMessage1_(ecuConfiguration, casted, originalProvider.Item1, originalProvider.Item2, originalProvider.Item3, originalRequester.Item1, originalRequester.Item2, originalRequester.Item3),
						   new torneTec.SystemDesk.ValidationRulesBase.ResultInfo(ecuConfiguration, this));
						return;
					}
				}
				ruleResult.AddMessage(SoftwareSystemsMessages.PrPortConnectionCombinationsMessage1(casted), new torneTec.SystemDesk.ValidationRulesBase.ResultInfo(casted, this));
				return;
			}
			return;
		}
	}
}
