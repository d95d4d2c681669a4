/*
 * The constructor runs the encoded key through one block with each HMAC pad byte, 0x36 into an
 * inner state and 0x5c into an outer state. Each ComputeHash call then hashes data from the inner
 * state, and hashes that inner digest from the outer state.
 */
using System.Security.Cryptography;

	internal sealed class KeySchedule {
		private string _value;
		private CryptoTables _tables;
		private HashState _state;
		private bool _initialized;
		private Sha256Hasher _hasher;
		private Sha256State _inner;
		private Sha256State _outer;
		
		public static uint DefaultWidth = 32u;
		public static uint DefaultDepth = 32u;
		
		/// <summary>
		/// Constructor initializes the member properties.
		/// </summary>
		public KeySchedule(byte[] key) {
			_value = string.Empty;
			_tables = new CryptoTables();
			_initialized = false;
			byte[] encodedKey = KeyTables.EncodeKey(key);
			_state = _tables.GetTableByName(StringDecoder.Decode(-696396423));
			_hasher = new Sha256Hasher();
			_inner = new Sha256State();
			_outer = new Sha256State();
			_hasher.ProcessBlock(encodedKey, 0x36, _state, _inner);
			_hasher.ProcessBlock(encodedKey, 0x5c, _state, _outer);
			_initialized = true;
		}

		/// <summary>
		/// Returns the 32-byte HMAC-SHA256 of data under the key given to the constructor.
		/// </summary>
		public byte[] ComputeHash(byte[] data) {
			// A null data throws NullReferenceException at data.Length before any hashing is done.
			byte[] innerHash = _hasher.ComputeHash(_inner, data, (uint)data.Length);
			return _hasher.ComputeHash(_outer, innerHash, (uint)innerHash.Length);
		}
	}
