/*
 * Plain license data holder: context, version, certification date and serial, with no checks or
 * behavior.
 */
using System;

namespace CommonLibrary.Models
{
    public class LicenseModel
    {
        public string Context { get; set; }
        public string Version { get; set; }
        public DateTime CertificationDate { get; set; }
        public string Serial { get; set; }
    }
}
