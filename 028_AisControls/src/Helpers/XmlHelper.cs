/*
 * Reads values out of report XML documents, where elements carry their data type in a type
 * attribute from the XML Schema namespace. ParseXmlElement turns text plus that type name into a
 * typed value, or into null. The ResolveDataMember overloads collect values under a data-member
 * path. EvaluateXPath evaluates an expression with an optional trailing format and formats the
 * result through format and formatObject. ConvertXmlDocumentToDataTable builds a typed DataTable
 * from a row-list element. Any parse failure inside ParseXmlElement becomes null, so callers see
 * nulls rather than exceptions for bad or untyped values.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.Xml;
using System.Xml.XPath;

namespace AisControls.Helpers {
    /// <summary>
    /// The XmlHelper class contains only Methods that are nesseccary for proper operation of the controls
    /// </summary>
    public class XmlHelper {
        /// <summary>
        /// Type names that ParseXmlElement recognises. The attribute value is lowercased before
        /// matching, so "Double" matches Double.
        /// </summary>
        internal struct XmlElementTypes {
            public const string Boolean = "boolean";
            public const string Byte = "byte";
            public const string Date = "date";
            public const string DateTime = "datetime";
            public const string Decimal = "decimal";
            public const string Double = "double";
            public const string Guid = "guid";
            public const string Short = "short";
            public const string Int = "int";
            public const string Integer = "integer";
            public const string Long = "long";
            public const string String = "string";
        }


        /// <summary>
        /// The path is evaluated from the document element, and null is returned when it selects no
        /// element. Otherwise the first entry maps the selected element's name to null, followed by
        /// each child element's name mapped to its parsed value. Children with more than one child
        /// node are skipped, and a duplicate child name makes ListDictionary.Add throw.
        /// </summary>
        internal static ListDictionary ResolveDataMember(XmlDocument xmlAisDocument, string XPath) {
            ListDictionary ret = new ListDictionary();
            XmlNodeList result;

            XmlElement xDM = xmlAisDocument.DocumentElement.SelectSingleNode(XPath) as XmlElement;
            if (xDM == null) {
                return null;
            }

            string key = xDM.Name;
            ret.Add(key, null); //--- dataMember


            result = xDM.ChildNodes;
            foreach (XmlNode o in result) {
                XmlElement x = o as XmlElement;
                if (x == null) {
                    // Any non-element child, such as a comment or a text node, aborts the whole
                    // lookup.
                    throw new Exception("Childs of DataMember must be XmlElements");
                }
                if (x.ChildNodes.Count <= 1) {
                    // GetAttribute returns an empty string when the attribute is absent.
                    // ParseXmlElement treats that as an unsupported type, so such a value is
                    // stored as null.
                    string type = x.GetAttribute("type", "http://www.w3.org/2001/XMLSchema");
                    object value = ParseXmlElement(x.InnerText, type);
                    key = x.Name;
                    ret.Add(key, value);
                }
            }
            return ret;
        }

        /// <summary>
        /// Treats each child of the data-member element as one record and collects, in document
        /// order, the value at dataKey evaluated relative to that child. For example, three
        /// children each holding a typed Value element give a three-item list. An empty or
        /// unparsable value becomes a null item, and a missing data member gives null.
        /// </summary>
        internal static ArrayList ResolveDataMember(XmlDocument xmlAisDocument, string dataMember, string dataKey) {
            object value;
            string type;
            ArrayList ret = new ArrayList();

            XmlElement dataMemberElem = xmlAisDocument.DocumentElement.SelectSingleNode(dataMember) as XmlElement;
            if (dataMemberElem == null) {
                return null;
            }
            XmlNodeList result = dataMemberElem.ChildNodes;

            XmlElement t;
            foreach (XmlNode o in result) {
                XmlElement x = o as XmlElement;
                if (x == null) {
                    throw new Exception("Childs of DataMember must be XmlElements");
                }
                t = x.SelectSingleNode(dataKey) as XmlElement;
                if (t == null) {
                    // Every record must contain the key element; one missing key fails the whole
                    // list.
                    throw new Exception("DataKey must reference an XmlElement");
                }
                type = t.GetAttribute("type", "http://www.w3.org/2001/XMLSchema");
                value = ParseXmlElement(t.InnerText, type);

                ret.Add(value);
            }

            return ret;
        }

        public static string EvaluateXPath(XmlNode xmlElem, string expression) {
            // Check for parameter
            if (expression == null)
                return null;

            int iIdx;
            object o;
            string sValue;
            string formatString = null;

            // Format
            iIdx = expression.LastIndexOf(",");

            if (iIdx > -1) {
                // The format starts two characters after the last comma, skipping the comma and
                // one following character, so "/a/b, 0.0" yields expression "/a/b" and format
                // "0.0". A comma inside the expression itself, as in a function call with
                // arguments, is also used as the split point when it is the last one.
                formatString = expression.Substring(iIdx + 2);
                expression = expression.Substring(0, iIdx);
            }

            string retStr;
            XPathNavigator nav = xmlElem.CreateNavigator();
            XPathExpression xPath = nav.Compile(expression);

            switch (xPath.ReturnType) {
                case XPathResultType.NodeSet:
                    XPathNodeIterator i1 = nav.Select(xPath);
                    // A node-set result is used only when it holds exactly one node; zero or
                    // several nodes give null.
                    if (i1.Count != 1) return null;
                    i1.MoveNext();
                    o = i1.Current.Value;
                    // The node's own type attribute decides how it is parsed; without one, its
                    // text is returned unformatted.
                    sValue = i1.Current.GetAttribute("type", "http://www.w3.org/2001/XMLSchema");
                    if (sValue != null && sValue.Length > 0) {
                        retStr = Convert.ToString(o);
                        retStr = format(retStr, sValue, formatString);
                    }
                    else {
                        retStr = Convert.ToString(o);
                    }
                    break;
                case XPathResultType.Boolean:
                    o = nav.Evaluate(xPath);
                    retStr = Convert.ToString(o);
                    // Boolean, number and string results are parsed back from their string form
                    // under a fixed type name, so formatString applies to them as well.
                    retStr = format(retStr, "boolean", formatString);
                    break;
                case XPathResultType.Number:
                    o = nav.Evaluate(xPath);
                    retStr = Convert.ToString(o);
                    retStr = format(retStr, "double", formatString);
                    break;
                case XPathResultType.String:
                    o = nav.Evaluate(xPath);
                    retStr = Convert.ToString(o);
                    retStr = format(retStr, "string", formatString);
                    break;
                default:
                    o = nav.Evaluate(xPath);
                    retStr = Convert.ToString(o);
                    break;
            }

            return retStr;
        }

        //--- Datatype-specific line parse
        internal static string format(string toFormat, string xmlElementType, string formatString) {
            // When parsing fails, the original text is formatted instead, so a bad value still
            // comes out as its string.
            object oToFormat = ParseXmlElement(toFormat, xmlElementType);
            if (oToFormat == null) oToFormat = toFormat;
            string formattedElement = formatObject(oToFormat, formatString);
            return formattedElement;
        }

        //--- Format an object
        public static string formatObject(object oToFormat, string formatString) {
            // Without a format, dates use the current culture's short date pattern widened to
            // two-digit parts. For example, "M/d/yyyy" has no "dd" and becomes "M/dd/yyyy", then
            // lacks "MM" and becomes "MM/dd/yyyy"; "yyyy" already contains "yy" and is left alone.
            // Decimals and doubles default to "0.00", so 3.14159 gives "3.14".
            if (formatString == null) {
                if (oToFormat is DateTime) {
                    formatString = System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
                    // ensure pattern value is interpreted as a double-digit
                    if (formatString.IndexOf("dd") == -1) {
                        formatString = formatString.Replace("d", "dd");
                    }
                    if (formatString.IndexOf("MM") == -1) {
                        formatString = formatString.Replace("M", "MM");
                    }
                    if (formatString.IndexOf("yy") == -1) {
                        formatString = formatString.Replace("y", "yy");
                    }
                }
                else if (oToFormat is decimal) {
                    formatString = "0.00";
                }
                else if (oToFormat is double) {
                    formatString = "0.00";
                }
            }

            string formattedString;
            if (oToFormat is IFormattable) {
                // A null provider lets the current culture supply separators. Values that are not
                // IFormattable, such as strings and booleans, go through Convert.ToString and
                // ignore formatString.
                formattedString = ((IFormattable) oToFormat).ToString(formatString, null);
            }
            else {
                formattedString = Convert.ToString(oToFormat);
            }
            // DateTime.MinValue stands for an empty date and is rendered as an empty string.
            if (oToFormat is DateTime && ((DateTime) oToFormat) == DateTime.MinValue) {
                formattedString = "";
            }

            return formattedString;
        }

        /// <summary>
        /// Empty text yields null for every type except string, which returns the text as it is.
        /// The catch turns into null any XmlConvert or ParseExact error, the explicit throws for
        /// guid and unknown types, and a null type name.
        /// </summary>
        internal static object ParseXmlElement(string toFormat, string xmlElementType) {
            object ret;
            try {
                switch (xmlElementType.ToLower()) {
                    case XmlElementTypes.Boolean:
                        if (toFormat.Length == 0) { ret = null; break; }
                        bool bVal = System.Xml.XmlConvert.ToBoolean(toFormat);
                        ret = bVal;
                        break;
                    case XmlElementTypes.Byte:
                        if (toFormat.Length == 0) { ret = null; break; }
                        byte byteVal = System.Xml.XmlConvert.ToByte(toFormat);
                        ret = byteVal;
                        break;
                    case XmlElementTypes.Date:
                        if (toFormat.Length == 0) { ret = null; break; }
                        DateTime dVal = System.Xml.XmlConvert.ToDateTime(toFormat, System.Xml.XmlDateTimeSerializationMode.Unspecified);
                        ret = dVal;
                        break;
                    case XmlElementTypes.DateTime:
                        if (toFormat.Length == 0) { ret = null; break; }
                        // "datetime" values must follow the RFC 1123 pattern and are read with the
                        // invariant culture, while "date" values go through XmlConvert in XML
                        // Schema form.
                        DateTime dtVal = DateTime.ParseExact(toFormat, "R", System.Globalization.CultureInfo.InvariantCulture);
                        ret = dtVal;
                        break;
                    case XmlElementTypes.Decimal:
                        if (toFormat.Length == 0) { ret = null; break; }
                        decimal decVal = System.Xml.XmlConvert.ToDecimal(toFormat);
                        ret = decVal;
                        break;
                    case XmlElementTypes.Double:
                        if (toFormat.Length == 0) { ret = null; break; }
                        double dblVal = System.Xml.XmlConvert.ToDouble(toFormat);
                        ret = dblVal;
                        break;
                    case XmlElementTypes.Guid:
                        throw new Exception("Not supported: " + xmlElementType);
                    case XmlElementTypes.Short:
                        if (toFormat.Length == 0) { ret = null; break; }
                        Int16 shortVal = System.Xml.XmlConvert.ToInt16(toFormat);
                        ret = shortVal;
                        break;
                    case XmlElementTypes.Integer:
                    // "integer" and "int" both parse as a 32-bit int.
                    case XmlElementTypes.Int:
                        if (toFormat.Length == 0) { ret = null; break; }
                        int intVal = System.Xml.XmlConvert.ToInt32(toFormat);
                        ret = intVal;
                        break;
                    case XmlElementTypes.Long:
                        if (toFormat.Length == 0) { ret = null; break; }
                        Int64 longVal = System.Xml.XmlConvert.ToInt64(toFormat);
                        ret = longVal;
                        break;
                    case XmlElementTypes.String:
                        string sVal = toFormat;
                        ret = sVal;
                        break;
                    default:
                        throw new Exception("Not supported: " + xmlElementType);
                }
            }
            catch (Exception) {
                ret = null;
            }

            return ret;
        }

        /// <summary>
        /// Transforms an XmlDocument to a DataTable
        /// <para>XmlDocument must be valid AisDocument</para>
        /// </summary>
        /// <param name="xmlElement">A valid XmlElement with a valid AisDocument</param>
        /// <param name="xPath">A valid path to a XmlNodeList</param>
        /// <returns>Returns a DataTable</returns>
        /// <example>
        /// XmlDocument aisDoc = RequestData();
        /// DataTable test = AisControls.Helpers.XmlHelper.ConvertXmlDocumentToDataTable(aisDoc.DocumentElement, "/returnValue/reportInstanceParameters");
        /// DataGrid1.DataSource = test;
        /// DataGrid1.DataBind();
        /// </example>
        public static DataTable ConvertXmlDocumentToDataTable(XmlElement xmlElement, string xPath) {
            string colName, colType, value;

            // The path must select exactly one element whose children are the rows. No match, or a
            // match with no children, gives null; several matches throw.
            XmlNodeList xCollection = xmlElement.SelectNodes(xPath);
            if (xCollection.Count == 0 || !xCollection.Item(0).HasChildNodes) {
                return null;
            }
            if (xCollection.Count > 1) {
                throw new Exception("The passed xPath did not return a NodeCollection usable as a DataSource");
            }

            colName = xCollection[0].Name.ToString();

            DataTable XmlDataTable = new DataTable(colName);
            for (int i = 0; i < xCollection[0].ChildNodes.Count; i++) {
                // Each child of a row is one cell, and the cell's name is its column name.
                XmlNodeList xRows = xCollection[0].ChildNodes.Item(i).ChildNodes;

                DataRow newRow = XmlDataTable.NewRow();

                foreach (XmlNode row in xRows) {
                    colName = row.Name.ToString();
                    // GetNamedItem returns null when a cell lacks the type attribute, and reading
                    // Value then throws, so every cell needs one.
                    colType = Convert.ToString(row.Attributes.GetNamedItem("type", "http://www.w3.org/2001/XMLSchema").Value);

                    // Cells holding nested collections are left out of the table.
                    if (colType != "aisdata:AisDocumentCollection") {
                        value = row.InnerText;
                        object oValue = ParseXmlElement(value, colType);

                        Type DataTableType;
                        // The column type comes from the first row that holds the column. It is
                        // the parsed value's type, or object when that value could not be parsed.
                        if (oValue != null)
                            DataTableType = oValue.GetType();
                        else
                            DataTableType = typeof(object);

                        if (XmlDataTable.Columns[colName] == null) {
                            DataColumn colA = new DataColumn(colName, DataTableType);
                            colA.AllowDBNull = true;
                            // The caption comes from the aisdata:caption attribute when present,
                            // otherwise from the column name.
                            if (row.Attributes["aisdata:caption"] == null) {
                                colA.Caption = colName;
                            }
                            else {
                                colA.Caption = row.Attributes["aisdata:caption"].Value;
                            }
                            XmlDataTable.Columns.Add(colA);
                        }
                        object colValue;
                        // Empty or unparsable cells are stored as DBNull, which AllowDBNull
                        // permits.
                        if (value != null && value != "" && oValue != null)
                            colValue = oValue;
                        else
                            colValue = System.DBNull.Value;

                        newRow[colName] = colValue;
                    }
                }

                XmlDataTable.Rows.Add(newRow);
            }
            return XmlDataTable;
        }
    }
}
