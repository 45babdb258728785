using RALMETIA.WebViewer.Model.InstanceGeometry;

namespace RALMETIA.WebViewer.Model.Writer
{
    /// <summary>
    /// An interface to write a triangular mesh in a particular format.
    /// </summary>
    public interface IMeshWriter
    {
        /// <summary>
        /// Function to write the mesh data to the file named "meshName"
        /// </summary>
        /// <param name="meshName">Name of the mesh containing the mesh data.</param>
        /// <param name="mesh">The triangular mesh to be written out.</param>
        void Write(string meshName, TriangleMesh mesh);
    };
}
