/*
 * Tests the single-dimension domain objects: which reference systems the input and output get for
 * each transformation, how the input dimension is formatted as text, and which change
 * notifications are raised when the wrapped input dimension is edited.
 */
using System.Collections.Generic;
using System.Globalization;
using GallaVex.DataModel;
using GallaVex.Domain.Einzelmaß;
using PolTolerances.Definitions;
using Xunit;

namespace PolTolerances.Tests
{
    public class GallaVexEinzelmaßTests
    {
        /// <summary>
        /// Common input of 30 ± 0.1, a tool-bound length, created new for each use.
        /// </summary>
        private static ToleranzMasz Maß() => new ToleranzMasz { Mittenmaß = 30, Abmaß = 0.1, WerkzeuggebundenesMaß = true, TypeOfMaß = ETypeOfMasz.Länge };

        [Fact]
        public void KtAwb_MaßbezugssystemePerTransformation()
        {
            // The part-to-tool transformation puts the input in ABF and the output in AWB, and the
            // output keeps the tool-bound flag.
            var einzelmaß = new Einzelmaß_Kt_Awb(Maß(), ETypeOfTransformation.SpritzteilBezugenAufSpritzwerkzeugElement);
            Assert.Equal(ETypeOfMaszbezugsSystem.Abf, einzelmaß.DomainInputMaß.TypeOfMaßBezugsSystem);
            Assert.Equal(ETypeOfMaszbezugsSystem.Awb, einzelmaß.DomainOutputMaß.TypeOfMaßBezugsSystem);
            Assert.True(einzelmaß.DomainOutputMaß.IsWerkzeuggebundenesMaß);
            Assert.True(einzelmaß.SindBeideMaßeInUnterschiedlichenMaßbezugsSystemen);
            Assert.Equal(ETypeOfTransformation.SpritzteilBezugenAufSpritzwerkzeugElement, einzelmaß.GetTypeOfTransformation());

            // Switching to the opposite transformation swaps both systems and the reported
            // transformation.
            einzelmaß.SetMaßBezugssystem_InputUndOutputMaß(ETypeOfTransformation.SpritzwerkzeugElementBezugenAufSpritzteil);
            Assert.Equal(ETypeOfMaszbezugsSystem.Awb, einzelmaß.DomainInputMaß.TypeOfMaßBezugsSystem);
            Assert.Equal(ETypeOfMaszbezugsSystem.Abf, einzelmaß.DomainOutputMaß.TypeOfMaßBezugsSystem);
            Assert.Equal(ETypeOfTransformation.SpritzwerkzeugElementBezugenAufSpritzteil, einzelmaß.GetTypeOfTransformation());

            // NotDefiniert leaves the input Unspezifiziert, and the two systems then count as
            // equal.
            var unbestimmt = new Einzelmaß_Kt_Awb(Maß(), ETypeOfTransformation.NotDefiniert);
            Assert.Equal(ETypeOfMaszbezugsSystem.Unspezifiziert, unbestimmt.DomainInputMaß.TypeOfMaßBezugsSystem);
            Assert.False(unbestimmt.SindBeideMaßeInUnterschiedlichenMaßbezugsSystemen);
        }

        [Fact]
        public void MaßAngabeAsText_PlainWithSystemAndBold()
        {
            // German culture, so the decimal separator is a comma.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");

            // The input of this type is in ABF, so the text with the reference system adds ABF.
            var einzelmaß = new Einzelmaß_Kt_Abf(Maß());
            Assert.Equal("30,000 ± 0,100", einzelmaß.InputMaßAngabeAsText);
            Assert.Equal("30,000 ± 0,100 ABF", einzelmaß.InputMaßAngabeAsText_MBS);
            Assert.Equal("**30,000 ± 0,100**", einzelmaß.InputMaßAngabeAsTextBold);

            // Gt20Awb has the same value as Awb, so the suffix is AWB.
            var awbMaß = new Einzelmaß_NoKt_Awb(new ToleranzMasz(ETypeOfMaszbezugsSystem.Gt20Awb, false) { Mittenmaß = 30, Abmaß = 0.1 }, ETypeOfTransformation.SpritzwerkzeugElementBezugenAufSpritzteil);
            Assert.Equal("30,000 ± 0,100 AWB", awbMaß.InputMaßAngabeAsText_MBS);

            // Clearing the Abmaß empties the text.
            einzelmaß.DomainInputMaß.Abmaß = null;
            Assert.Equal("", einzelmaß.InputMaßAngabeAsText);
        }

        [Fact]
        public void KtAbf_AnnouncesChangedInputMaß()
        {
            var einzelmaß = new Einzelmaß_Kt_Abf(Maß());
            Assert.True(einzelmaß.DomainInputMaß.MaßFürEinKunststoffteil);
            // Gt10Abf has the same value as Abf.
            Assert.Equal(ETypeOfMaszbezugsSystem.Gt10Abf, einzelmaß.DomainInputMaß.TypeOfMaßBezugsSystem);

            var names = new List<string>();
            einzelmaß.PropertyChanged += (s, e) => names.Add(e.PropertyName);
            // Editing the inner dimension must be reported on the outer object as changes of
            // DomainInputMaß and of its derived text.
            einzelmaß.DomainInputMaß.Mittenmaß = 31;

            Assert.Contains("DomainInputMaß", names);
            Assert.Contains("InputMaßAngabeAsText", names);
            // The write reaches the wrapped ToleranzMasz.
            Assert.Equal(31, einzelmaß.DomainInputMaß.ToleranzMasz.Mittenmaß);
        }

        [Fact]
        public void NoKtAwb_KeepsInputSystemAndAnnouncesChanges()
        {
            // The AWB system of the given ToleranzMasz is kept for both input and output, and the
            // input is not marked as a plastic part.
            var einzelmaß = new Einzelmaß_NoKt_Awb(new ToleranzMasz(ETypeOfMaszbezugsSystem.Awb, true) { Mittenmaß = 30, Abmaß = 0.1 }, ETypeOfTransformation.SpritzteilBezugenAufSpritzwerkzeugElement);
            Assert.Equal(ETypeOfMaszbezugsSystem.Awb, einzelmaß.DomainInputMaß.TypeOfMaßBezugsSystem);
            Assert.Equal(ETypeOfMaszbezugsSystem.Awb, einzelmaß.DomainOutputMaß.TypeOfMaßBezugsSystem);
            Assert.False(einzelmaß.DomainInputMaß.MaßFürEinKunststoffteil);
            Assert.False(einzelmaß.SindBeideMaßeInUnterschiedlichenMaßbezugsSystemen);

            var names = new List<string>();
            einzelmaß.PropertyChanged += (s, e) => names.Add(e.PropertyName);
            // Switching the input to ABF makes the two systems differ, and the dependent property
            // announces the change.
            einzelmaß.DomainInputMaß.TypeOfMaßBezugsSystem = ETypeOfMaszbezugsSystem.Abf;

            Assert.Contains("DomainInputMaß", names);
            Assert.Contains("SindBeideMaßeInUnterschiedlichenMaßbezugsSystemen", names);
            Assert.True(einzelmaß.SindBeideMaßeInUnterschiedlichenMaßbezugsSystemen);
        }
    }
}
