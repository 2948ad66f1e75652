// Stand-in for the Microsoft.Xades library (XAdES signatures on top of SignedXml), with only
// what PodpisService calls.
using System;
using System.Collections.Generic;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace Microsoft.Xades
{
    public class XadesSignedXml : SignedXml
    {
        public const string XadesNamespaceUri = "http://uri.etsi.org/01903/v1.3.2#";

        // Holds the ds:Object with the QualifyingProperties, so the reference to the signed
        // properties can be resolved before the signature is part of any document.
        private XmlDocument xadesDocument;

        public string SignatureValueId { get; set; }

        public void AddXadesObject(XadesObject xadesObject)
        {
            xadesDocument = new XmlDocument();
            xadesDocument.PreserveWhitespace = true;
            xadesDocument.AppendChild(xadesObject.GetXml(xadesDocument));

            DataObject dataObject = new DataObject();
            dataObject.LoadXml(xadesDocument.DocumentElement);
            AddObject(dataObject);

            Reference reference = new Reference();
            reference.Uri = "#" + xadesObject.QualifyingProperties.SignedProperties.Id;
            reference.Type = "http://uri.etsi.org/01903#SignedProperties";
            reference.AddTransform(new XmlDsigC14NTransform());
            AddReference(reference);
        }

        public override XmlElement GetIdElement(XmlDocument document, string idValue)
        {
            XmlElement element = base.GetIdElement(document, idValue);
            if (element == null && xadesDocument != null)
            {
                element = base.GetIdElement(xadesDocument, idValue);
            }
            return element;
        }

        // SignatureValue lies outside SignedInfo, so its Id can be set after signing.
        public new XmlElement GetXml()
        {
            XmlElement signature = base.GetXml();
            if (SignatureValueId != null)
            {
                signature["SignatureValue", XmlDsigNamespaceUrl].SetAttribute("Id", SignatureValueId);
            }
            return signature;
        }
    }

    public class XadesObject
    {
        public string Id { get; set; }
        public QualifyingProperties QualifyingProperties { get; } = new QualifyingProperties();

        internal XmlElement GetXml(XmlDocument doc)
        {
            XmlElement element = doc.CreateElement("Object", SignedXml.XmlDsigNamespaceUrl);
            element.SetAttribute("Id", Id);
            element.AppendChild(QualifyingProperties.GetXml(doc));
            return element;
        }
    }

    public class QualifyingProperties
    {
        public string Target { get; set; }
        public SignedProperties SignedProperties { get; } = new SignedProperties();

        internal XmlElement GetXml(XmlDocument doc)
        {
            XmlElement element = XadesXml.Element(doc, "QualifyingProperties");
            element.SetAttribute("xmlns:xades", XadesSignedXml.XadesNamespaceUri);
            element.SetAttribute("Target", Target);
            element.AppendChild(SignedProperties.GetXml(doc));
            return element;
        }
    }

    public class SignedProperties
    {
        public string Id { get; set; }
        public SignedSignatureProperties SignedSignatureProperties { get; } = new SignedSignatureProperties();

        internal XmlElement GetXml(XmlDocument doc)
        {
            XmlElement element = XadesXml.Element(doc, "SignedProperties");
            element.SetAttribute("Id", Id);
            element.AppendChild(SignedSignatureProperties.GetXml(doc));
            return element;
        }
    }

    public class SignedSignatureProperties
    {
        public DateTime SigningTime { get; set; }
        public SigningCertificate SigningCertificate { get; } = new SigningCertificate();

        internal XmlElement GetXml(XmlDocument doc)
        {
            XmlElement element = XadesXml.Element(doc, "SignedSignatureProperties");
            XadesXml.Element(doc, "SigningTime", element).InnerText = XmlConvert.ToString(SigningTime, XmlDateTimeSerializationMode.Local);
            XmlElement signingCertificate = XadesXml.Element(doc, "SigningCertificate", element);
            foreach (Cert cert in SigningCertificate.CertCollection)
            {
                signingCertificate.AppendChild(cert.GetXml(doc));
            }
            return element;
        }
    }

    public class SigningCertificate
    {
        public List<Cert> CertCollection { get; } = new List<Cert>();
    }

    public class Cert
    {
        public CertDigest CertDigest { get; } = new CertDigest();
        public IssuerSerial IssuerSerial { get; } = new IssuerSerial();

        internal XmlElement GetXml(XmlDocument doc)
        {
            XmlElement element = XadesXml.Element(doc, "Cert");
            XmlElement certDigest = XadesXml.Element(doc, "CertDigest", element);
            XadesXml.DsElement(doc, "DigestMethod", certDigest).SetAttribute("Algorithm", CertDigest.DigestMethod.Algorithm);
            XadesXml.DsElement(doc, "DigestValue", certDigest).InnerText = Convert.ToBase64String(CertDigest.DigestValue);
            XmlElement issuerSerial = XadesXml.Element(doc, "IssuerSerial", element);
            XadesXml.DsElement(doc, "X509IssuerName", issuerSerial).InnerText = IssuerSerial.X509IssuerName;
            XadesXml.DsElement(doc, "X509SerialNumber", issuerSerial).InnerText = IssuerSerial.X509SerialNumber;
            return element;
        }
    }

    public class CertDigest
    {
        public DigestMethod DigestMethod { get; } = new DigestMethod();
        public byte[] DigestValue { get; set; }
    }

    public class DigestMethod
    {
        public string Algorithm { get; set; }
    }

    public class IssuerSerial
    {
        public string X509IssuerName { get; set; }
        public string X509SerialNumber { get; set; }
    }

    internal static class XadesXml
    {
        internal static XmlElement Element(XmlDocument doc, string name, XmlElement parent = null)
        {
            return Append(doc.CreateElement("xades", name, XadesSignedXml.XadesNamespaceUri), parent);
        }

        // XML-DSig elements inside the XAdES properties use the default namespace of the
        // enclosing ds:Object.
        internal static XmlElement DsElement(XmlDocument doc, string name, XmlElement parent)
        {
            return Append(doc.CreateElement(name, SignedXml.XmlDsigNamespaceUrl), parent);
        }

        private static XmlElement Append(XmlElement element, XmlElement parent)
        {
            parent?.AppendChild(element);
            return element;
        }
    }
}
