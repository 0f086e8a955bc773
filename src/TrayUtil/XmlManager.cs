/*
 * Reads and writes the XML file that holds launcher entries and tool switches. The file has a Root
 * element with one settings element carrying four boolean attributes, followed by any number of
 * exe elements with name, path and arguments. createXml writes a default file with no entries.
 * loadFromXml turns the file into an Items object, and saveToXml writes one back. Every method
 * catches its own exceptions and shows them in a message box, so callers never see a failure.
 */
using System;
using System.Text;
using System.Xml;
using System.Windows.Forms;

namespace TrayUtil
{
    public static class XmlManager
    {
        /// <summary>
        /// A failure partway through still returns the Items built so far. For example, an exe
        /// element missing one attribute throws, so the entries read before it remain and the
        /// settings flags keep the values a new Items has.
        /// </summary>
        public static Items loadFromXml(string file)
        {
            Items items = new Items();

            try
            {
                XmlDocument xmldoc = new XmlDocument();
                // With no resolver, external DTDs and entities are not fetched while loading.
                xmldoc.XmlResolver = null;
                xmldoc.Load(file);

                // Parallel lists are filled in document order, so index i refers to the same entry
                // in names, path and arguments.
                XmlNodeList xmlnode = xmldoc.SelectNodes("/Root/exe");
                for (int i = 0; i < xmlnode.Count; i++)
                {
                    items.names.Add(xmlnode.Item(i).Attributes["name"].Value);
                    items.path.Add(xmlnode.Item(i).Attributes["path"].Value);
                    items.arguments.Add(xmlnode.Item(i).Attributes["arguments"].Value);
                }

                xmlnode = xmldoc.SelectNodes("/Root/settings");

                // Only the exact lowercase text true sets a flag; True, 1 or any other value
                // counts as false. A missing settings element or attribute throws and falls into
                // the catch.
                string str = xmlnode.Item(0).Attributes["portableMode"].Value;
                if (String.Equals(str, "true"))
                    items.portableMode = true;
                else
                    items.portableMode = false;

                str = xmlnode.Item(0).Attributes["activateScreenshot"].Value;
                if (String.Equals(str, "true"))
                    items.activateScreenshot = true;
                else
                    items.activateScreenshot = false;

                str = xmlnode.Item(0).Attributes["activateTaskManager"].Value;
                if (String.Equals(str, "true"))
                    items.activateTaskManager = true;
                else
                    items.activateTaskManager = false;

                str = xmlnode.Item(0).Attributes["activateCalculator"].Value;
                if (String.Equals(str, "true"))
                    items.activateCalculator = true;
                else
                    items.activateCalculator = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return items;
        }

        /// <summary>
        /// Rebuilds the whole file from scratch instead of editing it, writing settings before the
        /// entries. Reading uses paths, so the order inside Root does not matter to loadFromXml.
        /// All three lists must hold at least names.Count items, or indexing throws and the file is
        /// left unsaved.
        /// </summary>
        public static void saveToXml(Items items, string file)
        {
            try
            {
                XmlDocument xDoc = new XmlDocument();
                XmlDeclaration xDcl = xDoc.CreateXmlDeclaration("1.0", Encoding.UTF8.WebName, null);
                xDoc.AppendChild(xDcl);
                XmlElement xEle = xDoc.CreateElement("", "Root", "");
                xDoc.AppendChild(xEle);

                XmlNode nodeSetting = xDoc.CreateNode(XmlNodeType.Element, "settings", null);

                XmlAttribute portableMode = xDoc.CreateAttribute("portableMode");
                if (items.portableMode)
                    portableMode.Value = "true";
                else
                    portableMode.Value = "false";
                nodeSetting.Attributes.Append(portableMode);

                XmlAttribute activateScreenshot = xDoc.CreateAttribute("activateScreenshot");
                if (items.activateScreenshot)
                    activateScreenshot.Value = "true";
                else
                    activateScreenshot.Value = "false";
                nodeSetting.Attributes.Append(activateScreenshot);

                XmlAttribute activateTaskManager = xDoc.CreateAttribute("activateTaskManager");
                if (items.activateTaskManager)
                    activateTaskManager.Value = "true";
                else
                    activateTaskManager.Value = "false";
                nodeSetting.Attributes.Append(activateTaskManager);

                XmlAttribute activateCalculator = xDoc.CreateAttribute("activateCalculator");
                if (items.activateCalculator)
                    activateCalculator.Value = "true";
                else
                    activateCalculator.Value = "false";
                nodeSetting.Attributes.Append(activateCalculator);

                xEle.AppendChild(nodeSetting);

                for (int i = 0; i < items.names.Count; ++i)
                {
                    XmlNode node = xDoc.CreateNode(XmlNodeType.Element, "exe", null);

                    XmlAttribute attName = xDoc.CreateAttribute("name");
                    attName.Value = items.names[i].ToString();

                    XmlAttribute attPath = xDoc.CreateAttribute("path");
                    attPath.Value = items.path[i].ToString();

                    XmlAttribute attArg = xDoc.CreateAttribute("arguments");
                    attArg.Value = items.arguments[i].ToString();

                    node.Attributes.Append(attName);
                    node.Attributes.Append(attPath);
                    node.Attributes.Append(attArg);

                    xEle.AppendChild(node);
                }

                // Saving overwrites any existing file; if building the document throws earlier,
                // the old file stays as it was.
                xDoc.Save(file);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes portable mode off and all three tools on, with no exe entries, so the first menu
        /// shows only the tools, Settings and Exit.
        /// </summary>
        public static void createXml(string strfile)
        {
            try
            {
                XmlDocument xDoc = new XmlDocument();
                XmlDeclaration xDcl = xDoc.CreateXmlDeclaration("1.0", Encoding.UTF8.WebName, null);
                xDoc.AppendChild(xDcl);
                XmlElement xEle = xDoc.CreateElement("", "Root", "");
                xDoc.AppendChild(xEle);

                XmlNode nodeSetting = xDoc.CreateNode(XmlNodeType.Element, "settings", null);

                XmlAttribute portableMode = xDoc.CreateAttribute("portableMode");
                portableMode.Value = "false";
                nodeSetting.Attributes.Append(portableMode);

                XmlAttribute activateScreenshot = xDoc.CreateAttribute("activateScreenshot");
                activateScreenshot.Value = "true";
                nodeSetting.Attributes.Append(activateScreenshot);

                XmlAttribute activateTaskManager = xDoc.CreateAttribute("activateTaskManager");
                activateTaskManager.Value = "true";
                nodeSetting.Attributes.Append(activateTaskManager);
                XmlAttribute activateCalculator = xDoc.CreateAttribute("activateCalculator");
                activateCalculator.Value = "true";
                nodeSetting.Attributes.Append(activateCalculator);
                xEle.AppendChild(nodeSetting);

                xDoc.Save(strfile);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
