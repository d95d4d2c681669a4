using System.IO;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

	internal sealed class AesCbcStreamDecoder
	{
        private Stream _input;
        private bool _decrypt;
        private bool _verifyHash;

        private byte[] _pending;
        private int _pendingOffset;

        private int _pendingCount;
        private byte[] _hashBuffer;

        private bool _endOfInput;

        private byte[] _block;

        private int _blockCount;
        private int _blockOffset;

        private byte[] _previousBlock;
        private int _previousOffset;
        private int _previousCount;

        private Aes _aes;
        private KeySchedule _keySchedule;
        
        public static readonly byte[] DefaultIv = new byte[] { 
            0x45, 0xA3, 0xF9, 130, 
            0x31, 0x6A, 0xFA, 0x75, 
            70, 0x54, 0xB8, 0xC0, 
            0x90, 0x1F, 0xA4, 6 
        }; 


        /// <summary>
        /// Constructor initializes the member properties.
        /// </summary>
		public AesCbcStreamDecoder(Stream input, bool decrypt, bool verifyHash, byte[] hashKey, byte[] aesKey)
		{
			_input = input;
			_decrypt = decrypt;
			_verifyHash = verifyHash;

			_pending = null;
			_pendingOffset = 0;
			_pendingCount = 0;
			_hashBuffer = new byte[0x20];
			_blockOffset = 0;
			_blockCount = 0;
			_block = new byte[0x10];
			_endOfInput = false;
			_previousBlock = new byte[0x10];
			_previousCount = 0;
			_previousOffset = 0;
			_keySchedule = null;
			if (_verifyHash)
			{
				_keySchedule = new KeySchedule(hashKey);
			}
			_aes = null;
			if (_decrypt)
			{
				_aes = new AesCryptoServiceProvider();
				_aes.Key = aesKey;
				_aes.BlockSize = 0x80;
				_aes.Mode = CipherMode.CBC;
				_aes.Padding = PaddingMode.None;
				_aes.IV = DefaultIv;
			}
		}
    }
