/*
 * Wraps AesCbcStreamDecoder as a read-only, forward-only Stream. Read takes leftover clear bytes
 * first, then stops if the decoder is finished, then gives the held-back last block. When neither
 * has bytes, it pulls and decrypts a new chunk. When the input runs out, Finish checks the hash
 * and padding before any of the last block can be given, so bad data throws instead of yielding
 * its final bytes. Seeking, writing and the async methods all throw IOException.
 */
using System;
using System.IO;

	internal sealed class AesDecryptStream : System.IO.Stream {
		private bool _disposed;
		private AesCbcStreamDecoder _decoder;
		
		public override bool CanRead { get { return true; } }
		public override bool CanSeek { get { return false; } }
		public override bool CanTimeout { get { return false; } }
		public override bool CanWrite { get { return false; } }
		/// <summary>
		/// Returns -1 instead of throwing, since the clear length is known only after the end has
		/// been checked.
		/// </summary>
		public override long Length { get { return -1L; } }
		public override long Position {
			get { return _decoder.GetPosition(); }
			set { _decoder.SetPosition(value); }
		}
		/// <summary>
		/// Timeouts are forwarded to the wrapped stream even though CanTimeout reports false.
		/// </summary>
		public override int ReadTimeout { get { return _decoder.GetReadTimeout(); } set { _decoder.SetReadTimeout(value); } }
		public override int WriteTimeout { get { return _decoder.GetWriteTimeout(); } set { _decoder.SetWriteTimeout(value); } }

		
		public AesDecryptStream(System.IO.Stream input, bool decrypt, bool verifyHash, byte[] hashKey, byte[] aesKey) {
			_disposed = false;
			_decoder = new AesCbcStreamDecoder(input, decrypt, verifyHash, hashKey, aesKey);
		}
		public override System.IAsyncResult BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object state) {
			throw new System.IO.IOException(StringDecoder.Decode(-696395873));
		}
		public override System.IAsyncResult BeginWrite(byte[] buffer, int offset, int count, AsyncCallback callback, object state) {
			throw new System.IO.IOException(StringDecoder.Decode(-696395785));
		}
		/// <summary>
		/// The first disposing call closes the decoder, and through it the input, once; later
		/// disposing calls do nothing, and the finalizer path only calls the base.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if ((disposing && !_disposed)) {
				base.Dispose(disposing);
				_decoder.Close();
				_disposed = true;
			}
			else if ((disposing && _disposed)) {
				return;
			}
			else {
				base.Dispose(disposing);
			}
		}
		public override int EndRead(System.IAsyncResult asyncResult) {
			throw new System.IO.IOException(StringDecoder.Decode(-696395826));
		}
		public override void EndWrite(System.IAsyncResult asyncResult) {
			throw new System.IO.IOException(StringDecoder.Decode(-696395996));
		}
		public override void Flush() {
		}
		public override int Read(byte[] buffer, int offset, int count) {
			int read = 0;
			bool done = false;
			// After disposal Read reports end of stream by returning 0 rather than throwing.
			if (_disposed) {
				return 0;
			}
			if (null == buffer) {
				throw new System.ArgumentException(StringDecoder.Decode(-696396032));
			}
			// A count of zero throws here, so callers must ask for at least one byte.
			if (count <= 0) {
				throw new System.ArgumentOutOfRangeException(StringDecoder.Decode(-696395921));
			}
			if (offset < 0) {
				throw new System.ArgumentOutOfRangeException(StringDecoder.Decode(-696395942));
			}
			
			if ((offset + count) > buffer.Length) {
				throw new System.ArgumentOutOfRangeException(StringDecoder.Decode(-696395968));
			}
			read = _decoder.ReadPending(buffer, offset, count);
			if (0 < read) {
				return read;
			}
			done = _decoder.IsFinished();
			
			if (done) {
				return 0;
			}
			// This gives bytes only after Finish has run; before that it returns 0 and the next
			// chunk is read.
			read = _decoder.ReadDecrypted(buffer, offset, count);
			if (0 < read) {
				return read;
			}
			// True when the input returned 0 bytes; the bytes decrypted from this last chunk are
			// still given before Finish runs.
			done = _decoder.ReadNextChunk(count);
			read = _decoder.DecryptInto(buffer, offset, count);
			
			if (done) {
				_decoder.Finish();
				// If the last chunk only completed the held-back block, no bytes came from
				// DecryptInto, so the stripped final block is read right away.
				if (read <= 0) {
					read = _decoder.ReadDecrypted(buffer, offset, count);
				}
			}
			return read;
		}
		public override int ReadByte() {
			int result = 0;
			byte[] buffer = new byte[1];

			int read = this.Read(buffer, 0, buffer.Length);
			// A zero read means end of stream, reported as -1.
			if (0 >= read) {
				result = -1;
			}
			else {
				result = buffer[0];
			}
			return result;
		}
		public override long Seek(long offset, System.IO.SeekOrigin origin) {
			throw new System.IO.IOException(StringDecoder.Decode(-696397654));
		}
		public override void SetLength(long value) {
			throw new System.IO.IOException(StringDecoder.Decode(-696397689));
		}
		public override void Write(byte[] buffer, int offset, int count) {
			throw new System.IO.IOException(StringDecoder.Decode(-696395996));
		}
		public override void WriteByte(byte value) {
			throw new System.IO.IOException(StringDecoder.Decode(-696397601));
		}
	}
