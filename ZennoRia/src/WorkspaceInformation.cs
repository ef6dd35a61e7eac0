/*
 * Holds the header and setup details of an inspection workspace as public fields and round-trips
 * them through the attributes of a single XML element. PopulateXMLNode writes every field as an
 * attribute, and writes several of them a second time under another name. ParseXMLNode reads the
 * fields back from the primary names only and overwrites the current values. Instrument and pulser
 * settings carry defaults that also serve as fallbacks when a node lacks them. The validation
 * methods check user text for three pulser settings and change no state.
 */
using System.Xml;
using ZennoRia.Modules.FocalLaw;
using SYTAREX.Services;
using SYTAREX.UI;
using SYTAREX.UI.Misc;

namespace ZennoRia
{
    public class WorkspaceInformation
    {
        public string Author = "";
        public string Owner = "";
        public string Client = "";
        public string Contractor = "";
        public string AuthorCertification = "";
        /// <summary>
        /// Stamped with the local long date when the object is constructed. ParseXMLNode replaces
        /// it with the stored attribute, which becomes an empty string when the node has no
        /// CreatedOn.
        /// </summary>
        public string CreatedOn = System.DateTime.Now.ToLongDateString();
        public string InspectedOn = "";
        public string ReviewedBy = "";
        public string ReviewedCertification = "";
        public string ReviewedOn = "";
        public string ApprovedBy = "";
        public string ApprovedCertification = "";
        public string ApprovedOn = "";
        public string Notes = "";


        public string ProjectName = "";
        public string ProjectNo = "";
        public string PartID = "";
        public string PartDescription = "";
        public string TechniqueID = "";
        public string ProcedureID = "";
        public string ReferenceID = "";
        public string Location = "";
        public string WeldID = "";
        public string BaseMaterialThickness = "";
        public string SegmentID = "";

        public string CalibrationBlockID = "";
        public string CalibrationMaterial = "";
        public string CalibrationTarget = "";
        public string CalibrationDetails = "";

        public string ScannerModel = "";
        public string ScannerSerial = "";
        public string ScannerProperties = "";

        public string TechniqueScanningInstructions = "";
        public string TechniqueRecordCriteria = "";
        public string TechniqueAcceptanceCriteria = "";
        public string TechniqueSpecialInstructions = "";

        public string InstrumentManufacturer = "";
        public string InstrumentModel = "";
        public string InstrumentSerialNo = "";
        /// <summary>
        /// These three channel defaults are repeated as literal fallbacks in ParseXMLNode, so a
        /// change here must be mirrored there to keep a missing attribute equal to a fresh
        /// instance.
        /// </summary>
        public int InstrumentPAChannels = 128;
        public int InstrumentLawChannels = 32;
        public int InstrumentUTChannels = 2;
        public string SoftwareVersion = "";

        /// <summary>
        /// This and the pulser settings below are passed as their own current values for the
        /// fallback argument when parsing, rather than as fixed literals.
        /// </summary>
        public string TransmitReceiveMode = "P/E";

        public string Voltage = "Max";
        public string PulseWidth = "Auto";
        public string PulseRepetition = "Auto";
        public string Filter = "Auto";
        public string Rectified = "FW";
        public bool VideoFilter = false;
        public int Averaging = 1;

        public string RevNotes = "";

        /// <summary>
        /// Persisted only as its Base64 text in one attribute, so the image travels inside the XML
        /// as plain characters.
        /// </summary>
        public CompressedImage CompanyLogo = new CompressedImage();

        public FocusModes FocusMode = FocusModes.Standard;

        #region Save and Load Workspace Information
        /// <summary>
        /// Writes the workspace information to an XML node
        /// </summary>
        /// <param name="node"></param>
        public void PopulateXMLNode(XmlElement node)
        {
            // Writes every field unconditionally, including empty strings, so a node produced here
            // always carries the full attribute set.
            node.AddAttribute("Author", Author);
            node.AddAttribute("Owner", Owner);
            node.AddAttribute("Client", Client);
            node.AddAttribute("Contractor", Contractor);
            node.AddAttribute("AuthorCertification", AuthorCertification);
            node.AddAttribute("CreatedOn", CreatedOn);
            node.AddAttribute("InspectedOn", InspectedOn);
            node.AddAttribute("ReviewedBy", ReviewedBy);
            node.AddAttribute("ReviewedCertification", ReviewedCertification);
            node.AddAttribute("ReviewedOn", ReviewedOn);
            node.AddAttribute("ApprovedBy", ApprovedBy);
            node.AddAttribute("ApprovedCertification", ApprovedCertification);
            node.AddAttribute("ApprovedOn", ApprovedOn);
            node.AddAttribute("Notes", Notes);

            // ProjectName is written under both "Project" and "ProjectName". ProcedureID,
            // ReferenceID, CalibrationBlockID and RevNotes follow the same pattern below, and
            // ParseXMLNode reads back only the longer primary name of each pair.
            node.AddAttribute("ProjectNo", ProjectNo);
            node.AddAttribute("Project", ProjectName);
            node.AddAttribute("ProjectName", ProjectName);
            node.AddAttribute("PartID", PartID);
            node.AddAttribute("PartDescription", PartDescription);
            node.AddAttribute("TechniqueID", TechniqueID);
            node.AddAttribute("ProcedureID", ProcedureID);
            node.AddAttribute("Procedure", ProcedureID);
            node.AddAttribute("ReferenceID", ReferenceID);
            node.AddAttribute("ReferenceCode", ReferenceID);
            node.AddAttribute("Location", Location);
            node.AddAttribute("WeldID", WeldID);
            node.AddAttribute("SegmentID", SegmentID);
            node.AddAttribute("BaseMaterialThickness", BaseMaterialThickness);
            // Writes WeldID a second time under "WeldPrep". ParseXMLNode never reads this
            // attribute, so it has no effect on loading.
            node.AddAttribute("WeldPrep", WeldID);

            node.AddAttribute("CalibrationBlockID", CalibrationBlockID);
            node.AddAttribute("CalBlock", CalibrationBlockID);
            node.AddAttribute("CalibrationMaterial", CalibrationMaterial);
            node.AddAttribute("CalibrationTarget", CalibrationTarget);
            node.AddAttribute("CalibrationDetails", CalibrationDetails);

            node.AddAttribute("ScannerModel", ScannerModel);
            node.AddAttribute("ScannerSerial", ScannerSerial);
            node.AddAttribute("ScannerProperties", ScannerProperties);

            node.AddAttribute("TechniqueScanningInstructions", TechniqueScanningInstructions);
            node.AddAttribute("TechniqueRecordCriteria", TechniqueRecordCriteria);
            node.AddAttribute("TechniqueAcceptanceCriteria", TechniqueAcceptanceCriteria);
            node.AddAttribute("TechniqueSpecialInstructions", TechniqueSpecialInstructions);

            node.AddAttribute("InstrumentManufacturer", InstrumentManufacturer);
            node.AddAttribute("InstrumentModel", InstrumentModel);
            node.AddAttribute("InstrumentSerialNo", InstrumentSerialNo);
            // The int and bool fields are passed without converting to text here. ParseXMLNode
            // reads them back through typed getters with defaults.
            node.AddAttribute("InstrumentUTChannels", InstrumentUTChannels);
            node.AddAttribute("SoftwareVersion", SoftwareVersion);
            node.AddAttribute("InstrumentPAChannels", InstrumentPAChannels);
            node.AddAttribute("InstrumentLawChannels", InstrumentLawChannels);
            node.AddAttribute("TransmitReceiveMode", TransmitReceiveMode);
            node.AddAttribute("Voltage", Voltage);
            node.AddAttribute("PulseWidth", PulseWidth);
            node.AddAttribute("PulseRepetition", PulseRepetition);
            node.AddAttribute("Filter", Filter);
            node.AddAttribute("Rectified", Rectified);
            node.AddAttribute("VideoFilter", VideoFilter);
            node.AddAttribute("Averaging", Averaging);

            node.AddAttribute("RevNotes", RevNotes);
            node.AddAttribute("Other", RevNotes);

            node.AddAttribute("CompanyLogo", CompanyLogo.Base64);
            // ToString yields the member name, for example FocusModes.Standard becomes "Standard",
            // which Enum.TryParse in ParseXMLNode maps back by name.
            node.AddAttribute("FocusMode", FocusMode.ToString());
        }
        /// <summary>
        /// Read a workspace information node to the information
        /// </summary>
        /// <param name="Node"></param>
        public void ParseXMLNode(XmlElement Node)
        {

            // XmlElement.GetAttribute returns an empty string for a missing attribute. These plain
            // reads therefore reset each text field to "" instead of keeping its prior value; a
            // node without Author clears Author.
            Author = Node.GetAttribute("Author");
            Owner = Node.GetAttribute("Owner");
            Client = Node.GetAttribute("Client");
            Contractor = Node.GetAttribute("Contractor");
            AuthorCertification = Node.GetAttribute("AuthorCertification");
            CreatedOn = Node.GetAttribute("CreatedOn");
            InspectedOn = Node.GetAttribute("InspectedOn");
            ReviewedBy = Node.GetAttribute("ReviewedBy");
            ReviewedCertification = Node.GetAttribute("ReviewedCertification");
            ReviewedOn = Node.GetAttribute("ReviewedOn");
            ApprovedBy = Node.GetAttribute("ApprovedBy");
            ApprovedCertification = Node.GetAttribute("ApprovedCertification");
            ApprovedOn = Node.GetAttribute("ApprovedOn");
            Notes = Node.GetAttribute("Notes");

            // Only the primary names are read. The alias attributes Project, Procedure,
            // ReferenceCode, CalBlock, WeldPrep and Other written by PopulateXMLNode are ignored
            // here.
            ProjectNo = Node.GetAttribute("ProjectNo");
            ProjectName = Node.GetAttribute("ProjectName");
            PartID = Node.GetAttribute("PartID");
            PartDescription = Node.GetAttribute("PartDescription");
            TechniqueID = Node.GetAttribute("TechniqueID");
            ProcedureID = Node.GetAttribute("ProcedureID");
            ReferenceID = Node.GetAttribute("ReferenceID");
            Location = Node.GetAttribute("Location");
            WeldID = Node.GetAttribute("WeldID");
            SegmentID = Node.GetAttribute("SegmentID");
            BaseMaterialThickness = Node.GetAttribute("BaseMaterialThickness");

            CalibrationBlockID = Node.GetAttribute("CalibrationBlockID");
            CalibrationMaterial = Node.GetAttribute("CalibrationMaterial");
            CalibrationTarget = Node.GetAttribute("CalibrationTarget");
            CalibrationDetails = Node.GetAttribute("CalibrationDetails");

            // Read out of the writing order, which is harmless because attributes are looked up by
            // name, not position.
            RevNotes = Node.GetAttribute("RevNotes");

            ScannerModel = Node.GetAttribute("ScannerModel");
            ScannerSerial = Node.GetAttribute("ScannerSerial");
            ScannerProperties = Node.GetAttribute("ScannerProperties");

            TechniqueScanningInstructions = Node.GetAttribute("TechniqueScanningInstructions");
            TechniqueRecordCriteria = Node.GetAttribute("TechniqueRecordCriteria");
            TechniqueAcceptanceCriteria = Node.GetAttribute("TechniqueAcceptanceCriteria");
            TechniqueSpecialInstructions = Node.GetAttribute("TechniqueSpecialInstructions");

            InstrumentManufacturer = Node.GetAttribute("InstrumentManufacturer");
            InstrumentModel = Node.GetAttribute("InstrumentModel");
            InstrumentSerialNo = Node.GetAttribute("InstrumentSerialNo");
            // The fallbacks are fixed literals matching the field initializers. A node missing
            // these counts therefore yields 128, 32 and 2 whatever the instance held before.
            InstrumentPAChannels = Node.GetAttributeInt("InstrumentPAChannels", 128);
            InstrumentLawChannels = Node.GetAttributeInt("InstrumentLawChannels", 32);
            InstrumentUTChannels = Node.GetAttributeInt("InstrumentUTChannels", 2);
            SoftwareVersion = Node.GetAttribute("SoftwareVersion");
            // Each call passes the field's current value as the fallback. An instance that already
            // holds a setting keeps it when the node lacks that attribute, unlike the channel
            // counts above.
            TransmitReceiveMode = Node.GetAttributeString("TransmitReceiveMode", TransmitReceiveMode);
            Voltage = Node.GetAttributeString("Voltage", Voltage);
            PulseWidth = Node.GetAttributeString("PulseWidth", PulseWidth);
            PulseRepetition = Node.GetAttributeString("PulseRepetition", PulseRepetition);
            Filter = Node.GetAttributeString("Filter", Filter);
            Rectified = Node.GetAttributeString("Rectified", Rectified);
            VideoFilter = Node.GetAttributeBool("VideoFilter", VideoFilter);
            Averaging = Node.GetAttributeInt("Averaging", Averaging);


            // A node without CompanyLogo hands an empty string to the Base64 setter.
            CompanyLogo.Base64 = Node.GetAttribute("CompanyLogo");

            // The out argument is always assigned. When the text is empty or not a member name,
            // TryParse returns false and FocusMode becomes default(FocusModes), the member with
            // value 0, which need not be Standard. This overload is case-sensitive and also
            // accepts numeric text.
            System.Enum.TryParse(Node.GetAttribute("FocusMode"), out FocusMode);
        }
        #endregion

        #region Validation


        /// <summary>
        /// Accepts exactly "Max", "Hi" or "Low" with case matching, and otherwise defers to
        /// Common.IsInteger. For example, "max" fails the named check and then depends on the
        /// integer test. Reads and writes no fields.
        /// </summary>
        public bool ValidateVoltage(string text)
        {
            if (text == "Max" || text == "Hi" || text == "Low")
                return true;
            return Common.IsInteger(text);
        }
        /// <summary>
        /// Accepts only the exact word "Auto" or text that Common.IsInteger approves. The default
        /// PulseWidth of "Auto" therefore passes.
        /// </summary>
        public bool ValidatePulseWidth(string text)
        {
            if (text == "Auto")
                return true;
            return Common.IsInteger(text);
        }
        /// <summary>
        /// Unlike the two checks above, this one allows fractional numbers through Common.IsDouble,
        /// alongside the exact word "Auto".
        /// </summary>
        public bool ValidateFilter(string text)
        {
            if (text == "Auto")
                return true;
            return Common.IsDouble(text);
        }
        #endregion
    }

}
