/*
 * Wraps the ADO Properties and Errors collections in managed classes that expose the same
 * interfaces and forward every call to the wrapped COM object. Indexers and enumerators wrap each
 * returned item in a new InternalProperty or InternalError, which also points back to the
 * collection wrapper that produced it. ErrorsToInternalErrorsMarshaler converts between a native
 * Errors pointer and InternalErrors. An inbound pointer becomes a runtime callable wrapper inside
 * a new InternalErrors. An outbound wrapper hands back the IUnknown of the object it holds, and
 * the marshaler releases that reference when it cleans up the native data.
 */
using System;

namespace ADODB
{
    #region InternalProperties
    /// <summary>
    /// Adapter over an ADODB.Properties object; it keeps no state beyond the wrapped collection, so
    /// Count and Refresh reflect the underlying collection directly.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class InternalProperties :
        ADODB.Properties,
        ADODB._Collection,
        System.Collections.IEnumerable
    {
        /// <summary>
        /// Set once by the constructor. Count, Refresh, the indexer and GetEnumerator all
        /// dereference it, so a null collection passed to the constructor fails at the first of
        /// those calls.
        /// </summary>
        private Properties m_props = null;

        #region protected internal functions
        internal InternalProperties(ADODB.Properties fields)
        {
            m_props = fields;
        }
        /// <summary>
        /// Returns the IUnknown of the wrapped ADO collection rather than of this wrapper, so
        /// native code receives the original object; GetIUnknownForObject adds a reference that the
        /// receiver has to release.
        /// </summary>
        internal IntPtr GetProperties()
        {
            IntPtr iUnknownForObject = System.Runtime.InteropServices.Marshal.GetIUnknownForObject(m_props);
            return iUnknownForObject;
        }
        #endregion

        public int Count
        {
            get
            {
                int count = m_props.Count;
                return count;
            }
        }

        /// <summary>
        /// The ADO enumerator is passed through, so iteration order and MoveNext results come from
        /// ADO, while PropertyEnumerator only wraps each Current item.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            System.Collections.IEnumerator enumer = new PropertyEnumerator(m_props.GetEnumerator(), this);
            return enumer;
        }

        public void Refresh()
        {
            m_props.Refresh();
        }

        /// <summary>
        /// The index goes unchanged to the wrapped collection, so it accepts whatever that indexer
        /// accepts. Each read builds a new InternalProperty, so reading the same index twice gives
        /// two distinct wrappers over one property.
        /// </summary>
        public ADODB.Property this[object index]
        {
            get
            {
                InternalProperty prop = new InternalProperty(m_props[index]);
                // Records the collection wrapper that produced this property.
                prop.m_props = this;

                ADODB.Property returnObj = (ADODB.Property)(prop);
                return returnObj;
            }
        }
    }
    #endregion

    #region InternalProperty
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Reflection.DefaultMemberAttribute("Value")]
    public class InternalProperty : ADODB.Property
    {
        /// <summary>
        /// Owning collection wrapper; assigned after construction by the InternalProperties indexer
        /// and by PropertyEnumerator, and left null otherwise.
        /// </summary>
        internal InternalProperties m_props;
        internal ADODB.Property m_prop;

        internal InternalProperty(ADODB.Property field)
        {
            m_prop = field;
        }

        public int Attributes
        {
            get
            {
                int attributes = m_prop.Attributes;
                return attributes;
            }
            set
            {
                // Writes go straight through to ADO, so any validation or failure comes from the
                // wrapped property.
                m_prop.Attributes = value;
            }
        }

        public string Name
        {
            get
            {
                string name = m_prop.Name;
                return name;
            }
        }

        public ADODB.DataTypeEnum Type
        {
            get
            {
                ADODB.DataTypeEnum type = m_prop.Type;
                return type;
            }
        }

        public object Value
        {
            get
            {
                object ovalue = m_prop.Value;
                return ovalue;
            }
            set
            {
                m_prop.Value = value;
            }
        }
    }
    #endregion

    #region PropertyEnumerator
    /// <summary>
    /// Decorates an ADO enumerator: MoveNext and Reset are delegated, and Current wraps the raw
    /// item each time it is read.
    /// </summary>
    internal class PropertyEnumerator : System.Collections.IEnumerator
    {
        private InternalProperties m_props = null;
        private System.Collections.IEnumerator m_list = null;

        public PropertyEnumerator(System.Collections.IEnumerator list, InternalProperties props)
        {
            m_list = list;
            m_props = props;
        }
        public bool MoveNext()
        {
            bool result = m_list.MoveNext();
            return result;

        }
        public void Reset()
        {
            m_list.Reset();
        }
        public object Current
        {
            get
            {
                // A new wrapper is made on every read of Current, so two reads at one position
                // give different objects; the cast throws InvalidCastException if the underlying
                // item is not an ADODB.Property.
                InternalProperty internalProp = new InternalProperty((ADODB.Property)m_list.Current);
                internalProp.m_props = this.m_props;

                object returnObj = (object)internalProp;
                return returnObj;
            }
        }
    }
    #endregion

    #region ADODB.ErrorsToInternalErrorsMarshaler
    /// <summary>
    /// Stateless custom marshaler obtained through GetInstance, so one instance serves every
    /// marshaling call.
    /// </summary>
    internal class ErrorsToInternalErrorsMarshaler : System.Runtime.InteropServices.ICustomMarshaler
    {
        private static ErrorsToInternalErrorsMarshaler m_me = null;

        #region ICustomMarshaler Members
        /// <summary>
        /// A zero pointer is rejected; otherwise the pointer becomes a runtime callable wrapper for
        /// ADODB.Errors, wrapped in InternalErrors.
        /// </summary>
        public object MarshalNativeToManaged(IntPtr pNativeData)
        {
            if (pNativeData == IntPtr.Zero)
                throw new ArgumentNullException(this.GetType().FullName + " .MarshalNativeToManaged(IntPtr pNativeData)");

            object retObj = (object)new InternalErrors((ADODB.Errors)System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(pNativeData));
            return retObj;
        }

        /// <summary>
        /// Any object other than InternalErrors throws InvalidCastException; the returned pointer
        /// carries the reference added inside GetErrors.
        /// </summary>
        public IntPtr MarshalManagedToNative(object ManagedObj)
        {
            if (ManagedObj == null)
                throw new ArgumentNullException(this.GetType().FullName + " .MarshalManagedToNative(IntPtr pNativeData)");

            IntPtr ptr = ((InternalErrors)ManagedObj).GetErrors();
            return ptr;
        }

        /// <summary>
        /// Balances the reference taken by GetErrors in MarshalManagedToNative.
        /// </summary>
        public void CleanUpNativeData(IntPtr pNativeData)
        {
            System.Runtime.InteropServices.Marshal.Release(pNativeData);
        }

        /// <summary>
        /// Nothing to release on the managed side; the wrapper is left to the garbage collector.
        /// </summary>
        public void CleanUpManagedData(object o)
        {
        }

        /// <summary>
        /// -1 tells the interop marshaler the data is not a fixed-size value type.
        /// </summary>
        public int GetNativeDataSize()
        {
            int ret = -1;
            return ret;
        }

        /// <summary>
        /// The cookie is ignored; the instance is created on the first call and reused afterwards.
        /// </summary>
        public static System.Runtime.InteropServices.ICustomMarshaler GetInstance(string cookie)
        {
            if (m_me == null)
                m_me = new ErrorsToInternalErrorsMarshaler();

            System.Runtime.InteropServices.ICustomMarshaler obj = m_me;
            return obj;

        }
        #endregion
    }
    #endregion

    #region InternalErrors
    /// <summary>
    /// Same adapter pattern as InternalProperties, over ADODB.Errors, with Clear added.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class InternalErrors :
        ADODB.Errors,
        ADODB._Collection,
        System.Collections.IEnumerable
    {

        private Errors m_Errors = null;

        #region protected internal functions
        internal InternalErrors(ADODB.Errors errors)
        {
            m_Errors = errors;
        }
        /// <summary>
        /// MarshalManagedToNative calls this to hand back the wrapped object's IUnknown;
        /// CleanUpNativeData later releases the reference it adds.
        /// </summary>
        internal IntPtr GetErrors()
        {
            IntPtr iUnknownForObject = System.Runtime.InteropServices.Marshal.GetIUnknownForObject(m_Errors);
            return iUnknownForObject;
        }
        #endregion

        public int Count
        {
            get
            {
                int count = m_Errors.Count;
                return count;
            }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            System.Collections.IEnumerator enumer = new ErrorEnumerator(m_Errors.GetEnumerator(), this);
            return enumer;
        }

        #region ADODB.Errors Members
        /// <summary>
        /// As with properties, each read creates a fresh InternalError linked back to this wrapper.
        /// </summary>
        public ADODB.Error this[object index]
        {
            get
            {
                InternalError error = new InternalError(m_Errors[index]);
                error.m_Errors = this;

                ADODB.Error returnObj = (ADODB.Error)(error);
                return returnObj;
            }
        }

        /// <summary>
        /// Clear and Refresh act on the underlying ADO collection, so the change is visible through
        /// any wrapper over that collection.
        /// </summary>
        public void Clear()
        {
            m_Errors.Clear();
        }

        public void Refresh()
        {
            m_Errors.Refresh();
        }
        #endregion
    }
    #endregion

    #region InternalError
    /// <summary>
    /// Read-only view of one ADO error that forwards every property to m_Error, with Description as
    /// the default member.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Reflection.DefaultMemberAttribute("Description")]
    public class InternalError : ADODB.Error
    {
        /// <summary>
        /// Assigned after construction by the InternalErrors indexer and by ErrorEnumerator; null
        /// otherwise.
        /// </summary>
        internal InternalErrors m_Errors;
        internal ADODB.Error m_Error;

        #region protected internal functions
        internal InternalError(ADODB.Error error)
        {
            m_Error = error;
        }
        #endregion

        #region Error Members

        public string Description
        {
            get
            {
                string description = m_Error.Description;
                return description;
            }
        }

        public int NativeError
        {
            get
            {
                int nativeError = m_Error.NativeError;
                return nativeError;
            }
        }

        public string SQLState
        {
            get
            {
                string sQLState = m_Error.SQLState;
                return sQLState;
            }
        }

        #endregion

        #region ADODB.Error Members

        public string Source
        {
            get
            {
                string source = m_Error.Source;
                return source;
            }
        }

        public int Number
        {
            get
            {
                int number = m_Error.Number;
                return number;
            }
        }

        public string HelpFile
        {
            get
            {
                string helpFile = m_Error.HelpFile;
                return helpFile;
            }
        }
        public int HelpContext
        {
            get
            {
                int helpContext = m_Error.HelpContext;
                return helpContext;
            }
        }
        #endregion
    }
    #endregion

    #region ErrorEnumerator
    /// <summary>
    /// Counterpart of PropertyEnumerator for errors: delegates MoveNext and Reset and wraps
    /// Current.
    /// </summary>
    internal class ErrorEnumerator : System.Collections.IEnumerator
    {
        private InternalErrors m_Errors = null;
        private System.Collections.IEnumerator m_list = null;

        #region protected internal functions
        public ErrorEnumerator(System.Collections.IEnumerator list, InternalErrors Errors)
        {
            m_list = list;
            m_Errors = Errors;
        }
        #endregion

        #region IEnumerator members
        public bool MoveNext()
        {
            bool result = m_list.MoveNext();
            return result;

        }
        public void Reset()
        {
            m_list.Reset();
        }
        public object Current
        {
            get
            {
                // A new InternalError is made on each read; the cast throws InvalidCastException
                // if the underlying item is not an ADODB.Error.
                InternalError internalError = new InternalError((ADODB.Error)m_list.Current);
                internalError.m_Errors = m_Errors;

                object returnObj = (object)internalError;
                return returnObj;
            }
        }
        #endregion
    }
    #endregion
}
