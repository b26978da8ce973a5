/*
 * xUnit tests for SWVersion that cover parsing a version string, comparing versions, and reading
 * versions and numbers from files. Each test instance creates its own temporary folder in the
 * constructor and deletes it recursively in Dispose, and WriteFile puts text files there for the
 * file readers.
 */
using System;
using System.IO;
using Xunit;

namespace SWVersion
{
    public class SWVersionTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance keeps separate test instances from sharing files.
        /// </summary>
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public SWVersionTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private string WriteFile(string name, string text)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void ParsesMajorMediumMinor()
        {
            // The trailing letter appears only in Version_Complete, while Version and ToString
            // give the three numbers alone.
            SWVersion swv = new SWVersion("1.12.3b");

            Assert.True(swv.IS_Valid);
            Assert.Equal(1, swv.MajorVer);
            Assert.Equal(12, swv.MediumVer);
            Assert.Equal(3, swv.MinorVer);
            Assert.Equal("1.12.3", swv.Version);
            Assert.Equal("1.12.3b", swv.Version_Complete);
            Assert.Equal("1.12.3", swv.ToString());
            Assert.Equal("1.12.3", string.Format("{0}", swv));
        }

        [Theory]
        [InlineData("1.2")]
        [InlineData("1.x.3")]
        public void NotThreeNumericPartsIsNotValid(string version)
        {
            Assert.False(new SWVersion(version).IS_Valid);
        }

        /// <summary>
        /// Expected 1 means the second version is newer, -1 means it is older, and 0 means they are
        /// equal. The first part that differs decides the result, so 1.3.0 against 1.2.9 gives -1.
        /// </summary>
        [Theory]
        [InlineData("1.2.3", "2.0.0", 1)]
        [InlineData("2.0.0", "1.9.9", -1)]
        [InlineData("1.2.3", "1.3.0", 1)]
        [InlineData("1.3.0", "1.2.9", -1)]
        [InlineData("1.2.3", "1.2.4", 1)]
        [InlineData("1.2.4", "1.2.3", -1)]
        [InlineData("1.2.3", "1.2.3", 0)]
        public void ComparesVersions(string versione1, string versione2, int expected)
        {
            Assert.Equal(expected, SWVersion.ConfrontaVersioni(versione1, versione2));
        }

        [Fact]
        public void ReadsVersionFileSkipping9999Lines()
        {
            string path = WriteFile("version.txt", "9.9.9.9\n2.5.1\n");

            SWVersion swv = SWVersion.GetSWVersion(path);

            Assert.True(swv.IS_Valid);
            Assert.Equal("2.5.1", swv.Version);
        }

        [Fact]
        public void ReadsBetaAndAlfaNumbers()
        {
            Assert.Equal(7, SWVersion.GetBetaVersion(WriteFile("beta.txt", "7\n")));
            // The alfa reader is expected to get 4 from the line a-4.
            Assert.Equal(4, SWVersion.GetAlfaVersion(WriteFile("alfa.txt", "a-4\n")));
        }

        [Fact]
        public void MissingFileGivesInvalidVersionAndZeros()
        {
            // Nothing is written to this path, so all three readers meet a missing file.
            string path = Path.Combine(folder, "missing.txt");

            Assert.False(SWVersion.GetSWVersion(path).IS_Valid);
            Assert.Equal(0, SWVersion.GetBetaVersion(path));
            Assert.Equal(0, SWVersion.GetAlfaVersion(path));
        }

        /// <summary>
        /// Beta is 0 when an a- line follows the 7 or when the number has a leading dot.
        /// </summary>
        [Theory]
        [InlineData("7\na-4\n")]
        [InlineData(".7\n")]
        public void BetaIsZeroWithAlfaOrDotLine(string text)
        {
            Assert.Equal(0, SWVersion.GetBetaVersion(WriteFile("beta.txt", text)));
        }
    }
}
