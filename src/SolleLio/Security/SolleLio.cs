using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace SolleLio.Security
{
	/// <summary>
	/// Interface for security providers for the ellemex cloud devices.
	/// </summary>
	/// <remarks>Except where specified otherwise, in case of error the implementing classes must throw an exception of type  ConnectException. 
	/// The types indicated in the exceptions these interface levels are mainly intended for code documentation purposes.
	/// </remarks> 
	public interface ISecurityProviderFactory
	{   
		/// <summary>
		/// Only used by clients. Used to retrieve the client certificate they need to present to the central authority.
		/// </summary>
		ISecurityProviderForCentralAuthority CreateSecurityProviderForCentralAuthority ();
		
		/// <summary>
		/// Only used by central authorities. Used to perform the check of session tickets given by clients to devices.
		/// </summary>
		ISecurityProviderForUserSessionTickets CreateSecurityProviderForUserSessionTickets ();
		
		/// <summary>
		/// Only used by server devices. 
		/// </summary>
		/// <remarks>
		/// The parameter authenticateStreams True if the communication between the devices is to be authenticated, False otherwise.
		/// </remarks>
		ISecurityProviderForDeviceServer CreateSecurityProviderForDeviceServer (string remoteDeviceId, bool encryptStreams, bool authenticateStreams);
		
		/// <summary>
		/// Only used by client devices. 
		/// </summary>
		/// <remarks>
		/// The parameter authenticateStreams True if the communication between the devices is to be authenticated, False otherwise.
		/// </remarks>
		ISecurityProviderForDeviceClient CreateSecurityProviderForDeviceClient (string remoteDeviceId, bool encryptStreams, bool authenticateStreams);
	}

	/// <summary>
	/// The implementing classes will not be used directly by user code. 
	/// They will be used by classes implementing ICentralAuthorityClient or ICentralAuthorityAdminClient.
	/// </summary>
	public interface ISecurityProviderForCentralAuthority
	{
		/// <summary>
		/// Returns the client certificate that needs to be supplied to the central authority during the setup of the SSL connection.
		/// </summary>
		/// <remarks>The transfered string is supposed to be the xml representation of the X509Certificate2 class in which the include private keys option is set to true.</remarks>
		string ClientCertificate { get; }
		
		/// <summary>
		/// Call this method when the SSL secure connection has been established to the central authority. 
		/// It will check the server certificate.
		/// </summary>
		/// <param name="serverCertificate">the server certificate provided by the central authority during the creation of the SSL connection</param>
		/// <param name="serverHostName">the identifier used to open the https connection to the server.</param>
		/// <param name="currentDateTime">the date and time that will be used by the security provider to make the comparison with the dates included in the certificate.
		/// </param>
		ServerCertificateValidity CheckServerCertificate (X509Certificate serverCertificate, string serverHostName, DateTime currentDateTime);

		/// <summary>
		/// The string that represents the session cookie
		/// </summary>
		/// <remarks>In case of a fatal error during the decryption of the value, the security provider will throw an exception of type IncorrectDataException.</remarks>
		string UserSessionCookie { get; set; }

		/// <summary>
		/// The permanent unique identifier of the user
		/// </summary>
		string UserPermanentID { get; set; }
	}

	/// <summary>
	/// Implemented only on the central authority side. Tickets are stored first, and their validity
	/// is queried afterwards.
	/// </summary>
	public interface ISecurityProviderForUserSessionTickets
	{
		/// <summary>
		/// Stores a list of tickets that will then be provided to a device to validate the session of the user it is interacting with.
		/// </summary>
		void StoreUserSessionTickets(IList<UserSessionTicket> tickets);

		/// <summary>
		/// Returns the validity of the user session store in the class.
		/// </summary>
		/// <remarks>The date used by this method for the comparison with the start and end dates of the session is the current date as seen by the machine.</remarks>
		UserSessionTicketValidity GetValidity(DateTime currentDateTime);

		/* Date and time until which the data transported in this session can be considered valid.
		 * */
		DateTime ExpirationTime { get;}
	}
	
	/// <summary>
	/// This is the common base for both device roles. It wraps raw streams so that the payload is
	/// encrypted or authenticated according to the options chosen at creation.
	/// </summary>
	public interface ISecurityProviderForDevice
	{
		/// <summary>
		/// True if the security provider is ready to be used, False otherwise.
		/// </summary>
		bool IsReady { get; }

		/// <summary>
		/// Gets the stream given as parameter and encapsulates it with the stream that is needed to encrypt corresponding to the value of this property 
		/// </summary>
		Stream GetOutputStream(Stream outputStream);

		/// <summary>
		/// Gets the stream given as parameter and encapsulates it with the stream that is needed to decrypt from the device corresponding to the value of this property 
		/// </summary>
		Stream GetInputStream(Stream inputStream);

		/// <summary>
		/// Gets the length that will be used by the encoded version of a stream with a specified clear stream length. 
		/// This method is needed by devices that are using the SSL communications for which the total length is need in the http header.
		/// </summary>
		/// <returns>the total length taking into account all the bytes and other informations needed to encode and authenticate the stream</returns>
		long GetEncodedStreamLength(long clearStreamLength);
	}
	
	/// <summary>
	/// Security provider that implements the protocol from the side of the client device.
	/// </summary>
	public interface ISecurityProviderForDeviceClient : ISecurityProviderForDevice
	{
		/// <summary>
		/// the xml data that is to be sent to the server device
		/// </summary>
		XNode GetRequest();

		/// <summary>
		/// the xml data received from the server device
		/// </summary>
		void ResponseReceived(XNode serverResponse);
	}

	/// <summary>
	/// Security provider that implements the protocol from the side of the server device.
	/// </summary>
	public interface ISecurityProviderForDeviceServer : ISecurityProviderForDevice
	{
		/// <summary>
		/// Gets the xml data that needs to be returned to the client device
		/// </summary>
		XNode GetResponse(XNode clientRequest);
	}

	/// <summary>
	/// Indicates the validity of the server certificate
	/// </summary>
	public enum ServerCertificateValidity
	{
		/// <summary>
		/// The certificate failed the check for a reason other than expiry.
		/// </summary>
		Invalid,
		/// <summary>
		/// The root certificate's validity period does not cover the date passed to
		/// CheckServerCertificate.
		/// </summary>
		RootExpired,
		/// <summary>
		/// The server's own certificate is outside its validity period at the given date.
		/// </summary>
		ServerExpired,
		/// <summary>
		/// The certificate passed every check at the given date.
		/// </summary>
		Valid
	}

	/// <summary>
	/// Indicates the validity of the session information provided by the user https session.
	/// </summary>
	public enum UserSessionTicketValidity
	{
		/// <summary>
		/// The session ticket is no longer known by the central authority.
		/// </summary>
		Invalid,

		/// <summary>
		/// The sessions ticket can only be used to re-authenticate the user to the device by which it is currently connected.
		/// </summary>
		StillValid, 

		/// <summary>
		/// The session ticket can be used with any device.
		/// </summary>
		Valid
	}

	/// <summary>
	/// This interface is used while transferring credentials from the client to the central authority.
	/// </summary>
	public interface ICredentialsProvider
	{
		/// <summary>
		/// Gets the credentials the user has specfied for the security provider.
		/// </summary>
		ICredentials Credentials{ get;}
	}
	
	/// <summary>
	/// A simple interface that lets the client specify a username and password.
	/// </summary>
	public interface ICredentials
	{
		/// <summary>
		/// The user name to use when identifying the user with the central authority.
		/// </summary>
		string UserName { get;}

		/// <summary>
		/// The password to use when identifying the user with the central authority.
		/// </summary>
		string Password { get;}
		
	}
}
