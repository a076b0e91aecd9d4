/*
 * Extends the OLE DB provider so that each connection setting is also copied to an ADO connection
 * wrapper, which by default is a Jet wrapper built from two empty strings. The Datasource, UserId
 * and Password setters write the wrapper first and then the base provider. SysDBPath reaches the
 * wrapper only when it is a Jet wrapper. Every constructor ends in the four-argument base
 * constructor.
 */
using System.Data.Common;
using System.Data.OleDb;

namespace GalviDex.Base
{
		public class WTADODataProvider : WTOleDbDataProvider
		{
			/// <summary>
			/// C# runs this field initializer before the base constructor, so the wrapper already
			/// exists when that constructor assigns the overridden SysDBPath, UserId and Password
			/// setters below.
			/// </summary>
			public virtual WTADOConnectionWrapper ADOConnWrapper { get { return _ADOConnWrapper; } set { _ADOConnWrapper = value; } } WTADOConnectionWrapper _ADOConnWrapper = new MSJetADOConnectionWrapper("", "");

			public override string Datasource { get { return base.Datasource; } set { ADOConnWrapper.Datasource = value; base.Datasource = value; } }
			/// <summary>
			/// A custom wrapper of another type does not receive the system database path; only the
			/// base property keeps it.
			/// </summary>
			public override string SysDBPath { get { return base.SysDBPath; } set { if (ADOConnWrapper is MSJetADOConnectionWrapper) ((MSJetADOConnectionWrapper)ADOConnWrapper).SystemDB = value; base.SysDBPath = value; } }
			public override string UserId { get { return base.UserId; } set { ADOConnWrapper.UserId = value; base.UserId = value; } }
			public override string Password { get { return base.Password; } set { ADOConnWrapper.Password = value; base.Password = value; } }


			public WTADODataProvider(string serverPath, string sysDBPath) : this(serverPath, sysDBPath, "", "") { }

			public WTADODataProvider(string serverPath, string sysDBPath, string wtUser) : this(serverPath, sysDBPath, wtUser, "") { }

			public WTADODataProvider(string serverPath, string sysDBPath, string wtUser, string password) : base(serverPath, sysDBPath, wtUser, password) { }

			/// <summary>
			/// Copies the server path, system database path, user and password from an existing
			/// provider.
			/// </summary>
			public WTADODataProvider(WTOleDbDataProvider wtdp) : this(wtdp.ServerPath, wtdp.SysDBPath, wtdp.WTUser, wtdp.Password) { }
	}
}
