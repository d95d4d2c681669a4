using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace SolleLio.Security
{
	/// <summary>
	/// What both device roles share: the handshake messages, the session keys they lead to, and
	/// the streams those keys protect.
	/// </summary>
	/// <remarks>
	/// A message names the sending device, a ticket valid now and the sender's key-agreement value,
	/// and carries the HMAC of that XML keyed with the ticket's secret.
	/// </remarks>
	internal abstract class SecurityProviderForDevice : ISecurityProviderForDevice
	{
		private IList<UserSessionTicket> _ustList;
		private string _localWebId;
		private string _remoteDeviceId;
		private bool _encryptStreams;
		private bool _authenticateStreams;

		/// <summary>
		/// The own key-agreement secret, made with the message this side sends.
		/// </summary>
		private BigNumber _secret;
		private byte[] _hmacKey;
		private byte[] _aesKey;

		protected SecurityProviderForDevice(IList<UserSessionTicket> ustList, string localWebId, string remoteDeviceId, bool encryptStreams, bool authenticateStreams)
		{
			this._ustList = ustList;
			this._localWebId = localWebId;
			this._remoteDeviceId = remoteDeviceId;
			this._encryptStreams = encryptStreams;
			this._authenticateStreams = authenticateStreams;
		}

		public bool IsReady
		{
			get { return this._aesKey != null; }
		}

		/// <summary>
		/// With both flags off, the stream itself.
		/// </summary>
		public Stream GetOutputStream(Stream outputStream)
		{
			return this.ProtectsStreams() ? new TransformWriteStream(outputStream, this._encryptStreams, this._authenticateStreams, this._hmacKey, this._aesKey) : outputStream;
		}

		public Stream GetInputStream(Stream inputStream)
		{
			return this.ProtectsStreams() ? new AesDecryptStream(inputStream, this._encryptStreams, this._authenticateStreams, this._hmacKey, this._aesKey) : inputStream;
		}

		/// <summary>
		/// AES pads the data to the next whole block, always adding one byte at least; the HMAC
		/// adds its 32 bytes.
		/// </summary>
		public long GetEncodedStreamLength(long clearStreamLength)
		{
			long length = clearStreamLength;
			if (this._encryptStreams)
			{
				length = (clearStreamLength / 16 + 1) * 16;
			}
			if (this._authenticateStreams)
			{
				length += 32;
			}
			return length;
		}

		/// <summary>
		/// The first ticket of the list that is valid now and, unless identifier is null, has that
		/// identifier.
		/// </summary>
		protected UserSessionTicket FindValidTicket(string identifier)
		{
			DateTime now = DateTime.Now;
			foreach (UserSessionTicket ticket in this._ustList)
			{
				if ((identifier == null || ticket.Identifier == identifier) && ticket.IsValidAt(now))
				{
					return ticket;
				}
			}
			throw new ConnectException();
		}

		/// <summary>
		/// Makes a new key-agreement secret and the message that sends its value.
		/// </summary>
		protected XNode CreateMessage(UserSessionTicket ticket)
		{
			byte[] value = CryptoUtils.CreateAgreementValue(ref this._secret);
			XElement message = new XElement("DeviceHandshake", new XElement("DeviceId", this._localWebId), new XElement("TicketId", ticket.Identifier), new XElement("Value", Convert.ToBase64String(value)));
			message.Add(new XElement("Hmac", Convert.ToBase64String(ComputeMessageHmac(message, ticket))));
			return message;
		}

		/// <summary>
		/// Checks that the message comes from the remote device with a valid HMAC, and returns its
		/// key-agreement value. A null ticket is looked up by the identifier the message names.
		/// </summary>
		protected byte[] ReadMessage(XNode node, ref UserSessionTicket ticket)
		{
			XElement message = node as XElement;
			if (message == null || (string)message.Element("DeviceId") != this._remoteDeviceId || message.Element("Hmac") == null || message.Element("Value") == null)
			{
				throw new ConnectException();
			}
			if (ticket == null)
			{
				ticket = this.FindValidTicket((string)message.Element("TicketId"));
			}
			XElement signed = new XElement(message);
			signed.Element("Hmac").Remove();
			try
			{
				if (!CryptoUtils.AreBytesEqual(ComputeMessageHmac(signed, ticket), Convert.FromBase64String(message.Element("Hmac").Value)))
				{
					throw new ConnectException();
				}
				return Convert.FromBase64String(message.Element("Value").Value);
			}
			catch (FormatException)
			{
				throw new ConnectException();
			}
		}

		/// <summary>
		/// Derives the HMAC and AES keys of the streams from the peer's value and the own secret.
		/// </summary>
		protected void DeriveKeys(byte[] peerValue)
		{
			byte[] digest = CryptoUtils.ComputeDigest(peerValue, this._secret);
			this._hmacKey = CryptoUtils.ComputeHmac(digest, new ArrayList { (byte)1 });
			this._aesKey = CryptoUtils.ComputeHmac(digest, new ArrayList { (byte)2 });
		}

		private bool ProtectsStreams()
		{
			if (!this.IsReady)
			{
				throw new ConnectException();
			}
			return this._encryptStreams || this._authenticateStreams;
		}

		private static byte[] ComputeMessageHmac(XElement message, UserSessionTicket ticket)
		{
			ArrayList bytes = new ArrayList();
			CryptoUtils.WriteXmlToBytes(bytes, new XDocument(new XElement(message)));
			return CryptoUtils.ComputeHmac(ticket.Secret, bytes);
		}
	}
}
