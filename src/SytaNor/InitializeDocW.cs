/*
 * Wraps an initialization XML element and reads connection and deployment settings from its child
 * nodes with XPath relative to that element. Several settings come in pairs. A TryGet method
 * returns false with a null or empty value when the node is missing, blank or unparsable, and a
 * property calls it and throws a localized ArgumentException instead. Other properties read the
 * aisDb subtree directly and return null when it is absent, and server versions are looked up by
 * product code in the deploy section.
 */
using System;
using System.Xml;
using SytaNor.Sms;

namespace SytaNor
{
    class InitializeDocW
    {
        /// <summary>
        /// Must not be null: every accessor calls SelectSingleNode on it.
        /// </summary>
        private XmlElement element;
        public InitializeDocW(XmlElement initializeDoc)
        {
            this.element = initializeDoc;
        }

        public Guid AisDbid {
            get {
                Guid result;
                if (!TryGetAisDbid(out result))
                    throw new ArgumentException(Localizer.Exception("INITDOC_BAD_FORMAT", "AisDbid"));
                return result;
            }
        }
        public string AisType
        {
            get
            {
                string result = null;

                // Returns the raw, untrimmed text, or null when aisDb/aisType is absent; unlike
                // the strict properties it never throws.
                XmlNode node = this.element.SelectSingleNode("aisDb/aisType");
                if (node != null)
                    result = node.InnerText;

                return result;
            }
        }

        public string AisUrl
        {
            get {
                string result = null;

                XmlNode node = this.element.SelectSingleNode("aisDb/aisUrl");
                if (node != null)
                    result = node.InnerText;

                return result;
            }
        }
        public string DeployServerName
        {
            get {
                string result;
                // A missing deploy node or computer attribute gives null rather than an exception.
                if (!TryGetDeployServer(out result))
                    result = null;
                return result;
            }
        }

        public XmlElement Manifest{
            get {
                // Throws INITDOC_NOT_ELEMENT when aisDb is absent; the node returned is the one
                // inside the wrapped element.
                XmlElement element = this.element.SelectSingleNode("aisDb") as XmlElement;
                if (element == null)
                { 
                    throw new ArgumentException(Localizer.Exception("INITDOC_NOT_ELEMENT", "aisDb"));
                }
                return element;
            }
        }
        
        public string NetType {
            get {
                string result;
                if(!TryGetNetType(out result))
                    throw new ArgumentException(Localizer.Exception("INITDOC_BAD_FORMAT", "NetType"));
                return result;
            }
        }

        public string ServerName {
            get {
                string result;
                if (!TryGetServerName(out result))
                    throw new ArgumentException(Localizer.Exception("INITDOC_BAD_FORMAT", "ServerName"));
                return result;
            }
        }

        public string ServerPort {
            get {
                string result;
                if (!TryGetServerPort(out result))
                    throw new ArgumentException(Localizer.Exception("INITDOC_BAD_FORMAT", "ServerPort"));
                return result;
            }
        }

        public bool GetIsEBookingActive()
        {
            // Ebooking counts as active only if a module element whose name attribute is exactly
            // "ebooking" exists under aisDb/modules.
            return element.SelectSingleNode("aisDb/modules/module[@name='ebooking']") != null;
        }

        public override string ToString()
        {
            // Reads the strict properties, so ToString throws when AisDbid, NetType, ServerName,
            // ServerPort or aisDb is missing or malformed.
            return string.Format("InitializeDocW|{0}|{1}|{2}|{3}|{4}",
                this.AisDbid,
                this.NetType,
                this.ServerName,
                this.ServerPort,
                this.Manifest);
        }

        public bool TryGetAisDbid(out Guid aisDbId) {
            bool result = true;
            XmlNode node = element.SelectSingleNode("AisDbid");
            // The text is trimmed before parsing; on failure the out value is reset to Guid.Empty.
            if (node == null ||
                string.IsNullOrWhiteSpace(node.InnerText) ||
                !Guid.TryParse(node.InnerText.Trim(), out aisDbId))
            {
                result = false;
                aisDbId = Guid.Empty;
            }

            return result;
        }

        public bool TryGetDentistConnectionString(out string result)
        {
            bool rtn;
            XmlNode node = element.SelectSingleNode("DentistConnectionString");
            if (node == null || string.IsNullOrWhiteSpace(node.InnerText))
            {
                result = null;
                rtn = false;
            }
            else
            {
                result = node.InnerText.Trim();
                rtn = true;
            }
            return rtn;
        }

        public bool TryGetDentistGuidZZ(out Guid result)
        {
            bool rtn;
            XmlNode node = element.SelectSingleNode("DentistGuidZZ");
            if (node == null || string.IsNullOrWhiteSpace(node.InnerText))
            {
                result = Guid.Empty;
                rtn = false;
            }
            else
            {
                // The text is passed untrimmed here; false means the node was missing, blank or
                // not parsable as a Guid.
                rtn = Guid.TryParse(node.InnerText, out result);
            }
            return rtn;
        }
        public bool TryGetDeployServer(out string result)
        {
            bool rtn = false;
            result = null;
            XmlNode node = this.element.SelectSingleNode("aisDb/deploy");
            if (node == null)
                return rtn;

            XmlAttributeCollection attCol = node.Attributes;
            if (attCol.Count == 0)
            {
                return rtn;
            }
            // Returns the value of the attribute named "computer" on aisDb/deploy; other
            // attributes are ignored, and an empty value still counts as success.
            foreach (XmlAttribute att in attCol)
            {
                if(att.Name == "computer"){
                    result = att.Value;
                    return true;
                }
            }
            
            return rtn;
        }

        public bool TryGetEbookingServerVersion(out Version serverVersion)
        {
            // The product code is matched as an exact string, braces included, in the XPath built
            // by TryGetServerVersion.
            const string serverModulProductCode = "{CF314AF7-682B-4C77-B164-6FB0080D2726}";
            return TryGetServerVersion(serverModulProductCode, out serverVersion);            
        }

        public bool TryGetEcommunicationServerVersion(out Version serverVersion)
        {
            const string serverModulProductCode = "{3850A53F-8A0E-45E1-9F11-D801237D3694}";
            return TryGetServerVersion(serverModulProductCode, out serverVersion);
        }

        public bool TryGetNetType(out string result)
        {
            bool rtn;
            XmlNode node = element.SelectSingleNode("NetType");
            int temp;
            // The value must parse as an Int32 but is returned as the trimmed string, e.g. " 2 "
            // gives "2" while "two" fails.
            if (node == null || string.IsNullOrWhiteSpace(node.InnerText) || !
                Int32.TryParse(node.InnerText.Trim(), out temp))
            {
                rtn = false;
                result = null;
            }
            else
            {
                result = node.InnerText.Trim();
                rtn = true;
            }
            return rtn;
        }

        public bool TryGetServerName(out string serverName)
        {
            bool rtn;
            XmlNode node = element.SelectSingleNode("ServerName");
            if (node == null || string.IsNullOrWhiteSpace(node.InnerText))
            {
                rtn = false;
                serverName = null;
            }
            else
            {
                rtn = true;
                serverName = node.InnerText.Trim();
            }
            return rtn;
            
        }

        public bool TryGetServerPort(out string result)
        {
            bool rtn;
            XmlNode node = element.SelectSingleNode("ServerPort");
            if (node == null || string.IsNullOrWhiteSpace(node.InnerText))
            {
                result = null;
                rtn = false;
            }
            else
            {
                result = node.InnerText.Trim();
                rtn = true;
            }
            return rtn;
        }

        private bool TryGetServerVersion(string serverModulProductCode, out Version serverVersion)
        {
            // Both placeholders take the same code, so the product element and its s child must
            // both carry it; the version is read from the s element's pv attribute.
            string xPath = string.Format("aisDb/deploy/product[@productCode='{0}']/s[@pc='{0}']/@pv", serverModulProductCode);
            XmlNode node = element.SelectSingleNode(xPath);
            bool rtn;
            if (node == null || string.IsNullOrWhiteSpace(node.InnerText))
            {
                serverVersion = null;
                rtn = false;
            }
            else
            {
                // Version.TryParse needs two to four numeric parts: "3.5.1" succeeds, while "3"
                // fails and yields null.
                rtn = Version.TryParse(node.InnerText, out serverVersion);
            }
            return rtn;
        }

    }
}
