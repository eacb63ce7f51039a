/*
 * Keeps two read-only lookup tables, each built once from text lines: RangeSplitter maps an HL7
 * segment code to its fields, and LookupTable maps a composite data type code to its component
 * names. RangeSplitter.Load parses both tables, so one line format serves them both. Lookups take
 * 1-based positions, the way HL7 numbers fields and components, so position n reads array slot
 * n-1. Neither lookup throws on a bad key or position: GetField falls back to a placeholder pair
 * from StringResources, and GetComponent returns null.
 */
using System.Collections.Generic;
using App.Localization;

namespace App.Buffers
{
    /// <summary>
    /// A small HL7 v2.5 dictionary for ADT and ORU messages: a segment's fields in order, each
    /// written as name:data type.
    /// </summary>
    internal static class RangeSplitter
    {
        /// <summary>
        /// Each line gives a segment code and then its fields in order. MSH starts with Field
        /// Separator, so position 10 of MSH lands on Message Control ID, as HL7 counts it. Keys are
        /// compared case-sensitively, so "pid" is not found.
        /// </summary>
        private static readonly Dictionary<string, string[]> Segments = Load(new string[] {
            "MSH|Field Separator:ST|Encoding Characters:ST|Sending Application:HD|Sending Facility:HD|Receiving Application:HD|Receiving Facility:HD|Date/Time of Message:TS|Security:ST|Message Type:MSG|Message Control ID:ST|Processing ID:PT|Version ID:VID|Sequence Number:NM|Continuation Pointer:ST|Accept Acknowledgment Type:ID|Application Acknowledgment Type:ID|Country Code:ID|Character Set:ID|Principal Language of Message:CE",
            "EVN|Event Type Code:ID|Recorded Date/Time:TS|Date/Time Planned Event:TS|Event Reason Code:IS|Operator ID:XCN|Event Occurred:TS|Event Facility:HD",
            "PID|Set ID - PID:SI|Patient ID:CX|Patient Identifier List:CX|Alternate Patient ID - PID:CX|Patient Name:XPN|Mother's Maiden Name:XPN|Date/Time of Birth:TS|Administrative Sex:IS|Patient Alias:XPN|Race:CE|Patient Address:XAD|County Code:IS|Phone Number - Home:XTN|Phone Number - Business:XTN|Primary Language:CE|Marital Status:CE|Religion:CE|Patient Account Number:CX|SSN Number - Patient:ST|Driver's License Number - Patient:DLN|Mother's Identifier:CX|Ethnic Group:CE|Birth Place:ST|Multiple Birth Indicator:ID|Birth Order:NM|Citizenship:CE|Veterans Military Status:CE|Nationality:CE|Patient Death Date and Time:TS|Patient Death Indicator:ID",
            "PV1|Set ID - PV1:SI|Patient Class:IS|Assigned Patient Location:PL|Admission Type:IS|Preadmit Number:CX|Prior Patient Location:PL|Attending Doctor:XCN|Referring Doctor:XCN|Consulting Doctor:XCN|Hospital Service:IS|Temporary Location:PL|Preadmit Test Indicator:IS|Re-admission Indicator:IS|Admit Source:IS|Ambulatory Status:IS|VIP Indicator:IS|Admitting Doctor:XCN|Patient Type:IS|Visit Number:CX|Financial Class:FC",
            "NK1|Set ID - NK1:SI|Name:XPN|Relationship:CE|Address:XAD|Phone Number:XTN|Business Phone Number:XTN|Contact Role:CE|Start Date:DT|End Date:DT",
            "ORC|Order Control:ID|Placer Order Number:EI|Filler Order Number:EI|Placer Group Number:EI|Order Status:ID|Response Flag:ID|Quantity/Timing:TQ|Parent:EIP|Date/Time of Transaction:TS|Entered By:XCN|Verified By:XCN|Ordering Provider:XCN|Enterer's Location:PL|Call Back Phone Number:XTN|Order Effective Date/Time:TS|Order Control Code Reason:CE|Entering Organization:CE|Entering Device:CE|Action By:XCN",
            "OBR|Set ID - OBR:SI|Placer Order Number:EI|Filler Order Number:EI|Universal Service Identifier:CE|Priority - OBR:ID|Requested Date/Time:TS|Observation Date/Time:TS|Observation End Date/Time:TS|Collection Volume:CQ|Collector Identifier:XCN|Specimen Action Code:ID|Danger Code:CE|Relevant Clinical Information:ST|Specimen Received Date/Time:TS|Specimen Source:SPS|Ordering Provider:XCN|Order Callback Phone Number:XTN|Placer Field 1:ST|Placer Field 2:ST|Filler Field 1:ST|Filler Field 2:ST|Results Rpt/Status Chng - Date/Time:TS|Charge to Practice:MOC|Diagnostic Serv Sect ID:ID|Result Status:ID",
            "OBX|Set ID - OBX:SI|Value Type:ID|Observation Identifier:CE|Observation Sub-ID:ST|Observation Value:varies|Units:CE|References Range:ST|Abnormal Flags:IS|Probability:NM|Nature of Abnormal Test:ID|Observation Result Status:ID|Effective Date of Reference Range:TS|User Defined Access Checks:ST|Date/Time of the Observation:TS|Producer's ID:CE|Responsible Observer:XCN|Observation Method:CE",
            "MSA|Acknowledgment Code:ID|Message Control ID:ST|Text Message:ST|Expected Sequence Number:NM|Delayed Acknowledgment Type:ID|Error Condition:CE",
        });

        /// <summary>
        /// [0] is the field's name and [1] its data type; an unknown field gets the placeholder and
        /// no type. A null code is unknown.
        /// </summary>
        public static string[] GetField(string code, int field)
        {
            string[] fields;
            // The null check is needed because Dictionary.TryGetValue throws on a null key. A
            // position below 1, or past the segment's last listed field, also falls through to the
            // placeholder.
            if (code != null && Segments.TryGetValue(code, out fields) && field >= 1 && field <= fields.Length)
            {
                // Example: GetField("PID", 5) reads fields[4], "Patient Name:XPN", and returns {
                // "Patient Name", "XPN" }. Every listed entry holds exactly one colon, so this
                // split yields two elements.
                return fields[field - 1].Split(':');
            }
            // Both paths return a newly built array, so a caller can change the returned pair
            // without touching the table.
            return new string[] { StringResources.GetString48(), StringResources.GetString9() };
        }

        /// <summary>
        /// The key is everything before the first '|', and the items are the rest split on '|'. So
        /// "CQ|Quantity|Units" gives "CQ" mapped to { "Quantity", "Units" }.
        /// </summary>
        internal static Dictionary<string, string[]> Load(string[] lines)
        {
            Dictionary<string, string[]> table = new Dictionary<string, string[]>();
            foreach (string line in lines)
            {
                // A line without '|' makes IndexOf return -1 and Substring throw, and a repeated
                // key makes Dictionary.Add throw, so one bad line fails the initialisation of the
                // whole table being built.
                int split = line.IndexOf('|');
                table.Add(line.Substring(0, split), line.Substring(split + 1).Split('|'));
            }
            return table;
        }
    }

    /// <summary>
    /// The components of the composite data types that the segments above use.
    /// </summary>
    internal static class LookupTable
    {
        /// <summary>
        /// Only composite types have lines here. Codes the segment table uses, such as ST, ID, IS,
        /// NM, SI and DT, are absent, so GetComponent returns null for them. The type code found in
        /// [1] of a GetField result is the key this table expects.
        /// </summary>
        private static readonly Dictionary<string, string[]> Types = RangeSplitter.Load(new string[] {
            "CE|Identifier|Text|Name of Coding System|Alternate Identifier|Alternate Text|Name of Alternate Coding System",
            "CQ|Quantity|Units",
            "CX|ID Number|Check Digit|Check Digit Scheme|Assigning Authority|Identifier Type Code|Assigning Facility|Effective Date|Expiration Date",
            "DLN|License Number|Issuing State, Province, Country|Expiration Date",
            "EI|Entity Identifier|Namespace ID|Universal ID|Universal ID Type",
            "EIP|Placer Assigned Identifier|Filler Assigned Identifier",
            "FC|Financial Class Code|Effective Date",
            "HD|Namespace ID|Universal ID|Universal ID Type",
            "MSG|Message Code|Trigger Event|Message Structure",
            "PL|Point of Care|Room|Bed|Facility|Location Status|Person Location Type|Building|Floor|Location Description",
            "PT|Processing ID|Processing Mode",
            "TS|Time|Degree of Precision",
            "VID|Version ID|Internationalization Code|International Version ID",
            "XAD|Street Address|Other Designation|City|State or Province|Zip or Postal Code|Country|Address Type|Other Geographic Designation|County/Parish Code|Census Tract",
            "XCN|ID Number|Family Name|Given Name|Second and Further Given Names or Initials Thereof|Suffix|Prefix|Degree|Source Table|Assigning Authority|Name Type Code",
            "XPN|Family Name|Given Name|Second and Further Given Names or Initials Thereof|Suffix|Prefix|Degree|Name Type Code|Name Representation Code",
            "XTN|Telephone Number|Telecommunication Use Code|Telecommunication Equipment Type|Email Address|Country Code|Area/City Code|Local Number|Extension|Any Text",
        });

        /// <summary>
        /// The name of component index of the data type key, or null when it is not known.
        /// </summary>
        public static string GetComponent(string key, int index)
        {
            string[] components;
            // Example: GetComponent("XPN", 2) reads components[1], "Given Name".
            // GetComponent("CQ", 3) is past the two listed components and gives null, as does a
            // null key, which TryGetValue would otherwise reject with an exception.
            if (key != null && Types.TryGetValue(key, out components) && index >= 1 && index <= components.Length)
            {
                return components[index - 1];
            }
            return null;
        }
    }
}
