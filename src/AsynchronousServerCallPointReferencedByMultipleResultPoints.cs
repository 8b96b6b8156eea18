/*
 * Checks that an asynchronous server call point is referenced by at most one asynchronous server
 * call result point within the internal behavior that owns it. Execute accepts only
 * IAsynchronousServerCallPoint and throws for any other entity. It then walks every runnable of
 * the call point's grandparent and collects each result point whose reference resolves to this
 * call point. When more than one is found, it adds one message on the call point with a child
 * entry for each referencing result point.
 */
using System;
using System.Collections.Generic;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
	/// <summary>
	/// AUTOSAR_5-14-0_TPS_SWComponentTemplate_R23-11
	/// [constr_1393]
	/// </summary>
	public class AsynchronousServerCallPointReferencedByMultipleResultPoints : ValidationRuleNormalBase
	{
		public override void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
		{
			base.Initialize(type, ruleAttribute, iIndex);
			this.RuleDescription = Resources.RuleDescriptionAsynchronousServerCallPointReference;
		}

		public override ValidationRuleResult Execute(IBaseElement entity)
		{
			// Gathers every result point that references this call point; only its count and
			// contents decide the finding.
			var asyncSrvCallPointRefs = new List<IAsynchronousServerCallResultPoint>();
			var result = new ValidationRuleResult();
			var asynchronousServerCallPoint = entity as IAsynchronousServerCallPoint;
			if (asynchronousServerCallPoint == null)
			{
				throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
			}

			// The owner's owner must be an ISwcInternalBehavior; any other grandparent skips the
			// search and the result stays empty.
			var swcInternalBehavior = asynchronousServerCallPoint.Owner.Owner as ISwcInternalBehavior;

			if (swcInternalBehavior != null)
			{

				foreach (var runnable in swcInternalBehavior.Runnables)
				{
					foreach (var asyncSrvCallResultPoint in runnable.AsynchronousServerCallResultPoints)
					{
						// Unresolved references have a null Value and are skipped, so they never
						// count toward the total.
						if (asyncSrvCallResultPoint.AsynchronousServerCallPointRef.Value != null && asyncSrvCallResultPoint.AsynchronousServerCallPointRef.Value == entity)
						{
							asyncSrvCallPointRefs.Add(asyncSrvCallResultPoint);
						}
					}
				}

				// Zero or one referencing result point passes. For example, result points in two
				// different runnables that both point here give a count of 2 and a finding.
				if (asyncSrvCallPointRefs.Count > 1)
				{
					RawMessage message = SoftwareSystemsMessages.AsynchronousServerCallPointHasToBeReferencedByExactlyOneAsynchronousServerCallResultPointMessage(asynchronousServerCallPoint);

					foreach (var asyncSrvCallResultPoint in asyncSrvCallPointRefs)
					{
						// Each offending result point is listed together with its owning runnable,
						// so the message names all of them rather than only the extra ones.
						message.AddChild(SoftwareSystemsMessages.RamBlockMappingChildMessage(asyncSrvCallResultPoint.Owner, asyncSrvCallResultPoint));
					}

					// The finding is attached to the call point, not to the individual result
					// points.
					result.AddMessage(message, new ResultInfo(asynchronousServerCallPoint, this));
				}
			}

			return result;
		}
	}
}
