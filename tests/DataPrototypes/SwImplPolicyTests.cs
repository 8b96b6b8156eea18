/*
 * Checks each rule that limits the software implementation policy of data prototypes. A prototype
 * under the rule's owner type that has a disallowed policy must be reported, and its first
 * solution must set the policy to STANDARD, after which the rule reports nothing. Fixtures are
 * written as single-quoted JSON by the string helpers below, and Load turns them into real JSON
 * before building the model. Each data row gives the rule, the owner type, the owning property,
 * the prototype type, a disallowed and an allowed policy, and how many solutions the finding
 * offers.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using Xunit;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.DataPrototypes
{
    public class SwImplPolicyTests
    {
        /// <summary>
        /// Every single quote becomes a double quote, including any inside a value, so fixture text
        /// must not rely on apostrophes.
        /// </summary>
        internal static System.Collections.Generic.List<IBaseElement> Load(string json) => Model.Load(json.Replace('\'', '"'));

        /// <summary>
        /// The content is appended right after the variant's Type member, so it must begin with a
        /// comma; the result holds exactly one conditional variant.
        /// </summary>
        internal static string Props(string content) =>
            ", 'SwDataDefProps': { 'Type': 'ISwDataDefProps', 'SwDataDefPropsVariants': [ { 'Type': 'ISwDataDefPropsConditional'" + content + " } ] }";

        /// <summary>
        /// A null policy writes no SwDataDefProps at all, which is how the row with a null allowed
        /// policy builds a prototype without a policy: Prototype(type, "Good", null) gives "{
        /// 'Type': '…', 'Name': 'Good' }". The extra text is appended raw and must also start with
        /// a comma.
        /// </summary>
        internal static string Prototype(string type, string name, string policy, string more = "") =>
            "{ 'Type': '" + type + "', 'Name': '" + name + "'" + (policy == null ? "" : Props(", 'SwImplPolicy': '" + policy + "'")) + more + " }";

        [Theory]
        [InlineData("NvDataInterfaceSwImplPolicy", "INvDataInterface", "NvDatas", "IVariableDataPrototype", "FIXED", "QUEUED", 1)]
        [InlineData("RamBlockSwImplPolicy", "INvBlockDescriptor", "RamBlock", "IVariableDataPrototype", "CONST", "QUEUED", 1)]
        [InlineData("RomBlockParameterSwImplPolicy", "INvBlockDescriptor", "RomBlock", "IParameterDataPrototype", "FIXED", "STANDARD", 1)]
        [InlineData("ConstantMemoryParameterSwImplPolicy", "ISwcInternalBehavior", "ConstantMemorys", "IParameterDataPrototype", "QUEUED", "CONST", 3)]
        [InlineData("InterRunnableVariableSwImplPolicy", "ISwcInternalBehavior", "ImplicitInterRunnableVariables", "IVariableDataPrototype", "QUEUED", null, 1)]
        [InlineData("InterRunnableVariableSwImplPolicy", "ISwcInternalBehavior", "ExplicitInterRunnableVariables", "IVariableDataPrototype", "FIXED", "STANDARD", 1)]
        [InlineData("InterfaceParameterSwImplPolicy", "IParameterInterface", "Parameters", "IParameterDataPrototype", "MEASUREMENT_POINT", "FIXED", 3)]
        [InlineData("InternalBehaviorParameterSwImplPolicy", "ISwcInternalBehavior", "PerInstanceParameters", "IParameterDataPrototype", "FIXED", "CONST", 2)]
        [InlineData("InternalBehaviorParameterSwImplPolicy", "ISwcInternalBehavior", "SharedParameters", "IParameterDataPrototype", "QUEUED", "STANDARD", 2)]
        [InlineData("SenderReceiverSwImplPolicy", "ISenderReceiverInterface", "DataElements", "IVariableDataPrototype", "FIXED", "MEASUREMENT_POINT", 3)]
        [InlineData("StaticMemorySwImplPolicy", "ISwcInternalBehavior", "StaticMemorys", "IVariableDataPrototype", "QUEUED", "MEASUREMENT_POINT", 2)]
        [InlineData("TypedPerInstanceMemorySwImplPolicy", "ISwcInternalBehavior", "ArTypedPerInstanceMemorys", "IVariableDataPrototype", "CONST", "MEASUREMENT_POINT", 2)]
        public void SwImplPolicyRules_ReportAPolicyTheOwnerDoesNotAllowAndTheFirstSolutionSetsStandard(
            string rule, string owner, string property, string type, string bad, string good, int solutions)
        {
            // RamBlock and RomBlock hold one prototype rather than a list, so Owner writes that
            // object itself; Single throws if more than one prototype is passed in that case.
            bool single = property.EndsWith("Block");
            string Owner(string name, params string[] prototypes) => "{ 'Type': '" + owner + "', 'Name': '" + name + "', '" + property + "': "
                + (single ? prototypes.Single() : "[ " + string.Join(", ", prototypes) + " ]") + " }";
            // The third prototype has the disallowed policy but no owner, so expecting a single
            // finding requires the rule to ignore prototypes outside the given owner property.
            var model = Load("[ " + Owner("O1", Prototype(type, "Bad", bad)) + ", " + Owner("O2", Prototype(type, "Good", good)) + ", "
                + Prototype(type, "Elsewhere", bad) + " ]");

            var finding = Assert.Single(Model.Run(model, rule));
            Assert.Equal("Bad", Element.NameOf(finding.Info.Element));
            Assert.Equal(solutions, finding.Info.Solutions.Count);
            // The finding's first solution is applied, the prototype is re-read by name and the
            // rule is rerun, so the fix must actually satisfy the same rule.
            finding.Info.Solutions[0].Action();
            Assert.Equal(SwImplPolicyEnum.STANDARD, model.Named<IAutosarDataPrototype>("Bad").GetSwImplPolicy());
            Assert.Empty(Model.Run(model, rule));
        }
    }
}
