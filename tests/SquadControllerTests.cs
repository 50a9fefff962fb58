/*
 * Checks that the singleton SquadController saves a squad and reads it back unchanged, and how
 * Open, Save and SaveAs behave without a path or with bad files. The controller is shared, so each
 * test resets it with New or NewSquad first. Each test has its own random temp file and deletes it
 * at the end.
 */
using System.IO;
using Xunit;

namespace SquadEditor.Tests {
    public class SquadControllerTests {
        private SquadController controller = SquadController.Instance;
        private string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");

        private Squad NewSquad() {
            controller.New();
            // A known squad with two members lets tests compare exact xml text.
            controller.CurrentSquad = new Squad("TAG", "Task Force", "tf@example.com", "tf.example.com", "tf.paa", "TF");
            controller.CurrentSquad.Members.Add(new Member("111", "Alpha", "Al", "al@example.com", "1", "lead"));
            controller.CurrentSquad.Members.Add(new Member("222", "Bravo", "Bo", "bo@example.com", "2", "medic"));
            return controller.CurrentSquad;
        }

        [Fact]
        public void SaveAsThenOpenGivesBackTheSquad() {
            // The ampersand, angle brackets and quotes show that escaping survives both the text
            // on disk and the values read back.
            NewSquad().Name = "Smith & Sons <TF>";
            controller.CurrentSquad.Members[1].Nick = "Bravo \"B\"";
            string xml = controller.CurrentSquad.ToXml();
            Assert.True(controller.SaveAs(path));
            Assert.Equal(path, controller.CurrentPath);
            Assert.Equal(xml, File.ReadAllText(path));
            Assert.Contains("\r\n <member id=\"222\" nick=\"Bravo &quot;B&quot;\">\r\n  <name>Bo</name>\r\n  <email>bo@example.com</email>\r\n  <icq>2</icq>\r\n  <remark>medic</remark>\r\n </member>\r\n</squad>", xml);

            controller.New();
            Assert.True(controller.Open(path));
            Assert.Equal(2, controller.CurrentSquad.Members.Count);
            Assert.Equal("Smith & Sons <TF>", controller.CurrentSquad.Name);
            Assert.Equal(xml, controller.CurrentSquad.ToXml());
            File.Delete(path);
        }

        [Fact]
        public void OpenReadsAStandardSquadXml() {
            string xml = NewSquad().ToXml();
            // ToXml writes the doctype as <?DOCTYPE ...?>, so swapping in the standard <!DOCTYPE
            // ...> form shows that Open reads it.
            File.WriteAllText(path, xml.Replace("<?DOCTYPE squad SYSTEM \"squad.dtd\"?>", "<!DOCTYPE squad SYSTEM \"squad.dtd\">"));
            controller.New();
            Assert.True(controller.Open(path));
            Assert.Equal(xml, controller.CurrentSquad.ToXml());
            File.Delete(path);
        }

        [Fact]
        public void SaveNeedsAPathAndWritesToIt() {
            controller.New();
            // Save fails until SaveAs has set a current path.
            Assert.False(controller.Save());
            Assert.True(controller.SaveAs(path));
            controller.CurrentSquad.Title = "Changed";
            Assert.True(controller.Save());
            controller.New();
            Assert.True(controller.Open(path));
            Assert.Equal("Changed", controller.CurrentSquad.Title);
            File.Delete(path);
        }

        [Fact]
        public void OpenAndSaveAsFailOnBadFiles() {
            File.WriteAllText(path, "not a squad");
            NewSquad();
            // A failed Open leaves a new, empty squad and no path, not the squad loaded before.
            Assert.False(controller.Open(path));
            Assert.Equal("", controller.CurrentSquad.Nick);
            Assert.Empty(controller.CurrentSquad.Members);
            Assert.Equal("", controller.CurrentPath);

            Assert.True(controller.SaveAs(path));
            // SaveAs into a missing folder fails and clears the path that the earlier SaveAs set.
            Assert.False(controller.SaveAs(Path.Combine(path + ".missing", "squad.xml")));
            Assert.Equal("", controller.CurrentPath);
            File.Delete(path);
        }
    }
}
