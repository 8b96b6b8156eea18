/*
 * Tests for service dependency validation rules: each test builds a model as a JSON array string,
 * runs one rule, chosen by the nameof of its type, through Model.Run, and compares the findings
 * with an expected list. The helpers Dependency and Port build JSON fragments that are joined with
 * commas; Found wraps them in brackets and renders each finding as text. The expected values are
 * arrays or joined strings, so the assertions also fix the order in which the findings come out.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.CommonStructure.SwcInternalBehavior;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.NvBlockComponent;
using torneTec.SystemDesk.DomainRules.SoftwareSystems.SwComponentTemplate.SwcInternalBehavior;
using Xunit;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.InternalBehaviors
{
    public class ServiceDependencyTests
    {
        /// <summary>
        /// Builds one service dependency object. The content is spliced in raw, so it must be a
        /// comma-separated list of JSON properties without braces of its own. Because the raw
        /// string uses $$, only {{ }} interpolates and single braces stay literal JSON.
        /// </summary>
        private static string Dependency(string name, string content) => $$"""{ "Type": "ISwcServiceDependency", "Name": "{{name}}", {{content}} }""";

        /// <summary>
        /// The port is referenced by name, so a port prototype with that name must be declared
        /// elsewhere in the same array for the reference to point at something.
        /// </summary>
        private static string Port(string role, string port) => $$"""{ "Type": "IRoleBasedPortAssignment", "Role": "{{role}}", "PortPrototypeRef": "{{port}}" }""";

        /// <summary>
        /// Renders each finding as the name of the element it is attached to, a colon and its
        /// message code, then "/code" for each child message. For example, a finding on "Twice"
        /// with two child messages of 3341 gives "Twice:3340/3341/3341".
        /// </summary>
        private static string[] Found(string json, string rule) =>
            Model.Run("[" + json + "]", rule).Select(f => Element.NameOf(f.Info.Element) + ":" + f.Message.MessageCode
                + string.Concat(f.Message.ChildMessages.Select(c => "/" + c.MessageCode))).ToArray();

        [Fact]
        public void TemporaryRamBlockExcludesDefaultValue_ReportsBothRolesAssigned()
        {
            // Both fragments are bare properties, so they can be combined with a comma inside a
            // single dependency.
            const string ram = """ "AssignedDataTypes": [ { "Type": "IRoleBasedDataTypeAssignment", "Role": "temporaryRamBlock" } ] """;
            const string value = """ "AssignedDatas": [ { "Type": "IRoleBasedDataAssignment", "Role": "defaultValue" } ] """;

            // Only the dependency that has both the temporaryRamBlock and the defaultValue role is
            // reported. Ram and Value, each with one role alone, yield no finding.
            Assert.Equal(new[] { "Both:3410" }, Found(Dependency("Both", ram + "," + value) + "," + Dependency("Ram", ram) + "," + Dependency("Value", value),
                nameof(TemporaryRamBlockExcludesDefaultValue)));
        }

        [Fact]
        public void ExistenceOfNvBlockNeeds_ReportsStoringNeedsWithoutANvDataPort()
        {
            // When ports is omitted, AssignedPorts is an empty array, so the dependency has no
            // port assignment at all.
            static string Needs(string name, string needs, string ports = "") =>
                Dependency(name, $$""" "ServiceNeeds": { "Type": "INvBlockNeeds", {{needs}} }, "AssignedPorts": [ {{ports}} ] """);

            // Port P is declared first so that the assignments can resolve it. A storing flag set
            // to true, or a writing period alone, without a port in the NvDataPort role, is
            // reported; OtherRole is reported even though it assigns P, because its role is
            // "Other". WithPort, NoStoring (flag false) and OtherNeeds (a different needs type)
            // give no finding.
            Assert.Equal(new[] { "Cyclic:3334", "Emergency:3334", "Period:3334", "Immediate:3334", "OnChange:3334", "OtherRole:3334" }, Found(
                """{ "Type": "IRPortPrototype", "Name": "P" },""" +
                string.Join(",", Needs("Cyclic", "\"StoreCyclic\": true"), Needs("Emergency", "\"StoreEmergency\": true"), Needs("Period", "\"CyclicWritingPeriod\": 0.1"),
                    Needs("Immediate", "\"StoreImmediate\": true"), Needs("OnChange", "\"StoreOnChange\": true"), Needs("OtherRole", "\"StoreCyclic\": true", Port("Other", "P")),
                    Needs("WithPort", "\"StoreCyclic\": true", Port("NvDataPort", "P")), Needs("NoStoring", "\"StoreCyclic\": false"),
                    Dependency("OtherNeeds", """ "ServiceNeeds": { "Type": "IEcuStateMgrUserNeeds" } """)),
                nameof(ExistenceOfNvBlockNeeds)));
        }

        [Fact]
        public void SwcPortRoleUniqueness_ReportsARoleAssignedTwiceWithEachAssignment()
        {
            // Twice assigns role A to both P1 and P2, which gives one finding with a child message
            // per conflicting assignment. Role C, used once, and the assignment without a role are
            // not reported. Once uses different roles on the same port, and None has no
            // assignments, so neither is reported.
            Assert.Equal(new[] { "Twice:3340/3341/3341" }, Found(
                """{ "Type": "IRPortPrototype", "Name": "P1" }, { "Type": "IRPortPrototype", "Name": "P2" }, { "Type": "IRPortPrototype", "Name": "P3" },""" +
                Dependency("Twice", $$""" "AssignedPorts": [ {{Port("A", "P1")}}, {{Port("A", "P2")}}, {{Port("C", "P3")}}, { "Type": "IRoleBasedPortAssignment" } ] """) + "," +
                Dependency("Once", $$""" "AssignedPorts": [ {{Port("A", "P1")}}, {{Port("B", "P1")}}, { "Type": "IRoleBasedPortAssignment", "PortPrototypeRef": "P2" } ] """) + "," + Dependency("None", """ "AssignedPorts": [] """),
                nameof(SwcPortRoleUniqueness)));
        }

        [Fact]
        public void ValidationRuleSwcServiceDependencyReferencedElementsNotInComponent_ReportsAssignedElementsOfOtherComponentsAndInterfaces()
        {
            static string Data(string content) => $$"""{ "Type": "IRoleBasedDataAssignment", {{content}} }""";
            static string Parameter(string content) => Data($$""" "UsedParameterElement": { "Type": "IAutosarParameterRef", {{content}} } """);
            static string Variable(string content) => Data($$""" "UsedDataElement": { "Type": "IAutosarVariableRef", {{content}} } """);
            // The kind selects both the property name and the type: Iref("Variable", ...) gives an
            // AutosarVariableIref of type IVariableInAtomicSWCTypeInstanceRef.
            static string Iref(string kind, string port, string target) =>
                $$""" "Autosar{{kind}}Iref": { "Type": "I{{kind}}InAtomicSWCTypeInstanceRef", "PortPrototypeRef": "{{port}}", "TargetDataPrototypeRef": "{{target}}" } """;

            // Good refers only to Swc's own PIM, memories, port and group, and to De, which
            // belongs to If, the interface required by port Own; it gives no finding. Each other
            // dependency points at an element of component Other or of another interface.
            string dependencies = string.Join(",",
                Dependency("Good", $$""" "AssignedDatas": [ {{Data("\"UsedPimRef\": \"OwnPim\"")}}, {{Parameter("\"LocalParameterRef\": \"OwnPar\"")}}, {{Variable("\"LocalVariableRef\": \"OwnVar\"")}}, {{Variable(Iref("Variable", "Own", "De"))}} ], "AssignedPorts": [ {{Port("A", "Own")}} ], "RepresentedPortGroupRef": "OwnGroup" """),
                Dependency("Pim", $$""" "AssignedDatas": [ {{Data("\"UsedPimRef\": \"ForeignPim\"")}} ] """),
                Dependency("Local", $$""" "AssignedDatas": [ {{Parameter("\"LocalParameterRef\": \"ForeignPar\"")}}, {{Variable("\"LocalVariableRef\": \"ForeignVar\"")}} ] """),
                Dependency("ForeignPort", $$""" "AssignedDatas": [ {{Parameter(Iref("Parameter", "Foreign", "De"))}}, {{Variable(Iref("Variable", "Foreign", "De"))}} ], "AssignedPorts": [ {{Port("A", "Foreign")}} ] """),
                Dependency("OtherInterface", $$""" "AssignedDatas": [ {{Parameter(Iref("Parameter", "Own", "De2"))}}, {{Variable(Iref("Variable", "Own", "De2"))}} ] """),
                Dependency("Group", """ "RepresentedPortGroupRef": "ForeignGroup" """));

            // Component Other owns every Foreign element and ForeignGroup. Component Swc owns the
            // Own elements and holds all the dependencies, so Other exists only to be referenced.
            string[] found = Found($$"""
                { "Type": "ISenderReceiverInterface", "Name": "If", "DataElements": [ { "Type": "IVariableDataPrototype", "Name": "De" } ] },
                { "Type": "ISenderReceiverInterface", "Name": "If2", "DataElements": [ { "Type": "IVariableDataPrototype", "Name": "De2" } ] },
                { "Type": "IAtomicSwComponentType", "Name": "Other", "Ports": [ { "Type": "IRPortPrototype", "Name": "Foreign", "RequiredInterfaceTref": "If" } ],
                  "PortGroups": [ { "Type": "IPortGroup", "Name": "ForeignGroup" } ],
                  "InternalBehaviors": [ { "Type": "ISwcInternalBehavior", "Name": "OtherIb", "PerInstanceMemorys": [ { "Type": "IPerInstanceMemory", "Name": "ForeignPim" } ],
                    "StaticMemorys": [ { "Type": "IVariableDataPrototype", "Name": "ForeignVar" } ], "ConstantMemorys": [ { "Type": "IParameterDataPrototype", "Name": "ForeignPar" } ] } ] },
                { "Type": "IAtomicSwComponentType", "Name": "Swc", "Ports": [ { "Type": "IRPortPrototype", "Name": "Own", "RequiredInterfaceTref": "If" } ],
                  "PortGroups": [ { "Type": "IPortGroup", "Name": "OwnGroup" } ],
                  "InternalBehaviors": [ { "Type": "ISwcInternalBehavior", "Name": "Ib", "PerInstanceMemorys": [ { "Type": "IPerInstanceMemory", "Name": "OwnPim" } ],
                    "StaticMemorys": [ { "Type": "IVariableDataPrototype", "Name": "OwnVar" } ], "ConstantMemorys": [ { "Type": "IParameterDataPrototype", "Name": "OwnPar" } ],
                    "ServiceDependencys": [ {{dependencies}} ] } ] }
                """, nameof(ValidationRuleSwcServiceDependencyReferencedElementsNotInComponent));

            // Traced per dependency: Pim gives one finding. Local gives one per assignment, so
            // two. ForeignPort gives three: its parameter, its variable and its port assignment.
            // OtherInterface gives two, because De2 belongs to If2, not If. Group gives one.
            Assert.Equal("Pim:3576 Local:3576 Local:3576 ForeignPort:1509 ForeignPort:1509 ForeignPort:1509 OtherInterface:3575 OtherInterface:3575 Group:3577", string.Join(" ", found));
        }

        [Fact]
        public void ValidationRuleSwcServiceDependencyReferencedElementsNotInComponent_NamesThePortOfAVariableOfAnotherInterface()
        {
            // Interface If has no data elements and only If2 holds De2, so the single variable
            // reference through port Own yields exactly one finding.
            var finding = Assert.Single(Model.Run("""
                [ { "Type": "ISenderReceiverInterface", "Name": "If" }, { "Type": "ISenderReceiverInterface", "Name": "If2", "DataElements": [ { "Type": "IVariableDataPrototype", "Name": "De2" } ] },
                { "Type": "IAtomicSwComponentType", "Name": "Swc", "Ports": [ { "Type": "IRPortPrototype", "Name": "Own", "RequiredInterfaceTref": "If" } ],
                  "InternalBehaviors": [ { "Type": "ISwcInternalBehavior", "ServiceDependencys": [ { "Type": "ISwcServiceDependency", "Name": "Dep", "AssignedDatas": [ { "Type": "IRoleBasedDataAssignment",
                    "UsedDataElement": { "Type": "IAutosarVariableRef", "AutosarVariableIref": { "Type": "IVariableInAtomicSWCTypeInstanceRef", "PortPrototypeRef": "Own", "TargetDataPrototypeRef": "De2" } } } ] } ] } ] } ]
                """, nameof(ValidationRuleSwcServiceDependencyReferencedElementsNotInComponent)));

            Assert.Equal(3575, finding.Message.MessageCode);
            // The fourth message parameter names the port as component and port name joined by a
            // slash.
            Assert.Equal("Swc/Own", finding.Message.Parameters[3].Text);
        }

        [Fact]
        public void SwcServiceDependencyCanOnlyUseServicePorts_ReportsNonServicePortsAndServicePortsAsNvDataPorts()
        {
            // The fragment ends with a comma so that further properties can follow it directly.
            const string nv = """ "ServiceNeeds": { "Type": "INvBlockNeeds" }, """;

            // Findings are named here by the owner of the element they are attached to, unlike in
            // Found. Traced: NvService has NvBlockNeeds with an NvDataPort to the service
            // interface, which gives 3396. Plain assigns a port whose interface leaves IsService
            // unset, which gives 3243. ServicePorts, ApplicationNvData and Nv give no finding,
            // including the port NoInterface, which has no interface.
            Assert.Equal(new[] { "NvService:3396", "Plain:3243" }, Model.Run($$"""
                [ { "Type": "ISenderReceiverInterface", "Name": "Service", "IsService": { "Type": "IBooleanValueVariationPoint", "Value": true } },
                  { "Type": "ISenderReceiverInterface", "Name": "Application", "IsService": { "Type": "IBooleanValueVariationPoint", "Value": false } },
                  { "Type": "ISenderReceiverInterface", "Name": "Unset" },
                  { "Type": "IRPortPrototype", "Name": "ToService", "RequiredInterfaceTref": "Service" }, { "Type": "IRPortPrototype", "Name": "ToApplication", "RequiredInterfaceTref": "Application" },
                  { "Type": "IRPortPrototype", "Name": "ToUnset", "RequiredInterfaceTref": "Unset" }, { "Type": "IRPortPrototype", "Name": "NoInterface" },
                  {{Dependency("ServicePorts", $$""" "AssignedPorts": [ {{Port("A", "ToService")}}, {{Port("NvDataPort", "ToService")}}, {{Port("B", "NoInterface")}} ] """)}},
                  {{Dependency("ApplicationNvData", $$""" "AssignedPorts": [ {{Port("NvDataPort", "ToApplication")}} ] """)}},
                  {{Dependency("Nv", nv + $$""" "AssignedPorts": [ {{Port("A", "ToApplication")}}, {{Port("NvDataPort", "ToUnset")}} ] """)}},
                  {{Dependency("NvService", nv + $$""" "AssignedPorts": [ {{Port("A", "ToService")}}, {{Port("NvDataPort", "ToService")}} ] """)}},
                  {{Dependency("Plain", $$""" "AssignedPorts": [ {{Port("A", "ToUnset")}} ] """)}} ]
                """, nameof(SwcServiceDependencyCanOnlyUseServicePorts))
                .Select(f => Element.NameOf(f.Info.Element.Owner) + ":" + f.Message.MessageCode));
        }
    }
}
