/*
 * Swaps an object's renderer to a mask material only while the camera named DistortionCamera
 * renders it, and restores the cached original for every other camera. Start prefers a skinned
 * renderer and falls back to a mesh renderer.
 */
using UnityEngine;

public class DistortionMask : MonoBehaviour 
{
	public Material m_MaskMaterial;

	private Renderer m_Renderer;

	private Material m_DefaultMaterial;

	private Camera m_DistortionCamera;

	void Start () 
	{
		m_Renderer = transform.GetComponent<SkinnedMeshRenderer>();

		if(m_Renderer == null)
		{
			m_Renderer=transform.GetComponent<MeshRenderer>();
		}

		m_DefaultMaterial=m_Renderer.sharedMaterial;

		Camera[] allCams=Camera.allCameras;

		for(int i=0;i<allCams.Length;i++)
		{
			// If several cameras share this name, the last one found is kept; if none matches, the
			// field stays null and the default material is always used.
			if(allCams[i].name=="DistortionCamera")
			{
				m_DistortionCamera=allCams[i];
			}
		}	
	}

	void OnWillRenderObject()
	{
		if (Camera.current == m_DistortionCamera) 
		{
			m_Renderer.sharedMaterial=m_MaskMaterial;
		}
		else
		{
			m_Renderer.sharedMaterial=m_DefaultMaterial;		
		}
	}
}
