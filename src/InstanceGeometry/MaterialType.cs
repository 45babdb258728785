/*
 * Material kinds use default numbering, so GENERIC is 0 and GRASS_HIGH is 17; inserting or
 * reordering members shifts the later values.
 */
namespace RALMETIA.WebViewer.Model.InstanceGeometry
{
    /// <summary>
    /// Material type.
    /// </summary>
    public enum MaterialType {
        GENERIC,
        CERAMIC,
        CONCRETE,
        DECAL,
        GLAZING,
        WOOD,
        MASONRYCMU,
        METAL,
        MIRROR,
        PLASTIC,
        GLASS,
        STONE,
        PAINT,
        WATER,
        UNKNOWN,
        GRASS_LOW,
        GRASS_MID,
        GRASS_HIGH
    }
}
