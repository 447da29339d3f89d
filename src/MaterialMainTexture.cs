/*
 * Assigns each listed material the texture at the same index of a parallel array, skipping any
 * pair where either entry is null.
 */
using UnityEngine;

public class MaterialMainTexture : MonoBehaviour
{
    public Material[] m_ChangedMaterials;
    public Texture[] m_LowQualityTextures;
    #region Methods
    public void ReturnDefault()
    {
        for (int i = 0; i < m_ChangedMaterials.Length; i++)
        {
            if (m_ChangedMaterials[i] != null && m_LowQualityTextures[i] != null)
            {
                m_ChangedMaterials[i].mainTexture = m_LowQualityTextures[i];
            }
        }
    }
    #endregion
}
