/*
 * Tests four rules on base types, data types and port-defined argument values. Each test builds a
 * JSON model that holds reported and unreported variants side by side. It then asserts which
 * elements get findings, in model order, and with which codes. The first test also checks the
 * finding's severity, its rule and the start of its message text.
 */
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using System.Linq;
using torneTec.SystemDesk.Core;
using Xunit;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests
{
    /// <summary>The older-version rules on base types, data types and port-defined arguments.</summary>
    public class OlderDataTypeRulesTests
    {
        [Fact]
        public void EncodingNotSupported_WarnsOfAnEncodingSystemDeskDoesNotSupport()
        {
            var findings = Model.Run(@"[
                { ""Type"": ""ISwBaseType"", ""Name"": ""Bcd"", ""BaseTypeEncoding"": ""BCD-P"" },
                { ""Type"": ""ISwBaseType"", ""Name"": ""Int"", ""BaseTypeEncoding"": ""2C"" },
                { ""Type"": ""ISwBaseType"", ""Name"": ""Unset"" } ]", nameof(ValidationRuleEncodingNotSupported));

            // Only BCD-P is reported; the 2C encoding and a base type with no encoding give
            // nothing.
            var finding = Assert.Single(findings);
            Assert.Equal(1005, finding.Message.MessageCode);
            Assert.Equal(Severity.Warning, finding.Message.Severity);
            Assert.Equal("Bcd", Element.NameOf(finding.Info.Element));
            // The finding's rule and the rule held in its info are the same object.
            Assert.Same(finding.Rule, finding.Info.Rule);
            // The text starts with the severity and SoftwareSystems-1005, then fields separated by
            // " | ". StartsWith leaves everything after the fourth separator unchecked.
            Assert.StartsWith("Warning SoftwareSystems-1005: Bcd | ValidationRuleEncodingNotSupported | Bcd | BCD-P | ", finding.Message.ToString());
        }

        [Fact]
        public void ArrayWidthZero_ReportsZeroSizedArraysAndRecordsWithoutElements()
        {
            var findings = Model.Run(@"[
                { ""Type"": ""IApplicationArrayDataType"", ""Name"": ""ZeroArray"", ""Element"": { ""Type"": ""IApplicationArrayElement"", ""MaxNumberOfElements"": { ""Type"": ""IPositiveIntegerValueVariationPoint"", ""Value"": 0 } } },
                { ""Type"": ""IApplicationArrayDataType"", ""Name"": ""Array"", ""Element"": { ""Type"": ""IApplicationArrayElement"", ""MaxNumberOfElements"": { ""Type"": ""IPositiveIntegerValueVariationPoint"", ""Value"": 3 } } },
                { ""Type"": ""IApplicationArrayDataType"", ""Name"": ""NoSize"" },
                { ""Type"": ""IApplicationRecordDataType"", ""Name"": ""EmptyRecord"" },
                { ""Type"": ""IApplicationRecordDataType"", ""Name"": ""Record"", ""Elements"": [ { ""Type"": ""IApplicationCompositeElementDataPrototype"", ""Name"": ""X"" } ] },
                { ""Type"": ""IImplementationDataTypeElement"", ""Name"": ""ZeroElement"", ""ArraySize"": { ""Type"": ""IPositiveIntegerValueVariationPoint"", ""Value"": 0 } },
                { ""Type"": ""IImplementationDataTypeElement"", ""Name"": ""Element"", ""ArraySize"": { ""Type"": ""IPositiveIntegerValueVariationPoint"", ""Value"": 2 } },
                { ""Type"": ""IImplementationDataTypeElement"", ""Name"": ""PlainElement"" } ]", nameof(ValidationRuleArrayWidthZero));

            // A MaxNumberOfElements or ArraySize of 0 gives a finding, while sizes of 3 and 2 and
            // an unset size do not. A record with no Elements is reported; one with element X is
            // not.
            Assert.Equal(new[] { "ZeroArray", "EmptyRecord", "ZeroElement" }, findings.Select(f => Element.NameOf(f.Info.Element)));
            // The empty record gets its own code, 2009, while both zero sizes share 1000.
            Assert.Equal(new[] { 1000, 2009, 1000 }, findings.Codes());
        }

        [Fact]
        public void DataTypeMinMaxLimits_ChecksPhysLimitsOfApplicationTypesAndInternalLimitsOfImplementationTypes()
        {
            // BadPhys sets a lower physical limit of 10 above an upper one of 0. BadInternal gives
            // its physical side only a lower limit of 0 but sets internal limits of 5 and 4, lower
            // above upper.
            var findings = Model.Run(@"[
                { ""Type"": ""IDataConstr"", ""Name"": ""BadPhys"", ""DataConstrRules"": [ { ""Type"": ""IDataConstrRule"",
                    ""PhysConstrs"": { ""Type"": ""IPhysConstrs"", ""LowerLimit"": { ""Type"": ""ILimitValueVariationPoint"", ""Value"": 10 }, ""UpperLimit"": { ""Type"": ""ILimitValueVariationPoint"", ""Value"": 0 } } } ] },
                { ""Type"": ""IDataConstr"", ""Name"": ""BadInternal"", ""DataConstrRules"": [ { ""Type"": ""IDataConstrRule"",
                    ""PhysConstrs"": { ""Type"": ""IPhysConstrs"", ""LowerLimit"": { ""Type"": ""ILimitValueVariationPoint"", ""Value"": 0 } },
                    ""InternalConstrs"": { ""Type"": ""IInternalConstrs"", ""LowerLimit"": { ""Type"": ""ILimitValueVariationPoint"", ""Value"": 5 }, ""UpperLimit"": { ""Type"": ""ILimitValueVariationPoint"", ""Value"": 4 } } } ] },
                { ""Type"": ""IApplicationPrimitiveDataType"", ""Name"": ""AppBad"", ""SwDataDefProps"": { ""Type"": ""ISwDataDefProps"", ""SwDataDefPropsVariants"": [ { ""Type"": ""ISwDataDefPropsConditional"", ""DataConstrRef"": ""BadPhys"" } ] } },
                { ""Type"": ""IApplicationPrimitiveDataType"", ""Name"": ""AppOk"", ""SwDataDefProps"": { ""Type"": ""ISwDataDefProps"", ""SwDataDefPropsVariants"": [ { ""Type"": ""ISwDataDefPropsConditional"", ""DataConstrRef"": ""BadInternal"" } ] } },
                { ""Type"": ""IImplementationDataType"", ""Name"": ""ImplBad"", ""SwDataDefProps"": { ""Type"": ""ISwDataDefProps"", ""SwDataDefPropsVariants"": [ { ""Type"": ""ISwDataDefPropsConditional"", ""DataConstrRef"": ""BadInternal"" } ] } },
                { ""Type"": ""IImplementationDataType"", ""Name"": ""ImplOk"", ""SwDataDefProps"": { ""Type"": ""ISwDataDefProps"", ""SwDataDefPropsVariants"": [ { ""Type"": ""ISwDataDefPropsConditional"", ""DataConstrRef"": ""BadPhys"" } ] } },
                { ""Type"": ""IImplementationDataType"", ""Name"": ""NoConstr"", ""SwDataDefProps"": { ""Type"": ""ISwDataDefProps"", ""SwDataDefPropsVariants"": [ { ""Type"": ""ISwDataDefPropsConditional"" } ] } },
                { ""Type"": ""IImplementationDataType"", ""Name"": ""NoProps"" } ]", nameof(ValidationRuleDataTypeMinMaxLimits));

            // Application types are checked against physical limits and implementation types
            // against internal ones. AppBad with BadPhys and ImplBad with BadInternal are
            // reported. AppOk and ImplOk, which use the other pairing, pass, as do types with no
            // constraint reference or no SwDataDefProps.
            Assert.Equal(new[] { "AppBad", "ImplBad" }, findings.Select(f => Element.NameOf(f.Info.Element)));
            Assert.All(findings, f => Assert.Equal(1500, f.Message.MessageCode));
            // Parameter 3 names the constraint, which is BadInternal for ImplBad.
            Assert.Equal("BadInternal", findings[1].Message.Parameters[3].Text);
        }

        [Fact]
        public void PortDefinedArgumentSimpleType_ReportsArgumentsOfTypesThatAreNoPlainValue()
        {
            var findings = Model.Run(@"[
                { ""Type"": ""IImplementationDataType"", ""Name"": ""UInt8"", ""Category"": ""VALUE"" },
                { ""Type"": ""IImplementationDataType"", ""Name"": ""Rec"", ""Category"": ""STRUCTURE"" },
                { ""Type"": ""IImplementationDataType"", ""Name"": ""MyUInt8"", ""Category"": ""TYPE_REFERENCE"", ""SwDataDefProps"": { ""Type"": ""ISwDataDefProps"",
                    ""SwDataDefPropsVariants"": [ { ""Type"": ""ISwDataDefPropsConditional"", ""ImplementationDataTypeRef"": ""UInt8"" } ] } },
                { ""Type"": ""IImplementationDataType"", ""Name"": ""MyRec"", ""Category"": ""TYPE_REFERENCE"", ""SwDataDefProps"": { ""Type"": ""ISwDataDefProps"",
                    ""SwDataDefPropsVariants"": [ { ""Type"": ""ISwDataDefPropsConditional"", ""ImplementationDataTypeRef"": ""Rec"" } ] } },
                { ""Type"": ""IPortDefinedArgumentValue"", ""Name"": ""Plain"", ""ValueTypeTref"": ""UInt8"" },
                { ""Type"": ""IPortDefinedArgumentValue"", ""Name"": ""Struct"", ""ValueTypeTref"": ""Rec"" },
                { ""Type"": ""IPortDefinedArgumentValue"", ""Name"": ""RefPlain"", ""ValueTypeTref"": ""MyUInt8"" },
                { ""Type"": ""IPortDefinedArgumentValue"", ""Name"": ""RefStruct"", ""ValueTypeTref"": ""MyRec"" },
                { ""Type"": ""IPortDefinedArgumentValue"", ""Name"": ""Untyped"" } ]", nameof(ValidationRulePortDefinedArgumentSimpleType));

            // Struct has a STRUCTURE type directly and RefStruct has one through the
            // TYPE_REFERENCE MyRec, so references are followed to their target's category. VALUE
            // types, whether direct or through MyUInt8, pass, as does the untyped argument.
            Assert.Equal(new[] { "Struct", "RefStruct" }, findings.Select(f => Element.NameOf(f.Info.Element)));
            Assert.All(findings, f => Assert.Equal(1508, f.Message.MessageCode));
        }
    }
}
