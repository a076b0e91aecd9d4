using System;
using System.Linq;
using System.Windows.Forms;
using LanriNor.ORM;
using GalviDex.Base;
using GalviDex.Base.UI.Controls;

namespace GalviDex.Base.UI
{
    /// <summary>
    /// A reusable implenentation for IErrorProvider
    /// </summary>
    public class BaseErrorProvider : IErrorProvider
    {
        /// <summary>
        /// Returns the Exception thrown at evaluation or null if no Exception has been throw
        /// </summary>
        protected Exception ErrorException
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the value resulted from evaluation type form the new created value.
        /// Declared protected and not as a property because value is type dependendent. 
        /// </summary>
        protected Object Value;

        /// <summary>
        /// Gets the default BaseErrorProvider appropriated for the type of the control
        /// </summary>
        /// <param name="ctrl"></param>
        /// <returns></returns>
        public static BaseErrorProvider GetDefault(Control ctrl) => new BlinkControlErrorProvider(ctrl);

        /// <summary>
        /// Gets a BaseErrorProvider that will do nothing except saving success/failure flag
        /// </summary>
        /// <returns></returns>
        public static BaseErrorProvider GetDummy() => new BaseErrorProvider();

        #region IErrorProvider

        public void Reset()
        {
            SetResult(null);
        }

        /// <summary>
        /// Sets the result of evaluation
        /// </summary>
        /// <param name="result"></param>
        public virtual void SetResult(object result)
        {
            ErrorException = (result as Exception);
            Value = (result == null || result is Exception) ? null : result;
        }

        /// <summary>
        /// Returns true if the provider contains an error
        /// </summary>
        public bool HasError => ErrorException != null;

        #endregion
    }
}
