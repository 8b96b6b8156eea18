/*
 * Tests two rules about interfaces that share a name within one component type: application errors
 * of same-named client-server interfaces, and mode declaration groups that end up with one name.
 * Models are written with the Swc helpers; the mode test loads its model and edits names on the
 * loaded elements before running the rule on that element list.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.ModeDeclaration;
using Xunit;
using static torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Components.Swc;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Components
{
    public class PortInterfaceUseTests
    {
        /// <summary>
        /// Each (Name, Code) tuple becomes an IApplicationError; the interface is always named
        /// "If", so the in-place one and the top-level one share that name.
        /// </summary>
        private static string CsInterface(params (string Name, int Code)[] errors) =>
            $@"{{ ""Type"": ""IClientServerInterface"", ""Name"": ""If"", ""PossibleErrors"": [ {string.Join(", ", errors.Select(e => $@"{{ ""Type"": ""IApplicationError"", ""Name"": ""{e.Name}"", ""ErrorCode"": {e.Code} }}"))} ] }}";

        // Port A is typed by an interface written in place; port B by the interface "If" of the same name defined after it.
        private static string Swc(string inPlace, params string[] more) =>
            "[" + Type("ApplicationSwComponentType", "Swc", Port("R", "A", "X").Replace(@"""X""", inPlace), Port("R", "B", "If"), Port("P", "C", "If")) + "," + string.Join(",", more) + "]";

        [Fact]
        public void SwComponentTypeApplicationErrorScopeValidation_ReportsSameNamedErrorsOfSameNamedInterfacesWithOtherCodes()
        {
            // The in-place interface has E1=1, E2=2, E3=3 and the top-level If has E1=5, E2=2,
            // E3=6, so E1 and E3 differ in code while E2 agrees.
            var finding = Assert.Single(Model.Run(Swc(CsInterface(("E1", 1), ("E2", 2), ("E3", 3)), CsInterface(("E1", 5), ("E2", 2), ("E3", 6))),
                nameof(SwComponentTypeApplicationErrorScopeValidation)));

            Assert.Equal("Swc", Element.NameOf(finding.Info.Element));
            Assert.Equal(3204, finding.Message.MessageCode);
            // One child per differing error and none for E2; each child lists the in-place
            // interface and error paths, the top-level ones and both codes, e.g. "1 | 5" for E1.
            Assert.Equal(new[] { "Swc/A/If | Swc/A/If/E1 | If | If/E1 | 1 | 5", "Swc/A/If | Swc/A/If/E3 | If | If/E3 | 3 | 6" }, finding.Message.ChildMessages.Select(m => m.GetMessageText().Split(": ")[1]));
            // E1 has code 1 on both sides and E2 exists only in the top-level If, so nothing is
            // reported: an error present on one side only does not count.
            Assert.Empty(Model.Run(Swc(CsInterface(("E1", 1)), CsInterface(("E1", 1), ("E2", 2))), nameof(SwComponentTypeApplicationErrorScopeValidation)));
        }

        /// <summary>
        /// The mode group type is named through TypeTref.
        /// </summary>
        private static string MsInterface(string name, string group) =>
            $@"{{ ""Type"": ""IModeSwitchInterface"", ""Name"": ""{name}"", ""ModeGroup"": {{ ""Type"": ""IModeDeclarationGroupPrototype"", ""TypeTref"": ""{group}"" }} }}";

        /// <summary>
        /// initial goes into InitialModeRef by name and is meant to be one of modes.
        /// </summary>
        private static string Group(string name, string initial, params string[] modes) =>
            $@"{{ ""Type"": ""IModeDeclarationGroup"", ""Name"": ""{name}"", ""InitialModeRef"": ""{initial}"",
                ""ModeDeclarations"": [ {string.Join(", ", modes.Select(m => $@"{{ ""Type"": ""IModeDeclaration"", ""Name"": ""{m}"" }}"))} ] }}";

        [Fact]
        public void UniqueModeDeclarationGroupNameUsage_ReportsIncompatibleGroupsOfOneName()
        {
            // The groups G1, G2 and G3 are all named "Mode" in the model; G3 declares other modes.
            string Model3(string g3Modes) => "[" + Type("ApplicationSwComponentType", "Swc", Port("R", "M1", "If1"), Port("R", "M2", "If2"), Port("P", "M3", "If3")) + "," +
                MsInterface("If1", "G1") + "," + MsInterface("If2", "G2") + "," + MsInterface("If3", "G3") + "," +
                Group("G1", "On1", "On1", "Off1") + "," + Group("G2", "On2", "On2", "Off2") + "," + Group("G3", "On3", g3Modes.Split(',')) + "]";
            // The JSON refers to groups and modes by their names (TypeTref "G1", InitialModeRef
            // "On1"), so they are loaded with distinct names and get the shared name only
            // afterwards.
            var model = Model.Load(Model3("On3,Sleep3"));
            foreach (string name in new[] { "G1", "G2", "G3" })
            {
                model.Named<DomainModel.AUTOSAR.CommonStructure.ModeDeclaration.IModeDeclarationGroup>(name).ShortName.Value = "Mode";
            }
            // Trimming trailing 1, 2 and 3 turns On1/Off1 and On2/Off2 into On/Off and G3's
            // On3/Sleep3 into On/Sleep, so only G3 differs in its modes.
            foreach (var mode in ModelFile(model).OfType<DomainModel.AUTOSAR.CommonStructure.ModeDeclaration.IModeDeclaration>())
            {
                mode.ShortName.Value = mode.ShortName.Value.TrimEnd('1', '2', '3');
            }

            // G1 and G2 now match, so a single finding compares port M3 on G3 with M1; M2 gets no
            // finding of its own.
            var finding = Assert.Single(Model.Run(model, nameof(UniqueModeDeclarationGroupNameUsage)));
            Assert.Equal(3121, finding.Message.MessageCode);
            Assert.Equal("Swc | Swc/M3 | Swc/M1 | Mode | Mode | Mode", finding.Message.GetMessageText().Split(": ")[1]);
        }

        /// <summary>
        /// Lists the loaded elements through Validate.ModelFile.All; the caller relies on it
        /// reaching the mode declarations inside the groups.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<IBaseElement> ModelFile(System.Collections.Generic.List<IBaseElement> model) => Validate.ModelFile.All(model);
    }
}
