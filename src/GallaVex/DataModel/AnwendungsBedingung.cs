/*
 * Describes one AnwendungsBedingung: a Bezeichnung, an optional FormStoff, a Beschreibung, an
 * Active flag and a list of MaßÄnderung entries. The helper methods work as a pair:
 * GetIndexOfMaßÄnderung finds an entry's position by Id, and UpdateMaßÄnderung replaces the entry
 * at that position.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GallaVex.DataModel
{
    public class AnwendungsBedingung : BaseObj
    {
        private bool _active;
        private string _beschreibung;
        private string _bezeichnung;
        private string _formStoff;
        private List<MaßÄnderung> _maßÄnderungen = new List<MaßÄnderung>();

        public bool Active
        {
            get { return _active; }
            set { _active = value; }
        }

        /// <summary>
        /// Returns Bezeichnung alone when FormStoff is null or whitespace. Otherwise the two are
        /// joined, so "A" and "B" give "A / B".
        /// </summary>
        public string AwbBezeichnungAndFormstoffAsText
        {
            get
            {
                var returnString = this.Bezeichnung;
                if (String.IsNullOrWhiteSpace(this.FormStoff))
                {
                    return returnString;
                }
                else
                {
                    return returnString + " / " + this.FormStoff;
                }
            }
        }

        public string Beschreibung
        {
            get => _beschreibung;
            set => _beschreibung = value;
        }

        public string Bezeichnung
        {
            get => _bezeichnung;
            set => _bezeichnung = value;
        }

        public string FormStoff
        {
            get { return _formStoff; }
            set { _formStoff = value; }
        }

        /// <summary>
        /// The helpers below read the backing field, not this virtual property, so they act on
        /// whatever list was last assigned.
        /// </summary>
        public virtual List<MaßÄnderung> MaßÄnderungen
        {
            get { return _maßÄnderungen; }
            set { _maßÄnderungen = value; }
        }

        /// <summary>
        /// Überschreibt den Eintrag mit Index idx mit dem in maßÄnderung übergebenen Objekt.
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="maßÄnderung"></param>
        public void UpdateMaßÄnderung(int idx, MaßÄnderung maßÄnderung)
        {
            // An idx outside 0..Count-1 throws ArgumentOutOfRangeException, and so does the -1
            // that GetIndexOfMaßÄnderung returns for an unknown Id.
            _maßÄnderungen[idx] = maßÄnderung;
        }

        public int GetIndexOfMaßÄnderung(long maßÄnderungId)
        {
            return _maßÄnderungen.FindIndex(m => m.Id == maßÄnderungId);
        }

        public MaßÄnderung GetMaßÄnderung(long? maßÄnderungId)
        {
            // Returns null when nothing matches, and a null id never matches. Two entries with the
            // same Id make SingleOrDefault throw.
            return _maßÄnderungen.SingleOrDefault(m => m.Id == maßÄnderungId);
        }

        public void RemoveMaßÄnderung(MaßÄnderung item)
        {
            // Drops only the first reference-equal entry. An absent item is ignored.
            _maßÄnderungen.Remove(item);
        }
    }
}
