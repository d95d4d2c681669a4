/*
 * Two providers in one process share a ticket and run a request and response exchange. A UTF-8
 * text then goes from the client's output stream through an in-memory buffer into the server's
 * input stream. The last line prints the byte count the buffer holds next to the count
 * GetEncodedStreamLength predicts for the same clear length.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Linq;
using SolleLio.Security;

namespace Example
{
	/// <summary>
	/// Two devices of one user, holding the same session ticket, set up a link and send a text
	/// over it, encrypted and authenticated.
	/// </summary>
	internal static class Program
	{
		private static void Main()
		{
			// The ticket's window spans the present: it started an hour ago, ends in an hour and
			// expires in two.
			UserSessionTicket ticket = new UserSessionTicket { Identifier = "ticket-1", Secret = Encoding.ASCII.GetBytes("secret the devices share"), StartTime = DateTime.Now.AddHours(-1), EndTime = DateTime.Now.AddHours(1), ExpirationTime = DateTime.Now.AddHours(2) };
			ISecurityProviderFactory laptop = new SecurityProviderFactory("laptop");
			ISecurityProviderFactory nas = new SecurityProviderFactory("nas");
			laptop.CreateSecurityProviderForUserSessionTickets().StoreUserSessionTickets(new[] { ticket });
			nas.CreateSecurityProviderForUserSessionTickets().StoreUserSessionTickets(new[] { ticket });

			ISecurityProviderForDeviceClient client = laptop.CreateSecurityProviderForDeviceClient("nas", true, true);
			ISecurityProviderForDeviceServer server = nas.CreateSecurityProviderForDeviceServer("laptop", true, true);
			XNode request = client.GetRequest();
			client.ResponseReceived(server.GetResponse(request));

			byte[] text = Encoding.UTF8.GetBytes("Hello from the laptop");
			MemoryStream wire = new MemoryStream();
			using (Stream output = client.GetOutputStream(wire))
			{
				output.Write(text, 0, text.Length);
			}
			// After writing, wire sits at its end, so a new stream over a copy of its bytes lets
			// reading start at position 0.
			using (StreamReader input = new StreamReader(server.GetInputStream(new MemoryStream(wire.ToArray())), Encoding.UTF8))
			{
				Console.WriteLine("Read back: " + input.ReadToEnd());
			}
			Console.WriteLine("Encoded length: " + wire.ToArray().Length + " bytes for " + text.Length + " clear bytes (GetEncodedStreamLength: " + client.GetEncodedStreamLength(text.Length) + ")");
		}
	}
}
