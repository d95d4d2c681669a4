/*
 * Hands out security providers that all carry the local device ID given at construction. One
 * ticket provider is created up front and returned by every call to
 * CreateSecurityProviderForUserSessionTickets. The device server and client factories read their
 * tickets from that same instance, while the central-authority provider is built new on each call.
 */
using System.Collections.Generic;

namespace SolleLio.Security
{
	public class SecurityProviderFactory : ISecurityProviderFactory
	{
		private string _localWebId;

		private SecurityProviderForUserSessionTickets _secProviderForUserSessionTickets;

		public SecurityProviderFactory(string localDeviceId)
		{
			this._localWebId = localDeviceId;
			this._secProviderForUserSessionTickets = new SecurityProviderForUserSessionTickets(this._localWebId);
		}

		public ISecurityProviderForCentralAuthority CreateSecurityProviderForCentralAuthority()
		{
			return new SecurityProviderForCentralAuthority(this._localWebId);
		}

		public ISecurityProviderForUserSessionTickets CreateSecurityProviderForUserSessionTickets()
		{
			return this._secProviderForUserSessionTickets;
		}

		public ISecurityProviderForDeviceServer CreateSecurityProviderForDeviceServer(string remoteDeviceId, bool encryptStreams, bool authenticateStreams)
		{
			// Tickets are fetched from the shared ticket provider when this provider is created
			// and passed to its constructor.
			IList<UserSessionTicket> ustList = this._secProviderForUserSessionTickets.GetUserSessionTickets();
			return new SecurityProviderForDeviceServer(ustList, this._localWebId, remoteDeviceId, encryptStreams, authenticateStreams);
		}

		public ISecurityProviderForDeviceClient CreateSecurityProviderForDeviceClient(string remoteDeviceId, bool encryptStreams, bool authenticateStreams)
		{
			IList<UserSessionTicket> ustList = this._secProviderForUserSessionTickets.GetUserSessionTickets();
			return new SecurityProviderForDeviceClient(ustList, this._localWebId, remoteDeviceId, encryptStreams, authenticateStreams);
		}
	}
}
