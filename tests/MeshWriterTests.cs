/*
 * Checks the binary header that a mesh writer puts on a stream. A square is written under the name
 * "wall", then read back field by field: a magic tag, the method name, five counts, the name, and
 * the precision after each of two packed blocks. Encoder level 1 must give "MG1" with zero
 * precisions, and level 2 must give "MG2" with 1/1024 and 1/256.
 */
using System.IO;
using System.Text;
using Autodesk.Revit.DB;
using RALMETIA.WebViewer.Model.InstanceGeometry;
using RALMETIA.WebViewer.Model.Writer;
using Xunit;

namespace RALMETIA.WebViewer.Model.Tests
{
    public class MeshWriterTests
    {
        [Theory]
        [InlineData(1, "MG1", 0.0f, 0.0f)]
        [InlineData(2, "MG2", 1.0f / 1024.0f, 1.0f / 256.0f)]
        public void WriteEncodesTheMeshWithTheLevelsMethodAndPrecisions(int encoderLevel, string method,
            float vertexPrecision, float normalPrecision)
        {
            TriangleMesh mesh = new TriangleMesh(7);
            mesh.AppendMesh(Polymeshes.Square(DistributionOfNormals.OnePerFace, new XYZ(0, 0, 2)));
            MemoryStream stream = new MemoryStream();

            new MeshWriterFactory(encoderLevel, 5).CreateWriter(stream).Write("wall", mesh);

            // Writing leaves the stream at its end, so it is rewound before reading.
            stream.Position = 0;
            BinaryReader reader = new BinaryReader(stream);
            Assert.Equal("OCTM", Encoding.ASCII.GetString(reader.ReadBytes(4)));
            reader.ReadInt32();
            Assert.Equal(method, ReadString(reader));
            // The first two counts match the square's 4 vertices and 2 triangles.
            Assert.Equal(new[] { 4, 2, 1, 0, 1 }, new[] { reader.ReadInt32(), reader.ReadInt32(),
                reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32() });
            Assert.Equal("wall", ReadString(reader));
            SkipPacked(reader);
            Assert.Equal(vertexPrecision, reader.ReadSingle());
            SkipPacked(reader);
            Assert.Equal(normalPrecision, reader.ReadSingle());
        }

        /// <summary>
        /// A string is stored as a 32-bit length followed by that many UTF-8 bytes.
        /// </summary>
        private static string ReadString(BinaryReader reader)
        {
            return Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        }

        /// <summary>
        /// Skips one integer, then reads a length and skips that many bytes plus five more, so the
        /// reader lands on the next float.
        /// </summary>
        private static void SkipPacked(BinaryReader reader)
        {
            reader.ReadInt32();
            reader.ReadBytes(5 + reader.ReadInt32());
        }
    }
}
