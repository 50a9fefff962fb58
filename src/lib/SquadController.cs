using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace SquadEditor {
    public class SquadController {
        private string currentPath = ""; // Current path to xml
        private Squad currentSquad = new Squad();
        /// <summary>
        /// One serializer is reused for every open; both catch blocks replace it with a new one.
        /// </summary>
        private XmlSerializer serializer = new XmlSerializer(typeof(Squad));

        public string CurrentPath {
            get { return this.currentPath; }
        }

        private SquadController() { }

        /// <summary>
        /// Created eagerly during type initialization, so Instance returns this object.
        /// </summary>
        private static SquadController instance = new SquadController();

        public static SquadController Instance {
            get {
                if (instance == null) {
                    lock(instance) {
                        if (instance == null) {
                            instance = new SquadController();
                        }
                    }
                }
                return instance;
            }
        }

        public Squad CurrentSquad {
            get {
                return currentSquad;
            }

            set {
                currentSquad = value;
            }
        }
        /// <summary>
        /// Saves squad to same xml as it was opened from
        /// </summary>
        /// <return>Boolean informing user about script success</return>
        public bool Save() {
            // An empty path means nothing was opened or saved, or the last attempt failed; &&
            // skips SaveAs then.
            return (currentPath.Length > 0 && this.SaveAs(currentPath));
        }

        /// <summary>
        /// Saves squad to new file in xml format with predefined format
        /// </summary>
        /// <param name="path">Path to xml, where user wants to save</param>
        /// <return>Boolean informing user about script success</return>
        public bool SaveAs(string path) {
            bool ret = false;

            try {
                // ToXml is used instead of the serializer so the fixed header lines are written;
                // any existing file is overwritten.
                File.WriteAllText(path, currentSquad.ToXml(), Encoding.UTF8);
                ret = true;
                currentPath = path;
            } catch {
                serializer = new XmlSerializer(typeof(Squad));
                ret = false;
                // After a failed save, Save returns false until SaveAs succeeds.
                currentPath = "";
            }

            return ret;
        }

        /// <summary>
        /// Loads xml document to squad
        /// </summary>
        /// <param name="path">Path to xml, that user wants to load</param>
        /// <return>Boolean informing user about script success</return>
        public bool Open(string path)
        {
            bool ret = false;

            try {
                // OpenOrCreate creates a missing file empty; an empty stream fails to deserialize
                // and ends in the catch.
                using (FileStream fs = new FileStream(path, FileMode.OpenOrCreate)) {
                    // Ignore lets a file with a DOCTYPE load without resolving squad.dtd; the
                    // default setting rejects it.
                    currentSquad = (Squad) serializer.Deserialize(XmlReader.Create(fs, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }));
                }
                ret = true;
                currentPath = path;
            } catch {
                serializer = new XmlSerializer(typeof(Squad));
                // A failed open leaves an empty squad rather than a partly read one.
                currentSquad = new Squad();
                ret = false;
                currentPath = "";
            }

            return ret;
        }

        /// <summary>
        /// Creates empty squad
        /// </summary>
        public void New() {
            this.currentPath = "";
            this.currentSquad = new Squad();
        }
    }
}
