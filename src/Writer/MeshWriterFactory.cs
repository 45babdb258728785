/*
 * Creates mesh writers that all share one encoder and the compression level chosen at
 * construction.
 */
using System.IO;

using OpenCTM;



namespace RALMETIA.WebViewer.Model.Writer
{
    public class MeshWriterFactory
    {
        private readonly MeshEncoder m_meshEncoder;
        private readonly int m_compressionLevel;

        public MeshWriterFactory(int ctmEncoderLevel, int compressionLevel)
        {
          
            m_compressionLevel = compressionLevel;

            // Only level 2 selects MG2, with arguments 1/1024 and 1/256; every other value, such
            // as 1 or 3, falls back to MG1.
            if (ctmEncoderLevel == 2)
                m_meshEncoder = new MG2Encoder(1.0f / 1024.0f, 1.0f / 256.0f);
            else
                m_meshEncoder = new MG1Encoder();
        }

      

        public IMeshWriter CreateWriter(Stream stream)
        {
            return new MeshWriter(stream, m_meshEncoder, m_compressionLevel);
        }

    }
}
