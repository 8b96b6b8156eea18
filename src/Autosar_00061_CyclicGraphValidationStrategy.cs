/*
 * Detects loops while a connection walk follows connector instances inside a composition. The
 * stack holds the connectors on the current path and starts with the first connector. Forward
 * pushes each newly entered connector, and Backward pops it as the walk returns, so calls to the
 * two must pair up. Reaching a connector already on the path adds a circular-dependency message to
 * the shared result.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.SystemAnalysis.ConnectionAnalysis;
using torneTec.SystemDesk.SystemAnalysis.InstanceStructure;
using torneTec.SystemDesk.ValidationRulesBase;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
   internal class CyclicGraphValidationStrategy : IConnectionStrategy
   {
      private readonly ValidationRuleBase rule;
      private readonly ValidationRuleResult validationRuleResult;
      private readonly ISwComponentPrototype compositionSwComponentType;
      /// <summary>
      /// Holds the current path with the innermost connector on top; Contains scans the whole stack
      /// on each Forward.
      /// </summary>
      protected readonly Stack<ConnectorInstance> TraversedConnectors;

      #region Constructor

      public CyclicGraphValidationStrategy(ConnectorInstance conn, ValidationRuleResult validationRuleResult, ISwComponentPrototype compositionSwComponentType, ValidationRuleBase rule)
      {
         this.rule = rule;
         this.validationRuleResult = validationRuleResult;
         this.compositionSwComponentType = compositionSwComponentType;
         this.TraversedConnectors = new Stack<ConnectorInstance>();
         this.TraversedConnectors.Push(conn);
      }
      #endregion

      public bool Forward(ConnectorInstance connectorI, PortInstance targetPortI)
      {
         // A repeat closes a loop. For example, after A then B, reaching A again adds one message
         // naming A's type and owner, and A is not pushed a second time.
         if (this.TraversedConnectors.Contains(connectorI))
         {
            validationRuleResult.AddMessage(Messages.SoftwareSystemsMessages.CircularDependencyOfConenctorsWithinSwCompositionTypeMessage(compositionSwComponentType, connectorI.Type, connectorI.Type.Owner),
               new ResultInfo(compositionSwComponentType, rule));
            return false;
         }
         this.TraversedConnectors.Push(connectorI);
         return true;
      }

      public void Backward(ConnectorInstance connectorI, bool splitConnector)
      {
         // Popping only a matching top leaves the stack unchanged for a connector that Forward
         // refused. The Count check keeps Peek from throwing on an empty stack.
         if(this.TraversedConnectors.Count > 0 && this.TraversedConnectors.Peek() == connectorI)
            this.TraversedConnectors.Pop();
      }
      public void Merge(int connectors)
      {
      }
      public void Split(int connectors)
      {
      }
      public void EndPointFound(PortInstance endPortI)
      {
      }
      public bool Abort { get; private set; }
   }
}
