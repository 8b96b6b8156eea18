/*
 * Validates a data type mapping set by checking that no application data type, and no mode
 * declaration group, is mapped to more than one implementation data type. Execute wraps the single
 * set in a list and passes it to TestDataTypes and then TestModeRequests. Each test keeps its own
 * first-seen map and reports each conflicting key once, against the set that holds the conflicting
 * mapping.
 */
using System;
using System.Collections.Generic;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.Components
{
	public class DataTypeMappingSetConsistency : ValidationRuleNormalBase
	{
		public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
		{
			base.Initialize(type, ruleAttribute, iIndex);
			RuleDescription = Resources2.DataTypeMappingSetConsistency;
		}

		public override ValidationRuleResult Execute(IBaseElement entity)
		{
			var ruleResult = new ValidationRuleResult();
			if (entity is IDataTypeMappingSet set)
			{
				// Both tests accept a sequence of sets. Here the sequence holds only this one, so
				// conflicts are found within the set.
				Execute(new List<IDataTypeMappingSet> { set }, ruleResult);
				return ruleResult;
			}
			// Any entity other than a mapping set is an internal error, not a validation finding.
			throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
		}

		private void Execute(IEnumerable<IDataTypeMappingSet> set, ValidationRuleResult ruleResult)
		{
			TestDataTypes(set, ruleResult);
			TestModeRequests(set, ruleResult);
		}

		/// <summary>
		/// Same algorithm as TestDataTypes, keyed by mode declaration group and reported with the
		/// third consistency message.
		/// </summary>
		private void TestModeRequests(IEnumerable<IDataTypeMappingSet> sets, ValidationRuleResult ruleResult)
		{
			var impTypesMap = new Dictionary<IModeDeclarationGroup, IAbstractImplementationDataType>();
			var foundIssue = new Dictionary<IModeDeclarationGroup, bool>();

			foreach (IDataTypeMappingSet set in sets)
			{
				foreach (IModeRequestTypeMap mrTypeMap in set.ModeRequestTypeMaps)
				{
					if (mrTypeMap.ModeGroupRef.Value == null)
					{
						continue;
					}

					// The first mapping seen for a group becomes the reference, and later mappings
					// are compared against it. A null implementation reference is stored as well
					// and counts as a value of its own.
					if (!impTypesMap.TryGetValue(mrTypeMap.ModeGroupRef.Value, out IAbstractImplementationDataType implementationType))
					{
						impTypesMap[mrTypeMap.ModeGroupRef.Value] = mrTypeMap.ImplementationDataTypeRef.Value;
						continue;
					}

					// == on these interface-typed values compares references. foundIssue limits
					// reporting to one message per group, even when several later mappings differ.
					if (implementationType == mrTypeMap.ImplementationDataTypeRef.Value ||
						foundIssue.ContainsKey(mrTypeMap.ModeGroupRef.Value))
					{
						continue;
					}

					foundIssue[mrTypeMap.ModeGroupRef.Value] = true;
					ruleResult.AddMessage(SoftwareSystemsMessages.DataTypeMappingSetConsistencyMessage3(
						set, mrTypeMap.ModeGroupRef.Value),
						new ResultInfo(set as IBaseElement, this));
				}
			}
		}

		private void TestDataTypes(IEnumerable<IDataTypeMappingSet> sets, ValidationRuleResult ruleResult)
		{
			var impTypesMap = new Dictionary<IApplicationDataType, IAbstractImplementationDataType>();
			var foundIssue = new Dictionary<IApplicationDataType, bool>();

			foreach (IDataTypeMappingSet set in sets)
			{
				foreach (IDataTypeMap dtMap in set.DataTypeMaps)
				{
					// Mappings without an application data type have no key to group by, so they
					// are ignored.
					if (dtMap.ApplicationDataTypeRef.Value == null)
					{
						continue;
					}

					if (!impTypesMap.TryGetValue(dtMap.ApplicationDataTypeRef.Value, out IAbstractImplementationDataType implementationType))
					{
						impTypesMap[dtMap.ApplicationDataTypeRef.Value] = dtMap.ImplementationDataTypeRef.Value;
						continue;
					}

					// Example: A→X, A→Y, A→Z stores X, reports A at Y, and skips Z because A is
					// already in foundIssue. A→X, A→X reports nothing.
					if (implementationType == dtMap.ImplementationDataTypeRef.Value ||
						foundIssue.ContainsKey(dtMap.ApplicationDataTypeRef.Value))
					{
						continue;
					}

					foundIssue[dtMap.ApplicationDataTypeRef.Value] = true;
					ruleResult.AddMessage(SoftwareSystemsMessages.DataTypeMappingSetConsistencyMessage1(
						set, dtMap.ApplicationDataTypeRef.Value),
						new ResultInfo(set as IBaseElement, this));
				}
			}
		}
	}
}
