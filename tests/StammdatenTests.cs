/*
 * Checks the master data read by StoreProviderStammdaten and the lookups built on it. These are
 * the climate list, the tolerance tables per standard, the duroplastic materials and the colour
 * table. It then checks the permissible deviation found in the ISO 20457 table and the parsing of
 * a nominal-size range text.
 */
using System.Linq;
using GallaVex.Provider;
using PolTolerances.Definitions;
using PolTolerances.Domain;
using PolTolerances.Shared.Logic;
using Xunit;

namespace PolTolerances.Tests
{
    public class StammdatenTests
    {
        /// <summary>
        /// Each call initialises a new provider before any read.
        /// </summary>
        private static StoreProviderStammdaten Store()
        {
            var store = new StoreProviderStammdaten();
            store.Init("pwd");
            return store;
        }

        [Fact]
        public void Store_ReadsTheMasterDataFile()
        {
            var store = Store();

            Assert.Equal(new[] { "Normalklima 23/50", "Feuchtklima 40/92", "Trockenklima 70/10" }, store.ReadAlleKlimadaten().Select(k => k.Bezeichnung));

            // The ISO 20457 request returns 126 rows, all tagged with the Iso20457 norm number.
            var iso = store.ReadToleranzwerte(ETypeOfToleranzNorm.Iso20457);
            Assert.Equal(126, iso.Count);
            Assert.All(iso, t => Assert.Equal((int)ETypeOfNorm.Iso20457, t.Norm));

            // A Din7168 request returns rows tagged Din16742, so the requested enum and the stored
            // norm differ.
            var din = store.ReadToleranzwerte(ETypeOfToleranzNorm.Din7168);
            Assert.Equal(9, din.Count);
            Assert.All(din, t => Assert.Equal((int)ETypeOfNorm.Din16742, t.Norm));

            Assert.Equal(new[] { "PF", "UP", "EP" }, store.ReadDuroplastFormstoffe().Select(f => f.Kurzzeichen));
            // The colour table comes back as text whose first entry is keyed by the first
            // climate's name.
            Assert.StartsWith("Normalklima 23/50=#", store.ReadColorTableKlimaDaten());
        }

        [Fact]
        public void MoeglichesAbmasz_FromTheMatchingRow()
        {
            var toleranzen = Store().ReadToleranzwerte(ETypeOfToleranzNorm.Iso20457);

            // For tolerance group 6, normal series and nominal size 5, the flag selects one of two
            // values: 0.090 when true and 0.112 when false.
            Assert.True(DinIso20457.GetMoeglichesAbmasz(toleranzen, 6, ETypeOfToleranzreihe.Normalfertigung, true, 5, out var abmaß));
            Assert.Equal(0.090, abmaß);

            DinIso20457.GetMoeglichesAbmasz(toleranzen, 6, ETypeOfToleranzreihe.Normalfertigung, false, 5, out abmaß);
            Assert.Equal(0.112, abmaß);

            // Group 7 in the fine series gives the same 0.090 as group 6 in the normal series.
            DinIso20457.GetMoeglichesAbmasz(toleranzen, 7, ETypeOfToleranzreihe.Genaufertigung, true, 5, out var genau);
            Assert.Equal(0.090, genau);

            // Size 6 still falls into the row that ends at 6, while 6.01 falls into the next row
            // with 0.103.
            DinIso20457.GetMoeglichesAbmasz(toleranzen, 6, ETypeOfToleranzreihe.Normalfertigung, true, 6, out var aufGrenze);
            DinIso20457.GetMoeglichesAbmasz(toleranzen, 6, ETypeOfToleranzreihe.Normalfertigung, true, 6.01, out var darüber);
            Assert.Equal(0.090, aufGrenze);
            Assert.Equal(0.103, darüber);

            // There is no matching row for 31, and a missing size fails as well; both return false
            // with a null deviation.
            Assert.False(DinIso20457.GetMoeglichesAbmasz(toleranzen, 6, ETypeOfToleranzreihe.Normalfertigung, true, 31, out abmaß));
            Assert.Null(abmaß);
            Assert.False(DinIso20457.GetMoeglichesAbmasz(toleranzen, 6, ETypeOfToleranzreihe.Normalfertigung, true, null, out abmaß));
            Assert.Null(abmaß);
        }

        [Fact]
        public void IstDasMaßImBereich_VonExklusivBisInklusiv()
        {
            // A range such as "3-6" excludes its lower bound and includes its upper one, so 4 and
            // 6 are inside while 3 and 6.5 are not, yet 0 still counts as inside "0-1".
            Assert.True(DmToleranz.IstDasMaßImBereich("3-6", 4));
            Assert.True(DmToleranz.IstDasMaßImBereich("3-6", 6));
            Assert.False(DmToleranz.IstDasMaßImBereich("3-6", 3));
            Assert.False(DmToleranz.IstDasMaßImBereich("3-6", 6.5));
            Assert.True(DmToleranz.IstDasMaßImBereich("0-1", 0));
            // Text that is not in the "from-to" form, or a missing size, gives null rather than
            // false.
            Assert.Null(DmToleranz.IstDasMaßImBereich("bis 6", 4));
            Assert.Null(DmToleranz.IstDasMaßImBereich("3-6", null));
        }
    }
}
