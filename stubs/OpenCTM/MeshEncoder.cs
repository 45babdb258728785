// Part of a small working replacement for the OpenCTM library, written from the library's calls
// to it; not OpenCTM's own code.
namespace OpenCTM
{
    /// <summary>
    /// Chooses how CtmFileWriter stores a mesh's values: its method name and rounding steps.
    /// </summary>
    public abstract class MeshEncoder
    {
        internal readonly string method;
        // The steps that vertices and normals are rounded to; 0 keeps the floats exactly.
        internal readonly float vertexPrecision;
        internal readonly float normalPrecision;

        internal MeshEncoder(string method, float vertexPrecision, float normalPrecision)
        {
            this.method = method;
            this.vertexPrecision = vertexPrecision;
            this.normalPrecision = normalPrecision;
        }
    }

    /// <summary>
    /// Keeps every float exactly.
    /// </summary>
    public class MG1Encoder : MeshEncoder
    {
        public MG1Encoder()
            : base("MG1", 0.0f, 0.0f)
        {
        }
    }

    /// <summary>
    /// Stores vertices, normals and maps as integer multiples of their precisions.
    /// </summary>
    public class MG2Encoder : MeshEncoder
    {
        public MG2Encoder(float vertexPrecision, float normalPrecision)
            : base("MG2", vertexPrecision, normalPrecision)
        {
        }
    }
}
