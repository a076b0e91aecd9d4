using System.Windows.Forms;
using LanriNor.ORM;
using GalviDex.Base;
using GalviDex.Base.UI.Controls;

namespace GalviDex.Base.UI
{
    /// <summary>
    /// A provider for the lifetime of a WTTextbox control to display control specific errors
    /// </summary>
    public interface IErrorProvider
    {
        /// <summary>
        /// Resets the provider to its initial state
        /// </summary>
        void Reset();

        /// <summary>
        /// Sets the type specific result of an evaluation
        /// </summary>
        /// <param name="result"></param>
        void SetResult(object result);

        /// <summary>
        /// Returns true if the provider contains an error
        /// </summary>
        bool HasError
        {
            get;
        }
    }
}
