/*
 * Builds the error and warning messages that the validation rules in this namespace add to their
 * results. DefaultErrorMessage sets the module name, the module numbers and the Error severity,
 * and it adds three parameters in a fixed order: a link to the checked element, the rule name and
 * the element's name. Every other class here passes its own message code to that constructor and
 * appends its extra parameters after those three, in the order its constructor adds them.
 * DefaultTwoEntitiesErrorMessage appends a second element's link and name, and two subclasses
 * change the severity to Warning after the base constructor has run.
 */
using System.Linq;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.Properties;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.ValidationRulesBase.Messages;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Messages
{
    internal class DefaultErrorMessage : ErrorMessage
    {
        internal DefaultErrorMessage(int code, string ruleName, IBaseElement entity)
        {
            // Every message built here shares this module name and the numbers 101 and 720, so
            // only MessageCode and the added parameters tell them apart.
            ModuleName = Resources.SystemDeskComponentName;
            MainModuleNumber = 101;
            SubModuleNumber = 720;
            MessageCode = code;
            // Error is the default, and a subclass that wants another severity must assign it in
            // its own constructor body, which runs after this one, as the code 1004 and 1005
            // messages do.
            Severity = torneTec.SystemDesk.Core.Severity.Error;

            string message;
            string entityTypeAsString;
            string entityName;
            // The element's name comes from GetMessageInfos and becomes the third parameter.
            entity.GetMessageInfos(out message, out entityTypeAsString, out entityName);
            // The parameter order is fixed here as link, rule name, then element name, and
            // subclasses only append. For example, a code 1001 message ends up with five
            // parameters: link, rule name, name, element type and the list of valid categories.
            this.AddLinkParameter(entity);
            this.AddParameter(ruleName);
            this.AddParameter(entityName);
        }
    }

    /// <summary>
    /// Carries two elements: the base adds the first element's link, the rule name and that
    /// element's name, and this constructor then appends the second element's link and name, giving
    /// five parameters in that order.
    /// </summary>
    internal class DefaultTwoEntitiesErrorMessage : DefaultErrorMessage
    {
        internal DefaultTwoEntitiesErrorMessage(int code, string ruleName, IBaseElement entity1, IBaseElement entity2)
            : base(code, ruleName, entity1)
        {
            // set additional parameters
            string message;
            string entityTypeAsString;
            string entityName;
            // The second element's name is read the same way the base constructor reads the first
            // one's.
            entity2.GetMessageInfos(out message, out entityTypeAsString, out entityName);
            this.AddLinkParameter(entity2);
            this.AddParameter(entityName);
        }
    }

    /// <summary>
    /// Adds no parameters of its own, so the message has only the link, the rule name and the
    /// element name.
    /// </summary>
    internal class ValidationRuleArrayWidthZeroMessage : DefaultErrorMessage
    {
        internal ValidationRuleArrayWidthZeroMessage(string ruleName, IBaseElement entity)
            : base(1000, ruleName, entity)
        {
        }
    }

    internal class ValidationRuleUnknownCategoryMessage : DefaultErrorMessage
    {
        internal ValidationRuleUnknownCategoryMessage(string ruleName, IBaseElement entity, string[] validCategories)
            : base(1001, ruleName, entity)
        {
            // The element type is added before the category list, so it is the fourth parameter
            // and the list is the fifth.
            this.AddParameter(entity.ElementType);
            // The categories are joined with a comma and a space, so two entries A and B give "A,
            // B". An empty array gives an empty string, and a null array makes string.Join throw
            // ArgumentNullException.
            this.AddParameter(string.Join(", ", validCategories));
        }
    }

    internal class ValidationRuleCategoryNotSetMessage1 : DefaultErrorMessage
    {
        internal ValidationRuleCategoryNotSetMessage1(string ruleName, IBaseElement entity)
            : base(1002, ruleName, entity)
        {
        }
    }

    /// <summary>
    /// Unlike code 1002, which names no categories, this code 1026 variant appends the list of
    /// valid categories as a fourth parameter. ValidationRuleCategoryNotSet chooses between the two
    /// by whether that list is empty.
    /// </summary>
    internal class ValidationRuleCategoryNotSetMessage2 : DefaultErrorMessage
    {
        internal ValidationRuleCategoryNotSetMessage2(string ruleName, IBaseElement entity, string[] validCategories)
            : base(1026, ruleName, entity)
        {
            this.AddParameter(string.Join(", ", validCategories));
        }
    }

    internal class ValidationRuleUnknownBaseTypeEncodingMessage : DefaultErrorMessage
    {
        internal ValidationRuleUnknownBaseTypeEncodingMessage(string ruleName, IBaseElement entity, string[] validEncodings)
            : base(1003, ruleName, entity)
        {
            this.AddParameter(string.Join(", ", validEncodings));
        }
    }

    internal class ValidationRuleCategoryNotSupportedMessage : DefaultErrorMessage
    {
        internal ValidationRuleCategoryNotSupportedMessage(string ruleName, IBaseElement entity, string category, string[] notSupportedCategories)
            : base(1004, ruleName, entity)
        {
            // Assigned after the base constructor has set Error, so this message is reported as a
            // warning.
            Severity = torneTec.SystemDesk.Core.Severity.Warning;

            // The category the element uses comes before the joined list of categories that are
            // not supported.
            this.AddParameter(category);
            this.AddParameter(string.Join(", ", notSupportedCategories));
        }
    }

    internal class ValidationRuleEncodingNotSupportedMessage : DefaultErrorMessage
    {
        /// <summary>
        /// Takes an ISwBaseType rather than an IBaseElement so that it can read the element's
        /// current encoding.
        /// </summary>
        internal ValidationRuleEncodingNotSupportedMessage(string ruleName, ISwBaseType entity, string[] notSupportedEncodings)
            : base(1005, ruleName, entity)
        {
            Severity = torneTec.SystemDesk.Core.Severity.Warning;

            // The encoding in use is the fourth parameter and the joined list of unsupported
            // encodings is the fifth.
            this.AddParameter(entity.BaseTypeEncoding.Value);
            this.AddParameter(string.Join(", ", notSupportedEncodings));
        }
    }

    /// <summary>
    /// Reports two elements, so it derives from the two-entity base and gets both links and both
    /// names.
    /// </summary>
    internal class ValidationRuleReferencedRunnableMustBeInSameInternalBehaviorMessage : DefaultTwoEntitiesErrorMessage
    {
        internal ValidationRuleReferencedRunnableMustBeInSameInternalBehaviorMessage(string ruleName, IBaseElement entity, IBaseElement entity2)
            : base(1007, ruleName, entity, entity2)
        {
        }
    }

    /// <summary>
    /// Appends two links after the base parameters and adds no names for them, unlike the
    /// two-entity base.
    /// </summary>
    internal class ValidationRuleEventReferencedElementsMustBeInSameComponentMessage1 : DefaultErrorMessage
    {
        // Portprototype
        internal ValidationRuleEventReferencedElementsMustBeInSameComponentMessage1(string ruleName, IBaseElement entity, IBaseElement portPrototype, IBaseElement aSwc)
            : base(1008, ruleName, entity)
        {
            this.AddLinkParameter(portPrototype);
            this.AddLinkParameter(aSwc);
        }
    }

    internal class ValidationRuleEventReferencedElementsMustBeInSameComponentMessage2 : DefaultErrorMessage
    {
        // ModeSwitchInterface
        internal ValidationRuleEventReferencedElementsMustBeInSameComponentMessage2(string ruleName, IBaseElement entity, IBaseElement modeSwitchInterface, IBaseElement portInterface)
            : base(1009, ruleName, entity)
        {
            this.AddLinkParameter(modeSwitchInterface);
            this.AddLinkParameter(portInterface);
        }
    }

    internal class ValidationRuleEventReferencedElementsMustBeInSameComponentMessage3 : DefaultErrorMessage
    {
        // ModeDeclarationGroup
        internal ValidationRuleEventReferencedElementsMustBeInSameComponentMessage3(string ruleName, IBaseElement entity, IBaseElement modeDeclarationGroup)
            : base(1010, ruleName, entity)
        {
            this.AddLinkParameter(modeDeclarationGroup);
        }
    }

    /// <summary>
    /// Appends a plain-text element type before two links, so the text is the fourth parameter and
    /// the links are the fifth and sixth.
    /// </summary>
    internal class ValidationRuleEventReferencedElementsMustBeInSameComponentMessage4 : DefaultErrorMessage
    {
        // Irvs and Operations
        internal ValidationRuleEventReferencedElementsMustBeInSameComponentMessage4(string ruleName, IBaseElement entity, string elementType, IBaseElement referencedIb, IBaseElement correctIb)
            : base(1011, ruleName, entity)
        {
            this.AddParameter(elementType);
            this.AddLinkParameter(referencedIb);
            this.AddLinkParameter(correctIb);
        }
    }

    internal class ValidationRuleEventReferencedElementsMustBeInSameComponentMessage5 : DefaultErrorMessage
    {
        // Runnable referenced AppClientServerOperation
        internal ValidationRuleEventReferencedElementsMustBeInSameComponentMessage5(string ruleName, IBaseElement entity, IBaseElement referencedAswc, IBaseElement correctAswc)
            : base(1012, ruleName, entity)
        {
            this.AddLinkParameter(referencedAswc);
            this.AddLinkParameter(correctAswc);
        }
    }

    internal class ValidationRuleEventReferencedElementsMustBeInSameComponentMessage6 : DefaultErrorMessage
    {
        // Irvs and Operations
        internal ValidationRuleEventReferencedElementsMustBeInSameComponentMessage6(string ruleName, IBaseElement entity, string elementType, IBaseElement referencedPp, IBaseElement correctPp)
            : base(1013, ruleName, entity)
        {
            this.AddParameter(elementType);
            this.AddLinkParameter(referencedPp);
            this.AddLinkParameter(correctPp);
        }
    }

    /// <summary>
    /// Carries code 1029 rather than the next number after 1013, and it appends a single link.
    /// </summary>
    internal class ValidationRuleEventReferencedElementsMustBeInSameComponentMessage7 : DefaultErrorMessage
    {
        // ModeSwitchInterface defined Generator Parameter
        internal ValidationRuleEventReferencedElementsMustBeInSameComponentMessage7(string ruleName, IBaseElement entity, IBaseElement modeSwitchInterface)
            : base(1029, ruleName, entity)
        {
            this.AddLinkParameter(modeSwitchInterface);
        }
    }
}
