/*
 * Writes data to a wrapped stream, either as is or AES-CBC encrypted in 16-byte blocks with no
 * built-in padding, and can append a hash that KeySchedule computes from hashKey. Write collects
 * bytes in _block and encrypts each full block; EncryptBlock and WriteEncoded send every output
 * byte through one path, which also records it in _written. Close must come after the last Write,
 * because it pads the tail, writes the hash and closes the stream.
 */
using System.IO;

	internal sealed class AesCbcStreamHelper {
		private Stream _output;
		private bool _encrypt;
		private bool _authenticate;

		private byte[] _pending;
		private int _pendingOffset;
		
		/// <summary>
		/// Bytes waiting in _block; between calls it stays between 0 and 15, because Write encrypts
		/// the block as soon as it fills.
		/// </summary>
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

		private System.Security.Cryptography.ICryptoTransform _encryptor;
		/// <summary>
		/// Holds every byte sent to _output so Close can hash them in one call; it grows with the
		/// whole output.
		/// </summary>
		private System.Collections.ArrayList _written = new System.Collections.ArrayList();
		private long _position;

		/// <summary>
		/// Constructor initializes the member properties.
		/// </summary>
		public AesCbcStreamHelper(Stream output, bool encrypt, bool authenticate, byte[] hashKey, byte[] aesKey) {
			_output = output;
			_encrypt = encrypt;
			_authenticate = authenticate;

			_block = new byte[0x10];
			if (_authenticate){
				_keySchedule = new KeySchedule(hashKey);
			}
			if (_encrypt) {
				_aes = new System.Security.Cryptography.AesCryptoServiceProvider();
				_aes.Key = aesKey;
				_aes.BlockSize = 0x80;
				_aes.Mode = System.Security.Cryptography.CipherMode.CBC;
				_aes.Padding = System.Security.Cryptography.PaddingMode.None;
				_aes.IV = DefaultIv;
				_encryptor = _aes.CreateEncryptor();
			}
		}

		/// <summary>
		/// Counts clear bytes given to Write, not bytes on _output: writing 20 bytes with AES
		/// reports 20 while 16 have been written, and 32 plus the hash after Close.
		/// </summary>
		public long Length {
			get { return _position; }
		}

		/// <summary>
		/// The clear bytes written so far; the stream cannot seek.
		/// </summary>
		public long Position {
			get { return _position; }
			set { throw new System.NotSupportedException(); }
		}

		public int ReadTimeout {
			get { return _output.ReadTimeout; }
			set { _output.ReadTimeout = value; }
		}

		public int WriteTimeout {
			get { return _output.WriteTimeout; }
			set { _output.WriteTimeout = value; }
		}

		/// <summary>
		/// With AES, bytes short of a whole block wait in _block until more come or Close pads them.
		/// </summary>
		public void Write(byte[] buffer, int offset, int count) {
			_position += count;
			if (!_encrypt) {
				WriteEncoded(buffer, offset, count);
				return;
			}
			// Example: with 10 bytes pending and count 20, the first pass takes 6 and encrypts the
			// full block, and the second leaves 14 waiting.
			while (count > 0) {
				int taken = System.Math.Min(count, _block.Length - _pendingCount);
				System.Buffer.BlockCopy(buffer, offset, _block, _pendingCount, taken);
				_pendingCount += taken;
				offset += taken;
				count -= taken;
				if (_pendingCount == _block.Length) {
					EncryptBlock(_block);
					_pendingCount = 0;
				}
			}
		}

		public void Flush() {
			_output.Flush();
		}

		/// <summary>
		/// Pads and writes the last block, then the HMAC of all the bytes written before it, and
		/// closes the wrapped stream.
		/// </summary>
		public void Close() {
			// With 14 bytes pending, AddPadding adds 2 to make one block; with 0 pending it adds a
			// whole block of 16, so a padded block is always written.
			if (_encrypt) {
				System.Collections.ArrayList last = new System.Collections.ArrayList();
				AesHelper.AppendBytes(ref last, false, _block, 0, _pendingCount);
				AesHelper.AddPadding(ref last);
				EncryptBlock((byte[])last.ToArray(typeof(byte)));
			}
			if (_authenticate) {
				byte[] hash = _keySchedule.ComputeHash((byte[])_written.ToArray(typeof(byte)));
				_output.Write(hash, 0, hash.Length);
			}
			_output.Close();
		}

		private void EncryptBlock(byte[] block) {
			byte[] encrypted = new byte[block.Length];
			// In CBC mode each call chains on the previous one, so blocks must arrive in order,
			// and each must be exactly 16 bytes.
			_encryptor.TransformBlock(block, 0, block.Length, encrypted, 0);
			WriteEncoded(encrypted, 0, encrypted.Length);
		}

		private void WriteEncoded(byte[] buffer, int offset, int count) {
			if (_authenticate) {
				// The hash covers bytes as written, so with AES it covers the ciphertext, not the
				// clear input.
				AesHelper.AppendBytes(ref _written, false, buffer, offset, count);
			}
			_output.Write(buffer, offset, count);
		}
	}
