using System.Collections.Generic;
using System.Xml.Linq;

namespace SolleLio.Security
{
	/// <summary>
	/// The server device's side of the link: answers the client's request and then holds the keys.
	/// </summary>
	internal class SecurityProviderForDeviceServer : SecurityProviderForDevice, ISecurityProviderForDeviceServer
	{
		public SecurityProviderForDeviceServer(IList<UserSessionTicket> ustList, string localWebId, string remoteDeviceId, bool encryptStreams, bool authenticateStreams)
			: base(ustList, localWebId, remoteDeviceId, encryptStreams, authenticateStreams)
		{
		}

		/// <summary>
		/// The request must come from the remote device and name a ticket this device holds and
		/// that is valid now.
		/// </summary>
		public XNode GetResponse(XNode clientRequest)
		{
			UserSessionTicket ticket = null;
			byte[] clientValue = this.ReadMessage(clientRequest, ref ticket);
			XNode response = this.CreateMessage(ticket);
			this.DeriveKeys(clientValue);
			return response;
		}
	}
}
