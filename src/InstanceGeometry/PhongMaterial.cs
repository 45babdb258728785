/*
 * Named set of colors, opacity, specular power, texture offset and scale, plus free-form string
 * values.
 */
using System.Collections.Generic;

namespace RALMETIA.WebViewer.Model.InstanceGeometry
{
    public class PhongMaterial
    {

        public PhongMaterial()
       {
            StringValues = new Dictionary<string, string>();

        }

        public string Name { get; set; }

   

        public Color Ambient { get; set; }
        public Color Diffuse{ get; set; }
        public Color Emissive{ get; set; }
        public Color Specular{ get; set; }
        public float Opacity{ get; set; }
        public float SpecularPower{ get; set; }

        public float [] Offset = new float[2];
        public float[] Scale = new float[2];

        /// <summary>
        /// The setter is private, so callers add entries to the dictionary created in the
        /// constructor rather than replace it.
        /// </summary>
        public IDictionary<string, string> StringValues { get; private set; }
    }
}
