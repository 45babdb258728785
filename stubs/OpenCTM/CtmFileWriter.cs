// A small working replacement for the OpenCTM library, written from the library's calls to it;
// not OpenCTM's own code, and its files are not meant to be read by other OpenCTM readers.
//
// Each encode appends one file, all little-endian: "OCTM", the format version, the method
// ("MG1" or "MG2"), the vertex, triangle, UV-map and attribute-map counts, a has-normals flag
// (1 or 0) and the comment; then the indices, the vertices, the normals where there are any, and
// each UV map, then each attribute map, with its name and material name. A string is its UTF-8
// byte count and bytes. An array of values is the step it was rounded to (0: floats kept
// exactly, else integers that are multiples of the step), then the packed array. A packed array
// is its byte count, its LZMA byte count, the 5 LZMA property bytes and the LZMA data.
using System;
using System.IO;
using System.Linq;
using System.Text;
using SharpCompress.Compressors.LZMA;

namespace OpenCTM
{
    /// <summary>
    /// Writes meshes into a stream with the encoder and LZMA compression level (0 to 9) given.
    /// </summary>
    public class CtmFileWriter
    {
        private const int m_formatVersion = 1;

        private Stream m_stream;
        private MeshEncoder m_encoder;
        private int m_compressionLevel;

        public CtmFileWriter(Stream stream, MeshEncoder encoder, int compressionLevel)
        {
            m_stream = stream;
            m_encoder = encoder;
            m_compressionLevel = Math.Clamp(compressionLevel, 0, 9);
        }

        /// <summary>
        /// Appends one whole file holding the mesh, with the comment in its header.
        /// </summary>
        public void encode(Mesh mesh, string comment)
        {
            bool hasNormals = mesh.normals != null && mesh.normals.Length > 0;
            using (BinaryWriter writer = new BinaryWriter(m_stream, Encoding.UTF8, true))
            {
                writer.Write(Encoding.ASCII.GetBytes("OCTM"));
                writer.Write(m_formatVersion);
                WriteString(writer, m_encoder.method);
                writer.Write(mesh.vertices.Length / 3);
                writer.Write(mesh.indices.Length / 3);
                writer.Write(mesh.texcoords.Length);
                writer.Write(mesh.attributes.Length);
                writer.Write(hasNormals ? 1 : 0);
                WriteString(writer, comment);

                WritePacked(writer, mesh.indices);
                WriteValues(writer, mesh.vertices, m_encoder.vertexPrecision);
                if (hasNormals)
                    WriteValues(writer, mesh.normals, m_encoder.normalPrecision);
                foreach (AttributeData map in mesh.texcoords.Concat(mesh.attributes))
                {
                    WriteString(writer, map.name);
                    WriteString(writer, map.materialName);
                    WriteValues(writer, map.values, m_encoder is MG2Encoder ? map.precision : 0.0f);
                }
            }
        }

        private static void WriteString(BinaryWriter writer, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text ?? String.Empty);
            writer.Write(bytes.Length);
            writer.Write(bytes);
        }

        private void WriteValues(BinaryWriter writer, float[] values, float precision)
        {
            writer.Write(precision);
            if (precision > 0.0f)
                WritePacked(writer, values.Select(v => (int)Math.Round(v / precision)).ToArray());
            else
                WritePacked(writer, values);
        }

        private void WritePacked(BinaryWriter writer, Array values)
        {
            byte[] bytes = new byte[Buffer.ByteLength(values)];
            Buffer.BlockCopy(values, 0, bytes, 0, bytes.Length);

            // A higher level takes a larger dictionary and more fast bytes.
            LzmaEncoderProperties strength = new LzmaEncoderProperties(true, 1 << (12 + m_compressionLevel),
                32 + 24 * m_compressionLevel);
            MemoryStream packed = new MemoryStream();
            byte[] properties;
            using (LzmaStream lzma = new LzmaStream(strength, false, packed))
            {
                lzma.Write(bytes, 0, bytes.Length);
                properties = lzma.Properties;
            }
            byte[] data = packed.ToArray();

            writer.Write(bytes.Length);
            writer.Write(data.Length);
            writer.Write(properties);
            writer.Write(data);
        }
    }
}
