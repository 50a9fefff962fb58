/*
 * Holds one squad's profile fields and its member list in a shape XmlSerializer can read, with
 * nick as an attribute and the other fields and each member as child elements. ToXml writes the
 * file text by hand instead of through the serializer. It escapes each text field and appends each
 * member's own ToXml output in list order. Fields start as empty strings, so a squad made by the
 * parameterless constructor writes empty elements.
 */
using System;
using System.Security;
using System.Xml.Serialization;
using System.ComponentModel;

namespace SquadEditor {
    [XmlRoot("squad")]
    public class Squad {
        private string nick = "";
        private string name = "";
        private string email = "";
        private string web = "";
        private string picture = "";
        private string title = "";
        /// <summary>
        /// BindingList raises change notifications, so views bound to it see added or removed
        /// members.
        /// </summary>
        private BindingList<Member> members = new BindingList<Member>();

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the object before it
        /// fills in the properties.
        /// </summary>
        public Squad() { }

        public Squad(string nick, string name, string email, string web, string picture, string title) {
            this.nick = nick;
            this.name = name;
            this.email = email;
            this.web = web;
            this.picture = picture;
            this.title = title;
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
        [XmlElement("web")]
        public string Web {
            get {
                return web;
            }
            set {
                web = value;
            }
        }

        [XmlElement("picture")]
        public string Picture {
            get {
                return picture;
            }
            set {
                picture = value;
            }
        }

        [XmlElement("title")]
        public string Title {
            get {
                return title;
            }
            set {
                title = value;
            }
        }

        /// <summary>
        /// XmlElement on a collection puts each member as a repeated member element directly under
        /// squad, with no wrapping element.
        /// </summary>
        [XmlElement("member")]
        public BindingList<Member> Members {
            get {
                return members;
            }
            set {
                members = value;
            }
        }

        /// <summary>
        /// Creates squad xml string with predefined format
        /// </summary>
        /// <return>String with squad xml content</return>
        public string ToXml() {
            // SecurityElement.Escape swaps XML special characters for entities, so a name "A&B" is
            // written as "A&amp;B".
            string ret = "<?xml version=\"1.0\"?>\r\n<?DOCTYPE squad SYSTEM \"squad.dtd\"?>\r\n<?xml-stylesheet href=\"squad.xsl?\" type=\"text/xsl\"?>\r\n\r\n" +
            "<squad nick=\"" + SecurityElement.Escape(nick) + "\">\r\n " +
            "<name>" + SecurityElement.Escape(name) + "</name>\r\n " +
            "<email>" + SecurityElement.Escape(email) + "</email>\r\n " +
            "<web>" + SecurityElement.Escape(web) + "</web>\r\n " +
            "<picture>" + SecurityElement.Escape(picture) + "</picture>\r\n " +
            "<title>" + SecurityElement.Escape(title) + "</title>\r\n";

            // Each member goes on a new line in list order, so the output order follows the list.
            foreach (Member m in members) {
                ret += "\r\n" + m.ToXml();
            }

            ret += "\r\n" + "</squad>";

            return ret;
        }
    }
}
