using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using GalviDex.Base.UI.Controls;

namespace GalviDex.Base.UI
{
	/// <summary>
	/// Represents the interface which is used to provide instruction feedback together with validated user interface components
	/// </summary>
	public interface IErrorProvider
	{
		/// <summary>
		/// Sets a result to be handled by the error provider instance
		/// </summary>
		/// <param name="result">valid result enumeration instance</param>
		void SetResult(object result);

		/// <summary>
		/// Resets the error state
		/// </summary>
		void Reset();

		/// <summary>
		/// reveals if some error is set
		/// </summary>
		bool HasError { get; }
	}

}
