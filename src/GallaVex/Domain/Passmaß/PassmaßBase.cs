/*
 * Derives the mating dimension of a fit from a reference part dimension and a required clearance
 * or interference range, and keeps that result current. The Passung holds the fit data, and most
 * properties write straight through to it. Every setter that changes an input calls
 * Calc_SpielOderÜbermaß_UpdateResultMaß, which gets the result bounds from Calculations and writes
 * Mittenmaß, Abmaß and the reference system into DmResultMaßFormteil. Value changes of the
 * reference dimension trigger the same recomputation. Changes of the result dimension keep the
 * Passung and dependent text properties in step. Transformed dimensions and clearances are left to
 * derived classes through virtual members and the UpdateTransformierteSpielÜbermaße hook.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using GallaVex.Calculations;
using GallaVex.DataModel;
using GallaVex.PolTol;
using GallaVex.Domain.Tuples;
using GallaVex.Language.Properties;
using PolTolerances.Definitions;

namespace GallaVex.Domain.Passmaß
{
    /// <summary>
    /// A derived class must set DmBezugsteilMaß before any other recomputing setter, because the
    /// recomputation reads DmBezugsteilMaß.ToleranzMasz without a null check.
    /// </summary>
    public abstract class PassmaßBase : DmBaseObj
    {
        #region Felder
        // Backing-Felder
        private DmToleranzMasz _domainBezugsteilMaß;
        /// <summary>
        /// Fit data. Most properties read and write it directly rather than keeping their own
        /// copies.
        /// </summary>
        private Passung _passung;

        // Für Klassen zur Flächenpressung benötigte Referenzen
        private DmToleranzMasz _resultMaßFormteil;
        #endregion

        /// <summary>
        /// Creates the result dimension with an undefined transformation and copies the tool-bound,
        /// wall-thickness, type and reference-system settings from the Passung and its reference
        /// dimension. DmBezugsteilMaß is still null after this constructor.
        /// </summary>
        public PassmaßBase(Passung passung, bool resultMaßIstMaßEinesKunststoffTeiles)
        {
            _passung = passung;
            _resultMaßFormteil = new DmToleranzMasz(new ToleranzMasz(ETypeOfTransformation.NotDefiniert, resultMaßIstMaßEinesKunststoffTeiles), DmToleranzMasz.ETypeOfMaßBezug.ResultierendesMaß);
            _resultMaßFormteil.IsWerkzeuggebundenesMaß = passung.ResultierendesMaßIstEinWerkzeuggebundenesMaß;
            _resultMaßFormteil.IstEinWanddickenMaß = passung.ResultierendesMaßIstEinWanddickenMaß;
            _resultMaßFormteil.TypeOfMaß = passung.PassungBezugsteilMaß.TypeOfMaß;
            _resultMaßFormteil.TypeOfMaßBezugsSystem = passung.PassungBezugsteilMaß.TypeOfMaßBezugsSystem;

            // Removing the handler before adding it keeps exactly one subscription.
            _resultMaßFormteil.PropertyChanged -= ResultMaßOnPropertyChanged;
            _resultMaßFormteil.PropertyChanged += ResultMaßOnPropertyChanged;
        }

        /// <summary>
        /// Computes the clearance or interference range from two tolerance dimensions, each
        /// spanning Mittenmaß ± Abmaß. Both outputs stay null when either dimension is null.
        /// </summary>
        public void Calc_SpielOderÜbermaße_VonToleranzMaßen(
            bool istSpielPassung,
            bool bezugsTeilmaßIstUmschließendesMaß,
            ToleranzMasz bezugsteilToleranzMaß,
            ToleranzMasz formTeilToleranzMaß,
            out double? kleinstSpielOderÜbermaß,
            out double? größtSpielOderÜbermaß)
        {
            kleinstSpielOderÜbermaß = null;
            größtSpielOderÜbermaß = null;

            if (bezugsteilToleranzMaß == null || formTeilToleranzMaß == null)
            {
                return;
            }

            var formteilMin = formTeilToleranzMaß.Mittenmaß - formTeilToleranzMaß.Abmaß;
            var formteilMax = formTeilToleranzMaß.Mittenmaß + formTeilToleranzMaß.Abmaß;

            var bezugsteilMin = bezugsteilToleranzMaß.Mittenmaß - bezugsteilToleranzMaß.Abmaß;
            var bezugsteilMax = bezugsteilToleranzMaß.Mittenmaß + bezugsteilToleranzMaß.Abmaß;


            // Clearance is hole minus shaft, so the enclosing part is the hole. Example with an
            // enclosing reference 10 ± 0.02 and a form part 9.9 ± 0.01: smallest 9.98 − 9.91 =
            // 0.07, largest 10.02 − 9.89 = 0.13.
            if (istSpielPassung)
            {
                if (bezugsTeilmaßIstUmschließendesMaß)
                {
                    kleinstSpielOderÜbermaß = bezugsteilMin - formteilMax;
                    größtSpielOderÜbermaß = bezugsteilMax - formteilMin;
                }
                else
                {
                    kleinstSpielOderÜbermaß = formteilMin - bezugsteilMax;
                    größtSpielOderÜbermaß = formteilMax - bezugsteilMin;
                }
            }
            else
            {
                // Interference is shaft minus hole, hence the operands are swapped. Example with
                // an enclosing reference 10 ± 0.02 and a form part 10.05 ± 0.01: smallest 10.04 −
                // 10.02 = 0.02, largest 10.06 − 9.98 = 0.08.
                if (bezugsTeilmaßIstUmschließendesMaß)
                {
                    kleinstSpielOderÜbermaß = formteilMin - bezugsteilMax;
                    größtSpielOderÜbermaß = formteilMax - bezugsteilMin;
                }
                else
                {
                    kleinstSpielOderÜbermaß = bezugsteilMin - formteilMax;
                    größtSpielOderÜbermaß = bezugsteilMax - formteilMin;
                }
            }
        }

        /// <summary>
        /// Returns the reference and result dimensions in the Abf system. For each side it takes
        /// the untransformed dimension when that is already Abf, otherwise the transformed
        /// counterpart, whose system is not checked. DmBezugsteilMaß is dereferenced, so it must be
        /// set.
        /// </summary>
        public static void GetAbfDomainMaßeFürPassung(PassmaßBase domainPassMaß, out DmToleranzMasz dmAbfBezugsTeilMaß, out DmToleranzMasz dmAbfFormteilMaß)
        {
            dmAbfBezugsTeilMaß = domainPassMaß.DmBezugsteilMaß.TypeOfMaßBezugsSystem == ETypeOfMaszbezugsSystem.Abf
                                     ? domainPassMaß.DmBezugsteilMaß
                                     : domainPassMaß.DmTransformiertesBezugsteilMaß;
            dmAbfFormteilMaß = domainPassMaß.DmResultMaßFormteil.TypeOfMaßBezugsSystem == ETypeOfMaszbezugsSystem.Abf
                                     ? domainPassMaß.DmResultMaßFormteil
                                     : domainPassMaß.DmTransformiertesFormteilMaß;
        }
        /// <summary>
        /// Same selection as GetAbfDomainMaßeFürPassung, for the Awb system.
        /// </summary>
        public static void GetAwbDomainMaßeFürPassung(PassmaßBase domainPassMaß, out DmToleranzMasz dmAwbBezugsTeilMaß, out DmToleranzMasz dmAwbFormteilMaß)
        {
            dmAwbBezugsTeilMaß = domainPassMaß.DmBezugsteilMaß.TypeOfMaßBezugsSystem == ETypeOfMaszbezugsSystem.Awb
                                     ? domainPassMaß.DmBezugsteilMaß
                                     : domainPassMaß.DmTransformiertesBezugsteilMaß;
            dmAwbFormteilMaß = domainPassMaß.DmResultMaßFormteil.TypeOfMaßBezugsSystem == ETypeOfMaszbezugsSystem.Awb
                                     ? domainPassMaß.DmResultMaßFormteil
                                     : domainPassMaß.DmTransformiertesFormteilMaß;
        }

        /// <summary>
        /// Maps the reference and result dimensions to hole (Bohrung) and shaft (Welle). An
        /// enclosing reference part becomes the hole and the result the shaft; otherwise the roles
        /// are swapped. Returns null if either dimension is null.
        /// </summary>
        public static PassungInfo CreatePassungInfoTuple(bool isSpielPassung, bool bezugsTeilIstUmschließendesTeil, DmToleranzMasz bezugsTeilMaß, DmToleranzMasz resultMaß)
        {
            if (bezugsTeilMaß == null || resultMaß == null)
            {
                return null;
            }

            return new PassungInfo
            {
                IsSpielPassung = isSpielPassung,
                Bohrung_Mittenmaß = bezugsTeilIstUmschließendesTeil ? bezugsTeilMaß.Mittenmaß : resultMaß.Mittenmaß,
                Bohrung_Abmaß = bezugsTeilIstUmschließendesTeil ? bezugsTeilMaß.Abmaß : resultMaß.Abmaß,
                Welle_Mittenmaß = bezugsTeilIstUmschließendesTeil ? resultMaß.Mittenmaß : bezugsTeilMaß.Mittenmaß,
                Welle_Abmaß = bezugsTeilIstUmschließendesTeil ? resultMaß.Abmaß : bezugsTeilMaß.Abmaß
            };
        }

        #region Public Properties & Methoden ****************************************************************
        public DmToleranzMasz DmResultMaßFormteil => _resultMaßFormteil;

        /// <summary>
        /// Replacing the reference dimension moves the change subscription from the old object to
        /// the new one and recomputes the result. Nothing happens when SetField reports no change.
        /// </summary>
        public DmToleranzMasz DmBezugsteilMaß
        {
            get => _domainBezugsteilMaß;
            set
            {
                var altesBezugsteilMaß = _domainBezugsteilMaß;
                if (SetField(ref _domainBezugsteilMaß, value))
                {
                    if (altesBezugsteilMaß != null)
                    {
                        altesBezugsteilMaß.PropertyChanged -= BezugsteilMaßOnPropertyChanged;
                    }
                    // The new value is dereferenced here, so it must not be null.
                    _domainBezugsteilMaß.PropertyChanged += BezugsteilMaßOnPropertyChanged;
                    Calc_SpielOderÜbermaß_UpdateResultMaß();
                    OnPropertyChanged(nameof(DmResultMaßFormteil));
                }
            }
        }

        /// <summary>
        /// Returns null if the result dimension or the transformed result dimension lacks a
        /// ToleranzMasz. Otherwise returns true when their reference systems differ.
        /// </summary>
        public bool? UnterschiedlichesMaßbezugsSystem
        {
            get
            {
                if (DmResultMaßFormteil?.ToleranzMasz == null || DmTransformiertesFormteilMaß?.ToleranzMasz == null)
                {
                    return null;
                }
                return !(DmResultMaßFormteil.ToleranzMasz.TypeOfMaßBezugsSystem == DmTransformiertesFormteilMaß.ToleranzMasz.TypeOfMaßBezugsSystem);
            }
        }

        /// <summary>
        /// Writes through to the Passung and recomputes even if the value is unchanged.
        /// PassungsSystem is raised as well because its text depends on this flag.
        /// </summary>
        public bool BezugsTeilIstDasUmschließendeTeil
        {
            get => _passung.PassungBezugsteilMaßIstUmschliessendesMaß;
            set
            {
                _passung.PassungBezugsteilMaßIstUmschliessendesMaß = value;
                OnPropertyChanged(nameof(BezugsTeilIstDasUmschließendeTeil));
                OnPropertyChanged(nameof(PassungsSystem));
                Calc_SpielOderÜbermaß_UpdateResultMaß();
                OnPropertyChanged(nameof(DmResultMaßFormteil));
            }
        }

        public Passung Passung => _passung;

        public virtual DmToleranzMasz DmTransformiertesFormteilMaß { get; set; }
        public virtual DmToleranzMasz DmTransformiertesBezugsteilMaß { get; set; }
        public string GrößtSpielOderÜbermaßText => _passung.IsSpielPassung ?  Resources.Größtspiel : Resources.Größtübermaß;
        public string TypeOfPassungAsText => (_passung.IsSpielPassung ? Resources.Spiel_Passung : Resources.Press_Passung)??"";

        /// <summary>
        /// An enclosing reference part gives the hole-basis text (EB); otherwise the shaft-basis
        /// text (EW).
        /// </summary>
        public string PassungsSystem => BezugsTeilIstDasUmschließendeTeil ? Resources.Einheitsbohrung_EB : Resources.Einheitswelle_EW;

        /// <summary>
        /// Writes through to the Passung and recomputes. The mean is announced too because it is
        /// derived from this bound.
        /// </summary>
        public double? BezugsTeilGrößtSpielOderÜbermaß
        {
            get => _passung.BezugsTeilGrößtSpielOderÜbermaß;
            set
            {
                _passung.BezugsTeilGrößtSpielOderÜbermaß = value;
                OnPropertyChanged(nameof(BezugsTeilGrößtSpielOderÜbermaß));
                Calc_SpielOderÜbermaß_UpdateResultMaß();
                OnPropertyChanged(nameof(BezugsTeilMittleresSpielOderÜbermaß));
                OnPropertyChanged(nameof(DmResultMaßFormteil));
            }
        }
        public double? BezugsTeilKleinstSpielOderÜbermaß
        {
            get => _passung.BezugsTeilKleinstSpielOderÜbermaß;
            set
            {
                _passung.BezugsTeilKleinstSpielOderÜbermaß = value;
                OnPropertyChanged(nameof(BezugsTeilKleinstSpielOderÜbermaß));
                Calc_SpielOderÜbermaß_UpdateResultMaß();
                OnPropertyChanged(nameof(BezugsTeilMittleresSpielOderÜbermaß));
                OnPropertyChanged(nameof(DmResultMaßFormteil));
            }
        }
        /// <summary>
        /// Mean of both bounds, or null if either is missing. For example, 0.08 and 0.02 give 0.05.
        /// </summary>
        public double? BezugsTeilMittleresSpielOderÜbermaß
        {
            get
            {
                if (_passung.BezugsTeilGrößtSpielOderÜbermaß == null || _passung.BezugsTeilKleinstSpielOderÜbermaß == null)
                {
                    return null;
                }
                return (_passung.BezugsTeilGrößtSpielOderÜbermaß.Value + _passung.BezugsTeilKleinstSpielOderÜbermaß.Value) / 2.0;
            }
        }
        public string MittleresSpielOderÜbermaßText => _passung.IsSpielPassung ? Resources.mittleres_Spiel : Resources.mittleres_Übermaß;
        public string KleinstSpielOderÜbermaßText => _passung.IsSpielPassung ? Resources.Kleinstspiel : Resources.Kleinstübermaß;
        /// <summary>
        /// Switching between clearance and interference fit recomputes the result and refreshes the
        /// four texts that depend on the fit kind.
        /// </summary>
        public bool IsSpielPassung
        {
            get => _passung.IsSpielPassung;
            set
            {
                _passung.IsSpielPassung = value;
                Calc_SpielOderÜbermaß_UpdateResultMaß();
                OnPropertyChanged(nameof(GrößtSpielOderÜbermaßText));
                OnPropertyChanged(nameof(KleinstSpielOderÜbermaßText));
                OnPropertyChanged(nameof(MittleresSpielOderÜbermaßText));
                OnPropertyChanged(nameof(TypeOfPassungAsText));
                OnPropertyChanged(nameof(DmResultMaßFormteil));
            }
        }

        /// <summary>
        /// Only stored and announced; no recomputation follows.
        /// </summary>
        public string Awb_Identifier_Bezugsteil
        {
            get => _passung.BezugsTeilAwbIdent;
            set
            {
                _passung.BezugsTeilAwbIdent = value;
                OnPropertyChanged(nameof(Awb_Identifier_Bezugsteil));
            }
        }

        /// <summary>
        /// Virtual so a derived class can back them with fields and raise change events. These base
        /// auto-properties raise nothing.
        /// </summary>
        public virtual double? Transformiertes_GrößtSpielOderÜbermaß { get; set; }
        public virtual double? Transformiertes_KleinstSpielOderÜbermaß { get; set; }
        /// <summary>
        /// Null unless both transformed bounds are set. After that check, GetValueOrDefault returns
        /// the actual values.
        /// </summary>
        public double? Transformiertes_MittleresSpielOderÜbermaß
        {
            get
            {
                if (Transformiertes_GrößtSpielOderÜbermaß == null || Transformiertes_KleinstSpielOderÜbermaß == null)
                {
                    return null;
                }
                return (Transformiertes_GrößtSpielOderÜbermaß.GetValueOrDefault() + Transformiertes_KleinstSpielOderÜbermaß.GetValueOrDefault()) / 2.0;
            }
        }

        #endregion
        
        #region Public & Protected Methoden ****************************************************************
        /// <summary>
        /// berechnet das ResultierendeMaß (kleinstes und größtes Maß) und gibt diese über die Maßinfo als Tuple zurück (Mittenmaß, Abmaß)
        /// </summary>
        /// <returns>Tuple (Mittenmaß, Abmaß)</returns>
        protected ToleranzmaßInfo Calc_ResultMaß_Presspassung(double? kleinstSpielOderÜbermaß, double? größtSpielOderÜbermaß, ToleranzMasz toleranzMaß, bool maßIstUmschließendesMaß)
        {
            // Missing bounds count as 0.0. The success flag of the calculation is not examined, so
            // the info is built from whatever bounds come back, in the system of the given
            // dimension.
            Calculations.Calculations.CalcResultierendenMaßeFürPresspassung(maßIstUmschließendesMaß, toleranzMaß, kleinstSpielOderÜbermaß ?? 0.0, größtSpielOderÜbermaß ?? 0.0, out var maß_kt_min, out var maß_kt_max);
            return CreateResultToleranzMaßInfo(maß_kt_max, maß_kt_min, toleranzMaß.TypeOfMaßBezugsSystem);
        }/// <summary>
        /// berechnet das ResultierendeMaß (kleinstes und größtes Maß) und gibt diese über die Maßinfo als Tuple zurück (Mittenmaß, Abmaß)
        /// </summary>
        /// <returns>Tuple (Mittenmaß, Abmaß)</returns>
        protected ToleranzmaßInfo Calc_ResultMaß_Spielpassung(double? kleinstSpielOderÜbermaß, double? größtSpielOderÜbermaß, ToleranzMasz toleranzMaß, bool maßIstUmschließendesMaß)
        {
            // Clearance-fit counterpart of Calc_ResultMaß_Presspassung, with the same handling of
            // missing bounds.
            Calculations.Calculations.CalcResultierendenMaßeFürSpielpassung(maßIstUmschließendesMaß, toleranzMaß, kleinstSpielOderÜbermaß ?? 0.0, größtSpielOderÜbermaß ?? 0.0, out var maß_kt_min, out var maß_kt_max);
            return CreateResultToleranzMaßInfo(maß_kt_max, maß_kt_min, toleranzMaß.TypeOfMaßBezugsSystem);
        }

        /// <summary>
        /// Ereignismethode, die angehängt wird, sobald ein Bezugsmaß vom Domain-Typ eingestellt/gewechselt wird.
        /// </summary>
        public virtual void BezugsteilMaßOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only value changes of the reference dimension affect the result. The names are
            // compared as string literals.
            if (e.PropertyName == "Abmaß" || e.PropertyName == "Mittenmaß")
            {
                Calc_SpielOderÜbermaß_UpdateResultMaß();
                OnPropertyChanged(nameof(DmResultMaßFormteil));
            }
        }

        /// <summary>
        /// Converts bounds into a centre and half tolerance: 10.04 and 10.06 give Mittenmaß 10.05
        /// and Abmaß 0.01. The order of the bounds is not checked, so swapped input yields a
        /// negative Abmaß.
        /// </summary>
        private ToleranzmaßInfo CreateResultToleranzMaßInfo(double größtMaß, double kleinstMaß, ETypeOfMaszbezugsSystem typeOfMaszbezugsSystem)
        {
            var toleranz = größtMaß - kleinstMaß;
            var mittenmaß = (kleinstMaß + größtMaß) / 2.0;
            var abmaß = toleranz / 2.0;

            return new ToleranzmaßInfo
            {
                Abmaß = abmaß,
                Mittenmaß = mittenmaß,
                TypeOfMaßbezugsSystem = typeOfMaszbezugsSystem
            };
        }

        /// <summary>
        /// Central recomputation used by the setters and the reference change handler. It picks the
        /// clearance or interference formula and lets Calculations derive the result bounds from
        /// the reference dimension and the stored range. It then writes the centre, the half
        /// tolerance and the reference dimension's system into the result dimension.
        /// </summary>
        private void Calc_SpielOderÜbermaß_UpdateResultMaß()
        {
            // Nothing is computed until the result dimension wraps a ToleranzMasz.
            if (_resultMaßFormteil?.ToleranzMasz == null)
            {
                return; 
            }

            bool minMaxErrechnet;
            double maß_kt_min, maß_kt_max;

            if (IsSpielPassung)
            {
                // The nullable bounds are passed on unchanged. Calculations reports through the
                // returned flag whether bounds could be derived.
                minMaxErrechnet = Calculations.Calculations.CalcResultierendenMaßeFürSpielpassung(
                    BezugsTeilIstDasUmschließendeTeil,
                    DmBezugsteilMaß.ToleranzMasz,
                    BezugsTeilKleinstSpielOderÜbermaß,
                    BezugsTeilGrößtSpielOderÜbermaß,
                    out maß_kt_min, out maß_kt_max);
            }
            else
            {
                minMaxErrechnet = Calculations.Calculations.CalcResultierendenMaßeFürPresspassung(
                    BezugsTeilIstDasUmschließendeTeil,
                    DmBezugsteilMaß.ToleranzMasz,
                    BezugsTeilKleinstSpielOderÜbermaß,
                    BezugsTeilGrößtSpielOderÜbermaß,
                    out maß_kt_min, out maß_kt_max);
            }

            // When the bounds could not be derived, the previous result values stay in place.
            if (minMaxErrechnet)
            {
                var resultMaßInfo = CreateResultToleranzMaßInfo(maß_kt_max, maß_kt_min, DmBezugsteilMaß.ToleranzMasz.TypeOfMaßBezugsSystem);

                DmResultMaßFormteil.Mittenmaß = resultMaßInfo.Mittenmaß;
                DmResultMaßFormteil.Abmaß = resultMaßInfo.Abmaß;
                DmResultMaßFormteil.TypeOfMaßBezugsSystem = resultMaßInfo.TypeOfMaßbezugsSystem;
            }
        }

        /// <summary>
        /// Works only on the given Passung and target dimension and ignores this object's own
        /// state. It always overwrites the target, because missing bounds count as 0.0.
        /// </summary>
        public virtual void CalcAndSet_Maßangaben_VonSpielÜbermaße(Passung passung, DmToleranzMasz resultFormteilMaß)
        {
            ToleranzmaßInfo maßInfo;

            if (passung.IsSpielPassung)
            {
                maßInfo = Calc_ResultMaß_Spielpassung(passung.BezugsTeilKleinstSpielOderÜbermaß, passung.BezugsTeilGrößtSpielOderÜbermaß, passung.PassungBezugsteilMaß, passung.PassungBezugsteilMaßIstUmschliessendesMaß);
            }
            else
            {
                maßInfo = Calc_ResultMaß_Presspassung(passung.BezugsTeilKleinstSpielOderÜbermaß, passung.BezugsTeilGrößtSpielOderÜbermaß, passung.PassungBezugsteilMaß, passung.PassungBezugsteilMaßIstUmschliessendesMaß);
            }
            resultFormteilMaß.Mittenmaß = maßInfo.Mittenmaß;
            resultFormteilMaß.Abmaß = maßInfo.Abmaß;
            resultFormteilMaß.TypeOfMaßBezugsSystem = maßInfo.TypeOfMaßbezugsSystem;
        }

        /// <summary>
        /// Mirrors changes of the result dimension. Value changes announce dependent text
        /// properties, and flag changes keep the Passung and related flags consistent.
        /// </summary>
        protected virtual void ResultMaßOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(DmToleranzMasz.Mittenmaß):
                case nameof(DmToleranzMasz.Abmaß):
                    {
                        // These names are string literals, so renaming those properties is not
                        // caught by the compiler.
                        OnPropertyChanged("MaßAngabeAsText");
                        OnPropertyChanged("MaßAngabeAsText_MBS");

                        OnPropertyChanged("ToleranzMaßAngabeAsTextBold");
                        OnPropertyChanged("ToleranzMaßAngabeAsTextBold_MBS");

                        OnPropertyChanged("VonBisMaßAngabeAsTextBold");
                    }
                    break;

                case nameof(DmToleranzMasz.IsWerkzeuggebundenesMaß):
                    {
                        // The sender is cast without a check. In this class the handler is
                        // attached only to the result dimension.
                        Passung.ResultierendesMaßIstEinWerkzeuggebundenesMaß = ((DmToleranzMasz)sender).IsWerkzeuggebundenesMaß;
                    }
                    break;

                case nameof(DmToleranzMasz.IstEinWanddickenMaß):
                    // Um die beiden Eigenschaften IstEinWanddickenMaß und Wanddickenart zu synchronisieren.
                    if (DmResultMaßFormteil.IstEinWanddickenMaß == true)
                    {
                        DmResultMaßFormteil.IsWerkzeuggebundenesMaß = false;
                    }
                    break;

                case nameof(DmToleranzMasz.TypeOfMaß):
                    // Um die beiden Eigenschaften IstEinWanddickenMaß und Wanddickenart zu synchronisieren.
                    if (DmResultMaßFormteil.TypeOfMaß == ETypeOfMasz.Länge)
                    {
                        DmResultMaßFormteil.IstEinWanddickenMaß = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// Sets the reference and result dimensions to the same system: Wellensystem and
        /// MaßsystemWelleUndBohrung give Abf, and Bohrungssystem gives Awb. Null and any other
        /// value, such as NotDefiniert, leave both unchanged.
        /// </summary>
        public void SetMaßBezugssystem_BezugsteilUndResultMaß(ETypeOfTransformation? eTypeOfTransformation)
        {
            if (eTypeOfTransformation == null)
            {
                return;
            }
            switch (eTypeOfTransformation)
            {
                case ETypeOfTransformation.Wellensystem:
                    {
                        DmBezugsteilMaß.TypeOfMaßBezugsSystem = ETypeOfMaszbezugsSystem.Abf;
                        DmResultMaßFormteil.TypeOfMaßBezugsSystem = ETypeOfMaszbezugsSystem.Abf;
                        break;
                    }
                case ETypeOfTransformation.MaßsystemWelleUndBohrung:
                    {
                        DmBezugsteilMaß.TypeOfMaßBezugsSystem = ETypeOfMaszbezugsSystem.Abf;
                        DmResultMaßFormteil.TypeOfMaßBezugsSystem = ETypeOfMaszbezugsSystem.Abf;
                        break;
                    }
                case ETypeOfTransformation.Bohrungssystem:
                    {
                        DmBezugsteilMaß.TypeOfMaßBezugsSystem = ETypeOfMaszbezugsSystem.Awb;
                        DmResultMaßFormteil.TypeOfMaßBezugsSystem = ETypeOfMaszbezugsSystem.Awb;
                        break;
                    }
            }
        }
        /// <summary>
        /// Infers the transformation from the reference dimension alone: Abf gives Wellensystem and
        /// anything else gives Bohrungssystem. So MaßsystemWelleUndBohrung set through
        /// SetMaßBezugssystem_BezugsteilUndResultMaß comes back as Wellensystem.
        /// </summary>
        public ETypeOfTransformation GetTypeOfTransformation()
        {
            if (DmBezugsteilMaß.ToleranzMasz.TypeOfMaßBezugsSystem == ETypeOfMaszbezugsSystem.Abf)
            {
                return ETypeOfTransformation.Wellensystem;
            }
            return ETypeOfTransformation.Bohrungssystem;
        }

        /// <summary>
        /// Makes a deep copy through a Json.NET round trip of the given Passung. Only what Json.NET
        /// serializes with default settings is carried over, and this object's state is not used.
        /// </summary>
        public Passung Clone(Passung passung)
        {
            return JsonConvert.DeserializeObject<Passung>(JsonConvert.SerializeObject(passung));
        }

        /// <summary>
        /// Empty hook. Derived classes override it to recompute the transformed clearance or
        /// interference range.
        /// </summary>
        protected virtual void UpdateTransformierteSpielÜbermaße()
        {
        }
        #endregion
    }
}
