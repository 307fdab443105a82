namespace GallaVex.Definitions
{
    /// <summary>
    /// Provides constant members shared across the application.
    /// </summary>
    public abstract class SharedConstants
    {
        #region Definitions of member and field name constants

        // ArtDerMaszVerschiebung   
        public const string MEMBERNAME_ART_DER_MASZVERSCHIEBUNG = "ArtDerMaszVerschiebung";
        // MaximaleFormteilTemperatur
        public const string MEMBERNAME_MAXIMALE_FORMTEIL_TEMPERATUR = "MaximaleFormteilTemperatur";
        // MinimaleFormteilTemperatur
        public const string MEMBERNAME_MINIMALE_FORMTEIL_TEMPERATUR = "MinimaleFormteilTemperatur";
        // NachschwindungVsFaktor'
        public const string MEMBERNAME_NACHSCHWINDUNG_FAKTOR_VS = "Nachschwindung.Faktor.VS";
        // PolymerStruktur
        public const string MEMBERNAME_NACHSCHWINDUNG_POLYMER_STRUKTUR = "Nachschwindung.PolymerStruktur";
        // NachschwindungVS
        public const string MEMBERNAME_NACHSCHWINDUNG_VS = "Nachschwindung.VS";
        // NachschwindungNSMAX
        public const string MEMBERNAME_NACHSCHWINDUNG_NS_MAX = "Nachschwindung.NSMAX";
        // NachschwindungVSOhneFuellUndVerstStoffe
        public const string MEMBERNAME_NACHSCHWINDUNG_VS0 = "Nachschwindung.VS.OhneFuellUndVerstStoffe";
        // Saettigungskonzentration.Wasserlagerung.23GradC
        public const string MEMBERNAME_SAETTIGUNGSKONZENTRATION_WASSERLAGERUNG_23C = "Sättigungskonzentration.Wasserlagerung.23GradC";
        // UmrechnungsfaktorWassersättigungsKonzentration
        public const string MEMBERNAME_UMRECHNUNGSFAKTOR_WASSERSAETTIGUNGSKONZENTRATION = "UmrechnungsfaktorWassersättigungsKonzentration";
        // WaermeDehnzahl
        public const string MEMBERNAME_WAERME_DEHNZAHL = "WärmeDehnzahl";
        // Art der Maße
        public const string MEMBERNAME_TYPEOFMASZE = "Art der Maße";

        #endregion
    }

}
