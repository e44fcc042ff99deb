/*
 * Keeps a per-user XML store of external source definitions under the application data folder.
 * CreateXML must run before the other methods, which load the file and fail if it is missing; it
 * writes a bare ExternalSource root that Save later appends to. Save adds a Data entry whose child
 * elements depend on the source type, and Edit rewrites the first entry whose stored type is one
 * of the three known labels and whose SourceType matches. CheckIfExistSourceType reports whether a
 * SourceType is already stored, since Save appends without checking for duplicates.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace BranoRex.Schematics.Setup
{
    public class CreateXMLFile
    {
        /// <summary>
        /// Builds the store if it is absent and leaves an existing file untouched, so calling it on
        /// every start keeps saved entries.
        /// </summary>
        public void CreateXML()
        {

            string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);


            string folderPath = Path.Combine(appDataPath, "External Source (AT Editor)");

            string filePath = Path.Combine(folderPath, "ExternalSource.xml");

            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }

            if (!File.Exists(filePath))
            {
                // The handle from File.Create is closed first so the StreamWriter can open the
                // same path; the result is a file holding only the empty root element that Save
                // and Edit expect.
                FileStream fs = File.Create(filePath);
                fs.Close();

                using (StreamWriter sw = new StreamWriter(filePath))
                {
                    sw.Write("<ExternalSource></ExternalSource>");
                }
            }
        }

        /// <summary>
        /// Appends one Data entry and saves the whole document. Type arrives as a code from "1" to
        /// "3" and is mapped to a label; any other value passes through unchanged, matches no
        /// branch below, and nothing is written.
        /// </summary>
        public void Save(string SourceType, string Type, string AmplifierVoltageGain, string TransformerPrimary, string TransformerSecondary
            , string CurrentTransformerTurnsRatio, string AmplifierDCCoupled)
        {
            if (Type == "1")
            {
                Type = "Amplifier / Analog Control";
            }
            else if (Type == "2")
            {
                Type = "AT Output + Transformer";
            }
            else if (Type == "3")
            {
                Type = "Programmable AC Source";
            }

            string Stype = SourceType;
            string type = Type;
            string amplifier = AmplifierVoltageGain;
            string trtP = TransformerPrimary;
            string trtS = TransformerSecondary;
            string CTrt = CurrentTransformerTurnsRatio;

            double tempE = 0;

            //**************AT Editor (Main folder)***********************
            string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            string folderPath = Path.Combine(appDataPath, "External Source (AT Editor)");

            string filePath = Path.Combine(folderPath, "ExternalSource.xml");

            if (amplifier != "")
            {
                tempE = Convert.ToDouble(amplifier);
            }
            else
            {
                tempE = 0;
            }
            // The root must be named ExternalSource, otherwise Element returns null and the Add
            // call below throws.
            XDocument xd = XDocument.Load(filePath);

            // Amplifier layout: strtxtBaseType1 holds the gain, and DCCoupled is "True" only for
            // the code "1". For example, gain "2.5" with code "0" stores 2.5 and False.
            if (type == "Amplifier / Analog Control")
            {
                if (AmplifierDCCoupled == "1")
                {
                    AmplifierDCCoupled = "True";
                }
                else
                {
                    AmplifierDCCoupled = "False";
                }

                string crr = AmplifierDCCoupled;


                XElement InsertData =
                    new XElement("Data",
                        new XElement("SourceType", Stype),
                        new XElement("Type", type),
                        new XElement("strtxtBaseType1", tempE),
                        new XElement("CurrentSense", "Current Sense"),
                        new XElement("Pir", "1"),
                        new XElement("Sec", CTrt),
                          new XElement("DCCoupled", crr));

                xd.Element("ExternalSource").Add(InsertData);
                xd.Save(filePath);
            }
            else if (type == "AT Output + Transformer")
            {

                // Transformer layout: the primary and secondary go into strtxtBaseType1 and
                // strtxtBaseType2 as raw strings, and no DCCoupled element is written.
                XElement InsertData =
                    new XElement("Data",
                        new XElement("SourceType", Stype),
                        new XElement("Type", type),
                        new XElement("strtxtBaseType1", trtP),
                        new XElement("strtxtBaseType2", trtS),
                        new XElement("CurrentSense", "Current Sense"),
                        new XElement("Pir", "1"),
                        new XElement("Sec", CTrt));

                xd.Element("ExternalSource").Add(InsertData);
                xd.Save(filePath);
            }
            else if (type == "Programmable AC Source")
            {


                string model = string.Empty;

                // In this layout the DC-coupled argument selects the model: "0" gives the fixed
                // model string, and any other value leaves ACSourceModel empty.
                switch (AmplifierDCCoupled)
                {
                    case "0":
                        model = "APT 6005";
                        break;
                    case "1":
                        break;
                    default:
                        break;
                }

                XElement InsertData =
                     new XElement("Data",
                         new XElement("SourceType", Stype),
                         new XElement("Type", type),
                         new XElement("ACSourceModel", model),
                         new XElement("CurrentSense", "Current Sense"),
                         new XElement("Pir", "1"),
                         new XElement("Sec", CTrt));

                xd.Element("ExternalSource").Add(InsertData);
                xd.Save(filePath);

            }
        }

        /// <summary>
        /// Updates the first Data entry, in file order, whose SourceType matches exactly. If none
        /// matches, nothing is saved. The entry's stored Type decides which elements are written,
        /// and if the new Type differs, the elements the new Type needs are also written.
        /// </summary>
        public void Edit(string SourceType, string Type, string AmplifierVoltageGain, string TransformerPrimary, string TransformerSecondary
            , string CurrentTransformerTurnsRatio, string AmplifierDCCoupled)
        {
            // Same code-to-label mapping as Save. An unmapped value is kept as given, so it can be
            // stored as the entry's new Type.
            if (Type == "1")
            {
                Type = "Amplifier / Analog Control";
            }
            else if (Type == "2")
            {
                Type = "AT Output + Transformer";
            }
            else if (Type == "3")
            {
                Type = "Programmable AC Source";
            }

            string Stype = SourceType;
            string type = Type;
            string amplifier = AmplifierVoltageGain;
            string trtP = TransformerPrimary;
            string trtS = TransformerSecondary;

            //**************AT Editor (Main folder)***********************
            string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            string folderPath = Path.Combine(appDataPath, "External Source (AT Editor)");

            string filePath = Path.Combine(folderPath, "ExternalSource.xml");
            XDocument xd = XDocument.Load(filePath);

            // An entry is considered only when its stored Type is one of the three labels. An
            // entry with a matching SourceType but any other Type is skipped.
            foreach (XElement xe in xd.Descendants("Data"))
            {
                if ((string)xe.Element("Type") == "Amplifier / Analog Control")
                {
                    string crr;
                    if (AmplifierDCCoupled == "1")
                    {
                        crr = "True";
                    }
                    else
                    {
                        crr = "False";
                    }

                    string getSourceType = (string)xe.Element("SourceType");

                    string getType = (string)xe.Element("Type");
                    string getAmplifier = (string)xe.Element("strtxtBaseType1");
                    string getCurrentSense = (string)xe.Element("CurrentSense");
                    string getPir = (string)xe.Element("Pir");
                    string getSec = (string)xe.Element("Sec");
                    string getDCCoupled = (string)xe.Element("DCCoupled");
                    // Every element assigned below must already exist in the matched entry,
                    // because Element returns null for a missing child and setting Value on it
                    // throws.
                    if (getSourceType == Stype)
                    {

                        xe.Element("SourceType").Value = Stype;
                        xe.Element("Type").Value = type;
                        // The gain is stored as the raw string here, unlike Save, which converts
                        // it to a number first.
                        xe.Element("strtxtBaseType1").Value = amplifier;
                        xe.Element("CurrentSense").Value = "Current Sense";
                        // Pir is written back with its stored value; Sec takes the current
                        // transformer turns ratio given.
                        xe.Element("Pir").Value = getPir;
                        xe.Element("Sec").Value = CurrentTransformerTurnsRatio;
                        xe.Element("DCCoupled").Value = crr;
                        // When the type changes, MatchTypeLayout overwrites or adds the new
                        // layout's elements. For example, a stored amplifier entry edited with
                        // code "2" first gets the gain in strtxtBaseType1, then has it replaced by
                        // the primary, gains strtxtBaseType2, and keeps its DCCoupled element.
                        if (getType != type)
                        {
                            MatchTypeLayout(xe, type, amplifier, trtP, trtS, AmplifierDCCoupled);
                        }
                        // The loop stops after the first save, so a later entry with the same
                        // SourceType is left unchanged.
                        xd.Save(filePath);
                        break;
                    }
                }
                else if ((string)xe.Element("Type") == "AT Output + Transformer")
                {
                    string getSourceType = (string)xe.Element("SourceType");

                    string getType = (string)xe.Element("Type");
                    string getAmplifier = (string)xe.Element("strtxtBaseType1");
                    string getTrtSec = (string)xe.Element("strtxtBaseType2");
                    string getCurrentSense = (string)xe.Element("CurrentSense");
                    string getPir = (string)xe.Element("Pir");
                    string getSec = (string)xe.Element("Sec");

                    if (getSourceType == Stype)
                    {

                        xe.Element("SourceType").Value = Stype;
                        xe.Element("Type").Value = type;
                        xe.Element("strtxtBaseType1").Value = trtP;
                        xe.Element("strtxtBaseType2").Value = trtS;
                        xe.Element("CurrentSense").Value = "Current Sense";
                        xe.Element("Pir").Value = getPir;
                        xe.Element("Sec").Value = CurrentTransformerTurnsRatio;
                        if (getType != type)
                        {
                            MatchTypeLayout(xe, type, amplifier, trtP, trtS, AmplifierDCCoupled);
                        }
                        xd.Save(filePath);
                        break;
                    }
                }
                else if ((string)xe.Element("Type") == "Programmable AC Source")
                {
                    string model = string.Empty;

                    // This uses the same model rule as Save: "0" gives the fixed model string, and
                    // anything else gives an empty string.
                    switch (AmplifierDCCoupled)
                    {
                        case "0":
                            model = "APT 6005";
                            break;
                        case "1":
                            break;
                        default:
                            break;
                    }

                    string getSourceType = (string)xe.Element("SourceType");

                    string getType = (string)xe.Element("Type");
                    string getAmplifier = (string)xe.Element("ACSourceModel");
                    string getCurrentSense = (string)xe.Element("CurrentSense");
                    string getPir = (string)xe.Element("Pir");
                    string getSec = (string)xe.Element("Sec");

                    if (getSourceType == Stype)
                    {

                        xe.Element("SourceType").Value = Stype;
                        xe.Element("Type").Value = type;
                        xe.Element("ACSourceModel").Value = model;
                        xe.Element("CurrentSense").Value = "Current Sense";
                        xe.Element("Pir").Value = getPir;
                        xe.Element("Sec").Value = CurrentTransformerTurnsRatio;
                        if (getType != type)
                        {
                            MatchTypeLayout(xe, type, amplifier, trtP, trtS, AmplifierDCCoupled);
                        }
                        xd.Save(filePath);
                        break;
                    }
                }
            }
        } //Edit

        /// <summary>
        /// Only sets elements; it never removes them, so children from the old layout stay in the
        /// entry. SetElementValue adds a missing child. The null checks turn null arguments into
        /// empty text, because a null value would delete the child instead.
        /// </summary>
        private static void MatchTypeLayout(XElement xe, string type, string amplifier, string trtP, string trtS, string AmplifierDCCoupled)
        {
            if (type == "Amplifier / Analog Control")
            {
                xe.SetElementValue("strtxtBaseType1", amplifier ?? string.Empty);
                // This is the same True/False rule as Save, applied to the raw code.
                xe.SetElementValue("DCCoupled", AmplifierDCCoupled == "1" ? "True" : "False");
            }
            else if (type == "AT Output + Transformer")
            {
                xe.SetElementValue("strtxtBaseType1", trtP ?? string.Empty);
                xe.SetElementValue("strtxtBaseType2", trtS ?? string.Empty);
            }
            else if (type == "Programmable AC Source")
            {
                // Mirrors the model selection in Save and Edit, so a type change to the AC source
                // gives the same model text as a fresh save.
                xe.SetElementValue("ACSourceModel", AmplifierDCCoupled == "0" ? "APT 6005" : string.Empty);
            }
        }

        /// <summary>
        /// Returns true as soon as any Data element in the file has a SourceType equal to the
        /// argument. The comparison is exact and case-sensitive, for example "Src1" does not match
        /// "src1". The file must exist, because Load throws otherwise.
        /// </summary>
        public bool CheckIfExistSourceType(string SourceType)
        {
            string sourceType = SourceType;
            string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            string folderPath = Path.Combine(appDataPath, "External Source (AT Editor)");

            string filePath = Path.Combine(folderPath, "ExternalSource.xml");
            XDocument xd = XDocument.Load(filePath);
            var vm = from data in xd.Descendants("Data") select data;
            string st = string.Empty;

            bool Exists = false;
            foreach (XElement xe in vm)
            {
                // The cast yields null when SourceType is missing, so such an entry matches only a
                // null argument.
                st = (string)xe.Element("SourceType");

                if (st == sourceType)
                {
                    Exists = true;
                    break;
                }
            }
            return Exists;
        }

    }
}
