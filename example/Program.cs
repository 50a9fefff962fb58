using System;
using System.IO;

namespace SquadEditor.Example {
    public class Program {
        /// <summary>
        /// Adds a member to the squad xml at the given path and saves it, creating the file when it does not exist
        /// </summary>
        /// <param name="args">Path to xml, then the member's id, nick, name, email, icq and remark</param>
        /// <return>0 on success, 1 otherwise</return>
        public static int Main(string[] args) {
            // Only the id and the nick are required; the other four member fields are optional.
            if (args.Length < 3) {
                Console.WriteLine("Usage: dotnet run --project example -- <squad.xml> <id> <nick> [name] [email] [icq] [remark]");
                return 1;
            }

            SquadController controller = SquadController.Instance;
            string path = args[0];
            // This decides between Save and SaveAs below, because Save needs the path that Open or
            // SaveAs sets, and the tests expect it to fail after New.
            bool opened = File.Exists(path);

            if (!opened) {
                controller.New();
            } else if (!controller.Open(path)) {
                Console.Error.WriteLine("Cannot open " + path);
                return 1;
            }

            // Optional arguments that are not given become empty strings, so they are written as
            // empty elements.
            string Arg(int i) {
                return i < args.Length ? args[i] : "";
            }

            controller.CurrentSquad.Members.Add(new Member(args[1], args[2], Arg(3), Arg(4), Arg(5), Arg(6)));

            if (!(opened ? controller.Save() : controller.SaveAs(path))) {
                Console.Error.WriteLine("Cannot save " + path);
                return 1;
            }

            // This prints the squad as it was just written.
            Console.WriteLine(controller.CurrentSquad.ToXml());
            return 0;
        }
    }
}
