using System;
using System.Linq;

namespace RALMETIA.WebViewer.Model.BIMDatabase
{
    /// <summary>
    /// 3D Vector.
    /// </summary>
    public class Vector3D
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        /// <summary>
        /// Fills in the internal properties from an Autodesk.Revit.DB.XYZ type.
        /// </summary>
        /// <param name="source">Source variable of Autodesk.Revit.DB.XYZ type.</param>
        /// <returns>True, if the parsing was successfull.</returns>
        public bool FromXYZ(object source)
        {
            try
            {
                // Use reflection, to avoid direct Revit references.
                var propX = source.GetType().GetProperty("X");
                var propY = source.GetType().GetProperty("Y");
                var propZ = source.GetType().GetProperty("Z");
                // A property that exists but is not double rejects the source, and no fields are
                // written.
                if (propX.PropertyType != typeof(double)) return false;
                if (propY.PropertyType != typeof(double)) return false;
                if (propZ.PropertyType != typeof(double)) return false;
                // The fields are assigned one at a time. If a later read throws, the earlier ones
                // keep their new values even though false is returned.
                this.X = (double)propX.GetValue(source);
                this.Y = (double)propY.GetValue(source);
                this.Z = (double)propZ.GetValue(source);
            }
            catch (Exception)
            {
                // A null source or a missing property also returns false instead of throwing.
                return false;
            }
            return true;
        }
    }
}
