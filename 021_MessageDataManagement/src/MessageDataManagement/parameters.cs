/*
 * Supplies static connection and user settings drawn from NordeNia.cStartData. Most getters fill a
 * private string field on first read and return that cached value afterwards, while setters
 * overwrite the field directly.
 */
namespace MessageDataManagement
{
	public class parameters
	{
		private static string _IdentityServerAddress;
		private static string _RestServiceAddress;
		private static string _UseOracleManagedClient;
		private static string _MyPersonCode;
		private static string _User;
		private static string _Password;
		private static string _Database;

		public static string IdentityServerAddress
		{
			get
			{
				// Only a null field triggers the lookup, so if GetJTParameter returns null the
				// lookup runs again on every read.
				if (_IdentityServerAddress == null) _IdentityServerAddress = NordeNia.cStartData.GetJTParameter("IdentityServerAddress");
				return _IdentityServerAddress;
			}
			set
			{
				_IdentityServerAddress = value;
			}
		}

		public static string RestServiceAddress
		{
			get
			{
				if (_RestServiceAddress == null) _RestServiceAddress = NordeNia.cStartData.GetJTParameter("RestServiceAddress");
				return _RestServiceAddress;
			}
			set
			{
				_RestServiceAddress = value;
			}
		}

		public static bool UseOracleManagedClient
		{
			get
			{
				// The flag is kept as text, and only the exact lowercase "true" gives true;
				// "True", "1" or null all give false.
				if (_UseOracleManagedClient == null) _UseOracleManagedClient = NordeNia.cStartData.GetJTParameter("UseOracleManagedClient");
				return _UseOracleManagedClient == "true";
			}
			set
			{
				_UseOracleManagedClient = value ? "true" : "false";
			}
		}

		public static string MyPersonCode
		{
			get
			{
				// This getter has no cache and reads cStartData on every call.
				return NordeNia.cStartData.MyPersonCode;
			}
			set
			{
				_MyPersonCode = value;
			}
		}

		public static string User
		{
			get
			{
				return NordeNia.cStartData.JTUser;
			}
			set
			{
				_User = value;
			}
		}

		public static string Password
		{
			get
			{
				if (_Password == null) _Password = NordeNia.cStartData.JTPwd;
				return _Password;
			}
			set
			{
				_Password = value;
			}
		}

		public static string Database
		{
			get
			{
				// Read from the "DB_EF_ADDRESS" parameter, not from a parameter named "Database".
				if (_Database == null) _Database = NordeNia.cStartData.GetJTParameter("DB_EF_ADDRESS");
				return _Database;
			}
			set
			{
				_Database = value;
			}
		}
	}
}
