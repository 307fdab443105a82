namespace GallaVex.Definitions
{
    /// <summary>
    /// Definitions for data units in user definable items
    /// </summary>
    ///
    /// !Attention! Don´t change version nos. 
    /// AWB Standard 2010 is conform to version 1.0
    /// PRJ Standard 2010 is conform to version 1.0
    public abstract class SharedDefinitions
    {
        /// <summary>
        /// As a const, this value is copied into referencing assemblies; changing it requires
        /// rebuilding them.
        /// </summary>
        public const string DATACONTAINER_VERSION_AWB = "1.0";
        public const string DATACONTAINER_VERSION_PRJ = "1.0";
    }
}
