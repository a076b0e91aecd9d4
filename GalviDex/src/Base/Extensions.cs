#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#endregion

namespace GalviDex.Base
{
    /// <summary>
    ///     The following ExtensionMethod "SafeInvoke" adds the option to safely
    ///     cross the gap of multithreading and the user interface to gain full
    ///     access of the user interface without the possibility to run into some sort of
    ///     threading hell where the framework throws unexplainable errors.
    ///     If the calling WinForm environment is within the users working thread, this
    ///     extension allows free access to the object;
    ///     If the calling WinForm environment runs on a different thread, this extension
    ///     will block the calling thread and make the object available for the calling thread.
    /// </summary>
    public static class InvocationExtensionMethods
    {
        /// <summary>
        ///     Safeinvokes the specified <paramref name="call" />.
        /// </summary>
        /// <typeparam name="T">Type of the <see cref="isi" />.</typeparam>
        /// <typeparam name="TResult">Return type of the <paramref name="call" />.</typeparam>
        /// <param name="isi"><see cref="T:System.ComponentModel.ISynchronizeInvoke" />.E.g. a <see cref="T:System.Windows.Forms.Form" />Instance</param>
        /// <param name="call">
        ///     The call to invoke on the given form safely. It has the form of
        ///     <c>Func&lt;T, TResult&gt;</c>.
        /// </param>
        /// <returns>Returns the value returned by <paramref name="call" />.</returns>
        /// <example> This sample shows how to use SafeInvoke
        ///     <code>
        ///         var formCreator = new System.Windows.Forms.Form();
        ///         //. . . .
        ///         var textBoxText = formCreator.SafeInvoke(f => f.textBox.Text);
        ///     </code>
        /// </example>
        public static TResult SafeInvoke<T, TResult>(this T isi, Func<T, TResult> call)
            where T : ISynchronizeInvoke
        {
            if (isi.InvokeRequired)
            {
                var asyncResult = isi.BeginInvoke(call, new object[] { isi });
                var endResult = isi.EndInvoke(asyncResult);
                return (TResult) endResult;
            }

            return call(isi);
        }

        /// <summary>
        ///     Safeinvokes the specified <paramref name="call" />.
        /// </summary>
        /// <typeparam name="T">Type of the <see cref="isi" />.</typeparam>
        /// <param name="isi"><see cref="T:System.ComponentModel.ISynchronizeInvoke" />.E.g. a <see cref="T:System.Windows.Forms.Form" />Instance</param>
        /// <param name="call">The call to invoke on the given form safely. It has the form of <c>Action&lt;T&gt;</c>.</param>
        /// <example> This sample shows how to use SafeInvoke
        ///     <code>
        ///         var formCreator = new System.Windows.Forms.Form();
        ///         //. . . .
        ///         formCreator.SafeInvoke(f => f.textBox.Text = "Success!");
        ///     </code>
        /// </example>
        public static void SafeInvoke<T>(this T isi, Action<T> call)
            where T : ISynchronizeInvoke
        {
            if (isi.InvokeRequired)
            {
                isi.BeginInvoke(call, new object[] { isi });
            }
            else
            {
                call(isi);
            }
        }
    }

    /// <summary>
    ///     Summary description for FormsGroup.
    /// </summary>
    [ComVisible(false)]
    public class FormsGroup : List<Form>
    {
        #region Add

        /// <summary>
        ///     Adds the specified form.
        /// </summary>
        /// <param name="f">The form.</param>
        public new bool Add(Form f)
        {
            if (Contains(f))
                return false;

            base.Add(f);

            return true;
        }

        #endregion

        #region CloseAll

        /// <summary>
        ///     Closes all forms in this group.
        /// </summary>
        public void CloseAll()
        {
            RemoveGarbage();
            foreach (var f in this)
                if (f != null && !f.IsDisposed)
                    f.Close();
        }


        private void RemoveGarbage()
        {
            try
            {
                for (var i = Count - 1; i >= 0; i--)
                    if (this[i] == null || this[i].IsDisposed)
                        RemoveAt(i);
            }
            catch (InvalidOperationException)
            {
                //noop
            }
        }

        #endregion

        #region CancelAll

        /// <summary>
        ///     Cancels all forms in this group.
        /// </summary>
        public void CancelAll()
        {
            RemoveGarbage();

            foreach (var f in this)
                if (f != null && !f.IsDisposed)
                    if (f is WTForm form)
                        form.CancelForm();
        }

        #endregion
    }
}
