/*
 * Writes TriangleMesh objects into an OpenCTM stream, one named mesh per Write call.
 */
using OpenCTM;
using System.IO;
using RALMETIA.WebViewer.Model.InstanceGeometry;

namespace RALMETIA.WebViewer.Model.Writer
{
   internal class MeshWriter:IMeshWriter
    {
        private CtmFileWriter _writer;
        public MeshWriter(Stream stream, MeshEncoder meshEncoder, int compressionLevel)
        {
            _writer = new CtmFileWriter(stream, meshEncoder, compressionLevel);
        }

        public void Write(string meshName, TriangleMesh mesh)
        {
            // Each call converts the mesh to OpenCTM form and encodes it under meshName.
            _writer.encode(mesh.ConvertToOpenCTMMesh(), meshName);
        }
    }
}
