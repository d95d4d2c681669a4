using System;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;

namespace SolleLio.Security
{
	/// <summary>
	/// Checks the central authority's server certificate against the embedded root, gives the
	/// local device's client certificate, and keeps the session cookie and permanent ID on disk.
	/// </summary>
	internal class SecurityProviderForCentralAuthority : ISecurityProviderForCentralAuthority
	{
		private string _localWebId;

		private HardDiscContainer _container;

		private string _clientCertificate;

		public SecurityProviderForCentralAuthority(string localWebId)
		{
			this._localWebId = localWebId;
			this._container = new HardDiscContainer(localWebId);
		}

		/// <summary>
		/// Made on first use: a self-signed certificate with a new RSA key and the local device id
		/// as common name, given as XML that holds the certificate (DER, base64) and the private key.
		/// </summary>
		public string ClientCertificate
		{
			get
			{
				if (this._clientCertificate == null)
				{
					using (RSA rsa = RSA.Create(2048))
					{
						X500DistinguishedNameBuilder subject = new X500DistinguishedNameBuilder();
						subject.AddCommonName(this._localWebId);
						CertificateRequest request = new CertificateRequest(subject.Build(), rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
						DateTimeOffset now = DateTimeOffset.UtcNow;
						X509Certificate2 certificate = request.CreateSelfSigned(now.AddDays(-1), now.AddYears(1));
						XElement xml = new XElement("ClientCertificate", new XElement("Certificate", Convert.ToBase64String(certificate.RawData)), XElement.Parse(rsa.ToXmlString(true)));
						this._clientCertificate = xml.ToString();
					}
				}
				return this._clientCertificate;
			}
		}

		/// <summary>
		/// An IP address as host name is compared with the IP address of the certificate's subject
		/// alternative name; any other host name with the certificate's DNS name.
		/// </summary>
		public ServerCertificateValidity CheckServerCertificate(X509Certificate serverCertificate, string serverHostName, DateTime currentDateTime)
		{
			if (!CertificateVerifier.VerifySignature(serverCertificate))
			{
				return ServerCertificateValidity.Invalid;
			}
			if (CertificateVerifier.GetExpiryDate() < currentDateTime)
			{
				return ServerCertificateValidity.RootExpired;
			}
			X509Certificate2 certificate = new X509Certificate2(serverCertificate);
			if (currentDateTime < certificate.NotBefore || certificate.NotAfter < currentDateTime)
			{
				return ServerCertificateValidity.ServerExpired;
			}
			bool sameHost;
			IPAddress address;
			if (IPAddress.TryParse(serverHostName, out address))
			{
				X509Extension alternativeName = certificate.Extensions["2.5.29.17"];
				sameHost = alternativeName != null && address.Equals(new DerReader(alternativeName.RawData).ReadIpAddress());
			}
			else
			{
				sameHost = string.Equals(serverHostName, certificate.GetNameInfo(X509NameType.DnsName, false), StringComparison.OrdinalIgnoreCase);
			}
			return sameHost ? ServerCertificateValidity.Valid : ServerCertificateValidity.Invalid;
		}

		public string UserSessionCookie
		{
			get
			{
				string cookie;
				this._container.TryLoadSessionCookie(out cookie);
				return cookie;
			}
			set
			{
				if (!this._container.SaveSessionCookie(value))
				{
					throw new ConnectException();
				}
			}
		}

		public string UserPermanentID
		{
			get
			{
				string userPermanentID;
				this._container.TryLoadPermanentId(out userPermanentID);
				return userPermanentID;
			}
			set
			{
				if (!this._container.SavePermanentId(value))
				{
					throw new ConnectException();
				}
			}
		}
	}
}
