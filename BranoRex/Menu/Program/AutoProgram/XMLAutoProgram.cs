/*
 * Reads settings for one part type at a time from an XML file: the list of type names, a display
 * message, an existence check, the test types, an index and a set of yes/no flags. No state is
 * kept between calls and no call order is needed. Each lookup method takes the first PartType node
 * whose Name equals the argument exactly, using a case-sensitive ordinal comparison, so a
 * duplicate name further down the file is never read. The flag methods return true only for the
 * text TRUE in any letter case, and false when no part matches.
 */
using Model.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
namespace BranoRex.Menu.Program.AutoProgram
{
    /// <summary>
    /// Every method reloads the file at DIR.Dir and scans AutoProgram/TransformerTypes/PartType
    /// nodes, so file edits show up on the next call.
    /// </summary>
    public static class XMLAutoProgram
    {
        /// <summary>
        /// Returns the Name of every part type in file order; a node without a Name attribute
        /// throws.
        /// </summary>
        public static List<string> PartType()
        {
            List<string> list = new();

            // XmlDocument.Load throws when the file is missing or is not well-formed XML, and
            // nothing here catches it, so every method passes that exception to its caller.
            XmlDocument xml = new XmlDocument();
            xml.Load(DIR.Dir);
            // The path is relative to the document node, so the root element must be AutoProgram;
            // any other root gives no nodes and an empty list rather than an error.
            foreach (XmlNode xmlNode in xml.SelectNodes("AutoProgram/TransformerTypes/PartType"))
            {
                // A Name that appears twice is added twice, because nothing removes duplicates.
                list.Add(xmlNode.Attributes["Name"].InnerText);
            }
            return list;
        }

        /// <summary>
        /// Turns literal backslash-r-backslash-n sequences in the attribute into real line breaks;
        /// an unknown name gives an empty string.
        /// </summary>
        public static string Message(string Name)
        {
            string message = string.Empty;
            XmlDocument xml = new XmlDocument();
            xml.Load(DIR.Dir);
            foreach (XmlNode xmlNode in xml.SelectNodes("AutoProgram/TransformerTypes/PartType"))
            {
                // The break keeps the first match, so a later node with the same Name is ignored.
                if (xmlNode.Attributes["Name"].InnerText == Name)
                {
                    // A matching node without a Message attribute throws. For example, the stored
                    // text Line1\r\nLine2, with literal backslashes, comes back as two lines. XML
                    // parsers turn real line breaks inside attribute values into spaces, which is
                    // why the escaped form is used here.
                    message = xmlNode.Attributes["Message"].InnerText.Replace(@"\r\n", "\r\n");
                    break;
                }
            }
            return message;
        }

        /// <summary>
        /// Returns partName back when a matching node exists, or an empty string when it does not,
        /// so it works as an existence check.
        /// </summary>
        public static string PartName(string partName)
        {
            string name = string.Empty;
            XmlDocument xml = new XmlDocument();

            xml.Load(DIR.Dir);
            XmlNodeList xmlNodeList = xml.SelectNodes("AutoProgram/TransformerTypes/PartType");
            foreach (XmlNode xmlNode in xmlNodeList)
            {
                // A null partName never equals a node's text, so it returns an empty string rather
                // than throwing.
                if (xmlNode.Attributes["Name"].InnerText == partName)
                {
                    // Because the comparison above is exact, this is always the same text as
                    // partName.
                    name = xmlNode.Attributes["Name"].InnerText;
                    break;
                }
            }
            return name;
        }

        /// <summary>
        /// Unlike its siblings, this throws when no part matches, because First is used.
        /// </summary>
        public static List<EnumTestType> TestType(string partName)
        {


            XmlDocument xml = new XmlDocument();
            xml.Load(DIR.Dir);
            XmlNodeList xmlNodeList = xml.SelectNodes("AutoProgram/TransformerTypes/PartType");
            // OfType skips nodes that are not elements. A matching element with no TestTypes
            // attribute throws a NullReferenceException, while no match at all throws an
            // InvalidOperationException from First.
            string xstring = xmlNodeList.OfType<XmlElement>().First(k => k.Attributes["Name"].InnerText == partName).Attributes["TestTypes"].InnerText;
            // Only trailing whitespace is trimmed; an empty or space-padded item, or a trailing
            // comma, makes Enum.Parse throw.
            string[] parts = xstring.TrimEnd().Split(',');
            // Enum.Parse is case-sensitive with this overload, so each item must match a member
            // name exactly. For example, a value such as "A,B" gives two parsed entries in file
            // order.
            return parts.Select(x => (EnumTestType)Enum.Parse(typeof(EnumTestType), x)).ToList();
        }

        /// <summary>
        /// An unknown name gives 0, which cannot be told apart from a stored index of 0.
        /// </summary>
        public static int GetIndex(string partName)
        {
            int index = 0;
            XmlDocument xml = new XmlDocument();
            xml.Load(DIR.Dir);
            XmlNodeList xmlNodeList = xml.SelectNodes("AutoProgram/TransformerTypes/PartType");
            foreach (XmlNode xmlNode in xmlNodeList)
            {
                if (xmlNode.Attributes["Name"].InnerText == partName)
                {
                    // Convert.ToInt32 parses with the current culture and throws a FormatException
                    // on text that is not a whole number. A missing Index attribute on a matching
                    // node throws.
                    index = Convert.ToInt32(xmlNode.Attributes["Index"].InnerText);
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Only a case-insensitive "TRUE" counts; a missing attribute on a matching node throws,
        /// while an unknown name gives false.
        /// </summary>
        public static bool UseTotalWinding(string partName)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(DIR.Dir);
            foreach (XmlNode xmlNode in xml.SelectNodes("AutoProgram/TransformerTypes/PartType"))
            {
                if (xmlNode.Attributes["Name"].InnerText == partName)
                {
                    return String.Equals(xmlNode.Attributes["UseTotalWinding"].InnerText, "TRUE", StringComparison.OrdinalIgnoreCase);
                }
            }
            return false;
        }

        /// <summary>
        /// The flag methods from here through UseLeftOrRightWinding differ only in the attribute
        /// they read. Any other text, such as "Yes" or "1", gives false.
        /// </summary>
        public static bool UseLowTerminal(string partName)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(DIR.Dir);
            foreach (XmlNode xmlNode in xml.SelectNodes("AutoProgram/TransformerTypes/PartType"))
            {
                if (xmlNode.Attributes["Name"].InnerText == partName)
                {
                    // The return inside the loop stops at the first matching node, the same way
                    // the break does in the methods above.
                    return String.Equals(xmlNode.Attributes["UseLowTerminal"].InnerText, "TRUE", StringComparison.OrdinalIgnoreCase);
                }
            }
            return false;
        }

        public static bool UseIRCrossCore(string partName)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(DIR.Dir);
            foreach (XmlNode xmlNode in xml.SelectNodes("AutoProgram/TransformerTypes/PartType"))
            {
                if (xmlNode.Attributes["Name"].InnerText == partName)
                {
                    // This one compares under the current culture rather than ordinally.
                    return xmlNode.Attributes["IRCrossCore"].InnerText.Equals("TRUE", StringComparison.CurrentCultureIgnoreCase);
                }
            }
            return false;
        }

        public static bool UseHPxCSCRNorCORE(string partName)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(DIR.Dir);
            foreach (XmlNode xmlNode in xml.SelectNodes("AutoProgram/TransformerTypes/PartType"))
            {
                if (xmlNode.Attributes["Name"].InnerText == partName)
                {
                    // Unlike UseIRCrossCore, this comparison is ordinal, so the result does not
                    // depend on the machine's culture.
                    return xmlNode.Attributes["HPxCSCRNorCORE"].InnerText.Equals("TRUE", StringComparison.OrdinalIgnoreCase);
                }
            }
            return false;
        }

        public static bool UseMagiLowTerminal(string partName)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(DIR.Dir);
            foreach (XmlNode xmlNode in xml.SelectNodes("AutoProgram/TransformerTypes/PartType"))
            {
                if (xmlNode.Attributes["Name"].InnerText == partName)
                {
                    return String.Equals(xmlNode.Attributes["UseMagiLowTerminal"].InnerText, "TRUE", StringComparison.OrdinalIgnoreCase);
                }
            }
            return false;
        }

        public static bool SCRNorCOREAvailable(string partName)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(DIR.Dir);
            foreach (XmlNode xmlNode in xml.SelectNodes("AutoProgram/TransformerTypes/PartType"))
            {
                if (xmlNode.Attributes["Name"].InnerText == partName)
                {
                    // A matching node without this attribute throws a NullReferenceException here,
                    // unlike the methods from UseCT onward.
                    return xmlNode.Attributes["SCRNorCOREAvailable"].InnerText.Equals("TRUE", StringComparison.OrdinalIgnoreCase);
                }
            }
            return false;
        }

        public static bool UseLeftOrRightWinding(string partName)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(DIR.Dir);
            foreach (XmlNode xmlNode in xml.SelectNodes("AutoProgram/TransformerTypes/PartType"))
            {
                if (xmlNode.Attributes["Name"].InnerText == partName)
                {
                    return String.Equals(xmlNode.Attributes["UseLeftOrRightWinding"].InnerText, "TRUE", StringComparison.OrdinalIgnoreCase);
                }
            }
            return false;
        }

        /// <summary>
        /// From here on a missing attribute is read as "FALSE" instead of throwing.
        /// </summary>
        public static bool UseCT(string partName)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(DIR.Dir);
            foreach (XmlNode xmlNode in xml.SelectNodes("AutoProgram/TransformerTypes/PartType"))
            {
                if (xmlNode.Attributes["Name"].InnerText == partName)
                {
                    // The null-conditional operator gives null for a missing attribute, and ??
                    // turns that into "FALSE", so the result is false. An attribute that is
                    // present but empty also gives false.
                    return String.Equals(xmlNode.Attributes["UseCT"]?.InnerText ?? "FALSE", "TRUE", StringComparison.OrdinalIgnoreCase);
                }
            }
            return false;
        }

        public static bool UseLSSecondaryTerminal(string partName)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(DIR.Dir);
            foreach (XmlNode xmlNode in xml.SelectNodes("AutoProgram/TransformerTypes/PartType"))
            {
                if (xmlNode.Attributes["Name"].InnerText == partName)
                {
                    // This reads a missing attribute the same way as UseCT, so a part that does
                    // not declare the terminal counts as not using it.
                    return String.Equals(xmlNode.Attributes["UseLSSecondaryTerminal"]?.InnerText ?? "FALSE", "TRUE", StringComparison.OrdinalIgnoreCase);
                }
            }
            return false;
        }
        public static bool FilterSchematicValidation(string partName)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(DIR.Dir);
            foreach (XmlNode xmlNode in xml.SelectNodes("AutoProgram/TransformerTypes/PartType"))
            {
                if (xmlNode.Attributes["Name"].InnerText == partName)
                {
                    // An empty or missing FilterSchematicValidation value means false.
                    return String.Equals(xmlNode.Attributes["FilterSchematicValidation"]?.InnerText ?? "FALSE", "TRUE", StringComparison.OrdinalIgnoreCase);
                }
            }
            return false;
        }

        public static bool UseILKParameters(string partName)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(DIR.Dir);
            foreach (XmlNode xmlNode in xml.SelectNodes("AutoProgram/TransformerTypes/PartType"))
            {
                if (xmlNode.Attributes["Name"].InnerText == partName)
                {
                    // Only the name lookup can still throw here, when a PartType node has no Name
                    // attribute.
                    return String.Equals(xmlNode.Attributes["UseILKParameters"]?.InnerText ?? "FALSE", "TRUE", StringComparison.OrdinalIgnoreCase);
                }
            }
            return false;
        }

        public static bool UseFilterLS(string partName)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(DIR.Dir);
            foreach (XmlNode xmlNode in xml.SelectNodes("AutoProgram/TransformerTypes/PartType"))
            {
                if (xmlNode.Attributes["Name"].InnerText == partName)
                {
                    // As with the other flags, an unknown partName and a missing UseFilterLS
                    // attribute both give false, so a false result cannot tell these cases apart
                    // from a stored FALSE.
                    return String.Equals(xmlNode.Attributes["UseFilterLS"]?.InnerText ?? "FALSE", "TRUE", StringComparison.OrdinalIgnoreCase);
                }
            }
            return false;
        }
    }
}
