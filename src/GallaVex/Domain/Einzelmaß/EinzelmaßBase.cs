using PolTolerances.Definitions;
using GallaVex.DataModel;
using GallaVex.PolTol;
using GallaVex.Language;

namespace GallaVex.Domain.Einzelmaß
{
    /// <summary>
    /// Abstract base for single measures. The base DomainInputMaß and DomainOutputMaß return null
    /// and ignore assignments, so a subclass without its own override has no such measure.
    /// </summary>
    public abstract class EinzelmaßBase : DmBaseObj
    {
        /// <summary>
        /// Einzelmaß_Kt_Abf does not override this, so it stays null there. Code reading the output
        /// must allow for null.
        /// </summary>
        public virtual DmToleranzMasz DomainOutputMaß { get => default;
            set { } }
        public virtual DmToleranzMasz DomainInputMaß { get => default;
            set { } }

        /// <summary>
        /// The three text properties differ only in the last two flags. Each one requires
        /// DomainInputMaß and its ToleranzMasz to be non-null.
        /// </summary>
        public string InputMaßAngabeAsText => GetToleranzMaßAngabe(DomainInputMaß.ToleranzMasz.TypeOfMaß,
                                                                   DomainInputMaß.ToleranzMasz.Mittenmaß,
                                                                   DomainInputMaß.ToleranzMasz.Abmaß,
                                                                   DomainInputMaß.ToleranzMasz.TypeOfMaßBezugsSystem,
                                                                   false, false);
        
        public string InputMaßAngabeAsText_MBS => GetToleranzMaßAngabe(DomainInputMaß.ToleranzMasz.TypeOfMaß,
                                                                       DomainInputMaß.ToleranzMasz.Mittenmaß,
                                                                       DomainInputMaß.ToleranzMasz.Abmaß,
                                                                       DomainInputMaß.ToleranzMasz.TypeOfMaßBezugsSystem,
                                                                       false, true);

        public string InputMaßAngabeAsTextBold => GetToleranzMaßAngabe(DomainInputMaß.ToleranzMasz.TypeOfMaß,
                                                                       DomainInputMaß.ToleranzMasz.Mittenmaß,
                                                                       DomainInputMaß.ToleranzMasz.Abmaß,
                                                                       DomainInputMaß.ToleranzMasz.TypeOfMaßBezugsSystem,
                                                                       true, false);

        /// <summary>
        /// The output always gets the opposite reference system to the input. For
        /// SpritzteilBezugenAufSpritzwerkzeugElement, the input is Gt10Abf and the output is
        /// Gt20Awb. Any other transformation value gives Unspezifiziert.
        /// </summary>
        protected void SetMaßbezugssystemFürOutputMaß(ToleranzMasz outputToleranzMaß, ETypeOfTransformation typeOfTransformation)
        {
            switch (typeOfTransformation)
            {
                case ETypeOfTransformation.SpritzteilBezugenAufSpritzwerkzeugElement: outputToleranzMaß.TypeOfMaßBezugsSystem = ETypeOfMaszbezugsSystem.Gt20Awb;
                    break;

                case ETypeOfTransformation.SpritzwerkzeugElementBezugenAufSpritzteil: outputToleranzMaß.TypeOfMaßBezugsSystem = ETypeOfMaszbezugsSystem.Gt10Abf;
                    break;

                default:
                    outputToleranzMaß.TypeOfMaßBezugsSystem = ETypeOfMaszbezugsSystem.Unspezifiziert;
                    break;
            }
        }
        /// <summary>
        /// This mirrors SetMaßbezugssystemFürOutputMaß. Keep both switches in step so input and
        /// output end up in opposite systems.
        /// </summary>
        protected void SetMaßbezugssystemFürInputMaß(ToleranzMasz inputToleranzMaß, ETypeOfTransformation typeOfTransformation)
        {
            switch (typeOfTransformation)
            {
                case ETypeOfTransformation.SpritzteilBezugenAufSpritzwerkzeugElement: inputToleranzMaß.TypeOfMaßBezugsSystem = ETypeOfMaszbezugsSystem.Gt10Abf;
                    break;

                case ETypeOfTransformation.SpritzwerkzeugElementBezugenAufSpritzteil: inputToleranzMaß.TypeOfMaßBezugsSystem = ETypeOfMaszbezugsSystem.Gt20Awb;
                    break;

                default:
                    inputToleranzMaß.TypeOfMaßBezugsSystem = ETypeOfMaszbezugsSystem.Unspezifiziert;
                    break;
            }
        }
        /// <summary>
        /// Setzen des Maßbezugssystemtyps des Eingabemaßes (Bezugsteil)
        /// </summary>
        /// <param name="eTypeOfTransformation">Typ der Transformation (Aus Sicht der Transformation PMU)</param>
        /// <remarks>
        /// +  bei Transformation vom Bezugsteil auf das Resultmaß wird das Bezugsteil im abf bezogenem Maßsystem angegeben, 
        ///    das resultierende Maß (Bemaßungsteil) in awb bezogenem Maßsystem angegeben.
        /// +  bei Transformation vom Resultmaß auf das Bezugsteil wird das Bemaßungsteil im awb bezogenem Maßsystem angegeben,
        ///    das Bezugsteil (formgebendes Werkzeugteil) in abf bezogenem Maßsystem angegeben.
        /// </remarks>
        public void SetMaßBezugssystem_BezugsteilUndResultMaß(ETypeOfTransformation eTypeOfTransformation)
        {
            // Unlike the protected helpers, an unlisted transformation value leaves the current
            // system unchanged instead of resetting it to Unspezifiziert.
            switch (eTypeOfTransformation)
            {
                case ETypeOfTransformation.SpritzteilBezugenAufSpritzwerkzeugElement:
                    DomainInputMaß.ToleranzMasz.TypeOfMaßBezugsSystem = ETypeOfMaszbezugsSystem.Gt10Abf;
                    break;

                case ETypeOfTransformation.SpritzwerkzeugElementBezugenAufSpritzteil:        
                    DomainInputMaß.ToleranzMasz.TypeOfMaßBezugsSystem = ETypeOfMaszbezugsSystem.Gt20Awb;
                    break;
            }
            return;
        }

        
        /// <summary>
        /// Abfragen ob Input und OutputMaße unterschiedliche Bezugssysteme besitzen
        /// </summary>
        public bool SindBeideMaßeInUnterschiedlichenMaßbezugsSystemen
        {
            get
            {
                // Subclasses without an output measure get null here, so the property reports
                // false instead of throwing.
                var inputMaß = this.DomainInputMaß?.ToleranzMasz;
                var outputMaß = this.DomainOutputMaß?.ToleranzMasz;

                if ( (inputMaß is null) || (outputMaß is null) )
                    return false;
                
                return (inputMaß.TypeOfMaßBezugsSystem != outputMaß.TypeOfMaßBezugsSystem);
            }
        }

        /// <summary>
        /// Liefert den Transformationstyp aus der eingestellten Eingabemaßbezugssysteminformation 
        /// </summary>
        /// <returns>Enum des Transformationstyps</returns>
        public ETypeOfTransformation GetTypeOfTransformation()
        {
            // Any system other than Gt10Abf, Unspezifiziert included, maps to
            // SpritzwerkzeugElementBezugenAufSpritzteil. A round trip with the setters therefore
            // holds only for Gt10Abf and Gt20Awb.
            if (DomainInputMaß.ToleranzMasz.TypeOfMaßBezugsSystem == ETypeOfMaszbezugsSystem.Gt10Abf)
                return ETypeOfTransformation.SpritzteilBezugenAufSpritzwerkzeugElement;
            else 
                return ETypeOfTransformation.SpritzwerkzeugElementBezugenAufSpritzteil;
        }
        
        /// <summary>
        /// Setzen des allgemeinen Maßbezugssystemtyps von Eingabemaß und Resultmaß 
        /// </summary>
        /// <param name="eTypeOfTransformation">Typ der Transformation (Aus Sicht der Transformation der Passung)</param>
        /// <remarks>
        /// +  bei Transformation vom Bezugsteil auf das Resultmaß wird das Eingabemaß im abf bezogenem Maßsystem angegeben, 
        ///    das resultierende Maß im awb bezogenem Maßsystem angegeben.
        /// +  bei Transformation vom Resultmaß auf das Bezugsteil wird das Eingabemaß im awb bezogenem Maßsystem angegeben,
        ///    das resultierende Maß im abf bezogenem Maßsystem angegeben.
        /// </remarks>
        public void SetMaßBezugssystem_InputUndOutputMaß(ETypeOfTransformation? eTypeOfTransformation)
        {
            // Null and unlisted values leave both systems untouched. For the two listed values,
            // both DomainInputMaß and DomainOutputMaß must be non-null.
            if (eTypeOfTransformation != null)
            {
                switch (eTypeOfTransformation)
                {
                    case ETypeOfTransformation.SpritzteilBezugenAufSpritzwerkzeugElement:
                        {
                            // eine Transformation vom Eingabemaß (abf-bezogen) zum Resultmaß (awb-bezogen)
                            DomainInputMaß.ToleranzMasz.TypeOfMaßBezugsSystem = ETypeOfMaszbezugsSystem.Gt10Abf; 
                            DomainOutputMaß.ToleranzMasz.TypeOfMaßBezugsSystem = ETypeOfMaszbezugsSystem.Gt20Awb;
                        }
                        break;

                    case ETypeOfTransformation.SpritzwerkzeugElementBezugenAufSpritzteil:
                        {
                            DomainInputMaß.ToleranzMasz.TypeOfMaßBezugsSystem = ETypeOfMaszbezugsSystem.Gt20Awb;                    
                            DomainOutputMaß.ToleranzMasz.TypeOfMaßBezugsSystem = ETypeOfMaszbezugsSystem.Gt10Abf;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Liefert den InputMaßbezogenen AWB-Ident-Schlüssel 
        /// </summary>
        /// <returns>AWB-Ident-Schlüssel</returns>
        /// <remarks>Im DomainInputMaß.ToleranzMasz kann der AWB-Ident-Schlüssel enthalten sein, wenn das Maß Zustimmungspflichtig ist </remarks>
        public virtual string? GetInputMaßbezogeneAwbIdent()
        {
            // The base has no ident and returns null. Only subclasses that hold an input measure
            // override this.
            return default;
        }

        public void NotifyPropertyChanges_OutputDomainMaß()
        {
            // Use this when the output measure changed internally without going through the
            // DomainOutputMaß setter. The string must match the property name exactly.
            this.OnPropertyChanged("DomainOutputMaß");
        }

    }
}
