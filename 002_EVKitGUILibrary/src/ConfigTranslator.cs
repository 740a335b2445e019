using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace EVKitGUILibrary
{
    /// <summary>
    /// Reads and writes configuration files (extension: product name without "MAX", plus "t" when test
    /// registers are included), a plain XML document:
    /// <code>
    /// &lt;EVKitConfig guiVersion="1.0.0.0"&gt;
    ///   &lt;AUDINT&gt;&lt;Register address="0x0010" value="0x01" /&gt;&lt;/AUDINT&gt;
    ///   &lt;SWMaster&gt;&lt;Register address="0x0040" value="0x00" /&gt;&lt;/SWMaster&gt;
    ///   &lt;Device address="0x00" revID="0x41"&gt;
    ///     &lt;Register address="0x2010" value="0x3F" /&gt;
    ///     &lt;TestRegister address="0x2110" value="0x00" /&gt;
    ///   &lt;/Device&gt;
    /// &lt;/EVKitConfig&gt;
    /// </code>
    /// </summary>
    public class ConfigTranslator
    {
        private const string RootName = "EVKitConfig";

        /// <summary>
        /// Writes the configuration to the stream, which stays open. Returns false if writing failed.
        /// </summary>
        public bool WriteConfigFile(Stream stream, ConfigData data)
        {
            try
            {
                XElement root = new XElement(RootName, new XAttribute("guiVersion", data.GUIVersion ?? ""),
                    new XElement("AUDINT", RegisterElements("Register", data.AUDINTRegisters)),
                    new XElement("SWMaster", RegisterElements("Register", data.SWMstRegisters)),
                    data.Devices.Select(d => new XElement("Device",
                        new XAttribute("address", string.Format("0x{0:X2}", d.DevAddress)),
                        new XAttribute("revID", string.Format("0x{0:X2}", d.RevID)),
                        RegisterElements("Register", d.NonTestRegisters),
                        RegisterElements("TestRegister", d.TestRegisters))));
                new XDocument(new XDeclaration("1.0", "utf-8", null), root).Save(stream);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads a configuration and closes the stream. Returns false, with data null, for a null, empty or
        /// malformed stream or a document that is not a configuration.
        /// </summary>
        public bool ParseConfigFile(Stream stream, out ConfigData data)
        {
            data = null;
            if (stream == null)
            { return false; }

            try
            {
                using (stream)
                {
                    XElement root = XDocument.Load(stream).Root;
                    if (root.Name != RootName)
                    { return false; }

                    ConfigData parsed = new ConfigData((string)root.Attribute("guiVersion"));
                    parsed.AddAUDINTRegisters(ReadRegisters(root.Element("AUDINT"), "Register"));
                    parsed.AddSWMstRegisters(ReadRegisters(root.Element("SWMaster"), "Register"));
                    foreach (XElement device in root.Elements("Device"))
                    {
                        parsed.AddDevice(System.Convert.ToByte(device.Attribute("address").Value, 16),
                                         System.Convert.ToByte(device.Attribute("revID").Value, 16),
                                         ReadRegisters(device, "Register"),
                                         ReadRegisters(device, "TestRegister"));
                    }
                    data = parsed;
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        private IEnumerable<XElement> RegisterElements(string name, List<(int RegisterAddress, byte WriteValue)> registers)
        {
            return registers.Select(r => new XElement(name,
                new XAttribute("address", string.Format("0x{0:X4}", r.RegisterAddress)),
                new XAttribute("value", string.Format("0x{0:X2}", r.WriteValue))));
        }

        private List<(int, byte)> ReadRegisters(XElement parent, string name)
        {
            // A missing group reads as no registers; a missing attribute throws and fails the parse.
            if (parent == null)
            { return new List<(int, byte)>(); }
            return parent.Elements(name).Select(x => (System.Convert.ToInt32(x.Attribute("address").Value, 16),
                                                      System.Convert.ToByte(x.Attribute("value").Value, 16))).ToList();
        }
    }
}
