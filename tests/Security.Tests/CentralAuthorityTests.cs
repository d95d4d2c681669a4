/*
 * Tests the central-authority provider that a device factory creates. It checks how the provider
 * grades a server certificate against a host name and a time, and how DerReader takes an IP
 * address out of a subject alternative name extension. It also checks that the session cookie and
 * permanent user id are kept per device id, and what the client certificate XML carries. The
 * persistence test relies on two factories with the same device id sharing stored values, while a
 * different id starts empty.
 */
using System;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using SolleLio.Security;
using Xunit;

namespace Security.Tests
{
	public class CentralAuthorityTests
	{
		[Fact]
		public void ServerCertificateGetsEachAnswer()
		{
			ISecurityProviderForCentralAuthority provider = new SecurityProviderFactory("certificate-device").CreateSecurityProviderForCentralAuthority();
			// The embedded root is self-signed, so it passes as a server certificate of its own.
			byte[] encoded = (byte[])typeof(CertificateVerifier).GetField("encodedCertificate", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			X509Certificate2 root = X509CertificateLoader.LoadCertificate(CertificateVerifier.XorFold(encoded));
			// The certificate's DNS name is the host name each check below uses, except the ones
			// that test a mismatch.
			string name = root.GetNameInfo(X509NameType.DnsName, false);
			// One day after NotBefore lies inside the certificate's validity, so the checks that
			// expect Valid or a name failure are not affected by expiry.
			DateTime inside = root.NotBefore.AddDays(1);
			Assert.Equal(ServerCertificateValidity.Valid, provider.CheckServerCertificate(root, name, inside));
			// The two expiry grades depend on which side of the validity window the time falls:
			// after NotAfter gives RootExpired, before NotBefore gives ServerExpired.
			Assert.Equal(ServerCertificateValidity.RootExpired, provider.CheckServerCertificate(root, name, root.NotAfter.AddDays(1)));
			Assert.Equal(ServerCertificateValidity.ServerExpired, provider.CheckServerCertificate(root, name, root.NotBefore.AddDays(-1)));
			// A host name or an address that the certificate does not name gives Invalid even
			// inside the validity window.
			Assert.Equal(ServerCertificateValidity.Invalid, provider.CheckServerCertificate(root, "other.example", inside));
			Assert.Equal(ServerCertificateValidity.Invalid, provider.CheckServerCertificate(root, "192.0.2.1", inside));
			using (RSA rsa = RSA.Create(2048))
			{
				// This certificate has the same subject name and dates but a fresh key, so it is
				// not the embedded root, and matching names and dates alone do not make it Valid.
				X509Certificate2 own = new CertificateRequest("CN=" + name, rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1).CreateSelfSigned(root.NotBefore, root.NotAfter);
				Assert.Equal(ServerCertificateValidity.Invalid, provider.CheckServerCertificate(own, name, inside));
			}
			// A null certificate is graded Invalid rather than throwing.
			Assert.Equal(ServerCertificateValidity.Invalid, provider.CheckServerCertificate(null, name, inside));
		}

		[Fact]
		public void DerReaderFindsTheIpAddressOfTheSubjectAlternativeName()
		{
			SubjectAlternativeNameBuilder builder = new SubjectAlternativeNameBuilder();
			builder.AddDnsName("server.example");
			builder.AddIpAddress(IPAddress.Parse("192.0.2.7"));
			// The DNS name comes first in the encoded sequence, so ReadIpAddress has to find the
			// address after an entry of another kind.
			Assert.Equal(IPAddress.Parse("192.0.2.7"), new DerReader(builder.Build().RawData).ReadIpAddress());
		}

		[Fact]
		public void CookieAndPermanentIdStayWithTheDevice()
		{
			ISecurityProviderForCentralAuthority provider = new SecurityProviderFactory("cookie-device").CreateSecurityProviderForCentralAuthority();
			provider.UserSessionCookie = "cookie-1";
			provider.UserPermanentID = "user-1";
			// A second factory with the same device id sees the values set through the first
			// provider, so they are kept beyond the provider instance.
			ISecurityProviderForCentralAuthority again = new SecurityProviderFactory("cookie-device").CreateSecurityProviderForCentralAuthority();
			Assert.Equal("cookie-1", again.UserSessionCookie);
			Assert.Equal("user-1", again.UserPermanentID);
			// A different device id starts with no stored cookie or id.
			ISecurityProviderForCentralAuthority other = new SecurityProviderFactory("other-cookie-device").CreateSecurityProviderForCentralAuthority();
			Assert.Null(other.UserSessionCookie);
			Assert.Null(other.UserPermanentID);
			// Setting null through one provider clears what the other provider for the same device
			// reads back.
			again.UserSessionCookie = null;
			again.UserPermanentID = null;
			Assert.Null(provider.UserSessionCookie);
			Assert.Null(provider.UserPermanentID);
		}

		[Fact]
		public void ClientCertificateNamesTheDeviceAndHoldsItsKey()
		{
			// ClientCertificate is XML text holding a Base64 Certificate element and an
			// RSAKeyValue element with the key.
			XElement xml = XElement.Parse(new SecurityProviderFactory("client-device").CreateSecurityProviderForCentralAuthority().ClientCertificate);
			X509Certificate2 certificate = X509CertificateLoader.LoadCertificate(Convert.FromBase64String((string)xml.Element("Certificate")));
			// The certificate's simple name is the device id given to the factory.
			Assert.Equal("client-device", certificate.GetNameInfo(X509NameType.SimpleName, false));
			using (RSA key = RSA.Create())
			{
				key.FromXmlString(xml.Element("RSAKeyValue").ToString());
				// Signing with the key from the XML and verifying with the certificate's public
				// key shows that both belong to one key pair.
				byte[] signature = key.SignData(new byte[] { 1, 2, 3 }, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
				Assert.True(certificate.GetRSAPublicKey().VerifyData(new byte[] { 1, 2, 3 }, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
			}
		}
	}
}
