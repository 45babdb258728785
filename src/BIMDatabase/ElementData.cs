using System;
using System.Collections.Generic;

namespace RALMETIA.WebViewer.Model.BIMDatabase
{
    /// <summary>
    /// A class to store the element parameter data. 
    /// </summary>
    public class ElementData
    {
        /// <summary>
        /// Constructs empty element data class.
        /// </summary>
        public ElementData()
            : this(String.Empty)
        {

        }

        /// <summary>
        /// Constructs with element guid Id. 
        /// </summary>
        /// <param name="dbId">The element unique guid-based Id.</param>
        public ElementData(string dbId)
        {
            // An empty string from the parameterless constructor means no id has been assigned.
            DBId = dbId;
            // An empty parent id means no parent.
            PDBId = String.Empty;
            // The parameter list starts empty, never null, so callers can add to it directly.
            Parameters = new List<ParameterData>();
            // Defaults to not owned, so the viewer does not reflect movement unless this is set.
            InUserWorkset = false;
        }
        
        /// <summary>
        /// The list of parameters, which is used to
        /// store extracted parameter data per element.
        /// </summary>
        public List<ParameterData> Parameters { get; set; }

        /// <summary>
        /// The GUID-based Unique ID of the element.
        /// </summary>
        public string DBId{ get; set; }

        /// <summary>
        /// The GUID-based Unique ID of the element's parent.
        /// </summary>
        public string PDBId { get; set; }

        /// <summary>
        /// The element category Id.
        /// </summary>
        public int CategoryId { get; set; }

        /// <summary>
        /// The run-time type of the element.
        /// </summary>
        public string RuntimeType { get; set; }

        /// <summary>
        /// For published worksets, indicates if a workset is owned by the active user.
        /// For elements not owned by the active user - movement will not be reflected
        /// in the viewer.
        /// </summary>
        public bool InUserWorkset { get; set; }
    }
}
