/*
 * Finds duplicate engineering objects among an implementation's code descriptor artifacts and the
 * descriptors behind its generated artifacts, required artifacts and required generator tools.
 * Execute chains these into one sequence, with code artifacts first. It reports each artifact
 * whose short label is blank. Every other artifact is compared through IsIdentical against the
 * artifacts accepted so far. The first occurrence of a match stays as the reference, and each
 * later match gets a message naming both the artifact and that earlier one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.Implementation;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
	/// <summary>
	/// Checks if there are duplicates of Autosar Engineering Objects within all Engineering Object Lists of an Implementation
	/// AUTOSAR_5-14-0_TPS_SWComponentTemplate_R23-11
	/// [constr_1057]
	/// [constr_5316]
	/// </summary>
	public class AutosarEngineeringObjectNameCollision : ValidationRuleNormalBase
	{
		public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
		{
			base.Initialize(type, ruleAttribute, iIndex);
			this.RuleDescription = Resources.RuleDescriptionAutosarEngineeringObjectNameCollision;
		}

		public override ValidationRuleResult Execute(IBaseElement entity)
		{
			IImplementation implementation = entity as IImplementation;
			if (implementation == null)
			{
				throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
			}

			ValidationRuleResult result = new ValidationRuleResult();
			// Holds the first occurrence of each distinct label, category and domain triple.
			// Duplicates and unlabeled artifacts are never added, so later artifacts are compared
			// only against accepted ones.
			var allValidArtifacts = new List<IAutosarEngineeringObject>();

			var codeArtifacts =
				implementation.CodeDescriptors.SelectMany(x => x.ArtifactDescriptors);
			// These three reference lists are resolved through ArtifactDescriptor.Value. Null,
			// unresolved descriptors are dropped, so they are neither reported nor compared.
			var dependentArtifacts =
				implementation.GeneratedArtifacts.Concat(implementation.RequiredArtifacts)
					.Concat(implementation.RequiredGeneratorTools)
					.Select(x => x.ArtifactDescriptor.Value)
					.Where(x => x != null);

			// Iterate through the code artifacts followed by the dependency artifacts
			foreach (var artifact in codeArtifacts.Concat(dependentArtifacts))
			{
				// Whitespace-only labels count as missing as well as null or empty ones.
				if (string.IsNullOrWhiteSpace(artifact.ShortLabel.Value))
				{
					RawMessage message = SoftwareSystemsMessages.AutosarEngineeringObjectNeedsShortLableValueMessage(entity, artifact);
					result.AddMessage(message, new ResultInfo(entity, this));

					// shortLabel is required. If shortLabel is null or empty no comparison with other artifacts is possible.
					continue;
				}

				// A linear scan per artifact, so the total number of comparisons grows
				// quadratically with the number of artifacts.
				var duplicate = allValidArtifacts.FirstOrDefault(x => IsIdentical(artifact, x));

				// For example, labels "Foo" and "FOO" with equal category and domain match. The
				// second one is reported, and the first stays in the list.
				if (duplicate != null)
				{
					RawMessage message = SoftwareSystemsMessages.AutosarEngineeringObjectAlreadyDefinedMessage(entity, artifact, duplicate);
					result.AddMessage(message, new ResultInfo(entity, this));
				}
				else
				{
					allValidArtifacts.Add(artifact);
				}
			}

			return result;
		}

		/// <summary>
		/// Matches only when label, category and domain are all equal under an invariant,
		/// case-insensitive comparison. Two null categories or two null domains compare as equal,
		/// so leaving a field unset on both objects still counts as a match.
		/// </summary>
		private bool IsIdentical(IAutosarEngineeringObject a, IAutosarEngineeringObject b)
		{
			return
				string.Equals(a.ShortLabel.Value, b.ShortLabel.Value, StringComparison.InvariantCultureIgnoreCase) &&
				string.Equals(a.Category.Value, b.Category.Value, StringComparison.InvariantCultureIgnoreCase) &&
				string.Equals(a.Domain.Value, b.Domain.Value, StringComparison.InvariantCultureIgnoreCase);
		}
	}
}
