/*
 * Reads an XML UI template from the project's Resources/Templete/UI folder, then logs the id
 * attribute of each window element and the inner text of that window's direct text children.
 */
using UnityEngine;
using System.Xml;

namespace UI
{
    public class UIFactory
    {
        private static UIFactory instance = new UIFactory();
        public static UIFactory Instance
        {
            get
            {
                return instance;
            }
        }

        private UIFactory()
        {
        }

        public void Create(string filename)
        {
            Page p = new Page();

            XmlDocument xmldoc = Load(filename);
            XmlNode root = xmldoc.FirstChild;
            XmlNodeList windowNodes = xmldoc.GetElementsByTagName("window");
            foreach (XmlNode windowNode in windowNodes)
            {
                // Every window element needs an id attribute; if it is missing, Attributes["id"]
                // is null.
                Debug.LogWarning("window.id=" + windowNode.Attributes["id"].Value);
                foreach (XmlNode child in windowNode.ChildNodes)
                {
                    if (child.Name == "text")
                    {
                        Debug.LogWarning("text=" + child.InnerText);
                    }
                }
            }
        }

        private XmlDocument Load(string filename)
        {
            // The path lies under Application.dataPath with the .ui extension added, so filename
            // menu gives .../Resources/Templete/UI/menu.ui.
            string path = Application.dataPath + "/Resources/Templete/UI/" + filename + ".ui";
            Debug.LogWarning(path + "");
            XmlDocument doc = new XmlDocument();
            // With no resolver set, external DTDs and entities referenced by the file are not
            // fetched.
            doc.XmlResolver = null;
            doc.Load(path);
            return doc;
        }
    }
}
