/*
 * Holds one squad member as six strings and renders it as a member element of a squad xml. The
 * attributes let XmlSerializer read id and nick as xml attributes and the other four as child
 * elements. ToXml writes the same layout by hand, with fixed indentation and CRLF line ends.
 */
using System;
using System.Security;
using System.Xml.Serialization;

namespace SquadEditor {
    public class Member {
        /// <summary>
        /// Every field starts empty, so a member built without arguments writes empty elements
        /// rather than leaving them out.
        /// </summary>
        private string id = "";
        private string nick = "";
        private string name = "";
        private string email = "";
        private string icq = "";
        private string remark = "";

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create members while reading.
        /// </summary>
        public Member() { }

        public Member(string id, string nick, string name, string email, string icq, string remark) {
            this.id = id;
            this.nick = nick;
            this.name = name;
            this.email = email;
            this.icq = icq;
            this.remark = remark;
        }

        [XmlAttribute("id")]
        public string Id {
            get {
                return id;
            }
            set {
                id = value;
            }
        }

        [XmlAttribute("nick")]
        public string Nick {
            get {
                return nick;
            }
            set {
                nick = value;
            }
        }

        [XmlElement("name")]
        public string Name {
            get {
                return name;
            }
            set {
                name = value;
            }
        }

        [XmlElement("email")]
        public string Email {
            get {
                return email;
            }
            set {
                email = value;
            }
        }

        [XmlElement("icq")]
        public string Icq {
            get {
                return icq;
            }
            set {
                icq = value;
            }
        }

        [XmlElement("remark")]
        public string Remark {
            get {
                return remark;
            }
            set {
                remark = value;
            }
        }

        /// <summary>
        /// Creates member xml string with predefined format
        /// </summary>
        /// <return>String with member xml content</return>
        public string ToXml() {
            // SecurityElement.Escape turns ampersands, angle brackets, quotes and apostrophes into
            // entities; nick Bravo "B" becomes nick="Bravo &quot;B&quot;". The element is indented
            // one space and its children two, with no trailing line break after the closing tag.
            return " <member id=\"" + SecurityElement.Escape(id) + "\" nick=\"" + SecurityElement.Escape(nick) + "\">\r\n  " +
            "<name>" + SecurityElement.Escape(name) + "</name>\r\n  " +
            "<email>" + SecurityElement.Escape(email) + "</email>\r\n  " +
            "<icq>" + SecurityElement.Escape(icq) + "</icq>\r\n  " +
            "<remark>" + SecurityElement.Escape(remark) + "</remark>\r\n " +
            "</member>";
        }
    }
}
