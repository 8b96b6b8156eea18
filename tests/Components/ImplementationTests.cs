/*
 * Tests two implementation rules by writing implementation models as JSON text, running one rule
 * by name through Model.Run and checking the message codes and the element each finding names.
 * Each test mixes implementations that should be reported with ones that should pass, so the
 * assertions also pin down what each rule leaves alone.
 */
using System.Linq;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using Xunit;

namespace torneTec.SystemDesk.DomainRules.SoftwareSystems.Tests.Components
{
    public class ImplementationTests
    {
        /// <summary>
        /// body is spliced in raw after the name, so it must be comma-separated properties without
        /// enclosing braces.
        /// </summary>
        private static string Impl(string name, string body) => $@"{{ ""Type"": ""IImplementation"", ""Name"": ""{name}"", {body} }}";

        /// <summary>
        /// A null label is written as the JSON literal null instead of a quoted string, so a
        /// descriptor with a null ShortLabel can be modelled.
        /// </summary>
        private static string Artifact(string label, string category) =>
            $@"{{ ""Type"": ""IAutosarEngineeringObject"", ""ShortLabel"": {(label == null ? "null" : $"\"{label}\"")}, ""Category"": ""{category}"" }}";

        [Fact]
        public void AutosarEngineeringObjectNameCollision_ReportsDuplicatesAndMissingLabels()
        {
            // Bad holds "main"/SWSRC, a blank label, a required "MAIN"/"swsrc" and a dependency
            // with no descriptor; Good reuses "main" only across two categories.
            var findings = Model.Run("[" + Impl("Bad", $@"""CodeDescriptors"": [ {{ ""Type"": ""ICode"", ""ArtifactDescriptors"": [ {Artifact("main", "SWSRC")}, {Artifact(" ", "SWSRC")} ] }} ],
                    ""RequiredArtifacts"": [ {{ ""Type"": ""IDependencyOnArtifact"", ""ArtifactDescriptor"": {Artifact("MAIN", "swsrc")} }}, {{ ""Type"": ""IDependencyOnArtifact"" }} ]") + "," +
                Impl("Good", $@"""CodeDescriptors"": [ {{ ""Type"": ""ICode"", ""ArtifactDescriptors"": [ {Artifact("main", "SWSRC")}, {Artifact("main", "SWHDR")} ] }} ],
                    ""GeneratedArtifacts"": [ {{ ""Type"": ""IDependencyOnArtifact"", ""ArtifactDescriptor"": {Artifact("gen", "SWSRC")} }} ]") + "]",
                nameof(AutosarEngineeringObjectNameCollision));

            // Exactly two findings in this code order, and the next line expects both on Bad.
            Assert.Equal(new[] { 3182, 3044 }, findings.Codes());
            Assert.All(findings, f => Assert.Equal("Bad", Element.NameOf(f.Info.Element)));
        }

        [Fact]
        public void ImplementationCompilerOptions_ReportsTwoVendorEntriesAndOptionsThatAreNoMacros()
        {
            string Compiler(string vendor, string options) => $@"{{ ""Type"": ""ICompiler"", ""Vendor"": ""{vendor}"", ""Options"": ""{options}"" }}";
            var findings = Model.Run("[" +
                Impl("Two", $@"""Compilers"": [ {Compiler("torneTec", "")}, {Compiler("TORNETEC", "")} ]") + "," +
                Impl("Unsupported", $@"""Compilers"": [ {Compiler("torneTec", "-DA=1 -O2")}, {Compiler("other", "-O3")} ]") + "," +
                Impl("Macros", $@"""Compilers"": [ {Compiler("torneTec", "-DA=1 /DB")}, {Compiler("other", "-O3")} ]") + "," +
                Impl("OtherVendor", $@"""Compilers"": [ {Compiler("gnu", "-O2")} ]") + "]",
                nameof(ImplementationCompilerOptions));

            // Two lists the torneTec vendor twice, differing only in case; Unsupported has the
            // non-macro -O2; Macros (only -D and /D options) and the gnu-only OtherVendor pass.
            Assert.Equal(new[] { "Two", "Unsupported" }, findings.Select(f => Element.NameOf(f.Info.Element)));
            Assert.Equal(new[] { 3624, 3625 }, findings.Codes());
            // findings[1], the Unsupported one, quotes its whole options string.
            Assert.Contains("-DA=1 -O2", findings[1].Message.ToString());
        }
    }
}
