/*
 * Tests the data model: managing an application condition's dimension changes by Id and by list
 * index, its combined name text, the classification rules per change type, equality and validity
 * of a change, and the reference system chosen for each transformation.
 */
using System;
using GallaVex.DataModel;
using PolTolerances.Definitions;
using Xunit;
using static GallaVex.DataModel.MaßÄnderung;

namespace PolTolerances.Tests
{
    public class GallaVexDataModelTests
    {
        [Fact]
        public void AnwendungsBedingung_ManagesMaßÄnderungenAndText()
        {
            var awb = new AnwendungsBedingung { Bezeichnung = "Normalklima" };
            awb.MaßÄnderungen.Add(new MaßÄnderung { Id = 1, TypeOfMaßÄnderung = ETypeOfMaßÄnderung.WaermeDehnung });
            awb.MaßÄnderungen.Add(new MaßÄnderung { Id = 2, TypeOfMaßÄnderung = ETypeOfMaßÄnderung.Quellung });

            // Id and list index are separate: Id 2 sits at index 1. An unknown Id gives −1 for the
            // index and null for the entry.
            Assert.Equal(1, awb.GetIndexOfMaßÄnderung(2));
            Assert.Equal(-1, awb.GetIndexOfMaßÄnderung(99));
            Assert.Equal(ETypeOfMaßÄnderung.WaermeDehnung, awb.GetMaßÄnderung(1).TypeOfMaßÄnderung);
            Assert.Null(awb.GetMaßÄnderung(99));

            // Replaces the entry at index 0, so Id 1 disappears and Id 3 takes its place.
            awb.UpdateMaßÄnderung(0, new MaßÄnderung { Id = 3, TypeOfMaßÄnderung = ETypeOfMaßÄnderung.Nachschwindung });
            Assert.Null(awb.GetMaßÄnderung(1));
            Assert.Equal(0, awb.GetIndexOfMaßÄnderung(3));

            awb.RemoveMaßÄnderung(awb.GetMaßÄnderung(3));
            Assert.Single(awb.MaßÄnderungen);

            // Without a FormStoff only the name appears; with one, the two are joined by " / ".
            Assert.Equal("Normalklima", awb.AwbBezeichnungAndFormstoffAsText);
            awb.FormStoff = "PA6";
            Assert.Equal("Normalklima / PA6", awb.AwbBezeichnungAndFormstoffAsText);
        }

        [Fact]
        public void MaßÄnderung_RulesByType()
        {
            // Wear and deformation types count as dimension-related; thermal expansion does not.
            Assert.True(IstEsEineMaßbezogeneMaßÄnderung(ETypeOfMaßÄnderung.VerschleissInnenmasz));
            Assert.False(IstEsEineMaßbezogeneMaßÄnderung(ETypeOfMaßÄnderung.WaermeDehnung));
            Assert.True(new MaßÄnderung { TypeOfMaßÄnderung = ETypeOfMaßÄnderung.VerformungStauchung }.IstEsEineMaßbezogeneMaßÄnderung());

            // Returns null for a null type and for types it does not classify, such as
            // WaermeDehnung.
            Assert.Null(IstEsEineMaßvergrößerung(null));
            Assert.True(IstEsEineMaßvergrößerung(ETypeOfMaßÄnderung.VerschleissInnenmasz));
            Assert.False(IstEsEineMaßvergrößerung(ETypeOfMaßÄnderung.VerschleissAussenmasz));
            Assert.False(IstEsEineMaßvergrößerung(ETypeOfMaßÄnderung.VerformungStauchung));
            Assert.True(IstEsEineMaßvergrößerung(ETypeOfMaßÄnderung.VerformungDehnung));
            Assert.Null(IstEsEineMaßvergrößerung(ETypeOfMaßÄnderung.WaermeDehnung));

            // This method does answer for the thermal, shrinkage and swelling types.
            Assert.True(MaszVergroesserungByType(ETypeOfMaßÄnderung.WaermeDehnung));
            Assert.False(MaszVergroesserungByType(ETypeOfMaßÄnderung.WaermeKontraktion));
            Assert.False(MaszVergroesserungByType(ETypeOfMaßÄnderung.Nachschwindung));
            Assert.True(MaszVergroesserungByType(ETypeOfMaßÄnderung.Quellung));
            // Assert.Throws checks the exact type, so EigeneWerte causes a plain Exception.
            Assert.Throws<Exception>(() => MaszVergroesserungByType(ETypeOfMaßÄnderung.EigeneWerte));
        }

        [Fact]
        public void MaßÄnderung_IsEqualAndValid()
        {
            // Local factory whose results differ only in MaxProzent.
            MaßÄnderung Neu(double? max) => new MaßÄnderung { TypeOfMaßÄnderung = ETypeOfMaßÄnderung.Quellung, MinProzent = 0, MaxProzent = max, Maszvergroesserung = true };

            // 0.3 and 0.30005 count as equal but 0.3 and 0.301 do not, so the allowed difference
            // lies between 0.00005 and 0.001.
            Assert.True(Neu(0.3).IsEqual(Neu(0.30005)));
            Assert.False(Neu(0.3).IsEqual(Neu(0.301)));
            // A value against null is unequal, and two nulls are equal.
            Assert.False(Neu(0.3).IsEqual(Neu(null)));
            Assert.True(Neu(null).IsEqual(Neu(null)));
            Assert.False(Neu(0.3).IsEqual(null));
            var anderer = Neu(0.3);
            // Only the direction flag differs, and that alone makes the changes unequal.
            anderer.Maszvergroesserung = false;
            Assert.False(Neu(0.3).IsEqual(anderer));

            Assert.True(Neu(0.3).ParametersAreValid());
            // A change without MaxProzent is invalid.
            Assert.False(Neu(null).ParametersAreValid());
        }

        [Fact]
        public void ToleranzMasz_MaßbezugsSystemByTransformation()
        {
            // Injection and Unknown map to Werkzeug; Compression and Transfer map to
            // Schwindungsbezugsmass.
            Assert.Equal(ETypeOfMaszbezugsSystem.Werkzeug, ToleranzMasz.GetMaßbezugsSystem(ETypeOfTransformation.Injection));
            Assert.Equal(ETypeOfMaszbezugsSystem.Werkzeug, ToleranzMasz.GetMaßbezugsSystem(ETypeOfTransformation.Unknown));
            Assert.Equal(ETypeOfMaszbezugsSystem.Schwindungsbezugsmass, ToleranzMasz.GetMaßbezugsSystem(ETypeOfTransformation.Compression));
            Assert.Equal(ETypeOfMaszbezugsSystem.Schwindungsbezugsmass, new ToleranzMasz(ETypeOfTransformation.Transfer, true).TypeOfMaßBezugsSystem);
        }
    }
}
