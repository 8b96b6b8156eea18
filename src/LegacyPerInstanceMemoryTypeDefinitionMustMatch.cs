/*
 * Reports per-instance memories of one internal behavior that share a type but disagree on their
 * type definition. Execute groups the memories by trimmed type, then compares pairs within each
 * group. The first mismatch in a group yields one message that lists every memory name in that
 * group, with one child entry per memory showing its definition.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
	public class LegacyPerInstanceMemoryTypeDefinitionMustMatch : ValidationRuleNormalBase
	{
		public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
		{
			base.Initialize(type, ruleAttribute, iIndex);

			RuleDescription = Resources.RuleDescriptionLegacyPerInstanceMemoryTypeDefinitionMustMatch;
		}

		public override ValidationRuleResult Execute(IBaseElement entity)
		{
			ValidationRuleResult ruleResult = new ValidationRuleResult();
			if (entity is ISwcInternalBehavior swcIB)
			{
				// The key is the trimmed type, so " uint8" and "uint8 " fall into the same group.
				var typeMaping = new Dictionary<string, List<IPerInstanceMemory>>();
				foreach (IPerInstanceMemory pim in swcIB.PerInstanceMemorys)
				{
					string typeKey = SafeTrim(pim.Type.Value);
					// Memories whose type is null, empty or blank are never grouped, so they are
					// not checked.
					if (!string.IsNullOrWhiteSpace(typeKey))
					{
						if (!typeMaping.ContainsKey(typeKey))
						{
							typeMaping.Add(typeKey, new List<IPerInstanceMemory>());
						}
						typeMaping[typeKey].Add(pim);
					}
				}

				foreach (var typeSet in typeMaping)
				{
					bool broken = false;
					foreach (IPerInstanceMemory pimOne in typeSet.Value)
					{
						// A group of one never reaches the comparison, because the filter drops
						// the memory itself.
						foreach (IPerInstanceMemory pimTwo in typeSet.Value.Where(pimTwo => pimOne != pimTwo))
						{
							// A null definition and an empty one count as different, since
							// SafeTrim keeps null as null.
							if (SafeTrim(pimOne.TypeDefinition.Value) != SafeTrim(pimTwo.TypeDefinition.Value))
							{
								global::torneTec.SystemDesk.Core.RawMessage message = SoftwareSystemsMessages.LegacyPerInstanceMemoryTypeDefinitionMustMatchMessage(
									entity,
									typeSet.Key,
									string.Join(", ", typeSet.Value.Select(pim => pim.ShortName.Value)));
								foreach (IPerInstanceMemory pim in typeSet.Value)
								{
									// Child entries show the untrimmed definition, with null shown
									// as empty.
									_ = message.AddChild(SoftwareSystemsMessages.LegacyPerInstanceMemoryTypeDefinitionInfoMessage(pim, pim.TypeDefinition.Value ?? string.Empty));
								}

								ruleResult.AddMessage(message, new ResultInfo(entity, this));
								// One message per group is enough, so the flag stops both inner
								// loops and the next group is checked.
								broken = true;
								break;
							}
						}

						if (broken)
						{
							break;
						}
					}
				}

				return ruleResult;
			}

			throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
		}

		/// <summary>
		/// Trims without throwing on null, which comes back unchanged.
		/// </summary>
		private static string SafeTrim(string mayBeNull) =>
			mayBeNull == null ? null : mayBeNull.Trim();
	}
}
