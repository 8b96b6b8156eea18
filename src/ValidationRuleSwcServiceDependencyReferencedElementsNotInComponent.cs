/*
 * Checks that everything a service dependency references belongs to the same atomic component as
 * the dependency, and that local data belongs to the same internal behavior. Execute climbs from
 * the dependency to its owning internal behavior, then to that behavior's owning component. It
 * then checks each data assignment's per-instance memory, parameter and variable references, then
 * each port assignment, then the represented port group. CheckOwnerIsIb handles the locally owned
 * elements. All findings collect in one result, so a single dependency can produce many messages.
 */
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages;
using torneTec.SystemDesk.ValidationRulesBase;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ServiceNeeds;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems
{
   /// <summary>
   /// Represents the check direction related to the ISwcServiceDependency: "Element.not.in.same.AtomicSwComponentType"
   /// </summary>
   public class ValidationRuleSwcServiceDependencyReferencedElementsNotInComponent : ValidationRuleNormalBase
   {
      #region Methods

      /// <inheritdoc />
      public override void Initialize(System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
      {
         base.Initialize(type, ruleAttribute, iIndex);
         RuleDescription = SoftwareSystems.Properties.Resources2.RuleDescriptionSwcServiceDependencyReferencedElementsNotInComponent;
      }

      /// <inheritdoc />
      public override ValidationRuleResult Execute(IBaseElement entity)
      {
         ValidationRuleResult res = new ValidationRuleResult();
         ISwcServiceDependency testEntity = entity as ISwcServiceDependency;

         if (testEntity != null)
         {
            IInternalBehavior internalBehavior = testEntity.Owner as IInternalBehavior;
            // A dependency whose owner is not an internal behavior skips every check and returns
            // an empty result.
            if (internalBehavior != null)
            {
               // swComponent is null when the behavior's owner is not an atomic component; then
               // any owned port or port group is reported, because Equals(null) returns false.
               IAtomicSwComponentType swComponent = internalBehavior.Owner as IAtomicSwComponentType;

               // Handling AssignedDatas:
               // element couldn't be defined in another component than that of the ib
               foreach (IRoleBasedDataAssignment roleBasedDataAssignment in testEntity.AssignedDatas)
               {
                  // A per-instance memory used by the assignment must be owned directly by this
                  // internal behavior.
                  IPerInstanceMemory perInstanceMemory = roleBasedDataAssignment.UsedPimRef.Value;
                  if (perInstanceMemory != null)
                  {
                     CheckOwnerIsIb(testEntity, perInstanceMemory, internalBehavior, res, roleBasedDataAssignment);
                  }

                  // The local reference and the instance reference of a parameter are checked
                  // independently, so one assignment can add several messages.
                  IAutosarParameterRef parameter = roleBasedDataAssignment.UsedParameterElement.Value;
                  if (parameter != null)
                  {
                     // The local reference is checked only when its target is a parameter data
                     // prototype; other target types are skipped.
                     IParameterDataPrototype localParameterRef = parameter.LocalParameterRef.Value as IParameterDataPrototype;
                     if (localParameterRef != null)
                     {
                        CheckOwnerIsIb(testEntity, localParameterRef, internalBehavior, res, roleBasedDataAssignment);
                     }

                     IParameterInAtomicSWCTypeInstanceRef parameterInAtomicSWCTypeInstanceRef = parameter.AutosarParameterIref.Value;
                     if (parameterInAtomicSWCTypeInstanceRef != null)
                     {
                        IPortPrototype portPrototypeRef = parameterInAtomicSWCTypeInstanceRef.PortPrototypeRef.ValueAs<IPortPrototype>();
                        // A port with no owner is skipped rather than reported;
                        // testEntity.Owner.Owner, passed below, is the component that owns the
                        // dependency.
                        if (null != portPrototypeRef && portPrototypeRef.Owner != null && !portPrototypeRef.Owner.Equals(swComponent))
                        {
                           res.AddMessage(SoftwareSystemsMessages.ValidationRuleSwcServiceDependencyReferencedElementsNotInComponentMessage(testEntity, portPrototypeRef,
                                                                                                                                            testEntity.Owner.Owner, portPrototypeRef.Owner,roleBasedDataAssignment),
                                          new ResultInfo(testEntity, this));
                        }

                        // The root data prototype is preferred, and the target prototype is used
                        // only when the root resolves to null.
                        IDataPrototype dataPrototype = parameterInAtomicSWCTypeInstanceRef.RootParameterDataPrototypeRef.ValueAs<IDataPrototype>() ?? parameterInAtomicSWCTypeInstanceRef.TargetDataPrototypeRef.ValueAs<IDataPrototype>();
                        if (dataPrototype != null)
                        {
                           IPortInterface portInterface = dataPrototype.Owner as IPortInterface;
                           // This runs even when the port was already reported above, so one
                           // foreign port can yield two messages; it is skipped when the
                           // prototype's owner is not an interface or when no port is set.
                           if (portInterface != null && portPrototypeRef != null && !portInterface.Equals(portPrototypeRef.GetInterface()))
                           {
                              res.AddMessage(SoftwareSystemsMessages.ValidationRuleSwcServiceDependencyReferencedElementsNotInComponentMessage1(testEntity, dataPrototype.Owner, dataPrototype, portPrototypeRef, roleBasedDataAssignment),
                                          new ResultInfo(testEntity, this));
                           }
                        }
                     }
                  }

                  // Variable references go through the same local and instance checks as
                  // parameters, but the local variable prototype is used without a cast.
                  IAutosarVariableRef variable = roleBasedDataAssignment.UsedDataElement.Value;
                  if (variable != null)
                  {
                     IVariableDataPrototype localVariableRef = variable.LocalVariableRef.Value;
                     if (localVariableRef != null)
                     {
                        CheckOwnerIsIb(testEntity, localVariableRef, internalBehavior, res, roleBasedDataAssignment);
                     }

                     IVariableInAtomicSWCTypeInstanceRef variableInAtomicSWCTypeInstanceRef = variable.AutosarVariableIref.Value;
                     if (variableInAtomicSWCTypeInstanceRef != null)
                     {
                        IPortPrototype portPrototypeRef = variableInAtomicSWCTypeInstanceRef.PortPrototypeRef.ValueAs<IPortPrototype>();
                        if (null != portPrototypeRef && portPrototypeRef.Owner != null && !portPrototypeRef.Owner.Equals(swComponent))
                        {
                           res.AddMessage(SoftwareSystemsMessages.ValidationRuleSwcServiceDependencyReferencedElementsNotInComponentMessage(testEntity, portPrototypeRef,
                                                                                                                                            testEntity.Owner.Owner, portPrototypeRef.Owner,roleBasedDataAssignment),
                                          new ResultInfo(testEntity, this));
                        }

                        // Same root-then-target fallback as for parameters, applied to the
                        // variable instance reference.
                        IDataPrototype dataPrototype = variableInAtomicSWCTypeInstanceRef.RootVariableDataPrototypeRef.ValueAs<IDataPrototype>() ?? variableInAtomicSWCTypeInstanceRef.TargetDataPrototypeRef.ValueAs<IDataPrototype>();
                        if (dataPrototype != null)
                        {
                           IPortInterface portInterface = dataPrototype.Owner as IPortInterface;
                           if (portInterface != null && portPrototypeRef != null && !portInterface.Equals(portPrototypeRef.GetInterface()))
                           {
                              res.AddMessage(SoftwareSystemsMessages.ValidationRuleSwcServiceDependencyReferencedElementsNotInComponentMessage1(testEntity, dataPrototype.Owner, dataPrototype, portPrototypeRef, roleBasedDataAssignment),
                                          new ResultInfo(testEntity, this));
                           }
                        }
                     }
                  }
               }


               // Handling AssignedPorts:
               // element couldn't be defined in another component than that of the ib
               foreach (IRoleBasedPortAssignment roleBasedPortAssignment in testEntity.AssignedPorts)
               {
                  // Each port assignment adds at most one message, for a port owned by another
                  // component; no interface check is done here.
                  IPortPrototype portPrototypeRef = roleBasedPortAssignment.PortPrototypeRef.ValueAs<IPortPrototype>();
                  if (null != portPrototypeRef && portPrototypeRef.Owner != null && !portPrototypeRef.Owner.Equals(swComponent))
                  {
                     res.AddMessage(SoftwareSystemsMessages.ValidationRuleSwcServiceDependencyReferencedElementsNotInComponentMessage(testEntity, portPrototypeRef,
                                                                                                                                      testEntity.Owner.Owner, portPrototypeRef.Owner,roleBasedPortAssignment),
                                    new ResultInfo(testEntity, this));
                  }
               }

               // Handling RepresentedPortGroupRef:
               // element couldn't be defined in another component than that of the ib
               IPortGroup portGroup = testEntity.RepresentedPortGroupRef.Value;
               // A port group is compared with the component in the same way as ports; an unset
               // group or one without an owner is skipped.
               if (portGroup != null && portGroup.Owner != null && !portGroup.Owner.Equals(swComponent))
               {
                  res.AddMessage(SoftwareSystemsMessages.ValidationRuleSwcServiceDependencyReferencedElementsNotInComponentMessage3(testEntity, portGroup.Owner, portGroup,
                                                                                                                                    testEntity.Owner.Owner),
                                 new ResultInfo(testEntity, this));
               }
            }
         }
         else
         {
            // Any other entity type means the rule was misapplied, so this throws instead of
            // reporting.
            throw new ValidationRulesInternalErrorException(SoftwareSystems.Properties.Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
         }

         return res;
      }
      /// <summary>
      /// Reports element when its direct owner is not the given internal behavior. A non-behavior
      /// owner turns the cast into null, so that case is reported too. The message goes into
      /// ruleResult, which lets Execute gather all findings in one result.
      /// </summary>
      internal void CheckOwnerIsIb(ISwcServiceDependency testEntity, IBaseElement element, IInternalBehavior internalBehavior, ValidationRuleResult ruleResult, IRoleBasedDataAssignment dataAssignment)
      {
         IInternalBehavior internalBehaviorTemp = element.Owner as IInternalBehavior;
         if (internalBehaviorTemp == null || !internalBehavior.Equals(internalBehaviorTemp))
         {
            // Here testEntity.Owner is the same internal behavior that Execute passed in, so the
            // message names the expected behavior beside the element's actual owner.
            ruleResult.AddMessage(SoftwareSystemsMessages.ValidationRuleSwcServiceDependencyReferencedElementsNotInComponentMessage2(testEntity, element.Owner, element, testEntity.Owner,dataAssignment),
                                       new ResultInfo(testEntity, this));
         }
      } 
      #endregion // Methods
   }
}
