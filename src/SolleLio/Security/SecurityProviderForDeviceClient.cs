using System.Collections.Generic;
using System.Xml.Linq;

namespace SolleLio.Security
{
	/// <summary>
	/// The client device's side of the link: sends the request, and holds the keys once the
	/// server's response is received.
	/// </summary>
	internal class SecurityProviderForDeviceClient : SecurityProviderForDevice, ISecurityProviderForDeviceClient
	{
		/// <summary>
		/// The ticket named by the request; the response must be authenticated with it too.
		/// </summary>
		private UserSessionTicket _ticket;

		public SecurityProviderForDeviceClient(IList<UserSessionTicket> ustList, string localWebId, string remoteDeviceId, bool encryptStreams, bool authenticateStreams)
			: base(ustList, localWebId, remoteDeviceId, encryptStreams, authenticateStreams)
		{
		}

		public XNode GetRequest()
		{
			this._ticket = this.FindValidTicket(null);
			return this.CreateMessage(this._ticket);
		}

		public void ResponseReceived(XNode serverResponse)
		{
			if (this._ticket == null)
			{
				throw new ConnectException();
			}
			this.DeriveKeys(this.ReadMessage(serverResponse, ref this._ticket));
		}
	}
}
