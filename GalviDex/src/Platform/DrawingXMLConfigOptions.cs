/*
 * Holds drawing-export options read from XML through an XPathNavigator and writes them back as XML
 * text. Each option class reads one kind of node in FillFromXMLNode and writes it back in
 * XmlNodeString. DrawingXMLConfigOptions gathers options of mixed types and, in ToXmlString, puts
 * plain options first, then merges all optimize options into one optimize element, then wraps all
 * layer options in one layermapping element. Options built from a node take their data from
 * wherever the navigator points, and some readers move the navigator, so callers must position it
 * first and expect it moved afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.XPath;
using System.IO;


namespace GalviDex.Platform
{
    /// <summary>
    /// List of options of mixed runtime types; the order of items only matters within each group
    /// that ToXmlString writes.
    /// </summary>
    public class DrawingXMLConfigOptions : List<DrawingXMLConfigOption>
    {
        /// <summary>
        /// Static, so it is shared by every list: GetOptionByName stores the wanted name here just
        /// before Find calls NameIsEqualTo, and the two steps must stay in that order.
        /// </summary>
        private static string SearchedName;

        protected string FieldName { set; get; }
        public bool IsInitiallyEmpty { get; set; }

        public DrawingXMLConfigOptions(string fieldName)
        {
            FieldName = fieldName;
        }

        private static bool NameIsEqualTo(DrawingXMLConfigOption option)
        {
            return option.Name == SearchedName;
        }

        /// <summary>
        /// Returns the first option whose Name matches exactly (case-sensitive), or null when none
        /// does.
        /// </summary>
        public DrawingXMLConfigOption GetOptionByName(string name)
        {
            SearchedName = name;
            return Find(NameIsEqualTo);
        }

        public override string ToString()
        {
            // An empty list gives a fixed message instead of an empty string; otherwise the result
            // starts with a newline and puts one tab-indented "type: name=value" line per option.
            if (Count == 0)
                return "DrawingXMLConfigOptions is empty";

            string retStr = "\n";

            foreach (var option in this)
                retStr += string.Format("\t{0}: {1}={2}\n", option.OptionType, option.Name, option.Value);

            return retStr;
        }

        public virtual string ToXmlString()
        {
            StringBuilder retStr = new StringBuilder();

            // Only options whose runtime type is exactly DrawingXMLConfigOption are written here;
            // the two loops below add optimize and layer options, and an option of any other
            // subclass is not written by this method.
            foreach (var option in this)
                if (!option.GetType().IsSubclassOf(typeof(DrawingXMLConfigOption)))
                    retStr.Append(option.XmlNodeString);

            // All optimize options become attributes of a single element, e.g. two options a=1 and
            // b=2 give "<optimize", a line break, then ` a="1" b="2" />`.
            bool hasOptimizeData = false;
            foreach (var option in this)
                if (option is DrawingXMLConfigOptimizeOption)
                {
                    // The opening tag is written only once, before the first optimize option, so
                    // an empty group writes nothing at all.
                    if (!hasOptimizeData)
                    {
                        retStr.AppendLine("<optimize");
                        hasOptimizeData = true;
                    }
                    retStr.Append(option.XmlNodeString);
                }

            if (hasOptimizeData)
                retStr.Append(" />");

            // Layer options go inside one layermapping element; the flag makes sure the opening
            // and closing tags appear only when at least one layer option exists.
            bool hasLayerData = false;
            foreach (var option in this)
                if (option is DrawingXMLConfigLayerOption)
                {
                    if (!hasLayerData)
                    {
                        retStr.Append("<layermapping><!--     ISG-Layer    -->");
                        hasLayerData = true;
                    }
                    retStr.Append(option.XmlNodeString);
                }

            if (hasLayerData)
                retStr.Append("</layermapping>");

            return retStr.ToString();
        }
    }

    /// <summary>
    /// One option read from an element whose first attribute carries the name and value, e.g.
    /// &lt;mill depth="3"/&gt; gives OptionType "mill", Name "depth", Value "3".
    /// </summary>
    public class DrawingXMLConfigOption
    {
        #region  Property ##
        /// <summary>
        /// Gets or sets basic layer name <BR />
        /// for example Fräsen <BR />
        /// </summary>
        public string OptionType { set; get; }
        /// <summary>
        /// Gets or sets Option name <BR /> 
        /// for example FLAT_FACE <BR /> 
        /// or RECTANGEL_POCKET
        /// </summary>
        public string Name { set; get; }
        /// <summary>
        /// Gets or sets Option value <BR /> 
        /// for example true <BR /> 
        /// or RECTANGEL_POCKET
        /// </summary>
        public string Value { set; get; }
        #endregion

        public DrawingXMLConfigOption()
        {
        }

        /// <summary>
        /// FillFromXMLNode is virtual, so a subclass constructor that passes the node on here runs
        /// that subclass's override.
        /// </summary>
        public DrawingXMLConfigOption(XPathNavigator node)
        {
            FillFromXMLNode(node);
        }

        /// <summary>
        /// The navigator is left on the first attribute afterwards. If the element has no attribute
        /// the move fails, and Name and Value then come from the element itself: its name and its
        /// text content.
        /// </summary>
        public virtual void FillFromXMLNode(XPathNavigator node)
        {
            OptionType = node.Name;
            node.MoveToFirstAttribute();
            Name = node.Name;
            Value = node.Value;
        }

        /// <summary>
        /// Gets an Option record from specified xml node <BR />
        /// </summary>
        /// <param name="node">
        /// is a XPathNavigator able to navigate <BR />
        /// through a DrawingXMLConfig Xml-File
        /// </param>
        /// <returns>
        /// returns a DrawingXMLConfigOptions <BR />
        /// </returns>
        public virtual DrawingXMLConfigOptions GetOptionsFromXMLNode(XPathNavigator node)
        {
            var option = new DrawingXMLConfigOption(node);
            var options = new DrawingXMLConfigOptions("") { option };
            return options;
        }

        /// <summary>
        /// Writes the option back in the same shape FillFromXMLNode reads, e.g. &lt;mill
        /// depth="3"/&gt;.
        /// </summary>
        public virtual string XmlNodeString
        {
            get
            {
                return string.Format("<{0} {1}=\"{2}\"/>", OptionType, Name, Value);
            }
        }

        public override string ToString()
        {
            // Adds the runtime class name, so options of different subclasses can be told apart in
            // the output.
            return string.Format("{3}( {0}: {1}={2} )", OptionType, Name, Value, GetType().Name);
        }
    }

    /// <summary>
    /// The DrawingXMLConfigLayerOption is some kind of DrawingXMLConfigOption<BR />
    /// It holds infos about the default export of an drawing into a hpgl-File.<BR />
    /// Some layer names like 'ConTour', 'ContourShank', 'Hidden' and so on 
    /// </summary>
    public class DrawingXMLConfigLayerOption : DrawingXMLConfigOption
    {
        /// <summary>
        /// Fixes the element name for layer options created in code rather than read from XML.
        /// </summary>
        public DrawingXMLConfigLayerOption()
        {
            OptionType = "layer";
        }

        public DrawingXMLConfigLayerOption(XPathNavigator node):base( node)
        {
        }

        /// <summary>
        /// Reads the name and target_layer attributes without moving the navigator; an attribute
        /// that is missing gives an empty string.
        /// </summary>
        public override void FillFromXMLNode(XPathNavigator node)
        {
            OptionType = node.Name;
            Name = node.GetAttribute("name", node.NamespaceURI);
            Value = node.GetAttribute("target_layer", node.NamespaceURI);
        }

        public override string XmlNodeString
        {
            get
            {
                return string.Format("<{0} name=\"{1}\" target_layer=\"{2}\"/>", this.OptionType, Name, Value);
            }
        }

        public static List<string> PossibleValues = new List<string>(new string[]{
                                                                     "CONTOUR",
                                                                     "MEASURE",
                                                                     "HIDDEN",
                                                                     "CENTER",
                                                                     "TEXT",
                                                                     "CUT",
                                                                     "NOCUT",
                                                                     "CONTOURSHANK",
                                                                     "MEASURESHANK",
                                                                     "HIDDENSHANK",
                                                                     "CENTERSHANK",
                                                                     "TEXTSHANK",
                                                                     "CONTOUR2",
                                                                     "HIDDEN2",
                                                                     "MEASURE2",
                                                                     "TOOL",
                                                                     "MEASURETOOL" });
    }

    public class DrawingXMLCuttingMeasurementOption : DrawingXMLConfigOption
    {
        private bool _CuttingMeasurement;


        /// <summary>
        /// The setter also rewrites Value as "true" or "false", so the flag and the string stay in
        /// step for XmlNodeString.
        /// </summary>
        public bool CuttingMeasurement
        {
            get
            {
                return _CuttingMeasurement;
            }
            set
            {
                _CuttingMeasurement = value;
                Value = _CuttingMeasurement ? "true" : "false";
            }
        }

        public DrawingXMLCuttingMeasurementOption()
        {

        }

        public DrawingXMLCuttingMeasurementOption(XPathNavigator node) : base(node)
        {

        }

        /// <summary>
        /// The base reader fills Value from the first attribute, then Convert.ToBoolean parses it
        /// case-insensitively, ignoring surrounding spaces. " TRUE " becomes true with Value
        /// rewritten to "true"; text such as "yes" throws FormatException and becomes false.
        /// </summary>
        public override void FillFromXMLNode(XPathNavigator node)
        {
            base.FillFromXMLNode(node);
            try
            {
                CuttingMeasurement = Convert.ToBoolean(Value);
            }
            catch (FormatException)
            {
                CuttingMeasurement = false;
            }
        }

    }


    /// <summary>
    /// One attribute of the optimize element; several of these together make up that single
    /// element.
    /// </summary>
    public class DrawingXMLConfigOptimizeOption : DrawingXMLConfigOption
    {
        public DrawingXMLConfigOptimizeOption()
        {
        }

        public DrawingXMLConfigOptimizeOption(XPathNavigator node):base(node)
        {
        }

        /// <summary>
        /// Only the ` name="value"` fragment is written; ToXmlString writes the enclosing optimize
        /// tag around all such fragments.
        /// </summary>
        public override string XmlNodeString
        {
            get
            {
                return string.Format(" {0}=\"{1}\"", Name, Value);
            }
        }

        /// <summary>
        /// Expects the navigator to already point at an attribute, so the node's own name and value
        /// are the attribute name and value, and the element name is fixed as "optimize".
        /// </summary>
        public override void FillFromXMLNode(XPathNavigator node)
        {
            OptionType = "optimize";
            Name = node.Name;
            Value = node.Value;
        }

        /// <summary>
        /// Walks the element's attributes, e.g. &lt;optimize a="1" b="2"/&gt; gives two options a=1
        /// and b=2. An element without attributes gives an empty list, and the navigator is left on
        /// the last attribute read.
        /// </summary>
        public override DrawingXMLConfigOptions GetOptionsFromXMLNode(XPathNavigator node)
        {
            var numOptions = new DrawingXMLConfigOptions("");

            if (node.MoveToFirstAttribute())
                do
                {
                    var numOption = new DrawingXMLConfigOptimizeOption(node);
                    numOptions.Add(numOption);
                }
                while (node.MoveToNextAttribute());

            return numOptions;
        }
    }

    /// <summary>
    /// Error type for drawing config problems, deriving from the platform's WTException and
    /// defaulting to a generic message.
    /// </summary>
    public class DrawingXMLConfigException : Base.WTException
    {
        public DrawingXMLConfigException()
            : base("A DrawingXMLConfig error has occured")
        {
        }

        public DrawingXMLConfigException(string message)
            : base(message)
        {
        }

        public DrawingXMLConfigException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

    }

}
