/*
 * Describes a named view by its camera: eye position, target point and up vector.
 */
namespace RALMETIA.WebViewer.Model.BIMDatabase
{
    public class ViewData
    {
        /// <summary>
        /// A new instance has all three vectors at the origin, not null.
        /// </summary>
        public ViewData()
        {
            Eye = new Vector3D();
            Target = new Vector3D();
            Up = new Vector3D();
        }

        public string UID { get; set; }
        public string Name { get; set; }
        public Vector3D Eye { get; set; }
        public Vector3D Target { get; set; }
        public Vector3D Up { get; set; }
    }
}
