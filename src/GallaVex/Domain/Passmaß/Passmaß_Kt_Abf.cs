/*
 * Represents a fit whose reference-part measure is given for a plastic part. The constructor
 * copies the reference-part measure and the fit data from the Passung, and
 * CalcAndSet_Maßangaben_VonSpielÜbermaße derives the resulting form-part measure from the
 * clearance or interference limits and writes it into the measure passed in.
 */
using GallaVex.DataModel;
using GallaVex.PolTol;
using GallaVex.Domain.Tuples;
using GallaVex.Language;

namespace GallaVex.Domain.Passmaß
{
    public class Passmaß_Kt_Abf : PassmaßBase
    {
        public Passmaß_Kt_Abf(Passung passung, bool resultMaßIstMaßEinesKunststoffTeiles) : base(passung, resultMaßIstMaßEinesKunststoffTeiles)
        {
            DmBezugsteilMaß = new DmToleranzMasz(passung.PassungBezugsteilMaß, DmToleranzMasz.ETypeOfMaßBezug.BasisMaß);
            BezugsTeilIstDasUmschließendeTeil = passung.PassungBezugsteilMaßIstUmschliessendesMaß;
            IsSpielPassung = passung.IsSpielPassung;
            BezugsTeilGrößtSpielOderÜbermaß = passung.BezugsTeilGrößtSpielOderÜbermaß;
            BezugsTeilKleinstSpielOderÜbermaß = passung.BezugsTeilKleinstSpielOderÜbermaß;
        }

        public override void CalcAndSet_Maßangaben_VonSpielÜbermaße(Passung passung, DmToleranzMasz resultFormteilMaß)
        {
            ToleranzmaßInfo toleranzmaßInfo;
            // A clearance fit uses the clearance calculation and anything else the interference
            // calculation; both take the smallest value before the largest.
            if (passung.IsSpielPassung)
            {
                toleranzmaßInfo = Calc_ResultMaß_Spielpassung(passung.BezugsTeilKleinstSpielOderÜbermaß,
                                                              passung.BezugsTeilGrößtSpielOderÜbermaß,
                                                              passung.PassungBezugsteilMaß,
                                                              passung.PassungBezugsteilMaßIstUmschliessendesMaß);
            }
            else
            {
                toleranzmaßInfo = Calc_ResultMaß_Presspassung(passung.BezugsTeilKleinstSpielOderÜbermaß,
                                                              passung.BezugsTeilGrößtSpielOderÜbermaß,
                                                              passung.PassungBezugsteilMaß,
                                                              passung.PassungBezugsteilMaßIstUmschliessendesMaß);
            }

            // With no result, the passed measure keeps its previous mean, deviation and reference
            // system; otherwise all three are overwritten, and the reference system comes from the
            // calculation rather than being kept.
            if (toleranzmaßInfo != null)
            {
                resultFormteilMaß.ToleranzMasz.Mittenmaß = toleranzmaßInfo.Mittenmaß;
                resultFormteilMaß.ToleranzMasz.Abmaß = toleranzmaßInfo.Abmaß;
                resultFormteilMaß.ToleranzMasz.TypeOfMaßBezugsSystem = toleranzmaßInfo.TypeOfMaßbezugsSystem;
            }
        }
    }
}
