/*
 * Tests the device-to-device handshake and the protected streams it sets up. Factory stores the
 * given tickets for a device id before returning, so each client and server provider works from
 * the tickets it holds. The client's request goes to the server and the server's response comes
 * back; after that, both sides write and read streams for every combination of the encrypt and
 * authenticate flags. The refusal test checks that tampered, unknown, stale or mismatched
 * requests, and a client holding only an expired ticket, each end in ConnectException.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using SolleLio.Security;
using Xunit;

namespace Security.Tests
{
	public class DeviceTests
	{
		/// <summary>
		/// StoreUserSessionTickets replaces the held list, so whatever an earlier test left for the
		/// same device id is overwritten.
		/// </summary>
		private static ISecurityProviderFactory Factory(string deviceId, params UserSessionTicket[] tickets)
		{
			SecurityProviderFactory factory = new SecurityProviderFactory(deviceId);
			factory.CreateSecurityProviderForUserSessionTickets().StoreUserSessionTickets(tickets);
			return factory;
		}

		/// <summary>
		/// Starts a day ago and is valid for two days, so it is valid now; both sides hold it under
		/// the same identifier and secret.
		/// </summary>
		private static readonly UserSessionTicket Current = TicketTests.Ticket("current", DateTime.Now.AddDays(-1), 2);

		[Fact]
		public void DevicesAgreeOnKeysAndProtectTheirStreams()
		{
			ISecurityProviderFactory clientSide = Factory("client-laptop", Current);
			ISecurityProviderFactory serverSide = Factory("server-nas", Current);
			foreach (bool encrypt in new[] { false, true })
			{
				foreach (bool authenticate in new[] { false, true })
				{
					// Each provider is built for the peer's device id; the refusal test shows that
					// a request from another id is refused.
					ISecurityProviderForDeviceClient client = clientSide.CreateSecurityProviderForDeviceClient("server-nas", encrypt, authenticate);
					ISecurityProviderForDeviceServer server = serverSide.CreateSecurityProviderForDeviceServer("client-laptop", encrypt, authenticate);
					// The messages cross as text, as they would between two devices.
					XNode response = server.GetResponse(XElement.Parse(client.GetRequest().ToString()));
					client.ResponseReceived(XElement.Parse(response.ToString()));
					Assert.True(client.IsReady && server.IsReady);
					// Lengths 0, 16 and 33 cover an empty stream, one whole 16-byte block and a
					// length that is not a multiple of 16.
					foreach (int length in new[] { 0, 16, 33 })
					{
						byte[] data = Enumerable.Range(0, length).Select(index => (byte)index).ToArray();
						Assert.Equal(data, Transfer(client, server, data));
						// Data goes both ways, so each side's output must be readable by the other
						// side's input.
						Assert.Equal(data, Transfer(server, client, data));
					}
				}
			}
		}

		[Fact]
		public void HandshakeRefusesWhatItCannotTrust()
		{
			// The server does not hold unknown's identifier. The server's copy under stale's
			// identifier is past its ExpirationTime, and that request is refused too.
			UserSessionTicket unknown = TicketTests.Ticket("unknown", DateTime.Now.AddDays(-1), 2);
			UserSessionTicket stale = TicketTests.Ticket("stale", DateTime.Now.AddDays(-1), 2);
			// Starts ten days ago with two valid days, so its EndTime at day 2 and its
			// ExpirationTime at day 4 are both in the past.
			UserSessionTicket expired = TicketTests.Ticket("stale", DateTime.Now.AddDays(-10), 2);
			ISecurityProviderForDeviceServer server = Factory("server-tv", Current, expired).CreateSecurityProviderForDeviceServer("client-phone", true, true);
			// Streams asked for before any handshake are refused.
			Assert.Throws<ConnectException>(() => server.GetInputStream(new MemoryStream()));
			Assert.Throws<ConnectException>(() => server.GetOutputStream(new MemoryStream()));

			XElement changed = (XElement)Factory("client-phone", Current).CreateSecurityProviderForDeviceClient("server-tv", true, true).GetRequest();
			// Overwriting Value with 256 zero bytes keeps the request well formed but changes its
			// content.
			changed.Element("Value").Value = Convert.ToBase64String(new byte[256]);
			Assert.Throws<ConnectException>(() => server.GetResponse(changed));
			Assert.Throws<ConnectException>(() => server.GetResponse(Factory("client-phone", unknown).CreateSecurityProviderForDeviceClient("server-tv", true, true).GetRequest()));
			Assert.Throws<ConnectException>(() => server.GetResponse(Factory("client-phone", stale).CreateSecurityProviderForDeviceClient("server-tv", true, true).GetRequest()));
			// A request from a device id other than the one the server was built for is refused.
			Assert.Throws<ConnectException>(() => server.GetResponse(Factory("client-watch", Current).CreateSecurityProviderForDeviceClient("server-tv", true, true).GetRequest()));
			// A client holding only an expired ticket already fails while building its request.
			Assert.Throws<ConnectException>(() => Factory("client-phone", expired).CreateSecurityProviderForDeviceClient("server-tv", true, true).GetRequest());
			// After only refused requests the server is still not ready.
			Assert.False(server.IsReady);
		}

		/// <summary>
		/// Writes data through the sender's output stream and reads it back through the receiver's
		/// input stream, checking the encoded length on the way.
		/// </summary>
		private static byte[] Transfer(ISecurityProviderForDevice sender, ISecurityProviderForDevice receiver, byte[] data)
		{
			MemoryStream wire = new MemoryStream();
			using (Stream output = sender.GetOutputStream(wire))
			{
				output.Write(data, 0, data.Length);
			}
			byte[] encoded = wire.ToArray();
			// The sender's own length prediction for this data length and these flags must equal
			// the number of bytes written.
			Assert.Equal(sender.GetEncodedStreamLength(data.Length), encoded.Length);
			MemoryStream clear = new MemoryStream();
			using (Stream input = receiver.GetInputStream(new MemoryStream(encoded)))
			{
				input.CopyTo(clear);
			}
			return clear.ToArray();
		}
	}
}
