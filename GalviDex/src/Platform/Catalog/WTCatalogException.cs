/*
 * Exception for catalog operations that carries a settable SuppressMsg flag beside the usual
 * message and inner-exception constructors.
 */
using System;

namespace GalviDex.Platform.Catalog
{
	public class WTCatalogException : Exception
	{
		#region Declaration Section
		#region Properties
		public bool SuppressMsg { get; set; }
		#endregion
		#endregion

		/// <summary>
		/// Without arguments, the message falls back to a fixed generic text.
		/// </summary>
		public WTCatalogException() : base("Catalog operation failed")
		{
		}

		public WTCatalogException(string message) : base(message)
		{
		}

		public WTCatalogException(string message, System.Exception innerException) : base(
			message, innerException)
		{
		}
	}
}
