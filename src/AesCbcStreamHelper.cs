using System.IO;

	internal sealed class AesCbcStreamHelper {
		private Stream _input;
		private bool _decrypt;
		private bool _verifyHash;

		private byte[] _pending;
		private int _pendingOffset;
		
		private int _pendingCount;
		private byte[] _block;

		public static readonly byte[] DefaultIv = new byte[] { 
			0x45, 0xA3, 0xF9, 130, 
			0x31, 0x6A, 0xFA, 0x75, 
			70, 0x54, 0xB8, 0xC0, 
			0x90, 0x1F, 0xA4, 6 
		}; 
		
		private System.Security.Cryptography.Aes _aes;
		private KeySchedule _keySchedule;

		/// <summary>
		/// Constructor initializes the member properties.
		/// </summary>
		public AesCbcStreamHelper(Stream input, bool decrypt, bool verifyHash, byte[] hashKey, byte[] aesKey) {
			_input = input;
			_decrypt = decrypt;
			_verifyHash = verifyHash;

			_block = new byte[0x10];
			if (_verifyHash){
				_keySchedule = new KeySchedule(hashKey);
			}
			if (_decrypt) {
				_aes = new System.Security.Cryptography.AesCryptoServiceProvider();
				_aes.Key = aesKey;
				_aes.BlockSize = 0x80;
				_aes.Mode = System.Security.Cryptography.CipherMode.CBC;
				_aes.Padding = System.Security.Cryptography.PaddingMode.None;
				_aes.IV = DefaultIv;
			}
		}
	}
