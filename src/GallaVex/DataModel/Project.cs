/*
 * Root container for one project: Passungen, independent ToleranzMasz entries, descriptive texts
 * and a Guid string.
 */
using System;
using System.Collections.Generic;

namespace GallaVex.DataModel
{
    public class Project
    {
        /// <summary>
        /// The property initializers run before either constructor body. Created is therefore local
        /// time at construction, and both lists start empty.
        /// </summary>
        public DateTime Created { get; set; } = DateTime.Now;
        public string FormteilBezeichnung { get; set; } = "[new project]";
        public List<Passung> Passungen { get; set; } = new List<Passung>();
        public List<ToleranzMasz> UnabhängigeMaße { get; set; } = new List<ToleranzMasz>();
        public Project(string guid)
        {
            this.Guid = guid;
        }
        /// <summary>
        /// Leaves Guid null. Updated keeps DateTime.MinValue until it is set.
        /// </summary>
        public Project()
        {
        }
        public string Guid { get; set; }
        public int? Abf_ToleranzGruppe { get; set; }
        public string Awb_Identifier { get; set; }
        public bool ProjektFormteilIstKunststoffteil { get; set; } = true;
        public string ProjectBeschreibung { get; set; }
        public DateTime Updated { get; set; }
        public string WerkstoffBezeichnung { get; set; }
    }
}
