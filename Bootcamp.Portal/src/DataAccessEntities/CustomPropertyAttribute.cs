using System;


namespace Bootcamp.Portal.DataAccessEntities
{
    /// <summary>
    /// Used to identify properties of a given Business Object that should be indexed by the persistence mechanism
    /// </summary>
    public class CustomPropertyAttribute : Attribute
    {
        /// <summary>
        /// Marker only; InsertBusinessObject checks for it directly on each property, without
        /// looking at inherited attributes.
        /// </summary>
        public CustomPropertyAttribute() { }
    }
}
