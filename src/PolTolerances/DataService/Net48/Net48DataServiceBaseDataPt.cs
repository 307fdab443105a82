/*
 * Loads the master data once, from a JSON resource embedded in the assembly, and serves it from
 * memory. The constructor reads and deserializes the whole resource; every Read method then
 * answers from that one parsed object without touching the resource again.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using PolTolerances.DataModel.Core;
using PolTolerances.Definitions;

namespace PolTolerances.DataService.Net48
{
    /// <summary>
    /// Liest die Stammdaten aus der in die Assembly eingebetteten Stammdatendatei (Stammdaten.json).
    /// </summary>
    public class Net48DataServiceBaseDataPt
    {
        /// <summary>
        /// Must match the manifest name of the embedded file; if it does not,
        /// GetManifestResourceStream returns null and the StreamReader constructor throws.
        /// </summary>
        private const string STAMMDATEN_RESOURCE = "PolTolerances.DataService.Net48.Stammdaten.json";

        private readonly Stammdaten _stammdaten;

        public Net48DataServiceBaseDataPt()
        {
            using (var stream = typeof(Net48DataServiceBaseDataPt).Assembly.GetManifestResourceStream(STAMMDATEN_RESOURCE))
            using (var reader = new StreamReader(stream))
            {
                _stammdaten = JsonConvert.DeserializeObject<Stammdaten>(reader.ReadToEnd());
            }
        }

        public List<Klimadaten> ReadAlleKlimaDaten()
        {
            // Returns the parsed list itself, so a caller that modifies it changes the cached
            // master data.
            return _stammdaten.Klimadaten;
        }

        public List<Toleranzen> ReadTolerancesDin16742()
        {
            // Filters on the numeric Norm code; ToList returns a new list on each call.
            return _stammdaten.Toleranzen.Where(m => m.Norm == (int)ETypeOfNorm.Din16742).ToList();
        }

        public List<Toleranzen> ReadTolerancesIso20457()
        {
            return _stammdaten.Toleranzen.Where(m => m.Norm == (int)ETypeOfNorm.Iso20457).ToList();
        }

        public List<FormStoffe> ReadDuroplastFormstoffe()
        {
            return _stammdaten.DuroplastFormstoffe;
        }

        public SystemConfiguration ReadSystemConfiguration(string key, string valueAttribute)
        {
            // Both Key and ValueAttribute must match; returns null when no entry does.
            return _stammdaten.SystemConfiguration.FirstOrDefault(m => m.Key == key && m.ValueAttribute == valueAttribute);
        }

        /// <summary>
        /// Shape of the JSON root; Json.NET fills each list from the key of the same name.
        /// </summary>
        private class Stammdaten
        {
            public List<Toleranzen> Toleranzen { get; set; }

            public List<Klimadaten> Klimadaten { get; set; }

            public List<FormStoffe> DuroplastFormstoffe { get; set; }

            public List<SystemConfiguration> SystemConfiguration { get; set; }
        }
    }
}
