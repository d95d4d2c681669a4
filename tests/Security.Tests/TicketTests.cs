/*
 * Tests how the ticket provider grades its stored tickets against a time and keeps them per device
 * id. Ticket builds a ticket that is valid for the given number of days from its start, with
 * ExpirationTime the same span again past EndTime. Both this class and the device tests rely on
 * that shape.
 */
using System;
using System.Collections.Generic;
using SolleLio.Security;
using Xunit;

namespace Security.Tests
{
	public class TicketTests
	{
		private static readonly DateTime Start = new DateTime(2026, 1, 1);

		internal static UserSessionTicket Ticket(string identifier, DateTime start, int days)
		{
			// For 10 days from the start, EndTime falls on day 10 and ExpirationTime on day 20.
			return new UserSessionTicket { Identifier = identifier, Secret = new byte[] { 7, 8, 9 }, StartTime = start, EndTime = start.AddDays(days), ExpirationTime = start.AddDays(2 * days) };
		}

		[Fact]
		public void ValidityFollowsTheTicketsTimes()
		{
			ISecurityProviderForUserSessionTickets provider = new SecurityProviderFactory("validity-device").CreateSecurityProviderForUserSessionTickets();
			// With no tickets held, the grade is Invalid.
			Assert.Equal(UserSessionTicketValidity.Invalid, provider.GetValidity(Start));
			provider.StoreUserSessionTickets(new List<UserSessionTicket> { Ticket("a", Start, 10), Ticket("b", Start.AddDays(30), 5) });
			// Ticket a is valid for days 0 to 10 and expires on day 20; ticket b is valid for days
			// 30 to 35 and expires on day 40. Day 5 is in a's valid span, day 15 in its span after
			// EndTime, day 25 in neither ticket, and day 32 in b's valid span.
			Assert.Equal(UserSessionTicketValidity.Valid, provider.GetValidity(Start.AddDays(5)));
			Assert.Equal(UserSessionTicketValidity.StillValid, provider.GetValidity(Start.AddDays(15)));
			Assert.Equal(UserSessionTicketValidity.Invalid, provider.GetValidity(Start.AddDays(25)));
			Assert.Equal(UserSessionTicketValidity.Valid, provider.GetValidity(Start.AddDays(32)));
			// ExpirationTime is the later of the two, b's day 40.
			Assert.Equal(Start.AddDays(40), provider.ExpirationTime);
		}

		[Fact]
		public void StoredTicketsStayWithTheDevice()
		{
			new SecurityProviderFactory("ticket-device").CreateSecurityProviderForUserSessionTickets().StoreUserSessionTickets(new[] { Ticket("a", Start, 10) });
			// A new factory for the same device id loads the tickets stored earlier.
			ISecurityProviderForUserSessionTickets again = new SecurityProviderFactory("ticket-device").CreateSecurityProviderForUserSessionTickets();
			Assert.Equal(UserSessionTicketValidity.Valid, again.GetValidity(Start.AddDays(1)));
			Assert.Equal(UserSessionTicketValidity.Invalid, new SecurityProviderFactory("other-ticket-device").CreateSecurityProviderForUserSessionTickets().GetValidity(Start.AddDays(1)));
			// Storing null clears both the held list and what a later provider for this device
			// loads.
			again.StoreUserSessionTickets(null);
			Assert.Equal(UserSessionTicketValidity.Invalid, again.GetValidity(Start.AddDays(1)));
			Assert.Equal(UserSessionTicketValidity.Invalid, new SecurityProviderFactory("ticket-device").CreateSecurityProviderForUserSessionTickets().GetValidity(Start.AddDays(1)));
		}
	}
}
