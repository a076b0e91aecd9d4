/*
 * Keeps one value in one of four nullable slots (text, whole number, floating-point, boolean) next
 * to a number Nr, and reads it back as a requested .NET type. Value<T> and Value(Type) both go
 * through GetValue, which strips Nullable from the target type, picks the slot for that type's
 * family and hands the raw slot to Cvt for conversion. ToString lists only the slots that are set.
 * Derived classes may replace HasValue with their own rule.
 */
using System;
using System.Reflection;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// This Base-Class implements universal-data-methods (ToString(), HasValue, Value(PropertyInfo), Value&lt;T>())
    /// </summary>
    public abstract class AnyTypeData: WTDataBoundWithNumNoAutoKey
    {
        // ReSharper disable InconsistentNaming
        #region [UI-Related]

        /// <summary>
        /// [WTDBFieldInt•: => KeyField]
        /// </summary>
        [DBFieldInt("Nr", Copyable = false)]
        public int    Nr    { get; set; }
        /// <summary>
        /// [WTDBFieldString(DefaultValue = null)]
        /// </summary>
        [DBFieldString(DefaultValue = null)]
        public string ValC  { get; set; }
        private        string ValCToString {
            // Returns an empty string for a null slot, so ToString shows only the slots that are
            // filled.
            get { return ValC != null ? string.Format(", ValC='{0}'", ValC) : ""; }
        }

        /// <summary>
        /// [WTDBFieldInt(DefaultValue = null)]
        /// </summary>
        [DBFieldInt(DefaultValue = null)]
        public int?   ValL  { get; set; }
        private        string ValLToString {
            get { return ValL.HasValue ? string.Format(", ValL={0}", ValL) : ""; }
        }

        /// <summary>
        /// [WTDBFieldFloat(DefaultValue = null)]
        /// </summary>
        [DBFieldFloat(DefaultValue = null)]
        public double? ValF  { get; set; }
        private        string ValFToString {
            get { return ValF.HasValue ? string.Format(", ValF={0}", ValF) : ""; }
        }

        /// <summary>
        /// [WTDBFieldBool(DefaultValue = null)]
        /// </summary>
        [DBFieldBool(DefaultValue = null)]
        public bool?  ValB  { get; set; }
        private        string ValBToString {
            get { return ValB.HasValue ? string.Format(", ValB={0}", ValB) : ""; }
        }

        public override   string ToString()
        {
            return string.Format("{0}: Nr={1}{2}{3}{4}{5}",
                                 base.ToString(), Nr, ValCToString, ValLToString, ValFToString, ValBToString);
        }

        public virtual    bool   HasValue
        {
            get
            {
                // ValB is not checked, so a record holding only a boolean reports false here.
                return ValF.HasValue || ValL.HasValue || (ValC != null);
            }
        }

        #region API (Value...)

        public T      Value<T>()
        {
            object val = GetValue(typeof(T));
            // A null slot returns default(T), e.g. 0 for int or null for string, without calling
            // the converter.
            return val == null ? default(T) : Cvt.ConvertValue<T>(val);
        }

        /// <summary>
        /// Unlike Value&lt;T&gt;, a null slot is not filtered here and goes straight to
        /// Cvt.ConvertTo.
        /// </summary>
        public object Value(                   Type propertyType) { return Cvt.ConvertTo( GetValue(propertyType), propertyType); }

        private object   GetValue(Type propertyType)
        {
            // int? and int resolve to the same slot.
            var type = Nullable.GetUnderlyingType(propertyType ) ?? propertyType;

            // char is read from the text slot as well.
            if (type.IsOneOf(typeof(char), typeof(string))) { return ValC; }
            if (type               == typeof(bool)          ) { return ValB; }
            // decimal is also read from the double slot ValF and then converted.
            if (type.IsOneOf(typeof(decimal), typeof(double), typeof(float), typeof(Single))) { return ValF; }
            if (type.IsOneOf(typeof(byte), typeof(int), typeof(long), typeof(SByte), typeof(Int16), 
                                 typeof(uint), typeof(ulong), typeof(UInt16) ))
            {                                    return ValL; }

            // Any other type, e.g. DateTime or Guid, throws.
            throw new NotImplementedException($"The target type is not supported: {propertyType.FullName}");
        }
        #endregion // API (Value...)
        #endregion // UI-Related
    }
}
