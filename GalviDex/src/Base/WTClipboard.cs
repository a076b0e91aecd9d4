using System;
using System.Windows.Forms;

namespace GalviDex.Base
{
    /// <summary>
    /// Provides method to serialize objects to string in non-serializable mode.
    /// </summary>
    public class WTClipboard
    {

        /// <summary>
        /// Put the WTObject to the system clipboard.
        /// </summary>
        /// <param name="obj">WTObject to clip.</param>
        /// <exception cref="ApplicationException">Construction is not undforming from string.</exception>
        public static void Set(IClipboardable obj)
        {
            try
            {
                DataObject dataObject = new DataObject();
                dataObject.SetText(obj.SelfToString());
                dataObject.SetText(obj.SelfToHtml(), TextDataFormat.Html);
                dataObject.SetData(obj);
                Clipboard.SetDataObject(dataObject);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Get WTObject, using the system clipboard.
        /// </summary>
        /// <returns>The WTObject, stored in the system clipboard. If the clipboard has no WTObject, null is returned.</returns>
        /// <exception cref="ApplicationException">Construction is not undforming from string.</exception>
        public static object Get(Type objType)
        {
            object returnObj = null;
            try
            {
                DataObject dataObject = (DataObject)Clipboard.GetDataObject();
                if (dataObject != null && dataObject.GetDataPresent(objType))
                {
                    returnObj = dataObject.GetData(objType);
                    if (returnObj != null)
                    {
                        return returnObj;
                    }
                }

            }
            catch (Exception e)
            {
                throw e;
            }
            return null;
        }
    }
}
