/*
 * Reads an XML configuration file from the directory given at construction, exposes the
 * cutting-measurement flag, builds option lists for one view, and writes changes back. Load must
 * run first: it fills the navigable document and the cutting-measurement option that GetOptions
 * and Save use. GetOptions also records the function and field names it was given, and Save later
 * uses them to find the view element whose contents it replaces. Save always rewrites
 * ConfigFileName, even when Load read a different file such as the default one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.XPath;

namespace GalviDex.Platform.Drawing
{
    public class DrawingXMLConfig
    {
        public const string ConfigFileName = "WTComp.xml";
        public const string DefaultConfigFileName = "WTComp.default.xml";

        public const string OptionsViewXPathTemplate = @"//{0}/view[@name='{1}']";
        public const string OptionsNodesXPathTemplate = @"//{0}/view[@name='{1}']/*";

        public const string CuttingMeasurementXPath = @"//assembling/option[@clength_measurement]";
        
        private string WTPath { get; set; }
        public string CurrentFunctionName { get; set; }
        public string CurrentFieldName { get; set; }

        /// <summary>
        /// Maps the current function name to true for "import" and false for "export". Any other
        /// value, including null before GetOptions has run, gives null.
        /// </summary>
        public bool? IsImportSelected
        {
            get
            {
                switch (CurrentFunctionName)
                {
                    case "import":
                        return true;
                    case "export":
                        return false;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Set by Load only when the cutting-measurement option element is found; the
        /// CuttingMeasurement property and Save read through it.
        /// </summary>
        private DrawingXMLCuttingMeasurementOption CuttingMeasurementOption { get; set; }

        public Boolean CuttingMeasurement
        {
            get { return CuttingMeasurementOption.CuttingMeasurement; }
            set { CuttingMeasurementOption.CuttingMeasurement = value; }
        }
        
        private XPathDocument document;
        /// <summary>
        /// Null until GetOptions has set CurrentFunctionName. The names are put into the XPath text
        /// as they are, without escaping.
        /// </summary>
        private string OptionsNodesXPathString
        {
            get
            {
                if (CurrentFunctionName == null)
                    return null;

                return string.Format(OptionsNodesXPathTemplate, CurrentFunctionName, CurrentFieldName);
            }
        }
        private string OptionsViewXPathString
        {
            get
            {
                if (CurrentFunctionName == null)
                    return null;

                return string.Format(OptionsViewXPathTemplate, CurrentFunctionName, CurrentFieldName);
            }
        }

        public DrawingXMLConfig(string wtPath)
        {
            WTPath = wtPath;
            CurrentFunctionName = null;
            CurrentFieldName = null;
        }

        public void Load(string fileName)
        {
            try
            {
                // DTDs are parsed, but with no XmlResolver no external resources are fetched while
                // reading.
                XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = null };
                using (XmlReader reader = XmlReader.Create(Path.Combine(WTPath, fileName), settings))
                    document = new XPathDocument(reader);

                XPathNodeIterator iterator = document.CreateNavigator().Select(XPathExpression.Compile(CuttingMeasurementXPath));
                if(iterator.MoveNext())
                    CuttingMeasurementOption = new DrawingXMLCuttingMeasurementOption(iterator.Current);
            }
            catch (Exception ex)
            {
                // On any read failure the loaded document is dropped and the cause is kept as the
                // inner exception.
                document = null;
                throw new DrawingXMLConfigException(String.Format("An error has occured when reading XML file from '{0}'", fileName), ex);
            }
        }


        /// <summary>
        /// Reads ConfigFileName again from disk rather than reusing the loaded document. It updates
        /// the cutting-measurement attribute and replaces the inner XML of the view last picked by
        /// GetOptions, then writes the file back as UTF-8 without a byte-order mark, indented by
        /// four spaces.
        /// </summary>
        public void Save(DrawingXMLConfigOptions drawingOptionsList)
        {
            using (XmlTextReader reader = new XmlTextReader(Path.Combine(WTPath, ConfigFileName)))
            {
                reader.XmlResolver = null;
                XmlDocument doc = new XmlDocument();
                doc.Load(reader);
                // The reader is closed before the writer opens the same path, which lets the file
                // be overwritten.
                reader.Close();

                XmlNode node = doc.SelectSingleNode(CuttingMeasurementXPath);
                if (node != null)
                    node.Attributes[0].Value = CuttingMeasurementOption.Value;

                node = doc.SelectSingleNode(OptionsViewXPathString);
                if (node != null)
                    node.InnerXml = drawingOptionsList.ToXmlString();

                using (XmlTextWriter writer = new XmlTextWriter(Path.Combine(WTPath, ConfigFileName), new UTF8Encoding(false)))
                    
                {
                    writer.Formatting = Formatting.Indented;
                    writer.Indentation = 4;
                    doc.Save(writer);

                    writer.Close();
                }
            }

        }

        /// <summary>
        /// Stores functionName and fieldName as the current names, so they also choose the view
        /// Save writes to. A "layermapping" child adds one layer option per "layer" child. An
        /// "optimize" child can add several options. Every other child adds one plain option.
        /// </summary>
        public DrawingXMLConfigOptions GetOptions(string functionName, string fieldName)
        {
            DrawingXMLConfigOptions result = new DrawingXMLConfigOptions(fieldName);

            XPathNavigator navigator = document.CreateNavigator();
            if (navigator != null)
            {
                CurrentFunctionName = functionName;
                CurrentFieldName = fieldName;
                XPathNodeIterator iterator = navigator.Select(XPathExpression.Compile(OptionsNodesXPathString));

                if (iterator.Count > 0)
                {
                    
                    while (iterator.MoveNext())
                    {
                        if (iterator.Current.Name == "layermapping")
                        {
                            LoadLayerOptions(result, iterator.Current.SelectChildren("layer", iterator.Current.NamespaceURI));
                        }
                        else if (iterator.Current.Name == "optimize")
                        {
                            result.AddRange(new DrawingXMLConfigOptimizeOption().GetOptionsFromXMLNode(iterator.Current));
                        }
                        else
                        {
                            result.Add(new DrawingXMLConfigOption(iterator.Current));
                        }
                    }
                }
            }
            // True both when the view has no children and when no navigator was available.
            result.IsInitiallyEmpty = (result.Count == 0);

            return result;
        }

        /// <summary>
        /// The iterator holds only the "layer" children in the same namespace as their layermapping
        /// element.
        /// </summary>
        private void LoadLayerOptions(DrawingXMLConfigOptions optionsList, XPathNodeIterator nodes)
        {
            while (nodes.MoveNext())
        	{
                optionsList.Add(new DrawingXMLConfigLayerOption(nodes.Current));
            }
        }

    }
}
