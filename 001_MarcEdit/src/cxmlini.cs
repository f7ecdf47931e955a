/*
 * Reads and writes small XML settings files: application settings under an appsettings root and
 * the batch database under a mebatch_db root. Each method loads the file fresh with XmlResolver
 * set to null, selects nodes through an XPath built from its arguments, and saves the whole
 * document after any change. An empty path or a missing file makes a method return false, its
 * default or -1 without touching the file, and most failures are caught and turned into the same
 * results. The LoadDictionary overloads read nothing and hand back their default, or null.
 */
using System;
using System.Xml;
using System.Windows.Forms;

namespace MarcEdit
{
    public class cxmlini
    {
        /// <summary>
        /// Reports failures from DeleteSettings and BatchSaveSettings through RaiseError, and from
        /// AppendNode through LogError.
        /// </summary>
        private mglobal ObjG = new mglobal();
        /// <summary>
        /// Returns null without reading sPath; the other overloads return sDefault unchanged, so
        /// callers get their fallback text.
        /// </summary>
        public XmlDocument LoadDictionary(string sPath)
        {
            return null;
        }

        public string LoadDictionary(XmlDocument objXML, string sDialog, string sxPath, string sDefault)
        {
            return sDefault;
        }
        public string LoadDictionary(XmlDocument objXML, string sDialog, string sxPath, string sDefault, bool bEncoding)
        {
            return sDefault;
        }
        public string LoadDictionary(string sPath, string sDialog, string sxPath, string sDefault)
        {
            return sDefault;
        }
        public string LoadDictionary(string sPath, string sDialog, string sxPath, string sDefault, bool bEncoding)
        {
            return sDefault;
        }
        /// <summary>
        /// Reads /appsettings/sParent/sNode, so ("xslt", "marcxml") reads
        /// /appsettings/xslt/marcxml. An empty value gives sdefault but returns true. A missing
        /// node makes the InnerText read throw, which is caught and gives sdefault with false.
        /// </summary>
        public bool GetSettings(string sPath, string sParent, string sNode, string sdefault, ref string sReturn)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            // sPath must not be null, because this check runs before the try. The single | also
            // evaluates File.Exists for an empty path.
            if (sPath.Length == 0 | System.IO.File.Exists(sPath) == false)
            {
                sReturn = sdefault;
                return false;
            }

            try
            {
                xmldoc.Load(sPath);
                XmlNode oNode = xmldoc.SelectSingleNode("/appsettings/" + sParent + "/" + sNode);
                sReturn = oNode.InnerText;

                if (sReturn.Length == 0)
                {
                    sReturn = sdefault;
                }
                return true;
            }
            catch
            {
                sReturn = sdefault;
                return false;
            }
        }

        /// <summary>
        /// Sets /appsettings/sParent/sNode, creating the node and if needed its parent. It never
        /// creates the file, which must already exist with an appsettings root.
        /// </summary>
        public bool SaveSettings(string sPath, string sParent, string sNode, string sValue)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            if (sPath.Length == 0 | System.IO.File.Exists(sPath) == false)
            {
                return false;
            }
            try
            {
                xmldoc.Load(sPath);
                XmlNode oNode = xmldoc.SelectSingleNode("/appsettings/" + sParent + "/" + sNode);

                // For a missing node, the node is built under the existing parent, or the parent
                // and node are built together.
                if (oNode == null)
                {
                    oNode = xmldoc.SelectSingleNode("/appsettings/" + sParent);
                    if (oNode == null)
                    {
                        XmlElement oEl = xmldoc.CreateElement(sParent);
                        XmlElement oElX = xmldoc.CreateElement(sNode);
                        XmlText oText = xmldoc.CreateTextNode(sValue);
                        xmldoc.DocumentElement.SelectSingleNode("/appsettings").AppendChild(oEl);
                        xmldoc.DocumentElement.SelectSingleNode("/appsettings/" + sParent).AppendChild(oElX);
                        // LastChild is the element appended just above, so the text lands in the
                        // new node.
                        xmldoc.DocumentElement.SelectSingleNode("/appsettings/" + sParent).LastChild.AppendChild(oText);
                        xmldoc.Save(sPath);
                    }
                    else
                    {
                        XmlElement oElX = xmldoc.CreateElement(sNode);
                        XmlText oText = xmldoc.CreateTextNode(sValue);
                        xmldoc.DocumentElement.SelectSingleNode("/appsettings/" + sParent).AppendChild(oElX);
                        xmldoc.DocumentElement.SelectSingleNode("/appsettings/" + sParent).LastChild.AppendChild(oText);
                        xmldoc.Save(sPath);
                    }
                }
                else
                {
                    oNode.InnerText = sValue;
                    xmldoc.Save(sPath);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Removes /appsettings/sParent/sNode. A missing parent makes the lookup return null and
        /// the call throw; that is caught, passed to RaiseError, and false is returned.
        /// </summary>
        public bool DeleteSettings(string sPath, string sParent, string sNode)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            if (sPath.Length == 0 | System.IO.File.Exists(sPath) == false)
            {
                return false;
            }
            try
            {
                xmldoc.Load(sPath);
                XmlNode oNode = xmldoc.SelectSingleNode("/appsettings/" + sParent + "/" + sNode);
                xmldoc.DocumentElement.SelectSingleNode("/appsettings/" + sParent).RemoveChild(oNode);
                xmldoc.Save(sPath);
                return true;
            }
            catch (Exception err)
            {
                ObjG.RaiseError(err);
                return false;
            }
        }

        /// <summary>
        /// Works like GetSettings but under the mebatch_db root. A missing file leaves sReturn as
        /// it was, and a missing node yields "" rather than sdefault.
        /// </summary>
        public bool BatchGetSettings(string sPath, string sParent, string sNode, string sdefault, ref string sReturn)
        {
            string userpath = sPath;

            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            if (userpath.Length == 0 | System.IO.File.Exists(userpath) == false)
            {
                return false;
            }

            try
            {
                xmldoc.Load(userpath);
                XmlNode oNode = xmldoc.SelectSingleNode("/mebatch_db/" + sParent + "/" + sNode);
                sReturn = oNode.InnerText;

                if (sReturn.Length == 0)
                {
                    sReturn = sdefault;
                }
                return true;
            }
            catch
            {
                sReturn = "";
                return false;
            }
        }

        /// <summary>
        /// Sets /mebatch_db/sParent/sNode, where sParent may carry one attribute predicate so that
        /// a missing parent can be created with that attribute.
        /// </summary>
        public bool BatchSaveSettings(string sPath, string sParent, string sNode, string sValue)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            XmlNode oNode;
            XmlElement oEl;
            XmlText oText;

            string oParent = sParent;
            string oAttribute = "";
            string oValue = "";

            // For "service[@id='3']", oParent is "service", the text between @ and = gives
            // oAttribute "id", and the text between = and ] gives "'3'", which becomes "3" once
            // the quotes are stripped. This runs outside the try, so an sParent with @ but no [, =
            // or ] throws to the caller.
            if (sParent.IndexOf("@") > -1)
            {
                oParent = sParent.Substring(0, sParent.IndexOf("["));
                oAttribute = sParent.Substring(sParent.IndexOf("@") + 1, sParent.IndexOf("=") - sParent.IndexOf("@") - 1);
                oValue = sParent.Substring(sParent.IndexOf("=") + 1, sParent.IndexOf("]") - sParent.IndexOf("=") - 1);
                oValue = oValue.Replace("'", "");
            }

            if (sPath.Length == 0 | System.IO.File.Exists(sPath) == false)
            {
                return false;
            }
            try
            {

                xmldoc.Load(sPath);
                // The full sParent, predicate included, is used to find the parent; only a missing
                // parent is built from the parsed pieces, and it is saved together with the node
                // below.
                oNode = xmldoc.SelectSingleNode("/mebatch_db/" + sParent);

                if (oNode == null)
                {
                    oEl = xmldoc.CreateElement(oParent);

                    if (oAttribute.Length != 0)
                    {
                        oEl.SetAttribute(oAttribute, oValue);
                    }
                    xmldoc.DocumentElement.SelectSingleNode("/mebatch_db").AppendChild(oEl);
                }

                oNode = xmldoc.SelectSingleNode("/mebatch_db/" + sParent + "/" + sNode);
                if (oNode == null)
                {
                    oEl = xmldoc.CreateElement(sNode);
                    oText = xmldoc.CreateTextNode(sValue);

                    xmldoc.DocumentElement.SelectSingleNode("/mebatch_db/" + sParent).AppendChild(oEl);
                    xmldoc.DocumentElement.SelectSingleNode("/mebatch_db/" + sParent).LastChild.AppendChild(oText);
                    xmldoc.Save(sPath);
                }
                else
                {
                    oNode.InnerText = sValue;
                    xmldoc.Save(sPath);
                }
                return true;
            }
            catch (Exception err)
            {
                ObjG.RaiseError(err);
                return false;
            }
        }

        /// <summary>
        /// Hands back the outer XML of /appsettings/parent, or of /appsettings/parent/node when a
        /// node is named; "" when the file or the node is missing.
        /// </summary>
        public bool ReturnNode(string sPath, string sParent, string sNode, out string sXML)
        {
            sXML = "";
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            if (sPath.Length == 0 | System.IO.File.Exists(sPath) == false)
            {
                return false;
            }
            try
            {
                xmldoc.Load(sPath);
                // An empty sNode selects the parent itself; only the first match is returned.
                XmlNode oNode = xmldoc.SelectSingleNode("/appsettings/" + sParent + (sNode.Length > 0 ? "/" + sNode : ""));
                if (oNode == null)
                {
                    return false;
                }
                sXML = oNode.OuterXml;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Appends the XML fragment under the node that sXPath selects (absolute, or from the
        /// document, e.g. "appsettings/integrations"). An empty fragment changes nothing.
        /// </summary>
        public bool AppendNode(string sPath, string sXPath, string sXML)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            if (sPath.Length == 0 | System.IO.File.Exists(sPath) == false | string.IsNullOrEmpty(sXML))
            {
                return false;
            }
            try
            {
                xmldoc.Load(sPath);
                XmlNode oNode = xmldoc.SelectSingleNode(sXPath);
                if (oNode == null)
                {
                    return false;
                }
                XmlDocumentFragment oFrag = xmldoc.CreateDocumentFragment();
                // Setting InnerXml parses the text, so a fragment may hold several top-level
                // elements. Malformed text throws, is logged, and gives false.
                oFrag.InnerXml = sXML;
                oNode.AppendChild(oFrag);
                xmldoc.Save(sPath);
                return true;
            }
            catch (Exception err)
            {
                ObjG.LogError(err.ToString());
                return false;
            }
        }

        /// <summary>
        /// Removes every /appsettings/node; false when there was none.
        /// </summary>
        public bool DeleteConfigNode(string sPath, string sNode)
        {
            return RemoveNodes(sPath, "/appsettings/" + sNode);
        }

        /// <summary>
        /// Removes /appsettings/xpath (e.g. "settings/ils_enabled") from within
        /// /appsettings/parent.
        /// </summary>
        public bool DeleteConfigNodeAdvanced(string sPath, string sParent, string sXPath)
        {
            // An sXPath that already starts with the parent text is used as is, so ("settings",
            // "ils_enabled") and ("settings", "settings/ils_enabled") both reach
            // /appsettings/settings/ils_enabled.
            if (!sXPath.StartsWith(sParent))
            {
                sXPath = sParent + "/" + sXPath;
            }
            return RemoveNodes(sPath, "/appsettings/" + sXPath);
        }

        /// <summary>
        /// Shared by the delete helpers: removes every node the XPath selects and saves only when
        /// at least one was found. A missing file, no match or any error gives false.
        /// </summary>
        private bool RemoveNodes(string sPath, string sXPath)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            if (sPath.Length == 0 | System.IO.File.Exists(sPath) == false)
            {
                return false;
            }
            try
            {
                xmldoc.Load(sPath);
                XmlNodeList oNodes = xmldoc.SelectNodes(sXPath);
                if (oNodes.Count == 0)
                {
                    return false;
                }
                foreach (XmlNode oNode in oNodes)
                {
                    oNode.ParentNode.RemoveChild(oNode);
                }
                xmldoc.Save(sPath);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// True when /mebatch_db/xpath (e.g. "service[@id='3']") exists.
        /// </summary>
        public bool BatchIdExists(string sPath, string sXPath)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            if (sPath.Length == 0 | System.IO.File.Exists(sPath) == false)
            {
                return false;
            }
            try
            {
                xmldoc.Load(sPath);
                // Any loading or XPath error counts as absent.
                return xmldoc.SelectSingleNode("/mebatch_db/" + sXPath) != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The next free service id: config/id, moved past any service id already used. Unless
        /// bPeek, config/id is advanced past the id handed out, as adding a database does.
        /// </summary>
        public int BatchGetNextAvailableId(string sPath, bool bPeek)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            if (sPath.Length == 0 | System.IO.File.Exists(sPath) == false)
            {
                return -1;
            }
            int id = 0;
            try
            {
                xmldoc.Load(sPath);
                // Starts from config/id (0 when it is missing or not a number) and raises it past
                // each numeric service id in turn. For example, config/id 5 with services 3 and 7
                // gives 8 in either order; non-numeric ids are skipped.
                XmlNode oNode = xmldoc.SelectSingleNode("/mebatch_db/config/id");
                if (oNode != null)
                {
                    int.TryParse(oNode.InnerText, out id);
                }
                foreach (XmlNode oId in xmldoc.SelectNodes("/mebatch_db/service/@id"))
                {
                    int n;
                    if (int.TryParse(oId.Value, out n) && n >= id)
                    {
                        id = n + 1;
                    }
                }
            }
            catch
            {
                return -1;
            }
            // Stores id + 1 through BatchSaveSettings, creating config/id if needed, so the id
            // returned here is not handed out again.
            if (!bPeek)
            {
                BatchSaveSettings(sPath, "config", "id", (id + 1).ToString());
            }
            return id;
        }

        /// <summary>
        /// Removes the database (service) with the given id.
        /// </summary>
        public bool BatchDeleteDatabase(string sPath, string sId)
        {
            // Apostrophes are removed from sId so it stays inside the quoted predicate; "3" builds
            // /mebatch_db/service[@id='3'].
            return RemoveNodes(sPath, "/mebatch_db/service[@id='" + sId.Replace("'", "") + "']");
        }

        /// <summary>
        /// True only when the file loads as XML; any exception, including one for a missing file or
        /// a null path, gives false.
        /// </summary>
        public bool isXMLValid(string sPath)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;

            try
            {
                xmldoc.Load(sPath);
            }
            catch (XmlException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
