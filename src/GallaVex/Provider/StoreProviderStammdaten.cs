/*
 * Reads master data (climate data, tolerance tables, thermoset molding materials and a stored
 * color table) through one Net48DataServiceBaseDataPt. One of the Init overloads must run before
 * any read, because every read dereferences the field it sets and would throw a
 * NullReferenceException otherwise.
 */
using System.Collections.Generic;

using PolTolerances.DataModel.Core;
using PolTolerances.DataService.Net48;
using PolTolerances.Definitions;

namespace GallaVex.Provider
{
    public class StoreProviderStammdaten
    {
        private Net48DataServiceBaseDataPt _dataServiceStammdaten;

        public List<Klimadaten> ReadAlleKlimadaten()
        {
            return _dataServiceStammdaten.ReadAlleKlimaDaten();
        }
        public void Init(Net48DataServiceBaseDataPt dataService)
        {
            _dataServiceStammdaten = dataService;
        }
        public void Init(string pwdStammdaten)
        {
            _dataServiceStammdaten = new Net48DataServiceBaseDataPt();
        }

        public List<Toleranzen> ReadToleranzwerte(ETypeOfToleranzNorm norm)
        {
            // Only Din7168 selects the DIN 16742 list, and every other norm value falls through to
            // the ISO 20457 list.
            return norm == ETypeOfToleranzNorm.Din7168
                    ? _dataServiceStammdaten.ReadTolerancesDin16742()
                    : _dataServiceStammdaten.ReadTolerancesIso20457();
        }
        public List<FormStoffe> ReadDuroplastFormstoffe()
        {
            return _dataServiceStammdaten.ReadDuroplastFormstoffe();
        }

        public string ReadColorTableKlimaDaten()
        {
            // The enum member names serve as the key and attribute strings, so renaming either
            // member changes which configuration entry is looked up.
            var ret = _dataServiceStammdaten.ReadSystemConfiguration(
                EKeyStammdaten.Klimadaten.ToString(),
                EValueAttributeStammdaten.ColorTable.ToString());
            // A missing configuration entry yields null instead of throwing.
            return ret?.Value;
        }
    }
}
