using System.IO;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

	/// <summary>
	/// Read side of the AES layout. It strips a trailing 32-byte tag when verifying, decrypts
	/// 16-byte CBC blocks, and keeps the last clear block back until Finish has checked its
	/// padding.
	/// </summary>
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

        private ICryptoTransform _decryptor;
        private int _hashCount;
        private System.Collections.ArrayList _hashed = new System.Collections.ArrayList();
        private System.Collections.ArrayList _chunk = new System.Collections.ArrayList();
        private long _position;
        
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
			// Holds the last 32 bytes read so far. Finish rejects input that ends before this
			// buffer is full.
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
				// No built-in padding, because Finish checks and strips the padding itself from
				// the block held back.
				_aes.Padding = PaddingMode.None;
				_aes.IV = DefaultIv;
				_decryptor = _aes.CreateDecryptor();
			}
		}

		/// <summary>
		/// The clear bytes read so far; the stream cannot seek.
		/// </summary>
		public long GetPosition()
		{
			return _position;
		}

		public void SetPosition(long value)
		{
			throw new System.NotSupportedException();
		}

		public int GetReadTimeout()
		{
			return _input.ReadTimeout;
		}

		public void SetReadTimeout(int value)
		{
			_input.ReadTimeout = value;
		}

		public int GetWriteTimeout()
		{
			return _input.WriteTimeout;
		}

		public void SetWriteTimeout(int value)
		{
			_input.WriteTimeout = value;
		}

		public void Close()
		{
			_input.Close();
		}

		/// <summary>
		/// Gives the clear bytes that an earlier chunk left over.
		/// </summary>
		public int ReadPending(byte[] buffer, int offset, int count)
		{
			return Take(_pending, ref _pendingOffset, ref _pendingCount, buffer, offset, count);
		}

		/// <summary>
		/// True once Finish has accepted the end of the data and every clear byte has been given.
		/// </summary>
		public bool IsFinished()
		{
			return _endOfInput && _pendingCount == 0 && _previousCount == 0;
		}

		/// <summary>
		/// Gives the last block, which is held back until Finish has checked and stripped its
		/// padding.
		/// </summary>
		public int ReadDecrypted(byte[] buffer, int offset, int count)
		{
			int read = 0;
			if (_endOfInput)
			{
				// Before Finish, more data may still follow this block and its padding is unknown,
				// so nothing is given.
				read = Take(_previousBlock, ref _previousOffset, ref _previousCount, buffer, offset, count);
			}
			return read;
		}

		/// <summary>
		/// Reads until the chunk holds enough to give clear bytes, or the input ends; with the
		/// HMAC on, the last 32 bytes read are held back in _hashBuffer. Returns true at the end.
		/// </summary>
		public bool ReadNextChunk(int count)
		{
			byte[] raw = new byte[System.Math.Max(count, 0x20)];
			// With AES, enough bytes are gathered to finish two blocks, so a clear block can be
			// released even though one is held back. For example, with 5 bytes already in _block,
			// 27 more are needed.
			int needed = _decrypt ? 0x20 - _blockCount : 1;
			bool end = false;
			while (!end && _chunk.Count < needed)
			{
				int read = _input.Read(raw, 0, raw.Length);
				// A zero-byte read marks the end, and the loop stops even if fewer bytes than
				// needed came.
				end = (read == 0);
				// The bytes held back last time go in front of the new ones, so _hashBuffer always
				// ends up with the last 32 bytes of all input.
				byte[] received = new byte[_hashCount + read];
				System.Buffer.BlockCopy(_hashBuffer, 0, received, 0, _hashCount);
				System.Buffer.BlockCopy(raw, 0, received, _hashCount, read);
				// For example, 10 held plus 50 read gives 60: 28 go on as data and 32 are held
				// again. With fewer than 32 in all, everything is held and nothing goes on.
				int data = _verifyHash ? System.Math.Max(received.Length - _hashBuffer.Length, 0) : received.Length;
				_hashCount = received.Length - data;
				System.Buffer.BlockCopy(received, data, _hashBuffer, 0, _hashCount);
				AesHelper.AppendBytes(ref _chunk, false, received, 0, data);
				if (_verifyHash)
				{
					// _hashed gets every data byte for the check in Finish. The held-back tag
					// never enters it.
					AesHelper.AppendBytes(ref _hashed, false, received, 0, data);
				}
			}
			return end;
		}

		/// <summary>
		/// Decrypts the whole blocks of the chunk, holding the last one back, and gives what it
		/// can of the clear bytes; the rest wait in _pending.
		/// </summary>
		public int DecryptInto(byte[] buffer, int offset, int count)
		{
			byte[] data = (byte[])_chunk.ToArray(typeof(byte));
			_chunk.Clear();
			System.Collections.ArrayList clear = new System.Collections.ArrayList();
			if (!_decrypt)
			{
				clear.AddRange(data);
			}
			for (int index = 0; _decrypt && index < data.Length; index++)
			{
				// A partial block stays in _block across calls until the next chunk completes it.
				_block[_blockCount++] = data[index];
				if (_blockCount == _block.Length)
				{
					// The block decrypted last time is released only now that a later block
					// exists, so the final block is always the one left in _previousBlock.
					AesHelper.AppendBytes(ref clear, false, _previousBlock, 0, _previousCount);
					// The decryptor carries the CBC chain between calls, so blocks must be fed in
					// stream order.
					_decryptor.TransformBlock(_block, 0, _block.Length, _previousBlock, 0);
					_previousCount = _previousBlock.Length;
					_blockCount = 0;
				}
			}
			// This replaces _pending. Read calls it only after ReadPending returned 0, so no
			// leftover bytes are dropped.
			_pending = (byte[])clear.ToArray(typeof(byte));
			_pendingOffset = 0;
			_pendingCount = _pending.Length;
			return ReadPending(buffer, offset, count);
		}

		/// <summary>
		/// Checks the end of the data: the HMAC, and with AES whole blocks and a valid padding,
		/// which it strips from the last block.
		/// </summary>
		public void Finish()
		{
			// The tag check runs before any padding check. A tail shorter than 32 bytes fails
			// without hashing.
			if (_verifyHash && (_hashCount < _hashBuffer.Length || !CryptoUtils.AreBytesEqual(_keySchedule.ComputeHash((byte[])_hashed.ToArray(typeof(byte))), _hashBuffer)))
			{
				throw new SolleLio.Security.IncorrectDataException();
			}
			if (_decrypt)
			{
				// Rejects a leftover partial block, input with no whole block, or bad padding.
				if (_blockCount != 0 || _previousCount == 0 || !AesHelper.IsValidPadding(_previousCount - 1, _previousBlock))
				{
					throw new SolleLio.Security.IncorrectDataException();
				}
				// The last byte holds the pad length. For example, a 16-byte block ending in 4
				// leaves 12 clear bytes.
				_previousCount -= _previousBlock[_previousCount - 1];
			}
			_endOfInput = true;
		}

		/// <summary>
		/// Copies at most count bytes, moves the source cursor and the clear position, and returns
		/// 0 when the source is empty.
		/// </summary>
		private int Take(byte[] source, ref int sourceOffset, ref int sourceCount, byte[] buffer, int offset, int count)
		{
			int taken = System.Math.Min(count, sourceCount);
			if (taken > 0)
			{
				System.Buffer.BlockCopy(source, sourceOffset, buffer, offset, taken);
				sourceOffset += taken;
				sourceCount -= taken;
				_position += taken;
			}
			return taken;
		}
    }
