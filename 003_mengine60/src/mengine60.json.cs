/*
 * Converts MARC binary records to a JSON array and back, and also exports any XML document to
 * JSON. MARC to JSON streams one record at a time through NextRecord and ParseRecord, turning
 * MARC-8 field data into UTF-8. JSON to MARC parses the whole file, rebuilds each field's bytes
 * and hands them to BuildRecord. The MARC methods return the record count, add bad records to
 * lError and append their messages to pLastError; any exception ends the run with -1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace mengine60
{
    /// <summary>
    /// MARC in JSON: an array of records, each {"leader": "...", "fields": [{"001": "..."},
    /// {"245": {"ind1": "1", "ind2": "0", "subfields": [{"a": "..."}]}}]}. JSON is Unicode, so
    /// MARC-8 records are written as UTF-8 and read back as UTF-8.
    /// </summary>
    public partial class mengine60
    {
        public int ReadMARCtoJSON(ref string sSource, ref string sDest, out int lError)
        {
            lError = 0;
            int lCount = 0;
            try
            {
                using (FileStream fs = new FileStream(sSource, FileMode.Open, FileAccess.Read))
                using (StreamWriter sw = new StreamWriter(sDest, false, new UTF8Encoding(false)))
                using (JsonTextWriter jw = new JsonTextWriter(sw))
                {
                    jw.Formatting = Newtonsoft.Json.Formatting.Indented;
                    jw.WriteStartArray();
                    byte[] rec;
                    while ((rec = NextRecord(fs)) != null)
                    {
                        byte[] leader;
                        string sErr;
                        List<string> tags = new List<string>();
                        List<byte[]> fields = new List<byte[]>();
                        // A record that fails to parse is counted in lError, left out of the
                        // output and not counted in the result.
                        if (!ParseRecord(rec, out leader, tags, fields, out sErr))
                        {
                            lError++;
                            pLastError += sErr + Environment.NewLine;
                            continue;
                        }
                        // Leader position 9 set to 'a' means Unicode; any other value, such as a
                        // blank, sends every field through Marc8ToUTF8. This is read before the
                        // next steps overwrite that byte.
                        bool bMARC8 = leader[9] != (byte)'a';
                        // Leader position 10 is the indicator count; a non-digit falls back to 2.
                        int indlen = (leader[10] >= '0' && leader[10] <= '9') ? leader[10] - '0' : 2;
                        // With pIsMARC21 set, the leader is marked Unicode to match the converted
                        // data; otherwise it keeps its original value.
                        if (pIsMARC21) leader[9] = (byte)'a';
                        jw.WriteStartObject();
                        jw.WritePropertyName("leader");
                        jw.WriteValue(Encoding.ASCII.GetString(leader));
                        jw.WritePropertyName("fields");
                        jw.WriteStartArray();
                        for (int i = 0; i < fields.Count; i++)
                        {
                            string data = Encoding.UTF8.GetString(bMARC8 ? Marc8ToUTF8(fields[i]) : fields[i]);
                            jw.WriteStartObject();
                            jw.WritePropertyName(tags[i]);
                            if (IsControlTag(tags[i], fields[i], indlen))
                                jw.WriteValue(data);
                            else
                            {
                                // parts[0] holds the indicators. For example, with ‡ standing for
                                // SUBFIELD, "10‡aTitle‡cName" gives ind1 "1", ind2 "0" and
                                // subfields a=Title and c=Name.
                                string[] parts = data.Split((char)SUBFIELD);
                                jw.WriteStartObject();
                                jw.WritePropertyName("ind1");
                                // Missing indicators are written as spaces.
                                jw.WriteValue(parts[0].Length > 0 ? parts[0].Substring(0, 1) : " ");
                                jw.WritePropertyName("ind2");
                                jw.WriteValue(parts[0].Length > 1 ? parts[0].Substring(1, 1) : " ");
                                jw.WritePropertyName("subfields");
                                jw.WriteStartArray();
                                for (int j = 1; j < parts.Length; j++)
                                {
                                    // Empty pieces, from two delimiters in a row or from a
                                    // trailing delimiter, are dropped.
                                    if (parts[j].Length == 0) continue;
                                    jw.WriteStartObject();
                                    jw.WritePropertyName(parts[j].Substring(0, 1));
                                    jw.WriteValue(parts[j].Substring(1));
                                    jw.WriteEndObject();
                                }
                                jw.WriteEndArray();
                                jw.WriteEndObject();
                            }
                            jw.WriteEndObject();
                        }
                        jw.WriteEndArray();
                        jw.WriteEndObject();
                        lCount++;
                    }
                    jw.WriteEndArray();
                }
            }
            catch (Exception ex)
            {
                pLastError += ex.Message;
                lError++;
                return -1;
            }
            return lCount;
        }

        public int ReadJSONtoMARC(ref string sSource, ref string sDest, out int lError)
        {
            lError = 0;
            int lCount = 0;
            try
            {
                JToken root = JToken.Parse(File.ReadAllText(sSource, Encoding.UTF8));
                // A single top-level object is taken as one record.
                JArray records = root is JArray ? (JArray)root : new JArray(root);
                using (FileStream fo = new FileStream(sDest, FileMode.Create, FileAccess.Write))
                {
                    foreach (JToken r in records)
                    {
                        string sErr = "";
                        // A missing leader becomes 24 spaces; a short one is padded and a long one
                        // is cut to 24 characters.
                        byte[] leader = Encoding.ASCII.GetBytes(((string)r["leader"] ?? "").PadRight(24).Substring(0, 24));
                        List<string> tags = new List<string>();
                        List<byte[]> fields = new List<byte[]>();
                        // Each entry must be an object; anything else throws and ends the whole
                        // run with -1.
                        foreach (JObject f in (r["fields"] as JArray) ?? new JArray())
                        {
                            // Every property becomes one field, in order, so a single object
                            // holding 100 and 245 yields two fields.
                            foreach (JProperty p in f.Properties())
                            {
                                StringBuilder sb = new StringBuilder();
                                if (p.Value.Type == JTokenType.Object)
                                {
                                    // Indicators are cut or padded to one character, and absent
                                    // ones become a space.
                                    sb.Append(((string)p.Value["ind1"] ?? " ").PadRight(1).Substring(0, 1));
                                    sb.Append(((string)p.Value["ind2"] ?? " ").PadRight(1).Substring(0, 1));
                                    // The property name is written whole as the code, so a name
                                    // "ab" writes two characters after the delimiter.
                                    foreach (JObject sf in (p.Value["subfields"] as JArray) ?? new JArray())
                                        foreach (JProperty sp in sf.Properties())
                                            sb.Append((char)SUBFIELD).Append(sp.Name).Append((string)sp.Value);
                                }
                                else
                                    sb.Append((string)p.Value);
                                tags.Add(p.Name);
                                // Field text is always UTF-8 encoded; nothing is converted to
                                // MARC-8 on the way back.
                                fields.Add(Encoding.UTF8.GetBytes(sb.ToString()));
                            }
                        }
                        if (pIsMARC21) leader[9] = (byte)'a';
                        byte[] marc = BuildRecord(leader, tags, fields, ref sErr);
                        // A problem reported by BuildRecord is counted, but the record is still
                        // written and counted.
                        if (sErr.Length > 0)
                        {
                            lError++;
                            pLastError += sErr + Environment.NewLine;
                        }
                        fo.Write(marc, 0, marc.Length);
                        lCount++;
                    }
                }
            }
            catch (Exception ex)
            {
                pLastError += ex.Message;
                lError++;
                return -1;
            }
            return lCount;
        }

        /// <summary>
        /// Any XML file to JSON, element by element.
        /// </summary>
        public int ReadXMLtoJSON(ref string sSource, ref string sDest, out int lError)
        {
            lError = 0;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(sSource);
                File.WriteAllText(sDest, JsonConvert.SerializeXmlNode(doc, Newtonsoft.Json.Formatting.Indented), new UTF8Encoding(false));
            }
            catch (Exception ex)
            {
                // Unlike the MARC methods, this replaces pLastError instead of appending to it,
                // and sets lError to 1.
                pLastError = ex.Message;
                lError = 1;
                return -1;
            }
            // Success returns 0, not a record count.
            return 0;
        }
    }
}
