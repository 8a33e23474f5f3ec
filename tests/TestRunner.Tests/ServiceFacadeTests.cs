/*
 * Builds a temporary folder with one subfolder, a .tstest, an .aii and a .txt file. It then checks
 * that ServiceFacade.GetDirectoryByName lists the subfolder and only the two test files, that a
 * missing folder gives an Error and no children, and that running InitializeDrive twice adds no
 * duplicates. xUnit makes a new instance for each test and disposes it afterwards, so each test
 * gets its own folder.
 */
using System.IO;
using System.Linq;
using TestRunner.Models;
using Xunit;

namespace TestRunner.Tests
{
    /// <summary>
    /// Browsing the file tree through ServiceFacade.
    /// </summary>
    public class ServiceFacadeTests : System.IDisposable
    {
        private readonly string _root;

        public ServiceFacadeTests()
        {
            // A random folder name keeps parallel or leftover runs from sharing files.
            _root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            System.IO.Directory.CreateDirectory(Path.Combine(_root, "Sub"));
            System.IO.File.WriteAllText(Path.Combine(_root, "Login.tstest"), "");
            System.IO.File.WriteAllText(Path.Combine(_root, "Web.aii"), "");
            System.IO.File.WriteAllText(Path.Combine(_root, "notes.txt"), "");
        }

        public void Dispose()
        {
            System.IO.Directory.Delete(_root, true);
        }

        [Fact]
        public void GetDirectoryByName_ListsSubfoldersAndOnlyTestFiles()
        {
            var directory = ServiceFacade.GetDirectoryByName(_root);

            Assert.Null(directory.Error);
            // Directory and File are qualified throughout because System.IO and TestRunner.Models
            // both declare them.
            var sub = Assert.IsType<Models.Directory>(Assert.Single(directory.Children, c => c is Models.Directory));
            Assert.Equal("Sub", sub.Name);
            Assert.Equal(Path.Combine(_root, "Sub"), sub.FullPath);
            var files = directory.Children.OfType<Models.File>().Select(f => f.Name).OrderBy(n => n);
            Assert.Equal(new[] { "Login.tstest", "Web.aii" }, files);
        }

        [Fact]
        public void GetDirectoryByName_MissingFolder_SetsError()
        {
            var directory = ServiceFacade.GetDirectoryByName(Path.Combine(_root, "missing"));

            Assert.False(string.IsNullOrEmpty(directory.Error));
            Assert.Empty(directory.Children);
        }

        [Fact]
        public void InitializeDrive_LoadedTwice_KeepsOneEntryEach()
        {
            var drive = new Drive(_root, true);

            ServiceFacade.InitializeDrive(drive);
            ServiceFacade.InitializeDrive(drive);

            // Three entries are Sub plus the two test files, with notes.txt filtered out; a second
            // load must not add copies.
            Assert.Equal(3, drive.Children.Count);
        }
    }
}
