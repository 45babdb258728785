using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace RALMETIA.WebViewer.Model.Tests
{
    /// <summary>
    /// Builds the polymeshes that Revit would hand to an exporter.
    /// </summary>
    internal static class Polymeshes
    {
        /// <summary>
        /// A unit square in the XY plane as two triangles, with UVs and one normal for the face.
        /// </summary>
        public static PolymeshTopology Square()
        {
            return new PolymeshTopology(
                new List<XYZ> { new XYZ(0, 0, 0), new XYZ(1, 0, 0), new XYZ(1, 1, 0), new XYZ(0, 1, 0) },
                new List<PolymeshFacet> { new PolymeshFacet(0, 1, 2), new PolymeshFacet(0, 2, 3) },
                new List<UV> { new UV(0, 0), new UV(1, 0), new UV(1, 1), new UV(0, 1) },
                new List<XYZ> { new XYZ(0, 0, 2) },
                DistributionOfNormals.OnePerFace);
        }
    }
}
