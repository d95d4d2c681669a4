/*
 * Persists three values, a session ticket list, a cookie string and a permanent ID, each in its
 * own file under the local application-data folder as AES-CBC encrypted BinaryFormatter output.
 * Each Save method deletes the file when given null; otherwise it wraps the value in a
 * ContainerBase subclass and writes it through StoreObject. Each TryLoad method reads through
 * RetrieveObject and succeeds only if the result has the expected wrapper type and version 2. File
 * names join a fixed key with a 20-hex-character suffix folded from the encryption key, and a
 * binder limits which types deserialization may rebuild.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;

namespace SolleLio.Security
{
	internal sealed class HardDiscContainer
	{
		[Serializable]
		private class ContainerBase
		{
			/// <summary>
			/// BinaryFormatter does not run constructors when deserializing, so this field holds
			/// the value stored on disk. IsContainerInCurrentSupportedVersion compares it with 2;
			/// the constructor and that check must agree, and raising both turns earlier files into
			/// load failures.
			/// </summary>
			public long _version;

			public ContainerBase()
			{
				this._version = 2L;
			}
		}

		[Serializable]
		private sealed class ContainerUserSessionTickets : ContainerBase
		{
			public IList<UserSessionTicket> _ustList;

			public ContainerUserSessionTickets(IList<UserSessionTicket> ustList)
			{
				this._ustList = ustList;
			}
		}

		[Serializable]
		private sealed class ContainerUserSessionCookie : ContainerBase
		{
			public string _cookie;

			public ContainerUserSessionCookie(string cookie)
			{
				this._cookie = cookie;
			}
		}

		[Serializable]
		private sealed class ContainerUserPermanentID : ContainerBase
		{
			public string _userPermanentID;

			public ContainerUserPermanentID(string userPermanentID)
			{
				this._userPermanentID = userPermanentID;
			}
		}

		private sealed class ContainerSerializationBinder : SerializationBinder
		{
			/// <summary>
			/// Rebuilds the assembly-qualified name from the stream. A name that does not resolve
			/// or fails IsAllowedType throws SerializationException, which RetrieveObject swallows,
			/// so the load reports false.
			/// </summary>
			public override Type BindToType(string assemblyName, string typeName)
			{
				Type type = Type.GetType(typeName + ", " + assemblyName, false);
				if (type == null || !IsAllowedType(type))
				{
					throw new SerializationException("Unexpected type in container.");
				}
				return type;
			}

			/// <summary>
			/// Arrays are judged by their element type, every other type must come from this
			/// assembly or the core library, and a generic type also needs each argument to pass.
			/// Example: List&lt;string[]&gt; passes, while a List whose argument comes from a third
			/// assembly fails.
			/// </summary>
			private static bool IsAllowedType(Type type)
			{
				if (type.IsArray)
				{
					return IsAllowedType(type.GetElementType());
				}
				if (type.Assembly != typeof(HardDiscContainer).Assembly && type.Assembly != typeof(object).Assembly)
				{
					return false;
				}
				if (type.IsGenericType)
				{
					foreach (Type argument in type.GetGenericArguments())
					{
						if (!IsAllowedType(argument))
						{
							return false;
						}
					}
				}
				return true;
			}
		}

		/// <summary>
		/// Used to derive the AES key on every read and write, and in the constructor to build the
		/// file-name suffix.
		/// </summary>
		private string _encryptionKey;

		private string _keyFileSuffix;

		/// <summary>
		/// Folds the key into 10 bytes by XOR, cycling through positions and keeping each char's
		/// low 8 bits. For example, "AB" gives 41 42 and eight zero bytes, so the suffix is
		/// "4142000000000000000000"; an 11th character would XOR into byte 0 again. Different keys
		/// can share a suffix and therefore share files, and a load under the wrong key fails to
		/// decrypt and returns false. A null key throws at encKey.Length.
		/// </summary>
		public HardDiscContainer(string encryptionKey)
		{
			this._encryptionKey = encryptionKey;
			byte[] encryptionKeyArray = new byte[10];
			for (int index = 0; index < encryptionKeyArray.Length; ++index)
			{
				encryptionKeyArray[index] = 0;
			}
			int iCurrArrayIndex = 0;
			string encKey = this._encryptionKey;
			for (int jj = 0; jj < encKey.Length; jj++)
			{
				char cValue = encKey[jj];
				int iAscii = cValue;
				iAscii %= 256;
				byte bAscii = (byte)iAscii;
				encryptionKeyArray[iCurrArrayIndex] ^= bAscii;
				++iCurrArrayIndex;
				if (iCurrArrayIndex >= encryptionKeyArray.Length)
				{
					iCurrArrayIndex = 0;
				}
			}
			this._keyFileSuffix = BitConverter.ToString(encryptionKeyArray).Replace("-", String.Empty).ToLower(CultureInfo.InvariantCulture);
		}

		public bool SaveSessionTickets(IList<UserSessionTicket> ustList)
		{
			bool bRet = false;
			if (ustList == null)
			{
				bRet = ClearFile("HardDiscContainer_UserSessionTickets");
			}
			else
			{
				HardDiscContainer.ContainerUserSessionTickets container = new HardDiscContainer.ContainerUserSessionTickets(ustList);
				bRet = StoreObject("HardDiscContainer_UserSessionTickets", container);
			}
			return bRet;
		}

		/// <summary>
		/// Returns false with a null list when the file is missing, cannot be decrypted or
		/// deserialized, holds another wrapper type or carries a version other than 2; the cookie
		/// and ID loaders follow the same rule.
		/// </summary>
		public bool TryLoadSessionTickets(out IList<UserSessionTicket> ustList)
		{
			bool bRet = false;
			ustList = null;
			object objRead = RetrieveObject("HardDiscContainer_UserSessionTickets");
			if (objRead is HardDiscContainer.ContainerUserSessionTickets && IsContainerInCurrentSupportedVersion(objRead))
			{
				ustList = ((HardDiscContainer.ContainerUserSessionTickets)objRead)._ustList;
				bRet = true;
			}
			return bRet;
		}

		public bool SaveSessionCookie(string cookie)
		{
			bool bRet = false;
			if (cookie == null)
			{
				bRet = ClearFile("HardDiscContainer_UserSessionCookie");
			}
			else
			{
				HardDiscContainer.ContainerUserSessionCookie container = new HardDiscContainer.ContainerUserSessionCookie(cookie);
				bRet = StoreObject("HardDiscContainer_UserSessionCookie", container);
			}
			return bRet;
		}

		public bool TryLoadSessionCookie(out string cookie)
		{
			bool bRet = false;
			cookie = null;
			object objRead = RetrieveObject("HardDiscContainer_UserSessionCookie");
			if (objRead is HardDiscContainer.ContainerUserSessionCookie && IsContainerInCurrentSupportedVersion(objRead))
			{
				cookie = ((HardDiscContainer.ContainerUserSessionCookie)objRead)._cookie;
				bRet = true;
			}
			return bRet;
		}

		public bool SavePermanentId(string userPermanentID)
		{
			bool bRet = false;
			if (userPermanentID == null)
			{
				bRet = ClearFile("HardDiscContainer_UserPermanentID");
			}
			else
			{
				HardDiscContainer.ContainerUserPermanentID container = new HardDiscContainer.ContainerUserPermanentID(userPermanentID);
				bRet = StoreObject("HardDiscContainer_UserPermanentID", container);
			}
			return bRet;
		}

		public bool TryLoadPermanentId(out string userPermanentID)
		{
			bool bRet = false;
			userPermanentID = null;
			object objRead = RetrieveObject("HardDiscContainer_UserPermanentID");
			if (objRead is HardDiscContainer.ContainerUserPermanentID && IsContainerInCurrentSupportedVersion(objRead))
			{
				userPermanentID = ((HardDiscContainer.ContainerUserPermanentID)objRead)._userPermanentID;
				bRet = true;
			}
			return bRet;
		}

		/// <summary>
		/// File.Delete does not throw for a missing file, so clearing an absent value returns true.
		/// The path is built outside the try, so a failure creating the folder reaches the caller
		/// instead of returning false.
		/// </summary>
		private bool ClearFile(string key)
		{
			bool bRet = true;
			string filename = GetFullFilePathForContainer(key);
			try
			{
				File.Delete(filename);
			}
			catch (Exception)
			{
				bRet = false;
			}
			return bRet;
		}

		private bool StoreObject(string key, object objectToStore)
		{
			bool bRet = false;
			Stream fsWrite = null;
			CryptoStream csWrite = null;
			AesManaged aes = null;
			try
			{
				string filename = GetFullFilePathForContainer(key);
				fsWrite = File.Create(filename);
				aes = new AesManaged();
				aes.Key = KeyDerivation.ComputeAesKey(this._encryptionKey);
				// ComputeAesIV takes no arguments, and RetrieveObject makes the same key and IV
				// calls; the two must stay matched for stored files to decrypt.
				aes.IV = KeyDerivation.ComputeAesIV();
				aes.Mode = CipherMode.CBC;
				ICryptoTransform encryptor = aes.CreateEncryptor();
				csWrite = new CryptoStream(fsWrite, encryptor, CryptoStreamMode.Write);
				BinaryFormatter bfWrite = new BinaryFormatter();
				bfWrite.Serialize(csWrite, objectToStore);
				bRet = true;
			}
			catch
			{
			}
			finally
			{
				try
				{
					if (csWrite != null)
					{
						// Closing the CryptoStream writes the final padded block. If that throws,
						// the result becomes false even though Serialize succeeded, and the nested
						// finally still closes the file stream.
						csWrite.Close();
					}
				}
				catch
				{
					bRet = false;
				}
				finally
				{
					if (fsWrite != null)
					{
						fsWrite.Close();
					}
				}
				if (aes != null)
				{
					aes.Clear();
				}
			}
			return bRet;
		}

		/// <summary>
		/// Returns null on any failure, including a missing file, a wrong key or padding, or a type
		/// the binder rejects, so callers see success only through the type test.
		/// </summary>
		private object RetrieveObject(string key)
		{
			object objRead = null;
			Stream fsRead = null;
			CryptoStream csRead = null;
			AesManaged aes = null;
			try
			{
				string filename = GetFullFilePathForContainer(key);
				fsRead = File.OpenRead(filename);
				aes = new AesManaged();
				aes.Key = KeyDerivation.ComputeAesKey(this._encryptionKey);
				aes.IV = KeyDerivation.ComputeAesIV();
				aes.Mode = CipherMode.CBC;
				ICryptoTransform decryptor = aes.CreateDecryptor();
				csRead = new CryptoStream(fsRead, decryptor, CryptoStreamMode.Read);
				BinaryFormatter bfRead = new BinaryFormatter();
				// The binder must be set before Deserialize so that every type named in the stream
				// is checked.
				bfRead.Binder = new HardDiscContainer.ContainerSerializationBinder();
				objRead = bfRead.Deserialize(csRead);
			}
			catch (Exception)
			{
			}
			finally
			{
				try
				{
					if (csRead != null)
					{
						csRead.Close();
					}
				}
				catch
				{
				}
				finally
				{
					if (fsRead != null)
					{
						fsRead.Close();
					}
				}
				if (aes != null)
				{
					aes.Clear();
				}
			}
			return objRead;
		}

		private string GetConfigFolderForApp()
		{
			string configFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			// The trailing separator lets GetFullFilePathForContainer append the file name by
			// plain concatenation. CreateDirectory does nothing when the folder already exists, so
			// calling it on every access is harmless.
			configFolder = Path.Combine(configFolder, "Ellemex_SolleLio2Security") + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(configFolder);
			return configFolder;
		}

		private string GetTruncHdcFilename(string key)
		{
			// For example, the key "HardDiscContainer_UserSessionCookie" with suffix
			// "4142000000000000000000" gives
			// "HardDiscContainer_UserSessionCookie4142000000000000000000.dat".
			return key + this._keyFileSuffix + ".dat";
		}

		private string GetFullFilePathForContainer(string key)
		{
			return GetConfigFolderForApp() + GetTruncHdcFilename(key);
		}

		private bool IsContainerInCurrentSupportedVersion(object obj)
		{
			bool bRet = false;
			if (obj is HardDiscContainer.ContainerBase)
			{
				bRet = (((HardDiscContainer.ContainerBase)obj)._version == 2);
			}
			return bRet;
		}
	}
}
