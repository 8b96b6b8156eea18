/*
 * Exercises several rules on SwDataDefProps. Each test builds a model from the Json helpers, runs
 * one rule by name, and compares the reported element names and message codes. Findings are
 * expected in model order. Elements set up as valid cases sit beside the faulty ones so the
 * assertions show what the rule leaves alone. Base and Target are shared fixtures for base type
 * and type references. The service argument test also runs solutions and checks the repaired
 * values.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AUTOSARExplorer;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ImplementationDataTypes.Json;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.ImplementationDataTypes
{
    public class SwDataDefPropsTests
    {
        private static readonly string Base = BaseType("Base", """ "BaseTypeEncoding": "NONE", "BaseTypeSize": 8 """);
        /// <summary>
        /// A VALUE type without props, used only as a reference target.
        /// </summary>
        private static readonly string Target = Idt("Target", "VALUE");

        private static string WithProps(string members) => "\"SwDataDefProps\": " + Props(members);

        [Fact]
        public void ExclusiveUsage_ReportsTypesAndElementsThatUseMoreThanOneOfBaseTypePointerAndReference()
        {
            // Three combinations: base type with type reference, base type with pointer target,
            // and all three together.
            string both = """ "BaseTypeRef": "Base", "ImplementationDataTypeRef": "Target" """;
            string pointerAndBase = """ "BaseTypeRef": "Base", "SwPointerTargetProps": { "Type": "ISwPointerTargetProps" } """;
            string all = pointerAndBase + """, "ImplementationDataTypeRef": "Target" """;
            // OnlyBase and the element Fine each use only one kind of reference and are expected
            // to pass. Record has no props of its own, so only its two elements are reported, and
            // those findings come from the element rule rather than the type rule.
            string model = Model(Base, Target,
                Idt("Both", "VALUE", WithProps(both)),
                Idt("PointerAndBase", "DATA_REFERENCE", WithProps(pointerAndBase)),
                Idt("All", "DATA_REFERENCE", WithProps(all)),
                Idt("OnlyBase", "VALUE", WithProps(""" "BaseTypeRef": "Base" """)),
                Idt("Record", "STRUCTURE", Subs(Element("BothElement", "VALUE", WithProps(both)), Element("AllElement", "VALUE", WithProps(all)), Element("Fine", "TYPE_REFERENCE", Ref("Target")))));

            var forTypes = Model.Run(model, "ExclusiveUsageOfBaseTypeSwPointerTargetPropsImplementationDataTypeWithinImplementationDataType");
            var forElements = Model.Run(model, "ExclusiveUsageOfBaseTypeSwPointerTargetPropsImplementationDataTypeWithinImplementationDataTypeElement");

            Assert.Equal(new[] { "Both", "PointerAndBase", "All" }, forTypes.Select(f => Name(f.Info.Element)));
            Assert.Equal(new[] { "BothElement", "AllElement" }, forElements.Select(f => Name(f.Info.Element)));
            Assert.All(forTypes.Concat(forElements), f => Assert.Equal(3209, f.Message.MessageCode));
        }

        [Fact]
        public void TextTableCompuMethodOnlyForImplementationDataType_ReportsOtherCategories()
        {
            // The LINEAR compu method is reported when a type or element uses it. TEXTTABLE and
            // BITFIELD_TEXTTABLE are accepted, and Plain has no compu method at all, so it passes
            // too.
            var findings = Model.Run(Model(
                """{ "Type": "ICompuMethod", "Name": "Linear", "Category": "LINEAR" }""",
                """{ "Type": "ICompuMethod", "Name": "Table", "Category": "TEXTTABLE" }""",
                """{ "Type": "ICompuMethod", "Name": "Bits", "Category": "BITFIELD_TEXTTABLE" }""",
                Idt("Scaled", "VALUE", WithProps(""" "CompuMethodRef": "Linear" """)),
                Idt("Enum", "VALUE", WithProps(""" "CompuMethodRef": "Table" """)),
                Idt("Flags", "VALUE", WithProps(""" "CompuMethodRef": "Bits" """)),
                Idt("Record", "STRUCTURE", Subs(Element("ScaledElement", "VALUE", WithProps(""" "CompuMethodRef": "Linear" """)))),
                Idt("Plain", "VALUE")), "TextTableCompuMethodOnlyForImplementationDataType");

            Assert.Equal(new[] { "Scaled", "ScaledElement" }, findings.Select(f => Name(f.Info.Element)));
            Assert.All(findings, f => Assert.Equal(3302, f.Message.MessageCode));
            // The message ends with the compu method's name and category, here "Linear | LINEAR".
            Assert.EndsWith("Linear | LINEAR", findings[0].Message.ToString());
        }

        [Fact]
        public void ImplementationDataTypeRefCppImplementationDataType_ReportsAReferenceToACppType()
        {
            // CppVector has category VECTOR. A reference to it is reported from both a type and a
            // structure element, while a reference to the VALUE type Target is not.
            var findings = Model.Run(Model(Target,
                """{ "Type": "IImplementationDataType", "Name": "CppVector", "Category": "VECTOR" }""",
                Idt("RefersToCpp", "TYPE_REFERENCE", Ref("CppVector")),
                Idt("RefersToClassic", "TYPE_REFERENCE", Ref("Target")),
                Idt("Record", "STRUCTURE", Subs(Element("CppElement", "TYPE_REFERENCE", Ref("CppVector"))))), "ImplementationDataTypeRefCppImplementationDataType");

            Assert.Equal(new[] { "RefersToCpp", "CppElement" }, findings.Select(f => Name(f.Info.Element)));
            Assert.All(findings, f => Assert.Equal(3581, f.Message.MessageCode));
        }

        [Fact]
        public void SwPointerTargetPropsCategory_ChecksEachTargetCategoryOfADataReference()
        {
            // targetMembers become a nested SwDataDefProps inside the pointer target props.
            // category defaults to DATA_REFERENCE, so only NotAReference uses a different
            // category.
            string Pointer(string name, string targetCategory, string targetMembers = null, string category = "DATA_REFERENCE") =>
                Idt(name, category, WithProps($$""" "SwPointerTargetProps": { "Type": "ISwPointerTargetProps", "TargetCategory": "{{targetCategory}}"{{(targetMembers == null ? "" : ", " + WithProps(targetMembers))}} } """));
            // VoidBase has category and encoding VOID. Three cases fail: a VALUE target on a
            // non-void base, a TYPE_REFERENCE target with no type, and the target category
            // POINTER. A function reference, a VALUE target on VoidBase and a TYPE_REFERENCE
            // target with a type pass. NotAReference is a VALUE type, so its target props are not
            // checked.
            var findings = Model.Run(Model(Base, Target, BaseType("VoidBase", """ "Category": "VOID", "BaseTypeEncoding": "VOID" """),
                Pointer("ToNonVoidValue", "VALUE", """ "BaseTypeRef": "Base" """),
                Pointer("ToNoType", "TYPE_REFERENCE"),
                Pointer("ToUnknown", "POINTER"),
                Pointer("ToFunction", "FUNCTION_REFERENCE"),
                Pointer("ToVoid", "VALUE", """ "BaseTypeRef": "VoidBase" """),
                Pointer("ToType", "TYPE_REFERENCE", """ "ImplementationDataTypeRef": "Target" """),
                Pointer("NotAReference", "POINTER", null, "VALUE")), "SwPointerTargetPropsCategory");

            // Each finding lies on an object nested below the data type, so Owner is followed
            // three times to reach the type's name.
            Assert.Equal(new[] { "ToNonVoidValue", "ToNoType", "ToUnknown" }, findings.Select(f => Name(f.Info.Element.Owner.Owner.Owner)));
            Assert.Equal(new[] { 3329, 3328, 3327 }, findings.Codes());
        }

        [Fact]
        public void SwServiceArgSwImplPolicy_ReportsPoliciesOtherThanStandardOrConstAndSetsThem()
        {
            // QUEUED and FIXED are expected to be reported and CONST accepted. NoProps has no
            // props, so it gives no finding.
            var model = Model.Load(Model(
                """{ "Type": "ISwServiceArg", "Name": "Queued", "SwDataDefProps": """ + Props(""" "SwImplPolicy": "QUEUED" """) + "}",
                """{ "Type": "ISwServiceArg", "Name": "Fixed", "SwDataDefProps": """ + Props(""" "SwImplPolicy": "FIXED" """) + "}",
                """{ "Type": "ISwServiceArg", "Name": "Const", "SwDataDefProps": """ + Props(""" "SwImplPolicy": "CONST" """) + "}",
                """{ "Type": "ISwServiceArg", "Name": "NoProps" }"""));

            var findings = Model.Run(model, "SwServiceArgSwImplPolicy");

            Assert.Equal(new[] { "Queued", "Fixed" }, findings.Select(f => Name(f.Info.Element)));
            Assert.All(findings, f => Assert.Equal(3166, f.Message.MessageCode));
            // Each finding offers two solutions. Solution 0 on Queued must set STANDARD and
            // solution 1 on Fixed must set CONST, as the next lines check before the rule runs
            // clean.
            Assert.Equal(2, findings[0].Info.Solutions.Count);
            findings[0].Info.Solutions[0].Action();
            findings[1].Info.Solutions[1].Action();
            Assert.Equal(SwImplPolicyEnum.STANDARD, model.Named<ISwServiceArg>("Queued").SwDataDefProps.Value.SwDataDefPropsVariants[0].SwImplPolicy.Value);
            Assert.Equal(SwImplPolicyEnum.CONST, model.Named<ISwServiceArg>("Fixed").SwDataDefProps.Value.SwDataDefPropsVariants[0].SwImplPolicy.Value);
            Assert.Empty(Model.Run(model, "SwServiceArgSwImplPolicy"));
        }
    }
}
