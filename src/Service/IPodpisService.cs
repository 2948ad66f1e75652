/*
 * Internal interface, so visible only within its assembly, that supplies Certyfikat lists and an
 * X509Certificate2 and turns a Pit into a string.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Controls;
using System.Xml.Serialization;
using IxteRia.Model;
using System.Windows;

namespace IxteRia.Service
{
    interface IPodpisService
    {
        List<Certyfikat> GetListOfCertyfikat();
        String PodpiszXml(Pit data);
        X509Certificate2 GetCeryfikat();
    }
}
