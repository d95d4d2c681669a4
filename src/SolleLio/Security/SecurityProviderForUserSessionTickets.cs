using System;
using System.Collections.Generic;

namespace SolleLio.Security
{
	/// <summary>
	/// Holds the user's session tickets, kept encrypted on disk for the local device.
	/// </summary>
	internal class SecurityProviderForUserSessionTickets : ISecurityProviderForUserSessionTickets
	{
		private HardDiscContainer _container;

		/// <summary>
		/// The one list handed to the device providers; storing replaces its content.
		/// </summary>
		private List<UserSessionTicket> _ustList;

		public SecurityProviderForUserSessionTickets(string localWebId)
		{
			this._container = new HardDiscContainer(localWebId);
			this._ustList = new List<UserSessionTicket>();
			IList<UserSessionTicket> ustList;
			if (this._container.TryLoadSessionTickets(out ustList))
			{
				this._ustList.AddRange(ustList);
			}
		}

		/// <summary>
		/// Null clears the tickets held and stored.
		/// </summary>
		public void StoreUserSessionTickets(IList<UserSessionTicket> tickets)
		{
			List<UserSessionTicket> ustList = new List<UserSessionTicket>();
			if (tickets != null)
			{
				ustList.AddRange(tickets);
			}
			if (!this._container.SaveSessionTickets(tickets == null ? null : ustList))
			{
				throw new ConnectException();
			}
			this._ustList.Clear();
			this._ustList.AddRange(ustList);
		}

		public IList<UserSessionTicket> GetUserSessionTickets()
		{
			return this._ustList;
		}

		public UserSessionTicketValidity GetValidity(DateTime currentDateTime)
		{
			UserSessionTicketValidity validity = UserSessionTicketValidity.Invalid;
			foreach (UserSessionTicket ticket in this._ustList)
			{
				if (ticket.IsValidAt(currentDateTime))
				{
					return UserSessionTicketValidity.Valid;
				}
				if (ticket.EndTime < currentDateTime && currentDateTime <= ticket.ExpirationTime)
				{
					validity = UserSessionTicketValidity.StillValid;
				}
			}
			return validity;
		}

		/// <summary>
		/// The latest ExpirationTime of the tickets held; DateTime.MinValue when there are none.
		/// </summary>
		public DateTime ExpirationTime
		{
			get
			{
				DateTime expirationTime = DateTime.MinValue;
				foreach (UserSessionTicket ticket in this._ustList)
				{
					if (ticket.ExpirationTime > expirationTime)
					{
						expirationTime = ticket.ExpirationTime;
					}
				}
				return expirationTime;
			}
		}
	}
}
