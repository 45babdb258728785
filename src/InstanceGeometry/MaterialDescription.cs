/*
 * Holds the shading parameters of one material and derives some of them from a material category
 * index. SetMaterialType picks the index from a class string or an asset name. SetBumpAmount,
 * SetGlosness and SetRoughtness then read fixed tables at that index, so SetMaterialType has to
 * run first. CalculateGuid derives Id and m_hash from a string of the main fields, so it belongs
 * after those fields are final.
 */
using System;
using System.Linq;

namespace RALMETIA.WebViewer.Model.InstanceGeometry
{
    public class MaterialDescription
    {
        /// <summary>
        /// The constructor runs after the field initializers, so materialType ends up 0 here, not
        /// 14.
        /// </summary>
        public MaterialDescription()
        {
            Name = "unnamed material";
            AuthorName = "unknown author";
             
            DiffuseColor[0] = DiffuseColor[1] = DiffuseColor[2] = 0.5f;

            SpecularColor[0] = SpecularColor[1] = SpecularColor[2] = 0.1f;

            TintColor[0] = TintColor[1] = TintColor[2] = 1.0f;

            Glossness = 0.1f;
            Transparency = 0.0f;

            bAlphaTest = false;
            AlphaTestValue = 0.35f;

            BumpAmount = 1.0f;
            Roughness = 1.0f;

            DiffuseMapId = Guid.Empty;
            BumpMapId = Guid.Empty;

            normalMapType = 0;
            angle = 0.0f;
            offset[0] = offset[1] = 0.0f;
            scale[0] = scale[1] = 1.0f;
            materialType = 0;
            backfaceCulling = true;
            
        }

        public Guid Id;
        public string Name;
        public string AuthorName;

        public float[] DiffuseColor = new float[3];
        public float[] SpecularColor = new float[3];

        public float[] TintColor = new float[3];

        public float Glossness;
        public float Transparency;

        public bool bAlphaTest;
        public float AlphaTestValue;

        public float BumpAmount;
        public float Roughness; 

        public Guid DiffuseMapId;
        public Guid BumpMapId;
        public Guid SpecularMapId; 

        public int normalMapType;
        public float angle;
        public bool backfaceCulling;

        public int m_hash;

        public float[] offset = new float[2];
        public float[] scale = new float[2];

         public int materialType = 14;

        // create a new GUID using the material's hash

        public static Guid GetAsGUID(int id)
        {
            // Only the first four bytes are filled, least significant first, and the other twelve
            // stay zero. Example: id 0x01020304 gives bytes 04 03 02 01 followed by twelve zeros.
            byte[] bytes = new byte[16];

            for (int i = 0; i < 4; i++)
            {
                bytes[i] = (byte)id;
                // The shift is arithmetic, so a negative id still yields its four two's-complement
                // bytes.
                id >>= 8;
            }
            return new Guid( bytes) ;
        }

        public void CalculateGuid()
        {
           // Floats and booleans are concatenated with their default ToString, so the text, and
           // with it the hash, follows the current culture's number format. Materials with
           // identical listed fields get the same Id.
           string s = Name + DiffuseColor[0] + DiffuseColor[1] + DiffuseColor[2]
               + SpecularColor[0] + SpecularColor[1] + SpecularColor[2]
               + Glossness + Transparency + bAlphaTest + angle + BumpAmount + Roughness + DiffuseMapId + BumpMapId;
            int  hashCode = s.GetHashCode();
            m_hash = hashCode;
            Id = GetAsGUID(hashCode);

        }

        public int GetHash()
        {

            // Builds the same kind of string as CalculateGuid but without angle, so materials that
            // differ only in angle share this hash.
            string s = Name + DiffuseColor[0] + DiffuseColor[1] + DiffuseColor[2]
                + SpecularColor[0] + SpecularColor[1] + SpecularColor[2]
                + Glossness + Transparency + bAlphaTest + BumpAmount + Roughness + DiffuseMapId + BumpMapId;
            return s.GetHashCode();

        }

        /// <summary>
        /// Array contents are copied into this object's existing arrays, so the two objects do not
        /// share arrays afterwards.
        /// </summary>
        private void Set(MaterialDescription other)
        {
            Id = other.Id;
            Name = other.Name;
            AuthorName = other.AuthorName;
            for (int i = 0; i < 3; i++)
            {
                DiffuseColor[i] = other.DiffuseColor[i];
                SpecularColor[i] = other.SpecularColor[i];
            }
            DiffuseMapId = other.DiffuseMapId;
            BumpMapId = other.BumpMapId;
            SpecularMapId = other.SpecularMapId;
            Glossness = other.Glossness;
            Transparency = other.Transparency;
            bAlphaTest = other.bAlphaTest;
            AlphaTestValue = other.AlphaTestValue;
            BumpAmount = other.BumpAmount;
            normalMapType = other.normalMapType;
            materialType = other.materialType;
            backfaceCulling = other.backfaceCulling;
            Roughness = other.Roughness;
            angle = other.angle;
            for (int i = 0; i < 2; i++)
            {
                offset[i] = other.offset[i];
                scale[i] = other.scale[i];
            }
        }

        public void SetBumpAmount()
        {
            // There is one entry per material type index, 18 in all, so a materialType outside 0
            // to 17 throws IndexOutOfRangeException. Example: materialType 5 reads 0.5f.
            float[] bumpAmount = new float[]{
				1.0f,				// OTHER	
				1.0f,				// M_2DBUMP, none
				1.0f,				// M_ASPHALT
				1.0f,				// M_BRICK
				0.2f,				// M_CLAY									
				0.5f,				// M_CONCRETE
				1.0f,				// M_FABRIC
				0.5f,				// M_FINISH_WOOD
				1.0f,				// M_FLOORING
				1.0f,				// M_FOAMINGLOSS
				0.5f,				// M_GRANITE	
				1.0f,				// M_HARDWOOD	
				0.6f,				// M_LEATHER	
				1.0f,				// M_METAL
				0.5f,				// M_PLASTIC
				1.0f,				// M_SOLIDGLASS
				1.0f,				// M_SOLIDWOOD   
				1.0f,				// M_TILE stone
			};
            this.BumpAmount = bumpAmount[materialType];
        }
           

        public void SetGlosness()
        {            
            // Indexed the same way as the bump table: materialType 5 gives 0.2f and 13 gives 1.0f.
            float[] glosness = new float[]{
				0.1f,				// OTHER
				1.0f,				// M_2DBUMP, none
				0.0f,				// M_ASPHALT
				0.2f,				// M_BRICK
				1.0f,				// M_CLAY									
				0.2f,				// M_CONCRETE
				0.1f,				// M_FABRIC
				0.8f,				// M_FINISH_WOOD
				1.0f,				// M_FLOORING
				0.6f,				// M_FOAMINGLOSS
				1.0f,				// M_GRANITE	
				0.2f,				// M_HARDWOOD	
				0.3f,				// M_LEATHER	
				1.0f,				// M_METAL
				0.1f,				// M_PLASTIC
				0.2f,				// M_SOLIDGLASS
				0.2f,				// M_SOLIDWOOD   
				0.2f,				// M_TILE stone
            };
            this.Glossness = glosness[this.materialType];
        }

        /// <summary>
        /// The class names "PLANT" and "FABRIC" map straight to 0. For any other class, each
        /// MaterialType from WATER down to 0 is tried by checking whether its name occurs in
        /// materialClass. The first hit returns at once, unless it is 0, in which case assetName is
        /// searched the same way. If neither string contains a name, the result is 0.
        /// </summary>
        public void SetMaterialType(string materialClass, string assetName)
        {
            if (materialClass == "PLANT" || materialClass == "FABRIC")
            {
                materialType = 0;
            }
            else
            {
                // Scanning downward from WATER means higher-valued names win when several occur in
                // the same string.
                for (MaterialType t = MaterialType.WATER; t >= 0; t--)
                {
                    if (materialClass.Contains(t.ToString()))
                    {
                        materialType = (int)t;
                        if (materialType == 0)
                            break;
                        return;
                    }
                }
                for (MaterialType t = MaterialType.WATER; t >= 0; t--)
                {
                    if (assetName.Contains(t.ToString()))
                    {
                        materialType = (int)t;
                        return;
                    }
                }

                materialType = 0;
            }
        }

        public void SetRoughtness()
        {                    
            // Same indexing as the other tables: materialType 5 gives 0.8f and 13 gives 0.0f.
            float[] roughtness = new float[]{
				1.0f,				// OTHER
				0.7f,				// M_2DBUMP, none
				1.0f,				// M_ASPHALT
				0.9f,				// M_BRICK
				0.0f,				// M_CLAY									
				0.8f,				// M_CONCRETE
				0.7f,				// M_FABRIC
				0.1f,				// M_FINISH_WOOD
				0.0f,				// M_FLOORING
				0.4f,				// M_FOAMINGLOSS
				0.0f,				// M_GRANITE	
				0.7f,				// M_HARDWOOD	
				0.8f,				// M_LEATHER	
				0.0f,				// M_METAL
				1.0f,				// M_PLASTIC
				1.0f,				// M_SOLIDGLASS
				1.0f,				// M_SOLIDWOOD   
				1.0f,				// M_TILE stone
            };

            this.Roughness = roughtness[materialType];
        }
    }
}
