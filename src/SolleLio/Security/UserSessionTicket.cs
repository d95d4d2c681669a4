using System;

namespace SolleLio.Security
{
	/// <summary>
	/// A session ticket of the user, given by the central authority to the user's devices.
	/// </summary>
	[Serializable]
	public class UserSessionTicket
	{
		/// <summary>
		/// The identifier by which one device names the ticket to another.
		/// </summary>
		public string Identifier { get; set; }

		/// <summary>
		/// The secret the user's devices share; a device proves with it that it holds the ticket.
		/// </summary>
		public byte[] Secret { get; set; }

		/// <summary>
		/// From StartTime to EndTime the ticket is valid with any device.
		/// </summary>
		public DateTime StartTime { get; set; }

		public DateTime EndTime { get; set; }

		/// <summary>
		/// After EndTime and until this time, the ticket only re-authenticates the user with the
		/// device currently connected.
		/// </summary>
		public DateTime ExpirationTime { get; set; }

		internal bool IsValidAt(DateTime dateTime)
		{
			return this.StartTime <= dateTime && dateTime <= this.EndTime;
		}
	}
}
