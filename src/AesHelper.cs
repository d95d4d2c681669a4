/*
 * Helpers for the AES code: whole-buffer encryption and decryption through a CryptoStream, a
 * padding that fills a block with zeros ended by a length byte, its check, and copying a byte
 * range into an ArrayList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

	internal sealed class AesHelper {
		public static readonly byte[] DefaultIv = new byte[] { 
			0x45, 0xA3, 0xF9, 130, 
			0x31, 0x6A, 0xFA, 0x75, 
			70, 0x54, 0xB8, 0xC0, 
			0x90, 0x1F, 0xA4, 6 
		}; 
		
		/// <summary>
		/// Decrypts count bytes from offset, using the padding mode already set on aes.
		/// </summary>
		public static byte[] DecryptRange(System.Security.Cryptography.AesManaged aes, int offset, int count, byte[] data) {
			System.Security.Cryptography.ICryptoTransform transform = null;
			System.IO.MemoryStream output = null;
			System.Security.Cryptography.CryptoStream cryptoStream = null;

			try {
				transform = aes.CreateDecryptor(aes.Key, aes.IV);
				output = new System.IO.MemoryStream();
				cryptoStream = new System.Security.Cryptography.CryptoStream(output, transform, System.Security.Cryptography.CryptoStreamMode.Write);
				cryptoStream.Write(data, offset, count);
			}
			finally {
				if (null != cryptoStream) {
					// Closing the CryptoStream first flushes the final block into output; ToArray
					// still works on the closed MemoryStream.
					cryptoStream.Close();
				}
				if (null != output) {
					output.Close();
				}
			}
			return output.ToArray();
		}

		
		public static byte[] Encrypt(System.Security.Cryptography.AesManaged aes, byte[] data) {
			System.Security.Cryptography.ICryptoTransform transform = null;
			System.IO.MemoryStream output = null;
			System.Security.Cryptography.CryptoStream cryptoStream = null;

			try {
				transform = aes.CreateEncryptor(aes.Key, aes.IV);
				output = new System.IO.MemoryStream();
				cryptoStream = new System.Security.Cryptography.CryptoStream(output, transform, System.Security.Cryptography.CryptoStreamMode.Write);
				cryptoStream.Write(data, 0, data.Length);
			}
			finally {
				if (null != cryptoStream) {
					cryptoStream.Close();
				}
				if (null != output) {
					output.Close();
				}
			}
			return output.ToArray();
		}

		
		/// <summary>
		/// The result is always 1 to 16 bytes: with 5 bytes it appends ten zeros and then 11, and
		/// with 16 bytes a full block ending in 16.
		/// </summary>
		public static int AddPadding(ref System.Collections.ArrayList data) {
			byte padLength = (byte)(16 - data.Count % 16);
			byte[] padding = new byte[padLength];
			
			for (int index = 0; index < (padLength - 1); index++) {
				System.Buffer.SetByte(padding, index, 0);
			}
			System.Buffer.SetByte(padding, (padLength - 1), padLength);
			data.AddRange(padding);
			return padLength;
		}

		
		/// <summary>
		/// lastIndex points at the length byte; the length must be between 1 and 16 and no longer
		/// than data.
		/// </summary>
		public static bool IsValidPadding(int lastIndex, byte[] data) {
			bool valid = ((0 <= lastIndex) && (lastIndex < data.Length));
			byte padLength = 0;
			
			if (valid) {
				padLength = data[lastIndex];
				valid = ((0 < padLength) && (16 >= padLength));
			}
			if (valid) {
				valid = (padLength <= data.Length);
			}
			// Walks backwards from the length byte, requiring each of the padLength - 1 bytes
			// before it to be zero.
			for (int index = lastIndex, checkedCount = 1; (valid && ((checkedCount < padLength) && (0 < index))); checkedCount++) {
				valid = (0 == data[--index]);
			}
			return valid;
		}

		
		public static void AppendBytes(ref System.Collections.ArrayList target, bool clear, byte[] source, int offset, int count) {
			if (clear) {
				target.Clear();
			}
			// The range is copied to a new array first, so the list gets a separate copy of the
			// bytes.
			byte[] chunk = new byte[count];
			System.Buffer.BlockCopy(source, offset, chunk, 0, count);
			target.AddRange(chunk);
		}
	}
