using System.Security.Cryptography;

	internal sealed class KeyParameters {
		private string _value;
		private CryptoTables _tables;
		private HashState _state;
		private bool _initialized;
		
		public static uint DefaultWidth = 32u;
		public static uint DefaultDepth = 32u;
		
		/// <summary>
		/// Constructor initializes the member properties.
		/// </summary>
		public KeyParameters() {
			_value = string.Empty;
			_tables = new CryptoTables();
			_initialized = false;
		}
	}
