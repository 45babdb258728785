// Part of a small working replacement for the OpenCTM library, written from the library's calls
// to it; not OpenCTM's own code.
namespace OpenCTM
{
    /// <summary>
    /// A triangle mesh as flat arrays: 3 floats a vertex and a normal, 3 indices a triangle.
    /// </summary>
    public class Mesh
    {
        public readonly float[] vertices;
        public readonly float[] normals;
        public readonly int[] indices;
        public readonly AttributeData[] texcoords;
        public readonly AttributeData[] attributes;

        public Mesh(float[] vertices, float[] normals, int[] indices, AttributeData[] texcoords,
            AttributeData[] attributes)
        {
            this.vertices = vertices;
            this.normals = normals;
            this.indices = indices;
            this.texcoords = texcoords;
            this.attributes = attributes;
        }
    }

    /// <summary>
    /// A named map of values a vertex, such as a UV map, with the precision that MG2 rounds it to.
    /// </summary>
    public class AttributeData
    {
        public const float STANDARD_UV_PRECISION = 1.0f / 4096.0f;

        public readonly string name;
        public readonly string materialName;
        public readonly float precision;
        public readonly float[] values;

        public AttributeData(string name, string materialName, float precision, float[] values)
        {
            this.name = name;
            this.materialName = materialName;
            this.precision = precision;
            this.values = values;
        }
    }
}
