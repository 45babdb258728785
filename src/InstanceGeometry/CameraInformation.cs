/*
 * Default view for a scene: a perspective camera at (0, 0, 1000) looking along -Z toward the
 * origin, with +Y up.
 */
namespace RALMETIA.WebViewer.Model.InstanceGeometry
{
    public class CameraInformation
    {
        public CameraInformation()
        {
            IsPerspective = true;
            CameraPosition = new Float3(0.0f, 0.0f, 1000.0f);
            ViewDirection = new Float3(0.0f, 0.0f, -1.0f);
            Up = new Float3(0.0f, 1.0f, 0.0f);
            // 1000 is the distance from CameraPosition to Target, so the defaults agree with each
            // other.
            TargetDistance = 1000.0f;
            Target = new Float3(0.0f, 0.0f, 0.0f);
        }

        public bool IsPerspective { get; set; }
        public Float3 ViewDirection { get; set; }
        public Float3 CameraPosition { get; set; }
        public Float3 Up { get; set; }
        public float TargetDistance { get; set; }
        public Float3 Target { get; set; }
    }
}
